/*
 * Keeps the login, password, proxy, settings and blog list that every photo blog session shares.
 * The service descriptor is looked up from the concrete class's type. Subclasses give the service
 * URL and open blogs, and fill the account URL and name through the protected setters.
 */
using System;
using System.Collections.Specialized;
using System.Net;

namespace Gardatra.Net.Blogs
{
	public abstract class PhotoBlogSessionBase : IPhotoBlogSession
	{
		public const string ServiceUrlSettingsName = "ServiceUrl";
		private string login;
		private string password;
		private string name;
		private Uri accountUrl;
		private NameValueCollection settings;
		private PhotoBlogInfoCollection blogs = new PhotoBlogInfoCollection();
		private PhotoBlogServiceInfo service;
		private IWebProxy proxy;

		protected internal PhotoBlogSessionBase(string login, string password, NameValueCollection settings,
			IWebProxy proxy)
		{
			this.login = login;
			this.password = password;
			// Looked up by runtime type, so each concrete session class needs its own entry in
			// InstalledServices.
			this.service = PhotoBlogServiceInfo.InstalledServices[GetType()];
			this.proxy = proxy;
			// A null settings argument is replaced with an empty collection, so Settings is never
			// null and subclasses can add to it directly.
			this.settings = settings != null ? settings : new NameValueCollection();
		}

		public abstract Uri ServiceUrl { get; }
		public abstract IPhotoBlog OpenBlog(PhotoBlogInfo blogInfo);

		public virtual PhotoBlogServiceInfo Service
		{
			get { return service; }
		}

		public virtual string Login
		{
			get { return login; }
		}

		public virtual string Password
		{
			get { return password; }
		}

		public virtual string Name
		{
			get { return name; }
		}

		public virtual Uri AccountUrl
		{
			get { return accountUrl; }
		}

		public virtual PhotoBlogInfoCollection Blogs
		{
			get { return blogs; }
		}

		public virtual NameValueCollection Settings
		{
			get { return settings; }
		}

		/// <summary>
		/// Subclasses and publishers copy this onto each request only when it is non-null.
		/// Otherwise the request keeps its default proxy.
		/// </summary>
		internal IWebProxy Proxy
		{
			get { return proxy; }
		}

		protected internal void SetName(string name)
		{
			this.name = name;
		}

		protected internal void SetAccountUrl(Uri url)
		{
			accountUrl = url;
		}
	}
}
