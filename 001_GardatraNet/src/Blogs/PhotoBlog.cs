namespace Gardatra.Net.Blogs
{
	using System;
	using System.Net;
	using System.Reflection;
	using System.Collections;
	using System.Collections.Specialized;
	using Gardatra.Net.Protocols;
	
	/// <summary>
	/// Exposes a set of properties and methods to dynamically retrieve the metadata of a photoblog service.
	/// </summary>
	public class PhotoBlogServiceInfo
	{
		// the photo blog interface name
		private static readonly string PhotoBlogInterfaceName = typeof(IPhotoBlogSession).Name;
		// Provides fast access to the public services
		private static PhotoBlogServiceInfoCollection services = LoadServices();

		// the service type
		private Type type;
		// the name of the service
		private string name;
		// indicate whether this service URL can be customized by the user
		private bool urlCustomizable;
	
		internal PhotoBlogServiceInfo(Type type, string name, bool urlCustomizable)
		{
			this.type = type;
			this.name = name;
			this.urlCustomizable = urlCustomizable;
		}
		
		/// <summary>
		/// The list of all the services.
		/// </summary>
		public static PhotoBlogServiceInfoCollection InstalledServices
		{
			get {return services;}
		}
		
		/// <summary>
		/// The type of this service.
		/// </summary>
		public Type Type
		{
			get {return type;}
		}

		/// <summary>
		/// The name of this service.
		/// </summary>
		public string Name
		{
			get {return name;}
		}

		/// <summary>
		/// Indicates whether this service URL can be customized by the user.
		/// </summary>
		public bool UrlCustomizable
		{
			get {return urlCustomizable;}
		}
		
		/// <summary>
		/// Creates a new session with this photoblog service.
		/// </summary>
		/// <param name="login">The user login.</param>
		/// <param name="password">The user password.</param>
		/// <returns>An interface that represents the newly created session.</returns>
		public IPhotoBlogSession OpenSession(string login, string password)
		{
			return OpenSession(login, password, null, null);
		}
		
		public IPhotoBlogSession OpenSession(string login, string password, NameValueCollection settings)
		{
			return OpenSession(login, password, settings, null);
		}
		
		public IPhotoBlogSession OpenSession(string login, string password, IWebProxy proxy)
		{
			return OpenSession(login, password, null, proxy);
		}

		public IPhotoBlogSession OpenSession(string login, string password, NameValueCollection settings, IWebProxy proxy)
		{
			// Empty strings are rejected like null, and both raise ArgumentNullException.
			if (login == null || login.Length == 0)
				throw new ArgumentNullException("login");
			if (password == null || password.Length == 0)
				throw new ArgumentNullException("password");
			// Settings must carry ServiceUrl exactly when the service is customizable: a
			// customizable service without it, or a fixed one with it, is rejected.
			if (urlCustomizable != (settings != null && settings[PhotoBlogSessionBase.ServiceUrlSettingsName] != null))
				throw new ArgumentOutOfRangeException("serviceUrl");

			// Every service type needs a public (string, string, NameValueCollection, IWebProxy)
			// constructor; exceptions it throws reach the caller wrapped in
			// TargetInvocationException.
			return (IPhotoBlogSession) Activator.CreateInstance(type, new object[] {login, password, settings, proxy});
		}
		
		internal static PhotoBlogServiceAttribute GetPhotoBlogAttribute(Type serviceType)
		{
			// Inherited attributes are ignored, so each service class must carry its own; only the
			// first one is used.
			PhotoBlogServiceAttribute[] attributes = serviceType.GetCustomAttributes(typeof(PhotoBlogServiceAttribute), false) as PhotoBlogServiceAttribute[];
			if (attributes == null || attributes.Length == 0)
				return null;
			return attributes[0];
		}

		// List all the valid photo blog services
		private static PhotoBlogServiceInfoCollection LoadServices()
		{
			PhotoBlogServiceInfoCollection services = new PhotoBlogServiceInfoCollection();
			Assembly assembly = Assembly.GetExecutingAssembly();
			Type[] types = assembly.GetTypes();
			foreach (Type type in types)
			{
				// The interface is matched by simple name, not by full name.
				Type interf = type.GetInterface(PhotoBlogInterfaceName);
				// A type must be concrete, implement the interface and carry the attribute to be
				// listed.
				if (interf != null && !type.IsAbstract)
				{
					PhotoBlogServiceAttribute attribute = GetPhotoBlogAttribute(type);
					if (attribute != null)
						services.Add(new PhotoBlogServiceInfo(type, attribute.ServiceName, attribute.ServiceUrlCustomizable));
				}
			}
			return services;
		}
	}
	
	internal class PhotoBlogServiceAttribute : Attribute
	{
		private bool serviceUrlCustomizable;
		private string serviceName;

		public PhotoBlogServiceAttribute(string serviceName)
		{
			this.serviceName = serviceName;
		}

		public bool ServiceUrlCustomizable
		{
			get {return serviceUrlCustomizable;}
			set {serviceUrlCustomizable = value;}
		}

		public string ServiceName
		{
			get {return serviceName;}
		}
	}
	
	/// <summary>
	/// A typesafe collection of services.
	/// </summary>
	public class PhotoBlogServiceInfoCollection : ICollection
	{
		// Internal list of services
		private Hashtable services = new Hashtable();
		
		internal PhotoBlogServiceInfoCollection() {}

		/// <summary>
		/// Retrieves a service given its name.
		/// </summary>
		/// <param name="serviceName">The name of the service.</param>
		/// <returns>The service information, or null if the service doesn't exist.</returns>
		public PhotoBlogServiceInfo this[string serviceName]
		{
			// An unknown name yields null.
			get {return (PhotoBlogServiceInfo) services[serviceName];}
		}
		
		/// <summary>
		/// Retrieves a service given its type.
		/// </summary>
		/// <param name="serviceType">The type of the service.</param>
		/// <returns>The service information.</returns>
		/// <exception cref="System.ArgumentException">The specified type is not a photoblog service.</exception>
		public PhotoBlogServiceInfo this[Type serviceType]
		{
			get
			{
				// A type without the attribute throws; a type with it that is not installed yields
				// null.
				PhotoBlogServiceAttribute attribute = PhotoBlogServiceInfo.GetPhotoBlogAttribute(serviceType);
				if (attribute != null)
					return this[attribute.ServiceName];
				else throw new ArgumentException();
			}
		}

		/// <summary>
		/// Determines whether a service is in the collection.
		/// </summary>
		/// <param name="serviceInfo">The service to search for in the collection.</param>
		/// <returns>true if the collection contains this service; otherwise, false.</returns>
		public bool Contains(PhotoBlogServiceInfo serviceInfo)
		{
			// Searches the values one by one, comparing with Equals.
			return services.ContainsValue(serviceInfo);
		}
		
		/// <summary>
		/// Determines whether a service is in the collection.
		/// </summary>
		/// <param name="serviceName">The name of the service to search for in the collection.</param>
		/// <returns>true if the collection contains a service with the specified name; otherwise, false.</returns>
		public bool Contains(string serviceName)
		{
			return services.Contains(serviceName);
		}
		
		/// <summary>
		/// Determines whether a service is in the collection.
		/// </summary>
		/// <param name="serviceType">The type of the service to search for in the collection.</param>
		/// <returns>true if the collection contains a service of the specified type; otherwise, false.</returns>
		public bool Contains(Type serviceType)
		{
			PhotoBlogServiceAttribute attribute = PhotoBlogServiceInfo.GetPhotoBlogAttribute(serviceType);
			if (attribute != null)
				return Contains(attribute.ServiceName);
			else throw new ArgumentException();
		}
		
		/// <summary>
		/// Copies all elements of the current collection to a one-dimensional Array instance, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from the current collection. The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			// Only the values are copied, in the Hashtable's unspecified order.
			services.Values.CopyTo(array, index);
		}
		
		/// <summary>
		/// Gets the number of elements contained in the collection.
		/// </summary>
		public int Count
		{
			get {return services.Count;}
		}
		
		/// <summary>
		/// Gets the object used to synchronized the collection accesses.
		/// </summary>
		public object SyncRoot
		{
			get {return services.SyncRoot;}
		}

		/// <summary>
		/// Gets a value indicating whether the collection is synchronized.
		/// </summary>
		public bool IsSynchronized
		{
			get {return services.IsSynchronized;}
		}
		
		/// <summary>
		/// Gets an enumerator that iterates the element of the collection.
		/// </summary>
		/// <returns>An enumerator.</returns>
		public IEnumerator GetEnumerator()
		{
			// Enumerates the values in the Hashtable's unspecified order.
			return services.Values.GetEnumerator();
		}
		
		internal void Add(PhotoBlogServiceInfo serviceInfo)
		{
			services.Add(serviceInfo.Name, serviceInfo);
		}
	}
}
