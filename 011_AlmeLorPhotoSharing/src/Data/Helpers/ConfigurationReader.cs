/*
 * Abstract reader for nested, element-based configuration data. Callers open an element with
 * ReadStartElement, read its attributes by name, loop on IsStartElement to read children, and then
 * close it with ReadEndElement. DatabaseConverter reads both its XML files and its structured
 * files through this one contract.
 */
#region Using directives

using System;
using Gardatra.Binary;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for ConfigurationReader.
	/// </summary>
	internal abstract class ConfigurationReader : IDisposable
	{
		#region IDisposable Members

		public abstract void Dispose();

		#endregion

		public abstract Guid GetAttributeGuid(string attributeName);
		public abstract void ReadStartElement(string elementName);
		public abstract string GetAttributeString(string attributeName);
		public abstract bool IsStartElement();
		public abstract HashCode GetHashAttribute(string attributeName);
		public abstract void ReadEndElement();
		public abstract DateTime GetAttributeDateTime(string attributeName);
		public abstract int GetAttributeInt32(string attributeName);
		public abstract bool HasAttribute(string attributeName);
		public abstract bool GetAttributeBoolean(string attributeName);
		public abstract TimeSpan GetAttributeTimeSpan(string attributeName);
	}
}
