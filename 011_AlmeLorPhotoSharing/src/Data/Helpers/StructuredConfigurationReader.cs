/*
 * Adapts the name-based ConfigurationReader API to a StructuredStreamReader, which addresses
 * elements and attributes by integer ids. The names table translates each name to its id and is
 * shared by element and attribute lookups. The uniqueNames flag picks one of two vocabularies, and
 * the same name can map to a different id in each: "name" is 2 in one and 3 in the other. The
 * stream is opened in the constructor and closed by Dispose.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers
{
	using System;
	using System.Collections;

	using Gardatra.Binary;
	using Gardatra.IO;

	/// <summary>
	/// Implements the <see cref="ConfigurationReader"/> over a
	/// <see cref="Gardatra.IO.StructuredStreamReader"/> for reading local configuration files.
	/// </summary>
	internal class StructuredConfigurationReader : ConfigurationReader
	{
        #region Constructor

        private StructuredStreamReader reader;
		/// <summary>
		/// Holds a boxed int id for each name, filled once in the constructor.
		/// </summary>
		Hashtable names    = new Hashtable();

        public StructuredConfigurationReader(string path, bool uniqueNames)
		{
			this.reader = new StructuredStreamReader(path);

			// Each name must appear once per table, since Hashtable.Add throws on a duplicate key.
			// Different names may share an id, as "uniquename" and "guid" share 1.
			if (uniqueNames)
			{
				names.Add("uniquename",   1);
				names.Add("guid",         1);
				names.Add("name",         2);
				names.Add("hash",         3);
				names.Add("overrule",     4);
			}
			else
			{
				names.Add("data",         1);
				names.Add("contactlist",  11);
				names.Add("contact",      13);
				names.Add("events",       42);
				names.Add("event",        43);
				names.Add("guid",         1);
				names.Add("name",         3);
				names.Add("date",         2);
				names.Add("length",       320);
				names.Add("submission",   41);
				names.Add("author",       300);
				names.Add("count",        301);
				names.Add("readycount",   302);
				names.Add("visible",      304);
				names.Add("lastchange",   303);
				names.Add("photo",        45);
				names.Add("firstname",    100);
				names.Add("lastname",     101);
				names.Add("nickname",     102);
				names.Add("country",      103);
				names.Add("contacts",     12);
				names.Add("displayname",  105);
			}
		}

		#endregion

		#region Interface impelementation

		public override void Dispose()
		{
			reader.Close();
		}

		public override Guid GetAttributeGuid(string attributeName)
		{
			return this.reader.GetAttributeGuid(this.GetAttributeIndex(attributeName));
		}

		public override string GetAttributeString(string attributeName)
		{
			return this.reader.GetAttributeString(this.GetAttributeIndex(attributeName));
		}

		public override void ReadStartElement(string elementName)
		{
            // Element names go through the same lookup as attributes, so elements and attributes
            // share the one names table.
            this.reader.ReadStartElement(this.GetAttributeIndex(elementName));
		}

		public override bool IsStartElement()
		{
			return this.reader.IsStartElement();
		}

		public override HashCode GetHashAttribute(string attributeName)
		{
            // The raw attribute value is wrapped as a HashCode.
            return new HashCode(this.reader.GetAttribute(this.GetAttributeIndex(attributeName)));
		}

		public override void ReadEndElement()
		{
			this.reader.ReadEndElement();
		}
		
		public override DateTime GetAttributeDateTime(string attributeName)
		{
			return this.reader.GetAttributeDateTime(this.GetAttributeIndex(attributeName));
		}

		public override TimeSpan GetAttributeTimeSpan(string attributeName)
		{
			// TimeSpan attributes are not supported by this reader and always throw.
			throw new NotSupportedException();
		}

		public override int GetAttributeInt32(string attributeName)
		{
			return this.reader.GetAttributeInt32(this.GetAttributeIndex(attributeName));
		}

		public override bool HasAttribute(string attributeName)
		{
			return this.reader.HasAttribute(this.GetAttributeIndex(attributeName));
		}

		public override bool GetAttributeBoolean(string attributeName)
		{
			return this.reader.GetAttributeBoolean(this.GetAttributeIndex(attributeName));
		}

		#endregion

		#region Helper methods
		
		private int GetAttributeIndex(string name)
		{
			// An unknown name yields null from the Hashtable, and unboxing it throws
			// NullReferenceException.
			return (int)this.names[name];
		}

		#endregion
	}
}
