/*
 * Holds the login, password and target blog of a photo blog account and opens that blog on demand.
 * Opening starts a session through its PhotoBlogService, and if the session reports settings that
 * differ from the stored ones, the service takes them and SettingsModified turns true so callers
 * can persist the change.
 */
using System;
using Gardatra;
using Gardatra.Net.Blogs;
using AlmeLor;

namespace AlmeLor.Data
{
	public class PhotoBlogAccount
	{
		private PhotoBlogService service;
		private string           login;
		private string           password;
		private string           blogIdentifier;
		private string           blogName;
		private Uri              blogUrl;
		private bool             settingsModified;

		public PhotoBlogAccount(PhotoBlogInfo blog)
		{
			// Builds a fresh service object from the session's service name, info and settings.
			this.service        = new PhotoBlogService(blog.Session.Service.Name, blog.Session.Service, blog.Session.Settings);
			this.login          = blog.Session.Login;
			this.password       = blog.Session.Password;
			this.blogIdentifier = blog.Identifier;
			this.blogName       = blog.Name;
			this.blogUrl        = blog.Url;
		}

		public PhotoBlogAccount(
			PhotoBlogService service,
			string           login,
			string           password,
			string           blogIdentifier,
			string           blogName,
			Uri              blogUrl)
		{
			this.service        = service;
			this.login          = login;
			this.password       = password;
			this.blogIdentifier = blogIdentifier;
			this.blogName       = blogName;
			this.blogUrl        = blogUrl;
		}

		public PhotoBlogService Service
			{get{return service;}}
		public string Login
			{get{return login;}}
		public string Password
		{
			get{return password;}
			set{password = value;}
		}
		public string BlogIdentifier
			{get{return blogIdentifier;}}
		public string BlogName
			{get{return blogName;}}
		public Uri BlogUrl
			{get{return blogUrl;}}
		public bool SettingsModified
			{get{return settingsModified;}}

		public IPhotoBlog Open(string usePassword)
		{
			if (usePassword == null)
				throw new ArgumentNullException("password");

			IPhotoBlogSession session = service.OpenSession(login, usePassword);

			// Differing counts already mean a change; with equal counts each session key is
			// compared by value.
			this.settingsModified = session.Settings.Count != service.Settings.Count;
			if (!settingsModified)
			{
				foreach (string key in session.Settings.AllKeys)
					if (service.Settings[key] != session.Settings[key])
					{
						settingsModified = true;
						break;
					}
			}

			if (settingsModified)
				service.SetSettings(session.Settings);
			// Picks the stored blog out of the session's blogs by its identifier.
			return session.Blogs[blogIdentifier].Open();
		}

		/// <summary>
		/// Uses the stored password, so a null stored password throws ArgumentNullException.
		/// </summary>
		public IPhotoBlog Open()
		{
			return Open(password);
		}
	}
}
