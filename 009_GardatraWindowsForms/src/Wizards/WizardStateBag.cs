using System;
using System.Collections;

namespace Gardatra.Windows.Forms.Wizards {
	/// <summary>
	/// Holds the values that the steps of one wizard run share; an unknown key reads as null.
	/// </summary>
	public class WizardStateBag {
		private Hashtable values = new Hashtable();

		public object this[string key] {
			get { return values[key]; }
			set { values[key] = value; }
		}

		public ICollection Keys {
			get { return values.Keys; }
		}

		public int Count {
			get { return values.Count; }
		}

		public bool Contains(string key) {
			return values.ContainsKey(key);
		}
	}
}
