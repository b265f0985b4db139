/*
 * Base of the license types: it holds an XMP document id and the id it was derived from. ToXmp
 * builds the xmpmeta/RDF/Description wrapper, writes those ids and then calls the virtual
 * WriteRights, so a subclass adds its own properties inside the same description. The protected
 * helpers give subclasses one namespace manager with fixed prefixes and a first-match text lookup,
 * which both FromXmp methods use.
 */
namespace Gardatra.Security.Licensing
{
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;

	/// <summary>
	/// License that grants nothing beyond the law: it only records the document ids in XMP.
	/// </summary>
	public class GenericLicense : ILicense
	{
		/// <summary>
		/// CreateNamespaceManager registers these URIs under fixed prefixes, so XPath queries must
		/// use exactly these prefixes, whatever prefixes the packet itself uses.
		/// </summary>
		protected const string RdfNamespace = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
		protected const string MediaManagementNamespace = "http://ns.adobe.com/xap/1.0/mm/";
		protected const string RightsNamespace = "http://ns.adobe.com/xap/1.0/rights/";
		protected const string DublinCoreNamespace = "http://purl.org/dc/elements/1.1/";
		protected const string CreativeCommonsNamespace = "http://creativecommons.org/ns#";

		private string documentId;
		private string sourceId;

		public GenericLicense()
		{
		}

		public GenericLicense(string documentId, string sourceId)
		{
			this.documentId = documentId;
			this.sourceId = sourceId;
		}

		public string DocumentId
		{
			get { return documentId; }
		}

		public string SourceId
		{
			get { return sourceId; }
		}

		/// <summary>
		/// The ids of an XMP packet, or null when it holds neither.
		/// </summary>
		public static GenericLicense FromXmp(XmlDocument xmpDocument)
		{
			if (xmpDocument == null)
				return null;
			XmlNamespaceManager namespaces = CreateNamespaceManager(xmpDocument);
			string documentId = SelectText(xmpDocument, "//xapMM:DocumentID", namespaces);
			string sourceId = SelectText(xmpDocument, "//xapMM:DerivedFrom", namespaces);
			// A packet with only one of the two ids still yields a license, and the missing id
			// stays null.
			if (documentId == null && sourceId == null)
				return null;
			return new GenericLicense(documentId, sourceId);
		}

		public string ToXmp()
		{
			StringWriter text = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter(text);
			writer.WriteStartElement("x", "xmpmeta", "adobe:ns:meta/");
			writer.WriteStartElement("rdf", "RDF", RdfNamespace);
			writer.WriteStartElement("rdf", "Description", RdfNamespace);
			writer.WriteAttributeString("rdf", "about", RdfNamespace, "");
			// Null ids are left out rather than written empty, so FromXmp reads them back as null.
			if (documentId != null)
				writer.WriteElementString("xapMM", "DocumentID", MediaManagementNamespace, documentId);
			if (sourceId != null)
				writer.WriteElementString("xapMM", "DerivedFrom", MediaManagementNamespace, sourceId);
			// Runs while rdf:Description is still open. An override must close every element it
			// opens, or the three WriteEndElement calls below close the wrong elements.
			WriteRights(writer);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			// Flush pushes buffered output into the StringWriter before its text is taken.
			writer.Flush();
			return text.ToString();
		}

		/// <summary>
		/// Writes the license's own properties into the rdf:Description element.
		/// </summary>
		protected virtual void WriteRights(XmlWriter writer)
		{
		}

		protected static XmlNamespaceManager CreateNamespaceManager(XmlDocument document)
		{
			XmlNamespaceManager namespaces = new XmlNamespaceManager(document.NameTable);
			namespaces.AddNamespace("rdf", RdfNamespace);
			namespaces.AddNamespace("xapMM", MediaManagementNamespace);
			namespaces.AddNamespace("xapRights", RightsNamespace);
			namespaces.AddNamespace("dc", DublinCoreNamespace);
			namespaces.AddNamespace("cc", CreativeCommonsNamespace);
			return namespaces;
		}

		protected static string SelectText(XmlDocument document, string xpath, XmlNamespaceManager namespaces)
		{
			XmlNode node = document.SelectSingleNode(xpath, namespaces);
			// Returns the first match in document order, or null when there is none. InnerText
			// joins all text beneath the node.
			return node == null ? null : node.InnerText;
		}
	}
}
