using System;
using System.Collections;

namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// Maps items (such as the entries of a list) to a text, e.g. their tooltips.
	/// </summary>
	public class IndexedStringCollection : DictionaryBase {
		public string this[object item] {
			get { return (string)Dictionary[item]; }
			set { Dictionary[item] = value; }
		}
	}
}
