using System;
using System.Collections;
using System.Net.Sockets;

namespace Gardatra.Net.Configuration
{
	/// <summary>
	/// Represents a collection of <see cref="FirewallPermission"/>
	/// for a firewall configuration
	/// </summary>
	/// <seealso cref="FirewallConfiguration.Permissions"/>
	/// <seealso cref="FirewallPermission"/>
	public class FirewallPermissionCollection : CollectionBase
	{
		/// <summary>
		/// Null for lists not tied to a firewall; such lists change only in memory.
		/// </summary>
		private FirewallConfiguration configuration;

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="FirewallPermissionCollection"/> class
		/// </summary>
		public FirewallPermissionCollection() : this(null)
		{
		}

		internal FirewallPermissionCollection(FirewallConfiguration configuration) : base()
		{
			this.configuration = configuration;
		}

		/// <summary>
		/// Adds a firewall permission to the firewall configuration
		/// </summary>
		/// <param name="permission">The permission to add</param>
		/// <exception cref="InvalidPermissionException">
		/// The collection does not support this type of permission
		/// </exception>
		public void Add(FirewallPermission permission)
		{
			// Permissions already bound, such as those loaded from the firewall, are only listed;
			// unbound ones are written to the firewall first.
			if ((configuration != null) && (permission.Configuration == null))
			{
				configuration.AddPermission(permission);
			}
			// Reached only after a successful write, so the list never holds an entry the firewall
			// rejected.
			InnerList.Add(permission);
		}

		/// <summary>
		/// Adds a set of permissions to the existing collection
		/// </summary>
		/// <param name="permissionList">The set of permissions to add</param>
		/// <exception cref="InvalidPermissionException">
		/// The collection does not support one or more of the objects
		/// in the passed collection
		/// </exception>
		public void Add(FirewallPermissionCollection permissionList)
		{
			foreach (FirewallPermission permission in permissionList)
			{
				Add(permission);
			}
		}

		/// <summary>
		/// Removes a firewall permission from the firewall configuration
		/// </summary>
		/// <param name="permission">The permission to remove</param>
		public void Remove(FirewallPermission permission)
		{
			if (configuration != null)
			{
				// The firewall is changed first; if that throws, the entry stays in the list.
				configuration.RemovePermission(permission);
			}
			// ArrayList.Remove uses Equals, so an equal permission other than the one given may be
			// removed.
			InnerList.Remove(permission);
		}

		/// <summary>
		/// Removes a set of permissions from the existing collection
		/// </summary>
		/// <param name="permissionList">The set of permissions to remove</param>
		public void Remove(FirewallPermissionCollection permissionList)
		{
			foreach (FirewallPermission permission in permissionList)
			{
				// Entries not found are skipped so that the firewall is not asked to remove them.
				if (Contains(permission))
				{
					Remove(permission);
				}
			}
		}

        
		/// <summary>
		/// Verifies whether the collection contains a specified permission
		/// </summary>
		/// <param name="permission">The permission to search</param>
		public bool Contains(FirewallPermission permission)
		{
			return InnerList.Contains(permission);
		}

        /// <summary>
		/// Copies the entire <see cref="FirewallPermissionCollection"/> to a compatible
		/// one-dimensional <see cref="Array"/> starting at the specified
		/// index.
		/// </summary>
		/// <param name="array">
		/// The one-dimensional <see cref="Array"/> that is the
		/// destination of the elements copied from <see cref="CollectionBase"/>. The
		/// <see cref="Array"/> must have zero-based indexing.
		/// </param>
		/// <param name="index">
		/// The zero-based index in <paramref name="array"/> at which copying begins.
		/// </param>
		/// <exception cref="ArgumentNullException">
		///  <paramref name="array"/> is a null reference
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		///  <paramref name="index"/> is less than zero
		/// </exception>
		/// <exception cref="ArgumentException">
		///		<para><paramref name="array"/> is multidimensional.</para>
		///		<para>-or-</para>
		///		<para>
		///		<paramref name="index"/>  is equal to or greater than the length of <paramref name="array"/>
		///		</para>
		///		<para>-or-</para>
		///		<para>The number of elements in the source <see cref="FirewallPermissionCollection"/> is
		///		greater than the available space from <paramref name="index"/> to the end of the destination
		///		<paramref name="array"/>.</para> 
		///		<para>-or-</para> 
		///		<para>The type of the source <see cref="FirewallPermissionCollection"/> cannot be cast
		///		automatically to the type of the destination <paramref name="array"/>.</para>
		/// </exception>
        public void CopyTo(FirewallPermission[] array, int index)
		{
			InnerList.CopyTo(array, index);
		}

        
		/// <summary>
		/// Inserts a firewall permission into the specified position
		/// </summary>
		/// <param name="index">Position at which to insert</param>
		/// <param name="permission">The permission to add</param>
		/// <exception cref="InvalidPermissionException">
		/// The collection does not support this type of permission
		/// </exception>
        public void Insert(int index, FirewallPermission permission)
		{
			// Inserts only into the list and never writes to the firewall, unlike Add.
			InnerList.Insert(index, permission);
		}

        
		/// <summary>
		/// Gets the position of a specified permission in the collection
		/// </summary>
		/// <param name="permission">Permission to retrieve the index of</param>
		public int IndexOf(FirewallPermission permission)
		{
			return InnerList.IndexOf(permission);
		}

        /// <summary>
		/// Gets the set of permissions associated with a given application name
		/// </summary>
		public FirewallPermissionCollection this[string applicationName]
		{
			get
			{
				// The filtered result has no configuration, so changing it never touches the
				// firewall.
				FirewallPermissionCollection filteredList =
					new FirewallPermissionCollection(null);
				foreach (FirewallPermission permission in InnerList)
				{
					if (permission.ApplicationName == applicationName)
					{
						filteredList.Add(permission);
					}
				}
				return filteredList;
			}
		}

		/// <summary>
		/// Gets the set of permissions associated with a given externally visible port number
		/// </summary>
		public FirewallPermissionCollection this[int portNumber]
		{
			get
			{
				FirewallPermissionCollection filteredList =
					new FirewallPermissionCollection(null);
				foreach (FirewallPermission permission in InnerList)
				{
					FirewallEndPointPermission pointPermission =
						permission as FirewallEndPointPermission;
					// Application permissions have no port and are never included.
					if (pointPermission != null)
					{
						if (pointPermission.ExternalPort == portNumber)
						{
							filteredList.Add(permission);
						}
					}
				}
				return filteredList;
			}
		}
	}
}
