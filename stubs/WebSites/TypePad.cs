// Stand-in for TypePad's Atom photo gallery API (www.typepad.com/t/atom/gallery). Accounts are
// the lines "login password [album ...]" of <data>/typepad/accounts.txt (one album "photos" when
// none is named); every request carries a WSSE UsernameToken whose digest is checked against
// that password. GET on the gallery lists the account's albums (service.post and alternate
// links); POST of an <entry> to an album stores the photo, a thumbnail and a page with its title
// under <data>/sites/<login>.typepad.com/<album>/<n>/ and answers the entry with its links.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace WebSites
{
	public class TypePad
	{
		private const string AtomNamespace = "http://purl.org/atom/ns#";
		private const string PhotoNamespace = "http://sixapart.com/atom/photo#";
		private const string GalleryUrl = "http://www.typepad.com/t/atom/gallery";
		private Program program;
		private object storeLock = new object();

		public TypePad(Program program)
		{
			this.program = program;
		}

		public Response Handle(Request request)
		{
			string login = Authenticate(request);
			if (login == null)
			{
				Response refused = new Response(401, "text/plain", "Wrong user name or password");
				refused.Headers.Add("WWW-Authenticate", "WSSE realm=\"TypePad\", profile=\"UsernameToken\"");
				return refused;
			}
			string[] albums = Albums((string[]) Accounts()[login]);
			string[] path = request.Url.AbsolutePath.Substring("/t/atom/gallery".Length).Trim('/').Split('/');
			if (request.Method == "GET" && path[0].Length == 0)
				return Feed(login, albums);
			if (request.Method == "POST" && path.Length == 2)
			{
				if (path[0] != login)
					return new Response(403, "text/plain", "The album belongs to another account");
				if (Array.IndexOf(albums, path[1]) < 0)
					return new Response(404, "text/plain", "No album " + path[1]);
				return Post(request, login, path[1]);
			}
			return new Response(404, "text/plain", "Not found");
		}

		/// <summary>Login to the words of its line in accounts.txt.</summary>
		private Hashtable Accounts()
		{
			Hashtable accounts = new Hashtable();
			string file = Path.Combine(Path.Combine(program.Folder, "typepad"), "accounts.txt");
			if (!File.Exists(file))
				return accounts;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] words = line.Split(new char[] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length >= 2)
					accounts[words[0]] = words;
			}
			return accounts;
		}

		private static string[] Albums(string[] account)
		{
			if (account.Length == 2)
				return new string[] {"photos"};
			string[] albums = new string[account.Length - 2];
			Array.Copy(account, 2, albums, 0, albums.Length);
			return albums;
		}

		/// <summary>
		/// The login when the X-WSSE header's PasswordDigest is Base64(SHA1(nonce + created +
		/// password)) for that account's password; null otherwise.
		/// </summary>
		private string Authenticate(Request request)
		{
			string token = request.Headers["X-WSSE"];
			if (token == null)
				return null;
			Hashtable fields = new Hashtable();
			foreach (Match match in Regex.Matches(token, "(\\w+)=\"([^\"]*)\""))
				fields[match.Groups[1].Value] = match.Groups[2].Value;
			string login = (string) fields["Username"];
			string[] account = login == null ? null : (string[]) Accounts()[login];
			if (account == null || fields["Nonce"] == null || fields["Created"] == null)
				return null;
			string password = account[1];
			byte[] nonce = Convert.FromBase64String((string) fields["Nonce"]);
			byte[] rest = Encoding.UTF8.GetBytes((string) fields["Created"] + password);
			byte[] input = new byte[nonce.Length + rest.Length];
			nonce.CopyTo(input, 0);
			rest.CopyTo(input, nonce.Length);
			string digest = Convert.ToBase64String(SHA1.Create().ComputeHash(input));
			return digest == (string) fields["PasswordDigest"] ? login : null;
		}

		private static string AlbumUrl(string login, string album)
		{
			return "http://" + login + ".typepad.com/" + album + "/";
		}

		private Response Feed(string login, string[] albums)
		{
			StringWriter text = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter(text);
			writer.WriteStartElement("feed", AtomNamespace);
			writer.WriteAttributeString("version", "0.3");
			writer.WriteElementString("title", AtomNamespace, login);
			foreach (string album in albums)
			{
				Link(writer, "service.post", "application/x.atom+xml", GalleryUrl + "/" + login + "/" + album, album);
				Link(writer, "alternate", "text/html", AlbumUrl(login, album), album);
			}
			writer.WriteEndElement();
			return new Response(200, "application/x.atom+xml", text.ToString());
		}

		private static void Link(XmlWriter writer, string rel, string type, string href, string title)
		{
			writer.WriteStartElement("link", AtomNamespace);
			writer.WriteAttributeString("rel", rel);
			writer.WriteAttributeString("type", type);
			writer.WriteAttributeString("href", href);
			if (title != null)
				writer.WriteAttributeString("title", title);
			writer.WriteEndElement();
		}

		/// <summary>Stores the posted entry's photo as the album's next post.</summary>
		private Response Post(Request request, string login, string album)
		{
			XmlDocument entry = new XmlDocument();
			entry.XmlResolver = null;
			entry.Load(new MemoryStream(request.Body));
			XmlNamespaceManager names = new XmlNamespaceManager(entry.NameTable);
			names.AddNamespace("atom", AtomNamespace);
			names.AddNamespace("photo", PhotoNamespace);
			XmlElement content = (XmlElement) entry.SelectSingleNode("/atom:entry/atom:content", names);
			if (content == null || content.GetAttribute("mode") != "base64")
				return new Response(400, "text/plain", "The entry holds no base64 content");
			string title = Text(entry, "/atom:entry/atom:title", names);
			string summary = Text(entry, "/atom:entry/atom:summary", names);
			byte[] photo = Convert.FromBase64String(content.InnerText);

			string albumFolder = Path.Combine(Path.Combine(program.SitesFolder, login + ".typepad.com"), album);
			string number;
			lock (storeLock)
			{
				int n = 1;
				while (Directory.Exists(Path.Combine(albumFolder, n.ToString(CultureInfo.InvariantCulture))))
					n++;
				number = n.ToString(CultureInfo.InvariantCulture);
				Program.SavePhoto(photo, Path.Combine(albumFolder, number), "photo.jpg", "thumbnail.jpg", 100);
			}
			string postUrl = AlbumUrl(login, album) + number + "/";
			File.WriteAllText(Path.Combine(Path.Combine(albumFolder, number), "index.html"), Program.Page(title, summary, "photo.jpg"));

			StringWriter text = new StringWriter();
			XmlTextWriter writer = new XmlTextWriter(text);
			writer.WriteStartElement("entry", AtomNamespace);
			writer.WriteAttributeString("xmlns", "photo", null, PhotoNamespace);
			writer.WriteElementString("title", AtomNamespace, title);
			writer.WriteElementString("summary", AtomNamespace, summary);
			writer.WriteElementString("id", AtomNamespace, "tag:typepad.com," + login + "/" + album + "/" + number);
			Link(writer, "alternate", "text/html", postUrl, title);
			writer.WriteElementString("filename", PhotoNamespace, Text(entry, "/atom:entry/photo:filename", names));
			writer.WriteElementString("thumbnail", PhotoNamespace, postUrl + "thumbnail.jpg");
			writer.WriteEndElement();
			Response response = new Response(201, "application/x.atom+xml", text.ToString());
			response.Headers.Add("Location", GalleryUrl + "/" + login + "/" + album + "/" + number);
			return response;
		}

		private static string Text(XmlDocument document, string xpath, XmlNamespaceManager names)
		{
			XmlNode node = document.SelectSingleNode(xpath, names);
			return node == null ? "" : node.InnerText;
		}
	}
}
