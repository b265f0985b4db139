namespace Gardatra.Security.Licensing
{
	using System;
	using System.Globalization;
	using System.Xml;

	/// <summary>
	/// A Creative Commons "Attribution" license, optionally non-commercial, with a rule for
	/// derivative works; kept in XMP as cc:license and xapRights:WebStatement (the license URL),
	/// dc:creator, dc:rights and dc:date.
	/// </summary>
	public class CreativeCommonsLicense : GenericLicense
	{
		/// <summary>
		/// FromXmp accepts only URLs that start with this prefix, and it reads the code from the
		/// path segment right after it.
		/// </summary>
		private const string LicensesUrl = "http://creativecommons.org/licenses/";
		/// <summary>
		/// Written after the code in every URL. FromXmp ignores the segment after the code, so a
		/// URL with another version still parses.
		/// </summary>
		private const string Version = "2.5";

		private string author;
		private bool nonCommercial;
		private CreativeCommonsDerivative derivative;
		private DateTime copyrightDate;
		private string copyrightNotice;

		public CreativeCommonsLicense(string author) : this(author, false, CreativeCommonsDerivative.Allow)
		{
		}

		public CreativeCommonsLicense(string author, bool nonCommercial, CreativeCommonsDerivative derivative)
			: this(author, nonCommercial, derivative, DateTime.Now, null)
		{
		}

		public CreativeCommonsLicense(string author, bool nonCommercial, CreativeCommonsDerivative derivative, DateTime copyrightDate, string copyrightNotice)
			: this(author, nonCommercial, derivative, copyrightDate, copyrightNotice, null, null)
		{
		}

		/// <summary>
		/// Values are stored as given, with no checks. A null author is allowed, and it changes
		/// both the default notice and whether dc:creator is written.
		/// </summary>
		public CreativeCommonsLicense(string author, bool nonCommercial, CreativeCommonsDerivative derivative, DateTime copyrightDate, string copyrightNotice, string documentId, string sourceId)
			: base(documentId, sourceId)
		{
			this.author = author;
			this.nonCommercial = nonCommercial;
			this.derivative = derivative;
			this.copyrightDate = copyrightDate;
			this.copyrightNotice = copyrightNotice;
		}

		public string Author
		{
			get { return author; }
		}

		public bool NonCommercial
		{
			get { return nonCommercial; }
		}

		public CreativeCommonsDerivative Derivative
		{
			get { return derivative; }
		}

		public bool ShareAlike
		{
			get { return derivative == CreativeCommonsDerivative.ShareAlike; }
		}

		public bool NonDerivative
		{
			get { return derivative == CreativeCommonsDerivative.NonDerivative; }
		}

		public DateTime CopyrightDate
		{
			get { return copyrightDate; }
		}

		/// <summary>
		/// The notice given, or <see cref="DefaultCopyrightNotice"/> when none was.
		/// </summary>
		public string CopyrightNotice
		{
			get { return (copyrightNotice == null || copyrightNotice.Length == 0) ? DefaultCopyrightNotice : copyrightNotice; }
		}

		public string DefaultCopyrightNotice
		{
			get
			{
				// A null or empty author picks the message without a name, formatted with the year
				// only; otherwise the year and the author are passed, in that order.
				if (author == null || author.Length == 0)
					return string.Format(CultureInfo.CurrentCulture, Messages.Message[ResLicensing.CreativeCommonsCopyrightNoAuthor], copyrightDate.Year);
				return string.Format(CultureInfo.CurrentCulture, Messages.Message[ResLicensing.CreativeCommonsCopyright], copyrightDate.Year, author);
			}
		}

		/// <summary>
		/// Short code of the license, e.g. "by-nc-sa".
		/// </summary>
		private string Code
		{
			get
			{
				// Always starts with by, and nc follows when the license is non-commercial. At
				// most one of sa or nd comes last, since the derivative rule is a single value;
				// for example, non-commercial with NonDerivative gives by-nc-nd.
				string code = "by";
				if (nonCommercial)
					code += "-nc";
				if (derivative == CreativeCommonsDerivative.ShareAlike)
					code += "-sa";
				else if (derivative == CreativeCommonsDerivative.NonDerivative)
					code += "-nd";
				return code;
			}
		}

		public string Url
		{
			// For example, a non-commercial ShareAlike license gives the prefix followed by
			// by-nc-sa/2.5/.
			get { return LicensesUrl + Code + "/" + Version + "/"; }
		}

		/// <summary>
		/// Display name, e.g. "Attribution-NonCommercial-ShareAlike".
		/// </summary>
		public string LicenseName
		{
			get
			{
				// Each option is appended through the AdditionalItemFormat message, which takes
				// the name so far as argument 0 and the new item as argument 1.
				string format = Messages.Message[ResLicensing.AdditionalItemFormat];
				string name = Messages.Message[ResLicensing.CreativeCommonsAttribution];
				if (nonCommercial)
					name = string.Format(CultureInfo.CurrentCulture, format, name, Messages.Message[ResLicensing.CreativeCommonsNonCommercial]);
				if (derivative != CreativeCommonsDerivative.Allow)
					name = string.Format(CultureInfo.CurrentCulture, format, name, Messages.Message["CreativeCommonsDerivative." + derivative]);
				return name;
			}
		}

		public override string ToString()
		{
			return LicenseName;
		}

		protected override void WriteRights(XmlWriter writer)
		{
			// Marked is always True for this license. The same URL is written twice, as
			// WebStatement here and as cc:license's rdf:resource at the end, and FromXmp can read
			// either.
			writer.WriteElementString("xapRights", "Marked", RightsNamespace, "True");
			writer.WriteElementString("xapRights", "WebStatement", RightsNamespace, Url);
			writer.WriteStartElement("dc", "rights", DublinCoreNamespace);
			writer.WriteStartElement("rdf", "Alt", RdfNamespace);
			writer.WriteStartElement("rdf", "li", RdfNamespace);
			writer.WriteAttributeString("xml", "lang", null, "x-default");
			writer.WriteString(CopyrightNotice);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();
			// dc:creator is skipped only for a null author, and FromXmp then reads the author back
			// as null.
			if (author != null)
			{
				writer.WriteStartElement("dc", "creator", DublinCoreNamespace);
				writer.WriteStartElement("rdf", "Seq", RdfNamespace);
				writer.WriteElementString("rdf", "li", RdfNamespace, author);
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			// RoundtripKind keeps the DateTime's kind in the text, so FromXmp restores both the
			// value and its kind.
			writer.WriteElementString("dc", "date", DublinCoreNamespace, XmlConvert.ToString(copyrightDate, XmlDateTimeSerializationMode.RoundtripKind));
			writer.WriteStartElement("cc", "license", CreativeCommonsNamespace);
			writer.WriteAttributeString("rdf", "resource", RdfNamespace, Url);
			writer.WriteEndElement();
		}

		/// <summary>
		/// The Creative Commons license of an XMP packet, or null when it holds none.
		/// </summary>
		public static new CreativeCommonsLicense FromXmp(XmlDocument xmpDocument)
		{
			if (xmpDocument == null)
				return null;
			XmlNamespaceManager namespaces = CreateNamespaceManager(xmpDocument);
			// cc:license is preferred, and the web statement is read only for packets that lack
			// it.
			string url = SelectText(xmpDocument, "//cc:license/@rdf:resource", namespaces);
			if (url == null)
				url = SelectText(xmpDocument, "//xapRights:WebStatement", namespaces);
			if (url == null || !url.StartsWith(LicensesUrl))
				return null;
			// Takes the path segment after the prefix and splits it at dashes; for example,
			// by-nc-sa/2.5/ gives by, nc and sa. A code that does not start with by yields null.
			string[] parts = url.Substring(LicensesUrl.Length).Split('/')[0].Split('-');
			if (parts[0] != "by")
				return null;
			// Options are found by presence, not by position, and if both sa and nd appear, sa
			// wins.
			bool nonCommercial = Array.IndexOf(parts, "nc") >= 0;
			CreativeCommonsDerivative derivative = CreativeCommonsDerivative.Allow;
			if (Array.IndexOf(parts, "sa") >= 0)
				derivative = CreativeCommonsDerivative.ShareAlike;
			else if (Array.IndexOf(parts, "nd") >= 0)
				derivative = CreativeCommonsDerivative.NonDerivative;
			// A missing date becomes DateTime.MinValue, not the current time that the short
			// constructors use.
			string date = SelectText(xmpDocument, "//dc:date", namespaces);
			return new CreativeCommonsLicense(
				SelectText(xmpDocument, "//dc:creator//rdf:li", namespaces),
				nonCommercial,
				derivative,
				date == null ? DateTime.MinValue : XmlConvert.ToDateTime(date, XmlDateTimeSerializationMode.RoundtripKind),
				SelectText(xmpDocument, "//dc:rights//rdf:li", namespaces),
				SelectText(xmpDocument, "//xapMM:DocumentID", namespaces),
				SelectText(xmpDocument, "//xapMM:DerivedFrom", namespaces));
		}
	}
}
