// Stand-in for Flickr's REST API (www.flickr.com/services/rest/) and upload service
// (/services/upload). Accounts are the lines "email username [real name]" of
// <data>/flickr/accounts.txt (the user id is "<line>@N01"); tokens handed out are kept in
// <data>/flickr/tokens.txt. The sign-in page that approves a frob in the browser is not stood
// in for: a frob counts as approved, for the account that flickr.people.findByEmail found last,
// when flickr.auth.getToken asks for it. Uploaded photos are kept with a thumbnail, a page and
// their details (info.xml) under <data>/sites/www.flickr.com/photos/<username>/<id>/.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace WebSites
{
	public class Flickr
	{
		private Program program;
		private object storeLock = new object();
		/// <summary>Frob to the user id it stands for.</summary>
		private Hashtable frobs = new Hashtable();
		private string lastFound;

		public Flickr(Program program)
		{
			this.program = program;
		}

		private string Folder
		{
			get { return Path.Combine(program.Folder, "flickr"); }
		}

		private string PhotosFolder
		{
			get { return Path.Combine(Path.Combine(program.SitesFolder, "www.flickr.com"), "photos"); }
		}

		public Response Handle(Request request)
		{
			string path = request.Url.AbsolutePath.TrimEnd('/');
			if (path == "/services/upload")
				return Upload(request);
			if (path != "/services/rest")
				return new Response(404, "text/plain", "Not found");
			// Neither api_key nor api_sig is read for any method here, whereas Flickr rejects a
			// call that lacks a valid API key.
			NameValueCollection form = request.Form;
			try
			{
				return Answer("<rsp stat=\"ok\">" + Call(form["method"], form) + "</rsp>");
			}
			catch (FlickrError error)
			{
				return Answer(String.Format("<rsp stat=\"fail\"><err code=\"{0}\" msg=\"{1}\"/></rsp>", error.Code, Escape(error.Message)));
			}
		}

		private class FlickrError : Exception
		{
			public int Code;

			public FlickrError(int code, string message) : base(message)
			{
				Code = code;
			}
		}

		private static Response Answer(string xml)
		{
			return new Response(200, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + xml);
		}

		private static string Escape(string text)
		{
			return System.Security.SecurityElement.Escape(text == null ? "" : text);
		}

		/// <summary>The answer inside &lt;rsp stat="ok"&gt; for one API method.</summary>
		private string Call(string method, NameValueCollection form)
		{
			string[] user;
			switch (method)
			{
				case "flickr.people.findByEmail":
					user = Find(0, form["find_email"]);
					lastFound = user[3];
					return String.Format("<user id=\"{0}\" nsid=\"{0}\"><username>{1}</username></user>", user[3], Escape(user[1]));
				case "flickr.urls.getUserPhotos":
					user = Find(3, form["user_id"]);
					return String.Format("<user nsid=\"{0}\" url=\"{1}\"/>", user[3], PhotosUrl(user));
				case "flickr.auth.getFrob":
					string frob = Guid.NewGuid().ToString("N");
					lock (frobs)
						frobs[frob] = lastFound;
					return "<frob>" + frob + "</frob>";
				case "flickr.auth.getToken":
					string nsid;
					lock (frobs)
					{
						nsid = (string) frobs[form["frob"] == null ? "" : form["frob"]];
						frobs.Remove(form["frob"] == null ? "" : form["frob"]);
					}
					if (nsid == null)
						throw new FlickrError(108, "Invalid frob");
					user = Find(3, nsid);
					string token = Guid.NewGuid().ToString("N");
					lock (storeLock)
						File.AppendAllText(Path.Combine(Folder, "tokens.txt"), token + " " + nsid + " write\n");
					return String.Format("<auth><token>{0}</token><perms>write</perms><user nsid=\"{1}\" username=\"{2}\" fullname=\"{3}\"/></auth>",
						token, nsid, Escape(user[1]), Escape(user[2]));
				case "flickr.people.getInfo":
					user = Find(3, form["user_id"]);
					return String.Format("<person id=\"{0}\" nsid=\"{0}\" iconserver=\"0\"><username>{1}</username><realname>{2}</realname><photosurl>{3}</photosurl><photos><count>{4}</count></photos></person>",
						user[3], Escape(user[1]), Escape(user[2]), PhotosUrl(user), Photos(user).Length);
				case "flickr.people.getUploadStatus":
					user = Authorized(form);
					long used = 0;
					foreach (string photo in Photos(user))
						used += new FileInfo(Path.Combine(photo, "photo.jpg")).Length;
					// Bandwidth used is the size of every original the account has ever stored
					// here, and both limits are fixed numbers, whereas Flickr reports usage for
					// the current month against limits that depend on the account.
					return String.Format("<user id=\"{0}\"><username>{1}</username><bandwidth maxkb=\"20480\" usedkb=\"{2}\"/><filesize maxkb=\"5120\"/></user>",
						user[3], Escape(user[1]), used / 1024);
				case "flickr.photos.setPerms":
					user = Authorized(form);
					string info = Path.Combine(Photo(form["photo_id"], user), "info.xml");
					XmlDocument document = new XmlDocument();
					document.Load(info);
					foreach (string name in new string[] {"is_public", "is_friend", "is_family", "perm_comment", "perm_addmeta"})
						if (form[name] != null)
							document.DocumentElement.SetAttribute(name, form[name]);
					document.Save(info);
					return String.Format("<photoid>{0}</photoid>", form["photo_id"]);
				case "flickr.photos.getSizes":
					// No user is passed, so any caller gets the sizes of any photo and its
					// is_public, is_friend and is_family flags are never consulted, whereas Flickr
					// hides private photos from callers who may not see them.
					string folder = Photo(form["photo_id"], null);
					string page = PhotosUrl(Find(3, ReadInfo(folder).GetAttribute("owner"))) + form["photo_id"] + "/";
					// Only the Thumbnail and Original sizes are listed here, while Flickr also
					// lists further sizes such as Square, Small and Medium.
					return "<sizes>" + Size("Thumbnail", folder, "thumbnail.jpg", page) + Size("Original", folder, "photo.jpg", page) + "</sizes>";
				default:
					throw new FlickrError(112, "Method \"" + method + "\" not found");
			}
		}

		/// <summary>The account line whose field <paramref name="field"/> (0 email, 3 user id) is
		/// <paramref name="value"/>, as email, username, real name, user id.</summary>
		private string[] Find(int field, string value)
		{
			string file = Path.Combine(Folder, "accounts.txt");
			string[] lines = File.Exists(file) ? File.ReadAllLines(file) : new string[0];
			for (int i = 0; i < lines.Length; i++)
			{
				string[] words = lines[i].Split(new char[] {' ', '\t'}, 3, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length < 2)
					continue;
				string[] user = new string[] {words[0], words[1], words.Length > 2 ? words[2].Trim() : "", (i + 1) + "@N01"};
				if (String.Compare(user[field], value, true, CultureInfo.InvariantCulture) == 0)
					return user;
			}
			throw new FlickrError(1, "User not found");
		}

		/// <summary>The account of the auth_token sent, which must allow writing.</summary>
		private string[] Authorized(NameValueCollection form)
		{
			string file = Path.Combine(Folder, "tokens.txt");
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] words = line.Split(' ');
					if (words.Length == 3 && words[0] == form["auth_token"] && words[2] == "write")
						return Find(3, words[1]);
				}
			throw new FlickrError(98, "Invalid auth token");
		}

		private static string PhotosUrl(string[] user)
		{
			return "http://www.flickr.com/photos/" + user[1] + "/";
		}

		/// <summary>The folders of a user's photos.</summary>
		private string[] Photos(string[] user)
		{
			string folder = Path.Combine(PhotosFolder, user[1]);
			return Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0];
		}

		/// <summary>The folder of a photo, which must belong to <paramref name="user"/> when one is given.</summary>
		private string Photo(string id, string[] user)
		{
			if (id != null && Directory.Exists(PhotosFolder))
				foreach (string owner in Directory.GetDirectories(PhotosFolder))
					if (Directory.Exists(Path.Combine(owner, id)))
					{
						if (user != null && Path.GetFileName(owner) != user[1])
							throw new FlickrError(2, "Not the owner of photo " + id);
						return Path.Combine(owner, id);
					}
			throw new FlickrError(1, "Photo \"" + id + "\" not found");
		}

		private static XmlElement ReadInfo(string folder)
		{
			XmlDocument document = new XmlDocument();
			document.Load(Path.Combine(folder, "info.xml"));
			return document.DocumentElement;
		}

		private static string Size(string label, string folder, string file, string page)
		{
			using (System.Drawing.Image image = System.Drawing.Image.FromFile(Path.Combine(folder, file)))
				return String.Format("<size label=\"{0}\" width=\"{1}\" height=\"{2}\" source=\"{3}\" url=\"{4}\"/>",
					label, image.Width, image.Height, page + file, page);
		}

		/// <summary>
		/// Reads the multipart form of an upload, stores the photo for the account of its
		/// auth_token and answers its id, or the uploader error the client reads.
		/// </summary>
		private Response Upload(Request request)
		{
			// The upload's api_key and api_sig parts are ignored here, and only auth_token is
			// checked, whereas Flickr also requires a valid API key and signature on uploads.
			Hashtable parts = Multipart(request);
			string[] user;
			try
			{
				NameValueCollection form = new NameValueCollection();
				form["auth_token"] = Encoding.UTF8.GetString((byte[]) parts["auth_token"] ?? new byte[0]);
				user = Authorized(form);
			}
			catch (FlickrError error)
			{
				return Answer(String.Format("<uploader><status>fail</status><error>{0}</error><verbose>{1}</verbose></uploader>", error.Code, Escape(error.Message)));
			}
			byte[] photo = (byte[]) parts["photo"];
			if (photo == null)
				return Answer("<uploader><status>fail</status><error>2</error><verbose>No photo specified</verbose></uploader>");

			string id;
			string folder;
			lock (storeLock)
			{
				int next = 1;
				if (Directory.Exists(PhotosFolder))
					foreach (string owner in Directory.GetDirectories(PhotosFolder))
						foreach (string existing in Directory.GetDirectories(owner))
							next = Math.Max(next, int.Parse(Path.GetFileName(existing), CultureInfo.InvariantCulture) + 1);
				id = next.ToString(CultureInfo.InvariantCulture);
				folder = Path.Combine(Path.Combine(PhotosFolder, user[1]), id);
				Program.SavePhoto(photo, folder, "photo.jpg", "thumbnail.jpg", 100);
			}
			XmlDocument info = new XmlDocument();
			XmlElement element = info.CreateElement("photo");
			info.AppendChild(element);
			element.SetAttribute("id", id);
			element.SetAttribute("owner", user[3]);
			foreach (string name in new string[] {"title", "description", "tags", "is_public", "is_friend", "is_family"})
				element.SetAttribute(name, parts[name] == null ? "" : Encoding.UTF8.GetString((byte[]) parts[name]));
			info.Save(Path.Combine(folder, "info.xml"));
			File.WriteAllText(Path.Combine(folder, "index.html"), Program.Page(element.GetAttribute("title"), element.GetAttribute("description"), "photo.jpg"));
			return Answer("<rsp stat=\"ok\"><photoid>" + id + "</photoid></rsp>");
		}

		/// <summary>
		/// Part name to content of a multipart/form-data body. A part's headers end at its first
		/// empty line; the line break before the next boundary is not part of its content.
		/// </summary>
		private static Hashtable Multipart(Request request)
		{
			Hashtable parts = new Hashtable();
			string type = request.Headers["Content-Type"];
			int at = type == null ? -1 : type.IndexOf("boundary=");
			if (at < 0)
				return parts;
			byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(at + 9).Trim('"'));
			byte[] body = request.Body;
			int start = IndexOf(body, boundary, 0);
			while (start >= 0)
			{
				start += boundary.Length;
				int end = IndexOf(body, boundary, start);
				if (end < 0)
					break;
				int headersEnd = start;
				while (headersEnd < end && !(body[headersEnd] == '\n' && (body[headersEnd + 1] == '\n' || (body[headersEnd + 1] == '\r' && body[headersEnd + 2] == '\n'))))
					headersEnd++;
				string headers = Encoding.ASCII.GetString(body, start, headersEnd - start);
				int content = headersEnd + (body[headersEnd + 1] == '\n' ? 2 : 3);
				int contentEnd = end;
				if (contentEnd > content && body[contentEnd - 1] == '\n')
					contentEnd -= contentEnd - 1 > content && body[contentEnd - 2] == '\r' ? 2 : 1;
				int name = headers.IndexOf("name=\"");
				if (name >= 0 && content <= contentEnd)
				{
					byte[] value = new byte[contentEnd - content];
					Array.Copy(body, content, value, 0, value.Length);
					parts[headers.Substring(name + 6, headers.IndexOf('"', name + 6) - name - 6)] = value;
				}
				start = end;
			}
			return parts;
		}

		private static int IndexOf(byte[] data, byte[] pattern, int from)
		{
			for (int i = from; i <= data.Length - pattern.Length; i++)
			{
				int j = 0;
				while (j < pattern.Length && data[i + j] == pattern[j])
					j++;
				if (j == pattern.Length)
					return i;
			}
			return -1;
		}
	}
}
