/*
 * Holds free comment text for a bad-pixels file and writes it as one "# "-prefixed ASCII line per
 * line of text.
 */
using System;
using System.IO;
using System.Text;

namespace Gardatra.Drawing.Raw
{
	public class Comment : IBadPixelItem
	{
		private string text;
		
		public Comment(string text)
		{
			this.text = text;
		}
		
		public string Text
		{
			get { return this.text; }
			set { this.text = value; }
		}
		
		public void Serialize(Stream output)
		{
			// Environment.NewLine is first turned into '\n' so that one separator splits the text
			// on any platform. "a" + NewLine + "b" is written as "# a\n# b\n", and empty text as
			// "# \n".
			string s = text.Replace(System.Environment.NewLine, "\n");
			string[] l = s.Split('\n');
			for(int i = 0; i < l.Length; i++)
				l[i] = "# " + l[i];
			string s2 = String.Join("\n", l) + "\n";
			output.Write(Encoding.ASCII.GetBytes(s2), 0, s2.Length);
		}
	}
}
