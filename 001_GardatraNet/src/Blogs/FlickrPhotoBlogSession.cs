/*
 * Opens a Flickr account session and walks it through token-based authorization. The constructor
 * runs Initialize at once, which makes network calls. These find the user id and nickname by
 * email, record the account's photo page as the single blog, then advance authorization one step
 * using the Frob and Token entries in Settings. Profile details such as name, location, icon and
 * storage load lazily through LoadProfile and stay cached until InvalidateProfile clears the flag.
 * Publishers use Token, GetMD5Hash and UploaderUrl from here to sign and send uploads.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Xml;
using Gardatra;
using Gardatra.Net.Protocols;

namespace Gardatra.Net.Blogs
{
	[PhotoBlogService("Flickr", ServiceUrlCustomizable = false)]
	public partial class FlickrPhotoBlogSession : PhotoBlogSessionBase
	{
		/// <summary>
		/// Sent as api_key with every request built here. FlickrSharedSecret starts every string
		/// passed to GetMD5Hash for a signature.
		/// </summary>
		internal const string FlickrApiKey = "YOUR_FLICKR_API_KEY";
		internal const string FlickrSharedSecret = "YOUR_FLICKR_SHARED_SECRET";

		/// <summary>
		/// Keys into Settings. A caller that keeps Settings between sessions carries the frob and
		/// then the token forward, so later sessions skip the earlier authorization steps.
		/// </summary>
		public const string FrobSettingsName = "Frob";
		public const string TokenSettingsName = "Token";
		private string nickname;
		private string fullName;
		private string location;
		private Progress storageUsage;
		private int uploadLimit;
		private int photoCount;
		private string userId;
		private Uri buddyIconUrl;
		/// <summary>
		/// Cache flag for LoadProfile. It is cleared by InvalidateProfile after an upload.
		/// </summary>
		private bool profileLoaded;
		/// <summary>
		/// Set only when neither a frob nor a token was stored. In every other case it stays null.
		/// </summary>
		private Uri authorizationUrl;
		private string token;

		private static readonly Uri serviceUrl = new Uri("http://www.flickr.com/services/rest/");

		public FlickrPhotoBlogSession(string email, string password) :
			this(email, password, null, null)
		{
		}

		public FlickrPhotoBlogSession(string email, string password, IWebProxy proxy) :
			this(email, password, null, proxy)
		{
		}

		public FlickrPhotoBlogSession(string email, string password, NameValueCollection settings) :
			this(email, password, settings, null)
		{
		}

		/// <summary>
		/// Initialize runs here, so network or authorization failures surface as exceptions from
		/// the constructor.
		/// </summary>
		public FlickrPhotoBlogSession(string email, string password, NameValueCollection settings, IWebProxy proxy) :
			base(email, password, settings, proxy)
		{
			Initialize();
		}

		public Progress StorageUsage
		{
			get
			{
				LoadProfile();
				return storageUsage;
			}
		}

		public int UploadLimit
		{
			get
			{
				LoadProfile();
				return uploadLimit;
			}
		}

		public Uri BuddyIconUrl
		{
			get
			{
				LoadProfile();
				return buddyIconUrl;
			}
		}

		public string Nickname
		{
			// Filled by Initialize, so reading it needs no profile load.
			get { return nickname; }
		}

		public string FullName
		{
			get
			{
				LoadProfile();
				return fullName;
			}
		}

		public string Location
		{
			get
			{
				LoadProfile();
				return location;
			}
		}

		public int PhotoCount
		{
			// Returns the count from the last profile load. It does not trigger a load itself, so
			// it reads 0 until one of the lazily loading properties has been read.
			get { return photoCount; }
		}

		public Uri AuthorizationUrl
		{
			get { return authorizationUrl; }
		}

		public override Uri ServiceUrl
		{
			get { return serviceUrl; }
		}

		internal string Token
		{
			get { return token; }
		}

		public override IPhotoBlog OpenBlog(PhotoBlogInfo blogInfo)
		{
			return new FlickrPhotoBlog(this, blogInfo.Identifier, blogInfo.Name, blogInfo.Url);
		}

		public Image GetBuddyIcon()
		{
			HttpWebRequest request = (HttpWebRequest) HttpWebRequest.Create(BuddyIconUrl);
			HttpWebResponse response = (HttpWebResponse) request.GetResponse();

			using (Stream responseStream = response.GetResponseStream())
			{
				Image srcImage = Image.FromStream(responseStream);
				// Image.FromStream needs its stream to stay open for the image's lifetime. Copying
				// into a new Bitmap lets the response stream be disposed.
				return new Bitmap(srcImage);
			}
		}

		internal Uri UploaderUrl
		{
			// The absolute path replaces the service path on the same host, so /services/rest/
			// becomes /services/upload.
			get { return new Uri(ServiceUrl, "/services/upload"); }
		}

		internal void InvalidateProfile()
		{
			profileLoaded = false;
		}

		internal string GetMD5Hash(string unhashed)
		{
			// Hashes the UTF-8 bytes with MD5 and returns 32 lowercase hex digits. BitConverter's
			// "AB-CD-…" form is stripped of dashes and lowercased to give "abcd…".
			MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
			byte[] data = System.Text.Encoding.UTF8.GetBytes(unhashed);
			byte[] md5Data = provider.ComputeHash(data, 0, data.Length);
			return BitConverter.ToString(md5Data).Replace("-", "").ToLower();
		}

		private void LoadProfile()
		{
			// The flag is set only after both loads succeed, so a failed load is retried on the
			// next access.
			if (profileLoaded)
			{
				return;
			}

			LoadUserProfile();
			LoadStatistics();

			profileLoaded = true;
		}

		private void Initialize()
		{
			// Signed calls below put their pairs into the hash in sorted name order after the
			// secret. For example, getFrob hashes secret + "api_key" + key + "method" +
			// "flickr.auth.getFrob".
			RestRequest getIdAndUsernameRequest = RestRequest.Create(ServiceUrl, "flickr.people.findByEmail");

			if (Proxy != null)
			{
				getIdAndUsernameRequest.Proxy = Proxy;
			}

			getIdAndUsernameRequest.AddParameter("api_key", FlickrApiKey);
			getIdAndUsernameRequest.AddParameter("find_email", Login);

			XmlDocument xmlResponse = FlickrUtility.GetResponseDocument(getIdAndUsernameRequest);

			XmlAttribute userIdAttribute = (XmlAttribute) xmlResponse.SelectSingleNode("rsp/user/@nsid");
			userId = userIdAttribute.Value;

			XmlText usernameAttribute = (XmlText) xmlResponse.SelectSingleNode("rsp/user/username/text()");
			nickname = usernameAttribute.Value;

			RestRequest getPhotosUrlRequest = RestRequest.Create(ServiceUrl, "flickr.urls.getUserPhotos");

			if (Proxy != null)
			{
				getPhotosUrlRequest.Proxy = Proxy;
			}

			getPhotosUrlRequest.AddParameter("api_key", FlickrApiKey);
			getPhotosUrlRequest.AddParameter("user_id", userId);

			XmlDocument photosUrlResponse = FlickrUtility.GetResponseDocument(getPhotosUrlRequest);
			XmlAttribute photosUrlAttribute = (XmlAttribute) photosUrlResponse.SelectSingleNode("rsp/user/@url");
			SetAccountUrl(new Uri(photosUrlAttribute.Value));

			// The nickname serves as both the identifier and the name of the account's only blog.
			Blogs.Add(new PhotoBlogInfo(this, nickname, nickname, AccountUrl));

			string frob = Settings[FrobSettingsName];
			token = Settings[TokenSettingsName];

			// With nothing stored, a frob is fetched and AuthorizationUrl is built for the user to
			// visit with write permission. The frob is then saved. A later session built with
			// those settings exchanges it for a token in the next branch.
			if (frob == null && token == null)
			{
				RestRequest getFrobRequest = RestRequest.Create(ServiceUrl, "flickr.auth.getFrob");

				if (Proxy != null)
				{
					getFrobRequest.Proxy = Proxy;
				}

				getFrobRequest.AddParameter("api_key", FlickrApiKey);
				getFrobRequest.AddParameter("api_sig", GetMD5Hash(FlickrSharedSecret + "api_key" + FlickrApiKey +
					"methodflickr.auth.getFrob"));

				XmlDocument getFrobResponse = FlickrUtility.GetResponseDocument(getFrobRequest);
				XmlText frobNode = (XmlText) getFrobResponse.SelectSingleNode("rsp/frob/text()");
				frob = frobNode.Value;

				// The signed pairs in sorted order are api_key, frob and perms.
				authorizationUrl = new Uri(String.Format(
					"http://flickr.com/services/auth/?api_key={0}&perms=write&frob={1}&api_sig={2}",
					FlickrApiKey, frob, GetMD5Hash(FlickrSharedSecret + "api_key" + FlickrApiKey + "frob" + frob +
					"permswrite")));

				Settings.Add(FrobSettingsName, frob);
			}
			else if (token == null)
			{
				RestRequest getTokenRequest = RestRequest.Create(ServiceUrl, "flickr.auth.getToken");

				if (Proxy != null)
				{
					getTokenRequest.Proxy = Proxy;
				}

				getTokenRequest.AddParameter("api_key", FlickrApiKey);
				getTokenRequest.AddParameter("frob", frob);

				getTokenRequest.AddParameter("api_sig", GetMD5Hash(FlickrSharedSecret + "api_key" + FlickrApiKey +
					"frob" + frob + "methodflickr.auth.getToken"));

				XmlDocument getTokenResponse = FlickrUtility.GetResponseDocument(getTokenRequest);

				XmlText tokenNode = (XmlText) getTokenResponse.SelectSingleNode("/rsp/auth/token/text()");
				XmlText permissionsNode = (XmlText) getTokenResponse.SelectSingleNode("/rsp/auth/perms/text()");
				XmlElement userElement = (XmlElement) getTokenResponse.SelectSingleNode("/rsp/auth/user");

				// Rejects the token if any node is missing, if it grants only read or no access,
				// or if it belongs to a different user than the one found by email.
				if (tokenNode == null || permissionsNode == null || userElement == null ||
					permissionsNode.Value == "read" || permissionsNode.Value == "none" ||
					userElement.GetAttribute("nsid") != userId)
				{
					throw new SecurityPhotoBlogException();
				}

				token = tokenNode.Value;
				// Safe from duplicate entries only because this branch runs when no token was
				// stored. NameValueCollection.Add appends a further value to an existing key.
				Settings.Add(TokenSettingsName, token);
			}
		}

		private void LoadUserProfile()
		{
			RestRequest getProfileRequest = RestRequest.Create(ServiceUrl, "flickr.people.getInfo");

			if (Proxy != null)
			{
				getProfileRequest.Proxy = Proxy;
			}

			getProfileRequest.AddParameter("api_key", FlickrApiKey);
			getProfileRequest.AddParameter("user_id", userId);

			XmlDocument profileResponse = FlickrUtility.GetResponseDocument(getProfileRequest);

			XmlAttribute buddyConfigAttribute = (XmlAttribute) profileResponse.SelectSingleNode(
				"rsp/person/@iconserver");

			// A missing or 0 iconserver selects the default icon on the service host. Otherwise
			// the number picks the photo host, so 5 gives host "photos5".
			int buddyIconConfiguration = buddyConfigAttribute != null ?
				XmlConvert.ToInt32(buddyConfigAttribute.Value) : 0;

			if (buddyIconConfiguration == 0)
			{
				buddyIconUrl = new Uri(ServiceUrl, "/images/buddyicon.jpg");
			}
			else
			{
				buddyIconUrl = new Uri(String.Format("http://photos{0}.flickr.com/buddyicons/{1}.jpg",
					buddyIconConfiguration, userId));
			}

			XmlText fullNameNode = (XmlText) profileResponse.SelectSingleNode("rsp/person/realname/text()");

			// Missing name, location or count nodes keep the previous values, which start as null
			// or 0.
			if (fullNameNode != null)
			{
				fullName = fullNameNode.Value;
			}

			XmlText locationNode = (XmlText) profileResponse.SelectSingleNode("rsp/person/location/text()");

			if (locationNode != null)
			{
				location = locationNode.Value;
			}

			XmlText photoCountNode = (XmlText) profileResponse.SelectSingleNode("rsp/person/photos/count/text()");

			if (photoCountNode != null)
			{
				photoCount = XmlConvert.ToInt32(photoCountNode.Value);
			}
		}
	}
}
