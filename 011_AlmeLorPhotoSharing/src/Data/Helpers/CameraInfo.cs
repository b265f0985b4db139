/*
 * Holds a camera's model and manufacturer as a pair. Two instances are equal when both strings
 * match exactly under ordinal, case-sensitive comparison. Hashing XORs the two string hashes, so
 * neither string may be null when an instance is used as a key.
 */
#region Using directives

using Gardatra.Drawing;
using Gardatra.Collections;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for CameraInfo.
	/// </summary>
	internal class CameraInfo
	{
		private string model;
		private string manufacturer;

		public CameraInfo(string model, string manufacturer)
		{
			this.model = model;
			this.manufacturer = manufacturer;
		}

		public string Model
		{
			get { return this.model; }
		}

		public string Manufacturer
		{
			get { return this.manufacturer; }
		}

		public override bool Equals(object obj)
		{
			CameraInfo other = obj as CameraInfo;

			if (other == null)
				return false;

			return (other.model == this.model && other.manufacturer == this.manufacturer);
		}

		public override int GetHashCode()
		{
			return (this.model.GetHashCode() ^ this.manufacturer.GetHashCode());
		}
	}
}
