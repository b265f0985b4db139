/*
 * Records which contacts belong to which groups for one account, as rows of (GroupId, ContactId)
 * in a table named from the account's UserId. Both columns carry non-unique indexes. Contains and
 * RemoveMembership narrow by group through key callbacks and then filter rows by contact.
 * GetGroups and GetMembers resolve ids against the session's ContactList. As a side effect, they
 * delete rows whose group or contact no longer exists, inside a transaction on the current
 * DataStorage.
 */
using System;
using System.Collections;

using Gardatra;
using Gardatra.Collections;
using Gardatra.Data.LightweightDatabase;

namespace AlmeLor.PhotoSharing.Data.DataAccess
{
	/// <summary>
	/// Represents the table of group memberships.
	/// </summary>
	internal sealed class MembershipTable
	{
		// Constants
		private const string MembershipTableNameFormat = "Membership-{0:N}";
		private const string GroupIdColumnName = "GroupId";
		private const string ContactIdColumnName = "ContactId";

		// Fields
		private DataTable table;

		// Private instance constructors
		private MembershipTable(DataTable table)
		{
			this.table = table;
		}

		// Private static methods
		private static MembershipTable Create(Database database, AccountInfo accountInfo)
		{
			DataColumn[] columns;
			DataTable table;

			// Both columns are indexed because queries start from either side: by group for
			// members and counts, and by contact for groups.
			columns = new DataColumn[] {
				new DataColumn(GroupIdColumnName, DataType.Guid, IndexType.NonUnique),
				new DataColumn(ContactIdColumnName, DataType.Guid, IndexType.NonUnique)};

			table = database.CreateTable(GetTableName(accountInfo), columns);

			return new MembershipTable(table);
		}

		private static MembershipTable Open(Database database, AccountInfo accountInfo)
		{
			DataTable table = database.Tables[GetTableName(accountInfo)];

			return new MembershipTable(table);
		}

		// Public static methods
		public static MembershipTable Load(Database database, AccountInfo accountInfo)
		{
			// Opens the account's table if present, otherwise creates it empty.
			if(database.Tables.Contains(GetTableName(accountInfo)))
			{
				return Open(database, accountInfo);
			}
			else
			{
				return Create(database, accountInfo);
			}
		}

		// Private static methods
		private static string GetTableName(AccountInfo accountInfo)
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, MembershipTableNameFormat, accountInfo.UserId);
		}

		// Public instance properties
		public DataTable Table
		{
			get { return table; }
		}

		// Public static methods
		public static void Delete(Database database, AccountInfo account)
		{
			// Drops the whole membership table for the account.
			database.DeleteTable(database.Tables[GetTableName(account)]);
		}

		// Public instance methods
		public bool Contains(Group group, ITrustedIdentity identity)
		{
			// The state array holds the group id and then the contact id. ContainsKeyCallback
			// walks the GroupId index with the first, and ContainsSelectCallback keeps rows
			// matching the second.
			IEnumerator enumerator = table.Select(GroupIdColumnName, new SelectKeyCallback(ContainsKeyCallback), new
					SelectCallback(ContainsSelectCallback), new Guid[] {group.GroupId, identity.Id}).GetEnumerator();

			// One matching row is enough, so a single MoveNext gives the answer.
			return enumerator.MoveNext();
		}

		public int GetMemberCount(Group group)
		{
			IEnumerator enumerator = table.Select(GroupIdColumnName, group.GroupId).GetEnumerator();

			// Counts matching rows one at a time; a group with no rows gives 0.
			int count = 0;
			while(enumerator.MoveNext()) count++;

			return count;
		}

		public GroupCollection GetGroups(ITrustedIdentity identity)
		{
			// Stays null unless a stale row appears, so the usual case opens no transaction.
			GuidCollection invalidGroups = null;
			GroupCollection groups = new GroupCollection();
			ContactList contactList = Context.Current.Session.ContactList;

			foreach(DataRow row in table.Select(ContactIdColumnName, identity.Id))
			{
				Guid groupId = row.GetGuid(GroupIdColumnName);
				Group group = contactList.Groups[groupId];

				if(group != null)
				{
					groups.Add(group);
				}
				else
				{
					if(invalidGroups == null)
					{
						invalidGroups = new GuidCollection();
					}

					invalidGroups.Add(groupId);
				}
			}

			if(invalidGroups != null)
			{
				// Stale ids are deleted only after the select loop ends, so the table is not
				// changed during enumeration. Deleting by GroupId removes that group's rows for
				// every contact.
				using(Transaction transaction = new Transaction(Context.Current.DataStorage))
				{
					foreach(Guid groupId in invalidGroups)
					{
						table.Delete(GroupIdColumnName, groupId);
					}

					transaction.Complete();
				}
			}

			return groups;
		}

		public TrustedIdentityCollection GetMembers(Group group)
		{
			// Collected lazily as in GetGroups, and used only if some contact id no longer
			// resolves.
			GuidCollection invalidMembers = null;
			TrustedIdentityCollection members = new TrustedIdentityCollection();
			ContactList contactList = Context.Current.Session.ContactList;

			foreach(DataRow row in table.Select(GroupIdColumnName, group.GroupId))
			{
				Guid contactId = row.GetGuid(ContactIdColumnName);
				ITrustedIdentity member = contactList.TrustedIdentities[contactId];

				if(member != null)
				{
					members.Add(member);
				}
				else
				{
					if(invalidMembers == null)
					{
						invalidMembers = new GuidCollection();
					}

					invalidMembers.Add(contactId);
				}
			}

			if(invalidMembers != null)
			{
				using(Transaction transaction = new Transaction(Context.Current.DataStorage))
				{
					foreach(Guid contactId in invalidMembers)
					{
						// Deleting by ContactId removes the missing contact from every group, not
						// just this one.
						table.Delete(ContactIdColumnName, contactId);
					}

					transaction.Complete();
				}
			}

			return members;
		}

		public void AddMembership(Group group, ITrustedIdentity member)
		{
			// Values follow the column order GroupId, ContactId. This method does not check
			// whether the pair already exists.
			table.Insert(group.GroupId, member.Id);
		}

		public void RemoveMembership(Group group, ITrustedIdentity member)
		{
			// Removes only the matching pair. RemoveMembershipCallback steers the GroupId index
			// using state element 0 (the Group), and SelectRemovedMembershipCallback keeps rows
			// whose ContactId equals element 1.
			table.Delete(GroupIdColumnName, new SelectKeyCallback(RemoveMembershipCallback), new
					SelectCallback(SelectRemovedMembershipCallback), new object[] {group, member.Id});
		}

		public void RemoveGroup(Group group)
		{
			// Removes every membership of the group at once. RemoveTrustedIdentity below does the
			// same for one contact across all groups.
			table.Delete(GroupIdColumnName, group.GroupId);
		}

		public void RemoveTrustedIdentity(ITrustedIdentity member)
		{
			table.Delete(ContactIdColumnName, member.Id);
		}

		public bool CheckConsistency()
		{
			// Fails on the first row naming a group or contact that is missing from the
			// ContactList; GetGroups and GetMembers delete such rows when they reach them.
			ContactList contactList = Context.Current.Session.ContactList;

			foreach(DataRow row in table.SelectAll())
			{
				Guid groupId = row.GetGuid(GroupIdColumnName);
				Guid contactId = row.GetGuid(ContactIdColumnName);

				if(contactList.Groups[groupId] == null)
				{
					return false;
				}

				if(contactList.TrustedIdentities[contactId] == null)
				{
					return false;
				}
			}

			return true;
		}

		// Private instance methods
		private bool SelectRemovedMembershipCallback(DataRow row, object state)
		{
			// Element 1 of the state array is the contact id; element 0, the Group, is read by the
			// key callback.
			object[] arguments = (object[])state;
			Guid member = (Guid)arguments[1];

			return GuidUtility.Equals(row.GetGuid(ContactIdColumnName), member);
		}

		#region Callbacks

		private bool RemoveMembershipCallback(object key, object state, out bool continueLeft, out bool continueRight)
		{
			object[] arguments = (object[])state;
			Group group = (Group)arguments[0];

			// Example: if the group id compares below the key, result is negative, so only the
			// left side is searched and the key does not match. Equal ids stop both directions and
			// match.
			int result = GuidUtility.Compare(group.GroupId, (Guid)key);

			continueLeft = (result < 0);
			continueRight = (result > 0);

			return (result == 0);
		}

		private bool ContainsKeyCallback(object key, object state, out bool continueLeft, out bool continueRight)
		{
			// Same steering as RemoveMembershipCallback, but here the state is a Guid array whose
			// element 0 is the group id.
			Guid groupId = ((Guid[])state)[0];

			int result = GuidUtility.Compare(groupId, (Guid)key);

			continueLeft = (result < 0);
			continueRight = (result > 0);

			return (result == 0);
		}

		private bool ContainsSelectCallback(DataRow row, object state)
		{
			Guid contactId = ((Guid[])state)[1];

			// Row filter applied after the index walk, so only rows for the sought contact count.
			return GuidUtility.Equals(contactId, row.GetGuid(ContactIdColumnName));
		}

		#endregion
	}
}
