/*
 * Holds one named entry keyed by a Guid, with a hash code, an optional overrule string and a list
 * of child entries. The explicit IIded.Id returns the Guid, so entries can be stored in an
 * IdedList, including another entry's Children.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers {
	using System;

	using Gardatra.Collections;
	using Gardatra.Binary;

	internal class UniqueName : IIded {
		#region Fields

		private Guid guid;
		private string name;
		private HashCode hashCode;
		private string overrule;

		/// <summary>
		/// Created with the object and exposed only through a getter, so callers add to this list
		/// rather than replace it.
		/// </summary>
		private IdedList children = new IdedList();

		#endregion

		#region Properties

		public Guid Guid {
			get { return guid; }
			set { guid = value; }
		}

		Guid IIded.Id {
			get { return Guid; }
		}

		public string Name {
			get { return name; }
			set { name = value; }
		}

		public HashCode HashCode {
			get { return hashCode; }
			set { hashCode = value; }
		}

		public string Overrule {
			get { return overrule; }
			set { overrule = value; }
		}

		public IdedList Children {
			get { return children; }
		}

		#endregion
	}
}
