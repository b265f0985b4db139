using System;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Contains all relevant information about a group.
	/// </summary>
	internal class GroupInfo
	{
		/// <summary>
		/// Defaults to Guid.Empty when the parameterless constructor is used and GroupId is never
		/// set.
		/// </summary>
		private Guid groupId;
		/// <summary>
		/// Stays null until set; CreateGroup passes it on unchanged.
		/// </summary>
		private string name;

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupInfo"/> class.
		/// </summary>
		public GroupInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GroupInfo"/> class.
		/// </summary>
		/// <param name="groupId">The unique identifier for the group.</param>
		/// <param name="name">The group name.</param>
		public GroupInfo(Guid groupId, string name)
		{
			// No validation is done here; the values are stored as given.
			this.groupId = groupId;
			this.name = name;
		}

		/// <summary>
		/// Gets or sets the unique identifier for the group.
		/// </summary>
		/// <value>The unique identifier for the group.</value>
		public Guid GroupId
		{
			get
			{
				return groupId;
			}
			set
			{
				groupId = value;
			}
		}

		/// <summary>
		/// Gets or sets the group name.
		/// </summary>
		/// <value>The group name.</value>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
	}
}
