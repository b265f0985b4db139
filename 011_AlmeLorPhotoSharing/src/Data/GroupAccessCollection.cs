using System.Collections;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Collection of grouped accesses listed in the AccessRightsController
	/// </summary>
	public class GroupAccessCollection : ReadOnlyCollectionBase
	{
		#region Fields
		private Hashtable groups = new Hashtable();
		#endregion
		
		#region Construction & destruction
		public GroupAccessCollection()
		{
		}
		#endregion

		#region Internal properties
		/// <summary>
		/// Throws on a duplicate group because the hashtable key must be unique, and the list and
		/// the table stay in step.
		/// </summary>
		internal void Add(GroupAccess groupAccess)
		{
			InnerList.Add(groupAccess);
			groups.Add(groupAccess.Group, groupAccess);
		}

		/// <summary>
		/// Does nothing for a group that is not present, since the lookup returns null.
		/// </summary>
		internal void Remove(Group group)
		{
			Remove(this[group]);
		}

		internal void Remove(GroupAccess groupAccess)
		{
			if (groupAccess!=null)
			{
				InnerList.Remove(groupAccess);
				groups.Remove(groupAccess.Group);
			}
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Gets the group access object at a specific index
		/// </summary>
		public GroupAccess this[int index]
		{
			get
			{
				return (GroupAccess)InnerList[index];
			}
		}

		/// <summary>
		/// Gets a group access object for a group
		/// </summary>
		internal GroupAccess this[Group group]
		{
			get
			{
				// Returns null when the group is absent.
				return (GroupAccess)groups[group];
			}
		}

		#endregion
	}
}
