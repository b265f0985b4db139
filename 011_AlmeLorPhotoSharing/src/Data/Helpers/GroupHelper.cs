using System;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Tools for dealing with groups.
	/// </summary>
	internal sealed class GroupHelper: Helper
	{
		// Prevent creation of instances.
		private GroupHelper()
		{
		}

		/// <summary>
		/// Imports a group into the database and adds it to the contact list.
		/// </summary>
		/// <param name="groupId">The unique identifier for the group.</param>
		/// <param name="name">The name of the group.</param>
		/// <returns>The newly created group.</returns>
		public static Group CreateGroup(Guid groupId, string name)
		{
			// The group is stored in the table first and only then shown in the contact list, so a
			// failed insert leaves the list unchanged.
			Group group = new Group(groupId, name);
			UserStorage.GroupsTable.AddGroup(group);
			ContactList.Groups.Add(group);
			return group;
		}

		/// <summary>
		/// Imports a group into the database and adds it to the contact list.
		/// </summary>
		/// <param name="groupInfo">The information for the group.</param>
		/// <returns>The newly created group.</returns>
		public static Group CreateGroup(GroupInfo groupInfo)
		{
			// groupInfo must not be null; only its id and name are used.
			return CreateGroup(groupInfo.GroupId, groupInfo.Name);
		}

		/// <summary>
		/// Removes a group from the database.
		/// </summary>
		/// <remarks>
		/// Do not call this method if the group has not been exported.
		/// </remarks>
		/// <param name="group">The group to remove.</param>
		public static void RemoveGroup(Group group)
		{
			// The membership rows are removed last, after the group has left both the table and
			// the contact list.
			UserStorage.GroupsTable.RemoveGroup(group);
			ContactList.Groups.Remove(group);
			UserStorage.MembershipTable.RemoveGroup(group);
		}

		/// <summary>
		/// Adds a member to a group.
		/// </summary>
		/// <param name="group">The group.</param>
		/// <param name="member">The member to add.</param>
		public static void AddMember(Group group, ITrustedIdentity member)
		{
			// Writes only to the membership table; the group and member objects themselves are not
			// changed.
			UserStorage.MembershipTable.AddMembership(group, member);
		}

		/// <summary>
		/// Removes a member from a group.
		/// </summary>
		/// <param name="group">The group.</param>
		/// <param name="member">The member to remove.</param>
		public static void RemoveMember(Group group, ITrustedIdentity member)
		{
			UserStorage.MembershipTable.RemoveMembership(group, member);
		}

		/// <summary>
		/// Upgrades a group and returns its member collection.
		/// </summary>
		/// <param name="group">The group to upgrade.</param>
		/// <param name="groupInfo">The new group information.</param>
		/// <returns>The new member collection.</returns>
		public static TrustedIdentityCollection UpdateGroupAndGetMembers(Group group, GroupInfo groupInfo)
		{
			// The table is written only when the stored values differ from groupInfo, so an
			// unchanged group costs no database update.
			if (!group.IsSame(groupInfo))
			{
				group.Update(groupInfo);
				UserStorage.GroupsTable.UpdateGroup(group);
			}

			// Return the collection of member identities.
			return GetMembers(group);
		}

		/// <summary>
		/// Gets the list of groups ot which the contact belongs.
		/// </summary>
		/// <param name="member">The member to search for in all groups.</param>
		/// <returns>The collection of groups to which the contact belongs.</returns>
		public static GroupCollection GetGroups(ITrustedIdentity member)
		{
			// The result comes straight from the membership table, so it is empty rather than null
			// only if that table makes it so.
			return UserStorage.MembershipTable.GetGroups(member);
		}

		/// <summary>
		/// Gets the list of members for a group.
		/// </summary>
		/// <param name="group">The group.</param>
		/// <returns>The collection of members for the group.</returns>
		public static TrustedIdentityCollection GetMembers(Group group)
		{
			return UserStorage.MembershipTable.GetMembers(group);
		}

		/// <summary>
		/// Determines whether a group contains a contact.
		/// </summary>
		/// <param name="group">The group to search in.</param>
		/// <param name="identity">The identity of the contact to search for.</param>
		/// <returns>true if the group contains the identity; otherwise, false.</returns>
		public static bool Contains(Group group, ITrustedIdentity identity)
		{
			return UserStorage.MembershipTable.Contains(group, identity);
		}

		/// <summary>
		/// Gets the number of members in a group.
		/// </summary>
		/// <param name="group">The group.</param>
		/// <returns>The number of members in the group.</returns>
		public static int GetMemberCount(Group group)
		{
			// The count is taken from the membership table, not from the collection returned by
			// GetMembers.
			return UserStorage.MembershipTable.GetMemberCount(group);
		}
	}
}
