namespace Gardatra.Net.Configuration
{
	using System;
	using Gardatra.Net.Configuration.Interop;
	using Messages = Gardatra.Messages;
	
	/// <summary>
	/// A simple class to store an application permission.
	/// </summary>
	public abstract class FirewallPermission
	{
		private FirewallConfiguration configuration;

		private string applicationName;
		private bool enabled;

		/// <summary>
		/// Initializes a new instance of the FirewallPermission class.
		/// </summary>
		protected FirewallPermission() {}
		
		/// <summary>
		/// Initializes a new instance of the FirewallPermission class given another permission instance.
		/// </summary>
		/// <param name="permission">The permission to copy.</param>
		protected FirewallPermission(FirewallPermission permission)
		{
			// The configuration is not copied, so the copy is detached and all its properties can
			// be edited.
			this.applicationName = permission.ApplicationName;
			this.enabled = permission.Enabled;
		}

		internal FirewallPermission(FirewallConfiguration configuration, string applicationName, bool enabled)
		{
			this.configuration = configuration;
			this.applicationName = applicationName;
			this.enabled = enabled;
		}

		internal FirewallConfiguration Configuration
		{
			get {return configuration;}
			set {configuration = value;}
		}
		
		/// <summary>
		/// The display name of the application.
		/// </summary>
		public virtual string ApplicationName
		{
			get {return applicationName;}
			set
			{
				// Identity fields may change only while detached; attached permissions reject
				// edits.
				if (this.Configuration != null)
					throw new InvalidOperationException(Messages.Message[ResNet.NoOrphanPermission]);
				applicationName = value;
			}
		}
		
		/// <summary>
		/// Indicates whether this application is allowed to freely communicate through Windows Firewall.
		/// </summary>
		public bool Enabled
		{
			get {return enabled;}
			set
			{
				// Setting the same value does nothing and triggers no configuration update.
				if (value != enabled)
				{
					enabled = value;
					// only update application if attached to a configuration
					if (configuration != null)
						configuration.UpdatePermission(this);
				}
			}
		}
	}

	/// <summary>
	/// A simple class to store authorized application data.
	/// </summary>
	public class FirewallApplicationPermission : FirewallPermission
	{
		private string processFileName;
		private bool localSubnetOnly;
		
		/// <summary>
		/// Initializes a new instance of the application firewall permission.
		/// </summary>
		public FirewallApplicationPermission() {}
		
		/// <summary>
		/// Initializes a new instance of the FirewallApplicationPermission class given another perssion instance.
		/// </summary>
		/// <param name="permission">The permission to copy.</param>
		public FirewallApplicationPermission(FirewallApplicationPermission permission) : base(permission)
		{
			this.processFileName = permission.ProcessFileName;
			this.localSubnetOnly = permission.LocalSubnetOnly;
		}
		
		internal FirewallApplicationPermission(FirewallConfiguration configuration, string applicationName, string processFileName, bool localSubnetOnly, bool enabled) : base(configuration, applicationName, enabled)
		{
			this.processFileName = processFileName;
			this.localSubnetOnly = localSubnetOnly;
		}
		
		/// <summary>
		/// The name of the executable file that must be accepted to communicate through the firewall.
		/// </summary>
		public string ProcessFileName
		{
			get {return processFileName;}
			set
			{
				if (this.Configuration != null)
					throw new InvalidOperationException(Messages.Message[ResNet.NoOrphanPermission]);
				processFileName = value;
			}
		}
		
		/// <summary>
		/// Indicates whether this application is authorized to react to incoming request from the local subnet only.
		/// </summary>
		public bool LocalSubnetOnly
		{
			get {return localSubnetOnly;}
			set
			{
				if (this.Configuration != null)
					throw new InvalidOperationException(Messages.Message[ResNet.NoOrphanPermission]);
				localSubnetOnly = value;
			}
		}

		/// <summary>
		/// Determines whether the specified instance is considered equal to the current one.
		/// </summary>
		/// <param name="obj">The object to compare with the current instance.</param>
		/// <returns>true if obj is of the same type as this instance and identical in value to this instance; otherwise, false.</returns>
		public override bool Equals(object obj)
		{
			// Equality uses only ApplicationName and ProcessFileName; Enabled and LocalSubnetOnly
			// are ignored.
			FirewallApplicationPermission applicationPermission = obj as FirewallApplicationPermission;
			if (applicationPermission != null)
			{
				return
					applicationPermission.ApplicationName == ApplicationName &&
					applicationPermission.ProcessFileName == ProcessFileName;
			}
			
			// Also equal to a firewall authorized application with the same Name and
			// ProcessImageFileName.
			INetFwAuthorizedApplication authorizedApplication = obj as INetFwAuthorizedApplication;
			return authorizedApplication != null &&
				authorizedApplication.Name == ApplicationName &&
				authorizedApplication.ProcessImageFileName == ProcessFileName;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current instance.</returns>
		public override int GetHashCode()
		{
			// Hashes the same two fields Equals compares; a null name or file name throws here.
			return ApplicationName.GetHashCode() ^ ProcessFileName.GetHashCode();
		}
	}
}
