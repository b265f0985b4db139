/*
 * Pairs a blog service description with a display name and a settings collection; AllServices
 * lists the selectable services and OpenSession starts a session. PhotoBlogAccount swaps in the
 * session's settings through SetSettings.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using Gardatra;
using Gardatra.Net.Blogs;
using AlmeLor;

namespace AlmeLor.Data
{

	public class PhotoBlogService
	{
		private string name;
		private PhotoBlogServiceInfo serviceInfo;
		private NameValueCollection settings;

		public PhotoBlogService(PhotoBlogServiceInfo serviceInfo, NameValueCollection settings)
		{
			this.name        = serviceInfo.Name;
			this.serviceInfo = serviceInfo;
			this.settings    = settings;
		}

		public PhotoBlogService(string name, PhotoBlogServiceInfo serviceInfo, NameValueCollection settings)
		{
			this.name        = name;
			this.serviceInfo = serviceInfo;
			this.settings    = settings;
		}

		public static PhotoBlogService FromUrl(Uri url, NameValueCollection settings)
		{
			// Compares each additional service's stored ServiceUrl with url case-insensitively and
			// returns a copy carrying the given settings; no match gives null.
			foreach (PhotoBlogService service in AdditionalServices)
				if (string.Compare(service.ServiceUrl.AbsoluteUri, url.AbsoluteUri, true) == 0)
					return new PhotoBlogService(service.Name, service.ServiceInfo, settings);
			return null;
		}

		public static PhotoBlogService[] AllServices
		{
			get
			{
				ArrayList list = new ArrayList(AdditionalServices);

				// Installed services whose URL cannot be customized are added with empty settings.
				foreach (PhotoBlogServiceInfo service in PhotoBlogServiceInfo.InstalledServices)
					if (!service.UrlCustomizable)
						list.Add(new PhotoBlogService(service, new NameValueCollection()));

				PhotoBlogService[] array = new PhotoBlogService[list.Count];
				list.CopyTo(array);
				return array;
			}
		}

		private static PhotoBlogService[] AdditionalServices
		{
			get
			{
				return new PhotoBlogService[0];
			}
		}

		public string Name
			{get{return name;}}

		public PhotoBlogServiceInfo ServiceInfo
			{get{return serviceInfo;}}

		public Uri ServiceUrl
		{
			get
			{
				string url = settings["ServiceUrl"];
				// A service without a ServiceUrl setting throws NotSupportedException rather than
				// returning null.
				if (url == null)
					throw new NotSupportedException();

				return new Uri(url);
			}
		}

		public NameValueCollection Settings
			{get{return settings;}}

		public IPhotoBlogSession OpenSession(string login, string password)
		{
			// The session gets a copy of the settings, so changes it makes do not alter this
			// object's collection; PhotoBlogAccount compares the two afterwards.
			return serviceInfo.OpenSession(login, password, new NameValueCollection(settings));
		}

		internal void SetSettings(NameValueCollection newSettings)
		{
			this.settings = newSettings;
		}
	}
}
