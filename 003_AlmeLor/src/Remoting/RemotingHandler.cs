using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;

namespace AlmeLor.Remoting
{
	/// <summary>
	/// The services a running client offers to other programs, and to a second copy of itself,
	/// through .NET Remoting. The client registers its own subclass with <see cref="StartListening"/>.
	/// </summary>
	public abstract class RemotingHandler : MarshalByRefObject
	{
		/// <summary>
		/// The uri the handler is published under on every channel.
		/// </summary>
		public const string ObjectUri = "AlmeLor";

		private static IChannel localChannel;
		private static IChannel publicChannel;

		/// <summary>
		/// The name of the local channel of the current user's copy of the client.
		/// </summary>
		public static string LocalPortName
		{
			get { return "AlmeLor-" + Environment.UserName; }
		}

		/// <summary>
		/// Publishes one instance of <paramref name="handlerType"/> on the local channel of the
		/// user, and also on a TCP channel when <paramref name="publicPort"/> is not zero.
		/// </summary>
		public static void StartListening(Type handlerType, int publicPort)
		{
			Hashtable properties = new Hashtable();
			properties["portName"] = LocalPortName;
			properties["name"] = "AlmeLorLocal";
			localChannel = new IpcChannel(properties, null, null);
			ChannelServices.RegisterChannel(localChannel, false);
			if (publicPort != 0)
			{
				properties = new Hashtable();
				properties["port"] = publicPort;
				properties["name"] = "AlmeLorPublic";
				publicChannel = new TcpChannel(properties, null, null);
				ChannelServices.RegisterChannel(publicChannel, false);
			}
			RemotingConfiguration.RegisterWellKnownServiceType(handlerType, ObjectUri, WellKnownObjectMode.Singleton);
		}

		/// <summary>
		/// Closes the channels opened by <see cref="StartListening"/>.
		/// </summary>
		public static void StopListening()
		{
			if (publicChannel != null)
			{
				ChannelServices.UnregisterChannel(publicChannel);
				publicChannel = null;
			}
			if (localChannel != null)
			{
				ChannelServices.UnregisterChannel(localChannel);
				localChannel = null;
			}
		}

		/// <summary>
		/// Gets the handler published by the current user's running copy of the client.
		/// </summary>
		public static RemotingHandler GetLocalHandler()
		{
			return (RemotingHandler)Activator.GetObject(typeof(RemotingHandler), "ipc://" + LocalPortName + "/" + ObjectUri);
		}

		/// <summary>
		/// The handler lives as long as the channel.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		public abstract void ExecuteCommandLine(string[] commandLineArgs);
		public abstract void CreateSubmission(string[] filesOrFolders);
		public abstract void Browse(Guid itemId);
		public abstract UserInfo GetUser();
		public abstract ICollection GetContacts();
		public abstract ICollection GetAuthors();
		public abstract ContactInfo GetContact(Guid contactId);
		public abstract ICollection GetSubmissions();
		public abstract SubmissionInfo GetSubmission(Guid submissionId);
		public abstract ICollection GetEvents();
		public abstract EventInfo GetEvent(Guid eventId);
		public abstract ICollection GetPhotos(Guid containerId);
		public abstract void BrowsePhotos(Guid containerId, Guid photoId, bool fullscreen);
		public abstract string GetAuthorIcon(Guid authorId);
		public abstract string GetThumbnailImage(Guid itemId);
		public abstract string GetDisplayImage(Guid photoId);
		public abstract string GetSourceImage(Guid photoId);
	}
}
