using System;
using System.Net;
using System.Net.Sockets;
using Gardatra;
using Gardatra.Net.Configuration.Interop;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// End-point permission to access a firewall configuration
	/// </summary>
	/// <seealso cref="FirewallApplicationPermission"/>
	public class FirewallEndPointPermission : FirewallPermission
	{
		/// <summary>
		/// Guid.Empty means the permission applies to all connections.
		/// </summary>
		private Guid connection;
		private TransportType ipProtocol;
		private int externaPort;
		private int internalPort;

		/// <summary>
		/// Initializes a new instance of the <see cref="FirewallEndPointPermission"/> class.
		/// </summary>
		/// <remarks>
		/// When a <see cref="FirewallPermission"/> is created by using this constructor, all
		/// settings are empty and <see cref="TransportType.All"/> is adopted as protocol, 
		/// so you will need to manually set them to appropriate values.
		/// </remarks>
		public FirewallEndPointPermission() : base()
		{
			this.ipProtocol = TransportType.All;
			this.connection = Guid.Empty;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FirewallEndPointPermission"/> class.
		/// starting from an existing <see cref="FirewallEndPointPermission"/>
		/// </summary>
		/// <remarks>
		/// When a <see cref="FirewallEndPointPermission"/> is created by using this constructor,
		/// <see cref="IPProtocol"/>, <see cref="ExternalPort"/>, <see cref="InternalPort"/> and
		/// <see cref="Connection"/> values are copied from the initial permission.
		/// <see cref="FirewallPermission.ApplicationName"/> and
		/// <see cref="FirewallPermission.Enabled"/> values are adopted from the
		/// initial permission, but <see cref="Configuration"/> is removed so
		/// its settings can be modified without overwriting the original permission.
		/// </remarks>
		public FirewallEndPointPermission(FirewallEndPointPermission permission) :
			base(permission)
		{
			this.ipProtocol = permission.IPProtocol;
			this.externaPort = permission.ExternalPort;
			this.internalPort = permission.InternalPort;
			this.connection = permission.Connection;
		}

		internal FirewallEndPointPermission(FirewallConfiguration configuration,
			string applicationName, Guid connection, int externalPort,
			int internalPort, TransportType ipProtocol, bool enabled) :
			base(configuration, applicationName, enabled)
		{
			this.internalPort = internalPort;
			this.externaPort = externalPort;
			this.ipProtocol = ipProtocol;
			this.connection = connection;
		}

		/// <summary>
		/// Protocol to use to access the location
		/// </summary>
		/// <remarks>
		/// To allow setting of this property, you need to retrieve a copy of
		/// another <see cref="FirewallEndPointPermission"/> instance through
		/// <see cref="FirewallEndPointPermission(FirewallEndPointPermission)"/> constructor.
		/// Otherwise an <see cref="InvalidOperationException"/> will be raised.
		/// </remarks>
		public TransportType IPProtocol
		{
			get
			{
				return ipProtocol;
			}
			set
			{
				// A bound permission's endpoint fields are frozen because changing them would
				// leave the firewall entry stale; edit an unbound copy instead.
				if (this.Configuration != null)
				{
					// if this is a permission already registered, this
					// operation is not allowd
					throw new InvalidOperationException(Messages.Message[ResNet.NoOrphanPermission]);
				}
				this.ipProtocol = value;
			}
		}

		/// <summary>
		/// External port configured to refer to the internal endpoint
		/// </summary>
		/// <remarks>
		/// To allow setting of this property, you need to retrieve a copy of
		/// another <see cref="FirewallEndPointPermission"/> instance through
		/// <see cref="FirewallEndPointPermission(FirewallEndPointPermission)"/> constructor.
		/// Otherwise an <see cref="InvalidOperationException"/> will be raised.
		/// </remarks>
		public int ExternalPort
		{
			get
			{
				return externaPort;
			}
			set
			{
				if (this.Configuration != null)
				{
					// if this is a permission already registered, this
					// operation is not allowd
					throw new InvalidOperationException(Messages.Message[ResNet.NoOrphanPermission]);
				}
				this.externaPort = value;
			}
		}

		/// <summary>
		/// Internal port to which the external port is referring to
		/// </summary>
		/// <remarks>
		/// To allow setting of this property, you need to retrieve a copy of
		/// another <see cref="FirewallEndPointPermission"/> instance through
		/// <see cref="FirewallEndPointPermission(FirewallEndPointPermission)"/> constructor.
		/// Otherwise an <see cref="InvalidOperationException"/> will be raised.
		/// </remarks>
		public int InternalPort
		{
			get
			{
				return internalPort;
			}
			set
			{
				if (this.Configuration != null)
				{
					// if this is a permission already registered, this
					// operation is not allowd
					throw new InvalidOperationException(Messages.Message[ResNet.NoOrphanPermission]);
				}
				this.internalPort = value;
			}
		}

		/// <summary>
		/// Identifier of the network connection this permission is defined for
		/// </summary>
		/// <remarks>
		/// <para>
		/// To allow setting of this property, you need to retrieve a copy of
		/// another <see cref="FirewallEndPointPermission"/> instance through
		/// <see cref="FirewallEndPointPermission(FirewallEndPointPermission)"/> constructor.
		/// Otherwise an <see cref="InvalidOperationException"/> will be raised.
		/// </para>
		/// <para>
		/// If this property is set to <see cref="Guid.Empty"/>, it means that the
		/// permission stands for all connections, independently of which is in
		/// use at the time the address is used. This is the only value which will
		/// work if using dial-up connections as it is not possible to define
		/// permissions for connections which don't currently exist.
		/// </para>
		/// <para>
		/// This property must indicate a connection unique identifier and does
		/// not constitute the connection name.
		/// </para>
		/// </remarks>
		public Guid Connection
		{
			get
			{
				return connection;
			}
			set
			{
				if (this.Configuration != null)
				{
					// if this is a permission already registered, this
					// operation is not allowd
					throw new InvalidOperationException(Messages.Message[ResNet.NoOrphanPermission]);
				}
				this.connection = value;
			}
		}

		/// <summary>
		/// Verifies whether the passed object a permission representing the same application
		/// </summary>
		/// <param name="obj">An object to compare with this instance.</param>
		/// <returns>
		/// <b>true</b> if the object is a <see cref="FirewallEndPointPermission"/> with
		/// the same <see cref="FirewallEndPointPermission.ApplicationName"/>, or it
		/// is an instance of <see cref="Gardatra.Net.Configuration.Interop.INetSharingPortMappingProps"/>
		/// having the same <b>Name</b> property.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Two permissions are equal when name, external port and protocol match; connection,
			// internal port and enabled flag are not compared.
			FirewallEndPointPermission otherEndPoint = obj as FirewallEndPointPermission;
			if (otherEndPoint != null)
			{
				return
					otherEndPoint.ApplicationName == this.ApplicationName &&
					otherEndPoint.ExternalPort == this.ExternalPort &&
					otherEndPoint.IPProtocol == this.IPProtocol;
			}
			// Also compares equal to a raw sharing port mapping, so the firewall code can find
			// existing entries.
			INetSharingPortMappingProps portMappingProperties = obj as INetSharingPortMappingProps;
			if (portMappingProperties != null)
			{
				TransportType protocol;
				switch ((PORT_PROTOCOL) portMappingProperties.IPProtocol)
				{
					case PORT_PROTOCOL.PORT_PROTOCOL_TCP:
						protocol = TransportType.Tcp;
						break;
					case PORT_PROTOCOL.PORT_PROTOCOL_UDP:
						protocol = TransportType.Udp;
						break;
					default:
						// Protocols other than TCP or UDP never match.
						return false;
				}
				return
					portMappingProperties.Name == this.ApplicationName &&
					portMappingProperties.ExternalPort == this.ExternalPort &&
					protocol == this.IPProtocol;
			}
			return false;
		}

		/// <summary>
		/// Serves as a hash function for a particular type
		/// </summary>
		/// <returns>A hash code for the current <see cref="FirewallEndPointPermission"/>.</returns>
		/// <remarks>
		/// This property is based on <see cref="FirewallPermission.ApplicationName"/>,
		/// <see cref="FirewallEndPointPermission.ExternalPort"/> and
		/// <see cref="FirewallEndPointPermission.IPProtocol"/>. So any two
		/// <see cref="FirewallEndPointPermission"/> instances identifying the
		/// same ports will have the same hash code.
		/// </remarks>
		public override int GetHashCode()
		{
			// Shares its fields with Equals so that equal permissions hash alike; for example port
			// 80 with protocol value 1 adds 81 << 16 = 5308416 to the name hash.
			return ApplicationName.GetHashCode() +
				((ExternalPort + (int) IPProtocol) << 16);
		}
	}
}
