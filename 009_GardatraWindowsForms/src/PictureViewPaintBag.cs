/*
 * Collects the pens, brushes, fonts and layout values used while painting. Fixed properties hold
 * the common ones, and a name-keyed store is filled by overrides such as PictureSelectView's
 * OnPaintProlog and read back later.
 */
namespace Gardatra.Windows.Forms {
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;

	public class PictureViewPaintBag {
		/// <summary>
		/// Internal, so only this library creates bags.
		/// </summary>
		internal PictureViewPaintBag() {
		}

		#region Propriedades
		public StringFormat TextFormat {
			get { return textFormat; }
			set { textFormat = value; }
		}

		public Brush TextBrush {
			get { return textBrush; }
			set { textBrush = value; }
		}

		public Font TextFont {
			get { return textFont; }
			set { textFont = value; }
		}

		public Pen BorderPen {
			get { return borderPen; }
			set { borderPen = value; }
		}

		public Brush SelectionFill {
			get { return selectionFill; }
			set { selectionFill = value; }
		}

		public Brush ItemBrush {
			get { return itemBrush; }
			set { itemBrush = value; }
		}

		public GraphicsPath ItemPath {
			get { return itemPath; }
			set { itemPath = value; }
		}

		public Brush InnerBorderBrush {
			get { return innerBorderBrush; }
			set { innerBorderBrush = value; }
		}

		public Color ItemLightColor {
			get { return itemLightColor; }
			set { itemLightColor = value; }
		}

		public Color ItemDarkColor {
			get { return itemDarkColor; }
			set { itemDarkColor = value; }
		}
		public int BorderSize {
			get { return borderSize; }
			set { borderSize = value; }
		}

		public Color BorderColor {
			get { return borderColor; }
			set { borderColor = value; }
		}
		#endregion

		#region Metodos

		public void SetPen(string name, Pen pen) {
			this[name] = pen;
		}

		public Pen GetPen(string name) {
			return (Pen)this[name];
		}

		public void SetBrush(string name, Brush brush) {
			this[name] = brush;
		}

		public Brush GetBrush(string name) {
			return (Brush)this[name];
		}

		public void SetFont(string name, Font font) {
			this[name] = font;
		}

		public Font GetFont(string name) {
			return (Font)this[name];
		}

		public void Clear() {
			// Disposes every object in the name-keyed store and then empties it; the fixed
			// properties are neither disposed nor reset. Each stored value must be IDisposable,
			// which holds for anything stored through SetPen, SetBrush or SetFont.
			foreach (IDisposable obj in objects.Values)
				obj.Dispose();

			objects.Clear();
		}

		private object this[string name] {
			get { 
				return objects[name];
			}
			set {
				// Setting a name that already exists replaces the entry without disposing the
				// object it held. Reading a name never set returns null, so GetPen, GetBrush and
				// GetFont return null too.
				if (objects.Contains(name))
					objects[name] = value;
				else
					objects.Add(name, value);
			}
		}

		#endregion
		#region Privado
		private Hashtable objects = new Hashtable();

		//SText
		private StringFormat textFormat;
		private Brush textBrush;
		private Font textFont;

		//ItemPath
		private int borderSize;
		private Color borderColor;
		private Pen borderPen;

		//SelectedItemPath
		private Brush selectionFill;

		//ItemPath
		private GraphicsPath itemPath;
		private Brush itemBrush;

		//SelectedItemPath
		private Brush innerBorderBrush;
		private Color itemLightColor;
		private Color itemDarkColor;
		#endregion
	}
}
