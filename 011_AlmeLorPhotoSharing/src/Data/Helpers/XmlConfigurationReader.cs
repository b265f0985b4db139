/*
 * Reads a configuration XML file element by element for the ConfigurationReader API.
 * ReadStartElement caches the element's attributes before consuming its start tag, and the typed
 * Get methods convert those cached strings with XmlConvert. A stack records whether each opened
 * element was empty, so ReadEndElement consumes an end tag only when one exists. Each
 * ReadStartElement must be paired with one ReadEndElement.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers {
	using System;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Xml;

	using Gardatra.Binary;
	using Gardatra.Threading;

	internal class XmlConfigurationReader : ConfigurationReader {
		private XmlTextReader reader;
		/// <summary>
		/// Holds only the attributes of the most recently started element; it is cleared on each
		/// ReadStartElement, so read values before starting a child. Keys are compared without
		/// regard to case.
		/// </summary>
		private StringDictionary attributes = new StringDictionary();
		private Stack emptyElements = new Stack();

		public XmlConfigurationReader(string path) {
			reader = new XmlTextReader(path);
			// A null resolver stops external resources such as DTDs from being fetched.
			reader.XmlResolver = null;
			reader.MoveToContent();
		}

		public override void Dispose() {
			reader.Close();
		}

		public override Guid GetAttributeGuid(string attributeName) {
			return XmlConvert.ToGuid(attributes[attributeName]);
		}

		public override void ReadStartElement(string elementName) {
			// Recorded before ReadStartElement, because that call moves past the tag and
			// IsEmptyElement can no longer be read.
			emptyElements.Push(reader.IsEmptyElement);
			attributes.Clear();
			if(reader.MoveToFirstAttribute()) {
				do {
					attributes.Add(reader.Name, reader.Value);
				} while(reader.MoveToNextAttribute());
				// Returns to the element node so that ReadStartElement can consume it.
				reader.MoveToElement();
			}

			reader.ReadStartElement(elementName);
		}

		public override string GetAttributeString(string attributeName) {
			return attributes[attributeName];
		}

		public override bool IsStartElement() {
			// After an empty element like <a/>, the reader already sits on the next node, which
			// may be a sibling's start tag. The peeked flag keeps it from counting as a child.
			// Peek throws if no element has been started.
			return reader.IsStartElement() && !(bool) emptyElements.Peek();
		}

		public override HashCode GetHashAttribute(string attributeName) {
			return new HashCode(attributes[attributeName]);
		}

		public override void ReadEndElement() {
			// An empty element has no end tag, so only its flag is popped.
			if(!(bool) emptyElements.Pop()) {
				reader.ReadEndElement();
			}
		}

		public override DateTime GetAttributeDateTime(string attributeName) {
			return XmlConvert.ToDateTime(attributes[attributeName]);
		}

		public override TimeSpan GetAttributeTimeSpan(string attributeName) {
			return XmlConvert.ToTimeSpan(attributes[attributeName]);
		}

		public override int GetAttributeInt32(string attributeName) {
			return XmlConvert.ToInt32(attributes[attributeName]);
		}

		public override bool HasAttribute(string attributeName) {
			return attributes[attributeName] != null;
		}

		public override bool GetAttributeBoolean(string attributeName) {
			return XmlConvert.ToBoolean(attributes[attributeName]);
		}
	}
}
