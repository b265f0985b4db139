/*
 * Wraps a ContentAlignment value so it can be shown with a localized name and compared by value,
 * for example as an item in a list.
 */
using System;
using System.Drawing;

namespace AlmeLor.Client.Wizards
{
	
	internal class Alignment
	{
		public Alignment(ContentAlignment alignment)
		{
			this.alignment = alignment;
		}

		public ContentAlignment Value
		{
			get {
				return alignment;
			}
		}


		public string DisplayName
		{
			get {
				// The message lookup is keyed by the enum value itself.
				return Messages.Message[alignment];
			}
		}


		public override int GetHashCode()
		{
			return alignment.GetHashCode();
		}


		/// <summary>
		/// Returns false for null or for any object that is not an Alignment. Otherwise it compares
		/// the wrapped enum values.
		/// </summary>
		public override bool Equals(Object obj)
		{
			Alignment Alignment = obj as Alignment;
			if (object.Equals(Alignment, null)) {
				return false;
			}

			return alignment.Equals(Alignment.Value);
		}


		/// <summary>
		/// Two nulls are equal, and exactly one null is unequal. Otherwise the comparison defers to
		/// Equals.
		/// </summary>
		public static bool operator ==(Alignment x, Alignment y) 
		{
			if (object.Equals(x, null)) {
				return object.Equals(y, null);
			}

			return x.Equals(y);
		}


		public static bool operator !=(Alignment x, Alignment y)
		{
			return !(x == y);
		}
		
		#region Private Instance Fields

		private ContentAlignment alignment;
		#endregion Private Instance Fields
	}
	
}
