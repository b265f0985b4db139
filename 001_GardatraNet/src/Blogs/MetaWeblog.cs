/*
 * Publishes photos to blogs reached over XML-RPC with the Blogger and MetaWeblog method sets.
 * Constructing a MetaWeblogPhotoBlogSession immediately calls blogger.getUserInfo and
 * blogger.getUsersBlogs against the URL held in its settings, filling the account name, profile
 * fields and Blogs list. OpenBlog wraps a listed PhotoBlogInfo in a MetaWeblogPhotoBlog, whose
 * GetPublisher hands out a MetaWeblogPhotoBlogPublisher. Its Publish makes three calls in order:
 * upload the image, create a post that shows it, then read the post back for its link.
 */
namespace Gardatra.Net.Blogs
{
	using System;
	using System.IO;
	using System.Net;
	using System.Collections;
	using System.Collections.Specialized;
	using Gardatra.Net.Protocols;
	
	public class MetaWeblogPhotoBlogPublisher : PhotoBlogPublisherBase
	{
		internal MetaWeblogPhotoBlogPublisher(MetaWeblogPhotoBlog blog, string fileName) : base(blog, fileName) {}

		/// <summary>
		/// Each step needs the previous step's result: the image URL from newMediaObject goes into
		/// the post body, and the post id from newPost is the key for getPost. If any request
		/// throws, base.Publish is not reached.
		/// </summary>
		public override void Publish()
		{
			if (Uploaded)
				throw new InvalidOperationException();

			Uri blogUrl = Blog.Session.ServiceUrl;
			XmlRpcRequest request;

			// Upload the photo
			request = (XmlRpcRequest) XmlRpcRequest.Create(blogUrl);
			// Each of the three requests is created fresh, so the proxy has to be set again on
			// every one.
			if (Session.Proxy != null)
				request.Proxy = Session.Proxy;
			request.StartMethodCall("metaWeblog.newMediaObject");
			// Blog.Identifier is the blogid reported by blogger.getUsersBlogs in the session's
			// Initialize.
			request.AddParameter(Blog.Identifier);
			request.AddParameter(Blog.Session.Login);
			request.AddParameter(Blog.Session.Password);
			request.StartAddStructParameter();
			request.AddStructMember("name", FileName);
			request.AddStructMember("type", "image/jpeg");
			using (Stream stream = GetPhotoStream())
				request.AddStructMember("bits", stream);
			request.EndAddtructParameter();
			request.EndMethodCall();
			XmlRpcResponse response = (XmlRpcResponse) request.GetResponse();
			IDictionary results = response.GetStructValue();
			// The server answers with a struct; only its url member, the address of the uploaded
			// image, is used.
			string photoSrc = (string) results["url"];

			// Post the photo
			string html = Description;
			// CRLF is replaced before the single characters so that one Windows line break becomes
			// one <br/>, not two: "a\r\nb" gives "a<br/>b".
			html = html.Replace("\r\n", "<br/>");
			html = html.Replace("\n\r", "<br/>");
			html = html.Replace("\r", "<br/>");
			html = html.Replace("\n", "<br/>");
			html = html.Replace("\t", "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;");
			// The post body shows the image, two line breaks, then the converted description.
			string content = String.Format("<img src=\"{0}\" border=\"0\"/><br/><br/>{1}", photoSrc, html);
			request = (XmlRpcRequest) XmlRpcRequest.Create(blogUrl);
			if (Session.Proxy != null)
				request.Proxy = Session.Proxy;
			request.StartMethodCall("metaWeblog.newPost");
			request.AddParameter(Blog.Identifier);
			request.AddParameter(Blog.Session.Login);
			request.AddParameter(Blog.Session.Password);
			request.StartAddStructParameter();
			request.AddStructMember("title", Title);
			request.AddStructMember("description", content);
			request.EndAddtructParameter();
			// This boolean is the MetaWeblog publish flag; true asks the server to publish the
			// post rather than keep it as a draft.
			request.AddParameter(true);
			request.EndMethodCall();
			response = (XmlRpcResponse) request.GetResponse();
			string postId = response.GetStringValue();

			// Retrieve the post URL
			request = (XmlRpcRequest) XmlRpcRequest.Create(blogUrl);
			if (Session.Proxy != null)
				request.Proxy = Session.Proxy;
			request.StartMethodCall("metaWeblog.getPost");
			request.AddParameter(postId);
			request.AddParameter(Blog.Session.Login);
			request.AddParameter(Blog.Session.Password);
			request.EndMethodCall();
			response = (XmlRpcResponse) request.GetResponse();
			results = response.GetStructValue();
			string permaLink = (string) results["permaLink"];
			// When the struct has no permaLink, its link member is used instead.
			if (permaLink == null)
				permaLink = (string) results["link"];
			SetUrl(new Uri(permaLink));
			
			// do not forget call base method
			base.Publish();
		}
	}
	
	public class MetaWeblogPhotoBlog : PhotoBlogBase
	{
		internal MetaWeblogPhotoBlog(MetaWeblogPhotoBlogSession session, string identifier, string name, Uri url) : base(session, identifier, name, url) {}

		public override IPhotoBlogPublisher GetPublisher(string photoFileName)
		{
			return new MetaWeblogPhotoBlogPublisher(this, photoFileName);
		}
	}
	
	[PhotoBlogService("Blogger/MetaWeblog", ServiceUrlCustomizable=true)]
	public class MetaWeblogPhotoBlogSession : PhotoBlogSessionBase
	{
		/// <summary>
		/// Sent as the first parameter of both blogger calls in Initialize.
		/// </summary>
		internal const string BloggerAppKey = "0123456789ABCDEF";
		
		private string email;
		private string firstName;
		private string lastName;

		public MetaWeblogPhotoBlogSession(string userName, string password) : this(userName, password, null, null) {}
		public MetaWeblogPhotoBlogSession(string userName, string password, IWebProxy proxy) : this(userName, password, null, proxy) {}
		public MetaWeblogPhotoBlogSession(string userName, string password, NameValueCollection settings) : this(userName, password, settings, null) {}
		/// <summary>
		/// Every constructor ends here and Initialize makes network calls, so any request failure
		/// propagates out of the constructor.
		/// </summary>
		public MetaWeblogPhotoBlogSession(string userName, string password, NameValueCollection settings, IWebProxy proxy) : base(userName, password, settings, proxy)
		{
			Initialize();
		}

		public string Email
		{
			get {return email;}
		}

		public string FirstName
		{
			get {return firstName;}
		}

		public string LastName
		{
			get {return lastName;}
		}

		/// <summary>
		/// A new Uri is parsed from the settings on each read, so the service URL setting must be
		/// present; OpenSession in PhotoBlogServiceInfo requires it here because the attribute
		/// marks the URL as customizable.
		/// </summary>
		public override Uri ServiceUrl
		{
			get {return new Uri(Settings[ServiceUrlSettingsName]);}
		}
		
		public override IPhotoBlog OpenBlog(PhotoBlogInfo blogInfo)
		{
			return new MetaWeblogPhotoBlog(this, blogInfo.Identifier, blogInfo.Name, blogInfo.Url);
		}

		private void Initialize()
		{
			XmlRpcRequest request;

			// Fetch the user information
			request = (XmlRpcRequest) XmlRpcRequest.Create(ServiceUrl);
			if (Proxy != null)
				request.Proxy = Proxy;
			request.StartMethodCall("blogger.getUserInfo");
			request.AddParameter(BloggerAppKey);
			request.AddParameter(Login);
			request.AddParameter(Password);
			request.EndMethodCall();
			XmlRpcResponse response = (XmlRpcResponse) request.GetResponse();
			IDictionary results = response.GetStructValue();
			string nickname = (string) results["nickname"];
			// A missing or empty nickname falls back to the login, so the account always gets a
			// name.
			if (nickname == null || nickname.Length == 0)
				nickname = Login;
			SetName(nickname);
			string url = (string) results["url"];
			if (url != null && url.Length != 0)
				SetAccountUrl(new Uri(url));
			email = (string) results["email"];
			firstName = (string) results["firstname"];
			lastName = (string) results["lastname"];

			// Fetch all users' blogs
			request = (XmlRpcRequest) XmlRpcRequest.Create(ServiceUrl);
			if (Proxy != null)
				request.Proxy = Proxy;
			request.StartMethodCall("blogger.getUsersBlogs");
			request.AddParameter(BloggerAppKey);
			request.AddParameter(Login);
			request.AddParameter(Password);
			request.EndMethodCall();
			response = (XmlRpcResponse) request.GetResponse();
			ICollection blogsResults = response.GetArrayValue();
			// Each array element is one struct per blog; its url member must be present, since it
			// goes straight into new Uri.
			foreach (IDictionary blogResults in blogsResults)
			{
				string id = (string) blogResults["blogid"];
				string blogName = (string) blogResults["blogName"];
				Uri blogUrl = new Uri((string) blogResults["url"]);
				Blogs.Add(new PhotoBlogInfo(this, id, blogName, blogUrl));
			}
		}
	}
}
