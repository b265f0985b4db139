/*
 * Publishes photos to TypePad galleries through the Atom API, with HTTP credentials built from the
 * session login and password. Constructing a TypePadPhotoBlogSession fetches the fixed service
 * feed and turns each service.post link into a PhotoBlogInfo whose identifier is the post URI.
 * OpenBlog wraps such an entry in a TypePadPhotoBlog, whose publisher POSTs a single Atom entry
 * with the photo base64-encoded inside it to that URI. The response supplies the photo's page URL
 * and thumbnail URL.
 */
namespace Gardatra.Net.Blogs
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Net;
	using System.Collections.Specialized;
	using Gardatra.Net.Protocols;
	
	public class TypePadPhotoBlogPublisher : PhotoBlogPublisherBase
	{
		private string location;
		private DateTime dateTime;
		private Uri thumbnailImageUrl;

		internal TypePadPhotoBlogPublisher(TypePadPhotoBlog blog, string fileName) : base(blog, fileName) {}
		
		/// <summary>
		/// Location and DateTime are optional extras for the entry and can be changed only before
		/// the upload; afterwards their setters throw.
		/// </summary>
		public string Location
		{
			get {return location;}
			set
			{
				if (Uploaded)
					throw new InvalidOperationException();
				location = value;
			}
		}

		public DateTime DateTime
		{
			get {return dateTime;}
			set
			{
				if (Uploaded)
					throw new InvalidOperationException();
				dateTime = value;
			}
		}

		/// <summary>
		/// Readable only after upload; it stays null when the server's reply has no thumbnail.
		/// </summary>
		public Uri ThumbnailImageUrl
		{
			get
			{
				if (!Uploaded)
					throw new InvalidOperationException();
				return thumbnailImageUrl;
			}
		}

		public override void Publish()
		{
			if (Uploaded)
				throw new InvalidOperationException();

			TypePadPhotoBlogSession session = (TypePadPhotoBlogSession) Blog.Session;
			// Blog.Identifier holds the service.post href collected by LoadBlogs, so the entry is
			// posted straight to that gallery.
			AtomRequest request = (AtomRequest) AtomRequest.Create(Blog.Identifier);
			request.Method = "POST";
			request.Credentials = new NetworkCredential(session.Login, session.Password);
			if (Session.Proxy != null)
				request.Proxy = Session.Proxy;
			XmlWriter writer = request.GetRequestWriter();
			writer.WriteStartDocument();
			writer.WriteStartElement("entry", AtomRequest.AtomNamespace);
			writer.WriteStartElement("title");
			writer.WriteString(Title);
			writer.WriteEndElement();
			// Summary, filename, location and taken are each written only when set, so empty
			// values produce no element.
			if (Description != null && Description.Length != 0)
			{
				writer.WriteStartElement("summary");
				writer.WriteString(Description);
				writer.WriteEndElement();
			}
			if (FileName != null && FileName.Length != 0)
			{
				writer.WriteStartElement("filename", TypePadPhotoBlogSession.PhotoNamespace);
				writer.WriteString(FileName);
				writer.WriteEndElement();
			}
			if (location != null && location.Length != 0)
			{
				writer.WriteStartElement("location", TypePadPhotoBlogSession.PhotoNamespace);
				writer.WriteString(location);
				writer.WriteEndElement();
			}
			// DateTime.MinValue, the field's default, means no date was given. The "u" pattern
			// gives date and time separated by a space and ending in Z; swapping the space for T
			// yields the ISO 8601 form.
			if (dateTime != DateTime.MinValue)
			{
				writer.WriteStartElement("taken", TypePadPhotoBlogSession.PhotoNamespace);
				writer.WriteString(dateTime.ToString("u").Replace(' ', 'T'));
				writer.WriteEndElement();
			}
			writer.WriteStartElement("content");
			writer.WriteAttributeString("mode", "base64");
			writer.WriteAttributeString("type", "image/jpeg");
			using (Stream stream = GetPhotoStream())
			{
				// The whole photo is read into one buffer sized by the stream length and written
				// as a single base64 text node, matching mode="base64" on the content element.
				byte[] buffer = new byte[stream.Length];
				stream.Read(buffer, 0, (int) stream.Length);
				writer.WriteString(Convert.ToBase64String(buffer));
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndDocument();

			AtomResponse response = (AtomResponse) request.GetResponse();
			XmlDocument document = response.GetResponseDocument();
			response.XmlNamespaceManager.AddNamespace("photo", TypePadPhotoBlogSession.PhotoNamespace);
			XmlAttribute alternateUrlAttribute = (XmlAttribute) document.SelectSingleNode("atom:entry/atom:link[@rel='alternate']/@href", response.XmlNamespaceManager);
			if (alternateUrlAttribute != null)
				SetUrl(new Uri(alternateUrlAttribute.Value));
			XmlText thumbImageLink = (XmlText) document.SelectSingleNode("atom:entry/photo:thumbnail/text()", response.XmlNamespaceManager);
			if (thumbImageLink != null)
				thumbnailImageUrl = new Uri(thumbImageLink.Value);
			
			base.Publish();
		}
	}
	
	public class TypePadPhotoBlog : PhotoBlogBase
	{
		internal TypePadPhotoBlog(TypePadPhotoBlogSession session, string identifier, string name, Uri url) : base(session, identifier, name, url) {}

		public override IPhotoBlogPublisher GetPublisher(string photoFileName)
		{
			return new TypePadPhotoBlogPublisher(this, photoFileName);
		}
	}
	
	[PhotoBlogService("TypePad", ServiceUrlCustomizable=false)]
	public class TypePadPhotoBlogSession : PhotoBlogSessionBase
	{
		private static readonly Uri serviceUrl = new Uri("http://www.typepad.com/t/atom/gallery");
		internal const string PhotoNamespace = "http://sixapart.com/atom/photo#";

		public TypePadPhotoBlogSession(string login, string password) : this(login, password, null, null) {}
		public TypePadPhotoBlogSession(string login, string password, IWebProxy proxy) : this(login, password, null, proxy) {}
		public TypePadPhotoBlogSession(string login, string password, NameValueCollection settings) : this(login, password, settings, null) {}
		/// <summary>
		/// Every constructor ends in LoadBlogs, so creating a session performs an authenticated
		/// request and fails if it throws.
		/// </summary>
		public TypePadPhotoBlogSession(string login, string password, NameValueCollection settings, IWebProxy proxy) : base(login, password, settings, proxy)
		{
			LoadBlogs();
		}

		public override Uri ServiceUrl
		{
			get {return serviceUrl;}
		}
		
		public override IPhotoBlog OpenBlog(PhotoBlogInfo blogInfo)
		{
			return new TypePadPhotoBlog(this, blogInfo.Identifier, blogInfo.Name, blogInfo.Url);
		}

		private void LoadBlogs()
		{
			AtomRequest request = (AtomRequest) AtomRequest.Create(ServiceUrl);
			request.Credentials = new NetworkCredential(Login, Password);
			if (Proxy != null)
				request.Proxy = Proxy;
			AtomResponse response = (AtomResponse) request.GetResponse();
			XmlDocument document = response.GetResponseDocument();
			XmlNodeList atomEntryNodeList = document.SelectNodes("/atom:feed/atom:link[@rel='service.post']", response.XmlNamespaceManager);
			foreach (XmlNode atomEntryNode in atomEntryNodeList)
			{
				// The post URI doubles as the blog identifier; the title is used to find the
				// matching alternate link, which gives the public URL, or null when none matches.
				string postUri = atomEntryNode.Attributes["href"].Value;
				string title = atomEntryNode.Attributes["title"].Value;
				string xpathAlternateLink = String.Format("/atom:feed/atom:link[@rel='alternate' and @title={0}]/@href", XPathLiteral(title));
				XmlAttribute alternateUriNode = (XmlAttribute) document.SelectSingleNode(xpathAlternateLink, response.XmlNamespaceManager);
				Uri alternateUri;
				if (alternateUriNode != null)
					alternateUri = new Uri(alternateUriNode.Value);
				else alternateUri = null;
				Blogs.Add(new PhotoBlogInfo(this, postUri, title, alternateUri));
			}
			// Account details come from the first blog only: the account URL is the root of its
			// host and the name is the host itself. With no blogs, or no URL on the first, the
			// name falls back to the login and no account URL is set.
			if (Blogs.Count != 0 && Blogs[0].Url != null)
			{
				// we use the blog url to obtain the account's one
				Uri blogUrl = Blogs[0].Url;
				SetAccountUrl(new Uri(blogUrl, "/"));
				// and the blog's host name for the account name
				SetName(blogUrl.Host);
			}
			else SetName(Login);
		}

		/// <summary>
		/// Quotes a title for the XPath above, which has no escape sequences: a value without ' is
		/// wrapped in ', one without " in ", and one with both is split at each ' into concat
		/// pieces, so a'b"c becomes concat('a',"'",'b"c').
		/// </summary>
		private static string XPathLiteral(string value)
		{
			if (value.IndexOf('\'') < 0)
				return "'" + value + "'";
			if (value.IndexOf('"') < 0)
				return "\"" + value + "\"";
			return "concat('" + value.Replace("'", "',\"'\",'") + "')";
		}
	}
}
