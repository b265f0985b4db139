/*
 * Reads and writes a text file of bad pixels as an ordered list of items: comment blocks, runs of
 * blank lines and pixel entries. The constructor loads the file for some FileModes. Callers then
 * edit Items, and Save rewrites the whole file by serializing each item in list order, so comments
 * and blank lines survive a load/save round trip.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Gardatra.Drawing.Raw
{
	public class BadPixelsFile
	{
		/// <summary>
		/// Three whitespace-separated unsigned integers. The pattern is not anchored, so text
		/// before or after them on the line is ignored.
		/// </summary>
		private static Regex badPixelParser =
			new Regex(@"\s*([0-9]+)\s+([0-9]+)\s+([0-9]+)\s*", RegexOptions.Singleline | RegexOptions.Compiled);
		
		private string fileName;
		private FileMode fileMode;
		private BadPixelItemCollection items = new BadPixelItemCollection();
		
		public BadPixelsFile(string fileName, FileMode fileMode)
		{
			this.fileName = fileName;
			this.fileMode = fileMode;
			
			// Append and Open always load, and a missing file makes StreamReader throw.
			// OpenOrCreate loads only an existing file. Truncate, and the modes not listed
			// (Create, CreateNew), start with an empty list.
			switch(fileMode)
			{
				case FileMode.Append:
				case FileMode.Open:
					this.Load();
					break;
				case FileMode.OpenOrCreate:
					if(File.Exists(fileName))
						this.Load();
					break;
				case FileMode.Truncate:
					// do nothing
					break;
			}
		}
		
		public string FileName
		{
			get { return this.fileName; }
		}
		
		public FileMode FileMode
		{
			get { return this.fileMode; }
		}
		
		public BadPixelItemCollection Items
		{
			get { return this.items; }
		}
		
		public void Save()
		{
			// FileMode.Create always truncates or creates the file, whatever mode was passed to
			// the constructor.
			using(FileStream output = new FileStream(this.fileName, FileMode.Create, FileAccess.Write))
			{
				foreach(IBadPixelItem item in this.items)
					item.Serialize(output);
				output.Flush();
			}
		}
		
		/// <summary>
		/// At most one of the three pending items is non-null at a time, because each new item is
		/// created only after Close has flushed the others. Consecutive blank lines merge into one
		/// LineBreak, and consecutive '#' lines merge into one Comment. For example "# a", "# b",
		/// "", "", "3 4 0" yields Comment "a" + NewLine + "b", then LineBreak(2), then BadPixel(3,
		/// 4).
		/// </summary>
		private void Load()
		{
			Comment comment = null;
			LineBreak lineBreak = null;
			BadPixel pixel = null;
			
			using(StreamReader stream = new StreamReader(this.fileName, Encoding.ASCII))
			{
				for(string line = stream.ReadLine(); line != null; line = stream.ReadLine())
				{
					if(line.Length == 0)
					{
						if(lineBreak == null)
						{
							this.Close(ref comment, ref lineBreak, ref pixel);
							lineBreak = new LineBreak(1);
						}
						else
							lineBreak.LineCount++;
					}
					else if(line[0] == '#')
					{
						if(comment == null)
						{
							this.Close(ref comment, ref lineBreak, ref pixel);
							// The '#' and any following whitespace are dropped, which undoes the
							// "# " prefix that Comment.Serialize writes.
							comment = new Comment(line.Substring(1).TrimStart(null));
						}
						else
							comment.Text += System.Environment.NewLine + line.Substring(1).TrimStart(null);
					}
					else
					{
						this.Close(ref comment, ref lineBreak, ref pixel);
						Match match = badPixelParser.Match(line);
						// A line such as "3 4" with fewer than three numbers stops the load with
						// this exception, and items read so far stay in Items.
						if(!match.Success)
							throw new InvalidOperationException();
						int column = Int32.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
						int row = Int32.Parse(match.Groups[2].Value, CultureInfo.InvariantCulture);
						// Parsed as Int32 even though it is held in a long, so a value above
						// Int32.MaxValue throws OverflowException.
						long death = Int32.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture);
						pixel = new BadPixel(column, row, TimeUtility.UnixToDateTime(death));
					}
				}
				
				// Flushes the item still pending when the file ends.
				this.Close(ref comment, ref lineBreak, ref pixel);
			}
		}
		
		/// <summary>
		/// Appends whichever item is pending to Items and resets it to null, so the next line
		/// starts a new item.
		/// </summary>
		private void Close(ref Comment comment, ref LineBreak lineBreak, ref BadPixel pixel)
		{
			if(comment != null)
			{
				this.items.Add(comment);
				comment = null;
			}
			
			if(lineBreak != null)
			{
				this.items.Add(lineBreak);
				lineBreak = null;
			}
			
			if(pixel != null)
			{
				this.items.Add(pixel);
				pixel = null;
			}
		}
	}
}
