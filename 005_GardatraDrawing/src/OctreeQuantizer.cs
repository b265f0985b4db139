/*
 * Turns an image's colours into a palette of at most maxColors entries in two passes, using an
 * octree. In the first pass, InitialQuantizePixel walks each pixel down the tree, one bit of red,
 * green and blue per level, and adds it to a leaf at depth maxColorBits. When there are more than
 * maxColors leaves, Reduce folds a node's children back into it. GetPalette then visits the leaves
 * in tree order, averages each one into a palette entry and stores that entry's position in Index.
 * In the second pass, QuantizePixel walks the same path and returns Index, so the palette has to
 * be built before any pixel is mapped.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace Gardatra.Drawing
{
	/// <summary>
	/// Builds a palette of at most maxColors colours from an octree of the image's colours,
	/// merging the least used branches first. Transparent pixels get one extra palette entry.
	/// </summary>
	internal class OctreeQuantizer : QuantizerBase
	{
		/// <summary>
		/// A leaf holds channel sums and a pixel count; an inner node holds eight children and is
		/// chained through Next into its level's reducible list.
		/// </summary>
		private class Node
		{
			public bool Leaf;
			public int Count;
			public int Red;
			public int Green;
			public int Blue;
			/// <summary>
			/// Palette position set by AddColors; for an inner node it is the index of its first
			/// child's colour.
			/// </summary>
			public int Index;
			public Node[] Children;
			public Node Next;
		}

		private Node root;
		/// <summary>
		/// One singly linked list of inner nodes per level, newest first; nine slots cover levels 0
		/// to 8.
		/// </summary>
		private Node[] reducible;
		private int leafCount;
		private int maxColors;
		private int maxColorBits;
		/// <summary>
		/// Cache of the last pixel's leaf, so a run of identical ARGB values skips the descent.
		/// </summary>
		private Node previousNode;
		private int previousColor;

		public OctreeQuantizer(int maxColors, int maxColorBits)
			: base(false)
		{
			if (maxColors > 256)
			{
				throw new ArgumentOutOfRangeException("maxColors", maxColors, Messages.Message[ResQuantizerError.TooManyColors]);
			}
			// One entry is kept for transparent pixels.
			if (maxColors == 256)
			{
				// Transparent pixels take palette index maxColors, so 256 would push that entry
				// out of a 256-entry palette.
				maxColors = 255;
			}
			if (maxColorBits < 1 || maxColorBits > 8)
			{
				throw new ArgumentOutOfRangeException("maxColorBits", maxColorBits, Messages.Message[ResQuantizerError.WrongBitCount]);
			}
			this.maxColors = maxColors;
			this.maxColorBits = maxColorBits;
			this.reducible = new Node[9];
			// maxColorBits is at least 1, so the root is never a leaf and always sits in
			// reducible[0].
			this.root = NewNode(0);
		}

		private Node NewNode(int level)
		{
			Node node = new Node();
			// Leaves sit at depth maxColorBits; with 5, colours are told apart by their top five
			// bits per channel.
			node.Leaf = (level == maxColorBits);
			if (node.Leaf)
			{
				leafCount++;
			}
			else
			{
				node.Children = new Node[8];
				node.Next = reducible[level];
				reducible[level] = node;
			}
			return node;
		}

		private static int ChildIndex(Color32 color, int level)
		{
			// Level 0 reads bit 7. Example: red 200, green 100, blue 255 have bits 1, 0, 1 there,
			// giving child 5.
			int shift = 7 - level;
			return ((color.Red >> shift) & 1) << 2 | ((color.Green >> shift) & 1) << 1 | ((color.Blue >> shift) & 1);
		}

		protected override unsafe void InitialQuantizePixel(Color32* pixel)
		{
			if (previousNode != null && previousColor == pixel->ARGB)
			{
				AddTo(previousNode, *pixel);
				return;
			}
			Node node = root;
			for (int level = 0; !node.Leaf; level++)
			{
				int index = ChildIndex(*pixel, level);
				if (node.Children[index] == null)
				{
					node.Children[index] = NewNode(level + 1);
				}
				node = node.Children[index];
			}
			AddTo(node, *pixel);
			previousNode = node;
			previousColor = pixel->ARGB;
			// A reduce replaces k leaf children with one leaf, a net change of 1 - k, so a node
			// with a single child frees nothing and the loop goes on.
			while (leafCount > maxColors)
			{
				Reduce();
			}
		}

		private static void AddTo(Node node, Color32 color)
		{
			node.Count++;
			node.Red += color.Red;
			node.Green += color.Green;
			node.Blue += color.Blue;
		}

		/// <summary>
		/// Merges the children of the deepest reducible node into it.
		/// </summary>
		private void Reduce()
		{
			// Starts at the deepest level that can hold inner nodes and climbs to the first
			// non-empty list; level 0 is taken without a check.
			int level = maxColorBits - 1;
			while (level > 0 && reducible[level] == null)
			{
				level--;
			}
			Node node = reducible[level];
			// The head of the list, the node added most recently at that level, is the one merged.
			reducible[level] = node.Next;
			for (int x = 0; x < 8; x++)
			{
				Node child = node.Children[x];
				if (child != null)
				{
					// Sums move up rather than averages, so the merged colour stays the exact mean
					// of every pixel below.
					node.Red += child.Red;
					node.Green += child.Green;
					node.Blue += child.Blue;
					node.Count += child.Count;
					node.Children[x] = null;
					leafCount--;
				}
			}
			node.Leaf = true;
			leafCount++;
			// The cached leaf may just have been merged away.
			previousNode = null;
		}

		protected override unsafe byte QuantizePixel(Color32* pixel)
		{
			// Only fully transparent pixels take the extra entry; partly transparent ones map to
			// an opaque colour.
			if (pixel->Alpha == 0)
			{
				return (byte)maxColors;
			}
			Node node = root;
			for (int level = 0; !node.Leaf; level++)
			{
				Node child = node.Children[ChildIndex(*pixel, level)];
				// A colour missing from the first pass stops at an inner node and takes that
				// node's Index.
				if (child == null)
				{
					break;
				}
				node = child;
			}
			return (byte)node.Index;
		}

		protected override ColorPalette GetPalette(ColorPalette palette)
		{
			ArrayList colors = new ArrayList();
			AddColors(root, colors);
			for (int x = 0; x < colors.Count; x++)
			{
				palette.Entries[x] = (Color)colors[x];
			}
			// Needs the palette to have more than maxColors entries.
			palette.Entries[maxColors] = Color.FromArgb(0, 0, 0, 0);
			return palette;
		}

		private static void AddColors(Node node, ArrayList colors)
		{
			if (node.Leaf)
			{
				node.Index = colors.Count;
				// Guards the division. Example: Count 3, Red 600 gives red 200.
				int count = Math.Max(node.Count, 1);
				colors.Add(Color.FromArgb(node.Red / count, node.Green / count, node.Blue / count));
				return;
			}
			int first = -1;
			for (int x = 0; x < 8; x++)
			{
				if (node.Children[x] != null)
				{
					AddColors(node.Children[x], colors);
					if (first < 0)
					{
						first = node.Children[x].Index;
					}
				}
			}
			// A colour never seen in the first pass falls back to the node's first colour.
			node.Index = Math.Max(first, 0);
		}
	}
}
