/*
 * Uploads one photo to Flickr and then reads back where it landed. Publish builds a multipart body
 * signed with the session's token, posts it to the uploader, and reads the new photo id from the
 * reply. With that id it marks the publisher as uploaded, sets the sharing and edit permissions,
 * clears the session's cached profile and loads the page and image URLs for each size. Settings
 * must be made before Publish, because every setter throws once Uploaded is true. The URL getters
 * only work afterwards. Failures after the id is known are swallowed, so some URLs can stay null.
 */
using System;
using System.Collections.Specialized;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Web;
using System.Xml;
using Gardatra.IO;
using Gardatra.Drawing;
using Gardatra.Drawing.Metadata;
using Gardatra.Net.Protocols;

namespace Gardatra.Net.Blogs
{
	public class FlickrPhotoBlogPublisher : PhotoBlogPublisherBase
	{
		/// <summary>
		/// Sent as one space-separated "tags" field. An empty collection sends no tags field at
		/// all.
		/// </summary>
		private StringCollection tags = new StringCollection();
		/// <summary>
		/// Bit flags. Each of the Family, Friends and Public bits becomes a separate 0/1 field in
		/// both the upload and the permission call.
		/// </summary>
		private FlickrAccessRights accessRights = FlickrAccessRights.Everyone;
		private FlickrEditRights tagsEditRights = FlickrEditRights.Everyone;
		private FlickrEditRights commentsEditRights = FlickrEditRights.Everyone;
		private Uri squareUrl;
		private Uri squareImageUrl;
		private Uri thumbnailUrl;
		private Uri thumbnailImageUrl;
		private Uri smallUrl;
		private Uri smallImageUrl;
		private Uri mediumUrl;
		private Uri mediumImageUrl;
		private Uri originalUrl;
		private Uri originalImageUrl;

		internal FlickrPhotoBlogPublisher(FlickrPhotoBlog blog, string fileName) : base(blog, fileName)
		{
		}

		public FlickrAccessRights AccessRights
		{
			get { return accessRights; }

			set
			{
				// Rights are sent during Publish, so changing them afterwards is refused rather
				// than silently ignored.
				if (Uploaded)
				{
					throw new InvalidOperationException();
				}

				accessRights = value;
			}
		}

		public FlickrEditRights TagsEditRights
		{
			get { return tagsEditRights; }

			set
			{
				if (Uploaded)
				{
					throw new InvalidOperationException();
				}

				tagsEditRights = value;
			}
		}

		public FlickrEditRights CommentsEditRights
		{
			get { return commentsEditRights; }

			set
			{
				if (Uploaded)
				{
					throw new InvalidOperationException();
				}

				commentsEditRights = value;
			}
		}

		public StringCollection Tags
		{
			get { return tags; }
		}

		/// <summary>
		/// Every size URL below is filled by LoadUrls. It is null if that size was missing from the
		/// getSizes reply or if loading failed after the upload.
		/// </summary>
		public Uri SquareUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return squareUrl;
			}
		}

		public Uri SquareImageUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return squareImageUrl;
			}
		}

		public Uri ThumbnailUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return thumbnailUrl;
			}
		}

		public Uri ThumbnailImageUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return thumbnailImageUrl;
			}
		}

		public Uri SmallUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return smallUrl;
			}
		}

		public Uri SmallImageUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return smallImageUrl;
			}
		}

		public Uri MediumUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return mediumUrl;
			}
		}

		public Uri MediumImageUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return mediumImageUrl;
			}
		}

		public Uri OriginalUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return originalUrl;
			}
		}

		public Uri OriginalImageUrl
		{
			get
			{
				if (!Uploaded)
				{
					throw new InvalidOperationException();
				}

				return originalImageUrl;
			}
		}

		/// <summary>
		/// Throws on a second call, so each publisher uploads its photo once.
		/// </summary>
		public override void Publish()
		{
			if (Uploaded)
			{
				throw new InvalidOperationException();
			}

			HttpWebRequest uploadRequest = (HttpWebRequest) HttpWebRequest.Create(
				((FlickrPhotoBlogSession) Blog.Session).UploaderUrl);

			uploadRequest.Method = "POST";

			if (Session.Proxy != null)
			{
				uploadRequest.Proxy = Session.Proxy;
			}

			// With write buffering off, HttpWebRequest needs ContentLength set before the request
			// stream is opened. That is why the whole body is first assembled in memory.
			uploadRequest.AllowWriteStreamBuffering = false;

			using (Stream uploadStream = new MemoryStream())
			{
				MultipartWriter multiPartWriter = new MultipartWriter(uploadStream, System.Text.Encoding.UTF8);
				// The boundary has to be in the header before any part is written, because the
				// parts are delimited by it.
				uploadRequest.ContentType = "multipart/form-data; boundary=" + multiPartWriter.Boundary;

				NameValueCollection postParameters = new NameValueCollection();
				postParameters.Add("api_key", FlickrPhotoBlogSession.FlickrApiKey);
				postParameters.Add("auth_token", ((FlickrPhotoBlogSession) Session).Token);

				if (Title != null && Title.Length != 0)
				{
					postParameters.Add("title", Title);
				}

				if (Description != null && Description.Length != 0)
				{
					postParameters.Add("description", Description);
				}

				// Example: if only the Friends bit is set, this sends is_family=0, is_friend=1 and
				// is_public=0.
				postParameters.Add("is_family", FlickrUtility.ToString(
					(accessRights & FlickrAccessRights.Family) != 0));

				postParameters.Add("is_friend", FlickrUtility.ToString(
					(accessRights & FlickrAccessRights.Friends) != 0));

				postParameters.Add("is_public", FlickrUtility.ToString(
					(accessRights & FlickrAccessRights.Public) != 0));

				if (tags.Count != 0)
				{
					string[] joinableTags = new string[tags.Count];
					tags.CopyTo(joinableTags, 0);
					// Example: tags "sunset" and "beach" become "sunset beach".
					postParameters.Add("tags", String.Join(" ", joinableTags));
				}

				// The signature string is the shared secret followed by each name and value in
				// sorted name order. For example, api_key K and auth_token T give secret +
				// "api_keyK" + "auth_tokenT" + ….
				string parametersToHash = FlickrPhotoBlogSession.FlickrSharedSecret;
				string[] parameterNames = postParameters.AllKeys;
				// Parts are written in the same sorted order they are hashed in. Only the hash
				// depends on the order.
				Array.Sort(parameterNames);

				foreach (string name in parameterNames)
				{
					string parameterValue = postParameters[name];

					multiPartWriter.WritePart(name, parameterValue);
					parametersToHash += name + parameterValue;
				}

				// api_sig and photo are written after the signed fields and are not part of the
				// hash themselves.
				multiPartWriter.WritePart("api_sig", ((FlickrPhotoBlogSession) Session).GetMD5Hash(parametersToHash));

				using (Stream photoStream = GetPhotoStream())
				{
					NameValueCollection photoNameValues = new NameValueCollection();
					// The file name is URL-encoded before going into the part header, so "my
					// photo.jpg" is sent as "my+photo.jpg".
					photoNameValues.Add("filename", System.Web.HttpUtility.UrlEncode(FileName));

					// GetPhotoStream may have re-encoded the photo as JPEG, which matches the
					// declared content type.
					multiPartWriter.WritePart("photo", photoStream, photoNameValues, "image/jpeg");
				}

				multiPartWriter.WriteEnd();
				// Rewound so that the length is the full body and the copy below reads it from the
				// start.
				uploadStream.Position = 0;

				uploadRequest.ContentLength = uploadStream.Length;

				using (Stream uploadRequestStream = uploadRequest.GetRequestStream())
				{
					StreamUtility.Copy(uploadRequestStream, uploadStream);
				}
			}

			HttpWebResponse uploadResponse = (HttpWebResponse) uploadRequest.GetResponse();
			XmlDocument xmlResponse = new XmlDocument();

			using (Stream responseStream = uploadResponse.GetResponseStream())
			{
				xmlResponse.Load(responseStream);
			}

			// A reply with a photo id counts as success. Anything else is treated as an upload
			// error below.
			XmlText identifierNode = (XmlText) xmlResponse.SelectSingleNode("/rsp/photoid/text()");

			if (identifierNode != null)
			{
				string id = identifierNode.Value.Trim();

				// Marks the publisher as uploaded before the follow-up calls. From here on the
				// setters throw and the URL getters work, even if the later steps fail.
				base.Publish();

				try
				{
					// Errors are ignored, so the photo can stay with the flags the upload itself
					// carried and default edit rights.
					ApplyRights(id);
				}
				catch
				{
				}

				try
				{
					((FlickrPhotoBlogSession) Blog.Session).InvalidateProfile();
				}
				catch
				{
				}

				try
				{
					// If this fails, Url and all size URLs stay null.
					LoadUrls(id);
				}
				catch
				{
				}
			}
			else
			{
				// Both parts are optional: a missing code becomes 0 and a missing message becomes
				// null.
				XmlText errorCodeNode = (XmlText) xmlResponse.SelectSingleNode("uploader/error/text()");
				XmlText verboseMessageNode = (XmlText) xmlResponse.SelectSingleNode("uploader/verbose/text()");

				int errorCode = errorCodeNode != null ? XmlConvert.ToInt32(errorCodeNode.Value) : 0;
				string message = verboseMessageNode != null ? verboseMessageNode.Value : null;

				throw new FlickrPhotoBlogException(errorCode, message);
			}
		}

		/// <summary>
		/// getSizes is called with only the api key, without token or signature.
		/// </summary>
		private void LoadUrls(string identifier)
		{
			RestRequest apiRequest = RestRequest.Create(Blog.Session.ServiceUrl, "flickr.photos.getSizes");

			if (Session.Proxy != null)
			{
				apiRequest.Proxy = Session.Proxy;
			}

			apiRequest.AddParameter("api_key", FlickrPhotoBlogSession.FlickrApiKey);
			apiRequest.AddParameter("photo_id", identifier);

			XmlDocument response = FlickrUtility.GetResponseDocument(apiRequest);

			GetPhotoSizeInfo(response, "Square",
				out squareUrl, out squareImageUrl);

			GetPhotoSizeInfo(response, "Thumbnail",
				out thumbnailUrl, out thumbnailImageUrl);

			GetPhotoSizeInfo(response, "Small",
				out smallUrl, out smallImageUrl);

			GetPhotoSizeInfo(response, "Medium",
				out mediumUrl, out mediumImageUrl);

			GetPhotoSizeInfo(response, "Original",
				out originalUrl, out originalImageUrl);

			// Resolved against the blog URL, so a base ending in "photos/name/" plus id "123"
			// gives "photos/name/123". Without a trailing slash, the last segment of the base
			// would be replaced instead.
			SetUrl(new Uri(Blog.Url, identifier));
		}

		private static void GetPhotoSizeInfo(XmlDocument response, string sizeName,
			out Uri pageUrl, out Uri imageUrl)
		{
			XmlAttribute pageUrlAttribute = (XmlAttribute) response.SelectSingleNode(
				String.Format("/rsp/sizes/size[@label='{0}']/@url", sizeName));

			pageUrl = (pageUrlAttribute != null) ? new Uri(pageUrlAttribute.Value) : null;

			XmlAttribute imageUrlAttribute = (XmlAttribute) response.SelectSingleNode(
				String.Format("/rsp/sizes/size[@label='{0}']/@source", sizeName));

			imageUrl = (imageUrlAttribute != null) ? new Uri(imageUrlAttribute.Value) : null;
		}

		private void ApplyRights(string identifier)
		{
			// Sent as a signed POST because it changes the photo. CheckResponse turns a
			// stat='fail' reply into a FlickrPhotoBlogException.
			RestRequest apiRequest = RestRequest.Create(Session.ServiceUrl, "flickr.photos.setPerms");
			apiRequest.Method = "POST";

			if (Session.Proxy != null)
			{
				apiRequest.Proxy = Session.Proxy;
			}

			string hashedParameterString = FlickrPhotoBlogSession.FlickrSharedSecret;
			NameValueCollection postParameters = new NameValueCollection();
			postParameters.Add("api_key", FlickrPhotoBlogSession.FlickrApiKey);
			postParameters.Add("auth_token", ((FlickrPhotoBlogSession) Session).Token);

			postParameters.Add("is_family", FlickrUtility.ToString(
				(accessRights & FlickrAccessRights.Family) != 0));

			postParameters.Add("is_friend", FlickrUtility.ToString(
				(accessRights & FlickrAccessRights.Friends) != 0));

			postParameters.Add("is_public", FlickrUtility.ToString(
				(accessRights & FlickrAccessRights.Public) != 0));

			// The edit rights are sent as their integer enum values.
			postParameters.Add("perm_addmeta", ((int) tagsEditRights).ToString());
			postParameters.Add("perm_comment", ((int) commentsEditRights).ToString());

			postParameters.Add("photo_id", identifier);
			// Added only so that it sorts into the signature string between "is_public" and
			// "perm_addmeta".
			postParameters.Add("method", "flickr.photos.setPerms");

			string[] parameterNames = postParameters.AllKeys;
			Array.Sort(parameterNames);

			foreach (string parameterName in parameterNames)
			{
				string parameterValue = postParameters[parameterName];

				if (parameterName != "method")
				{
					apiRequest.AddParameter(parameterName, parameterValue);
				}

				hashedParameterString += parameterName + parameterValue;
			}

			// The method name is signed in sorted order with the other pairs, but not added
			// as a parameter here.
			apiRequest.AddParameter("api_sig", ((FlickrPhotoBlogSession) Session).GetMD5Hash(hashedParameterString));

			FlickrUtility.CheckResponse(apiRequest);
		}
	}
}
