using AlmeLor.PhotoSharing.Data.Controllers;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Used by the AccessRightsController to hold the access settings of a group
	/// </summary>
	public class GroupAccess
	{
		#region Fields
		private AccessRightsController	controller;
		private Group					group;
		private bool					wasGranted;
		private bool					isGranted;
		#endregion

		#region Construction & destruction
		/// <summary>
		/// The starting value of IsGranted equals wasGranted, so comparing the two shows whether
		/// the user changed the grant.
		/// </summary>
		internal GroupAccess(AccessRightsController controller, Group group, bool wasGranted)
		{
			this.controller = controller;
			this.group = group;
			this.wasGranted = wasGranted;
			isGranted = wasGranted;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Gets or sets a value of wether to grant acces to this group
		/// </summary>
		public bool IsGranted
		{
			get
			{
				return isGranted;
			}
			set
			{
				if (isGranted!=value)
					isGranted = value;
			}
		}

		/// <summary>
		/// Gets the group this access settings is about
		/// </summary>
		public Group Group
		{
			get
			{
				return group;
			}
		}
		#endregion

		#region Internal properties
		/// <summary>
		/// Gets a value that indicates wether the group was granted access originally
		/// </summary>
		internal bool WasGranted
		{
			get
			{
				return wasGranted;
			}
		}

		/// <summary>
		/// Indicates wether this should be granted in the end
		/// includes everyone settings and the isgranted setting
		/// </summary>
		internal bool IsFinallyGranted
		{
			get
			{
				// When everyone is granted, no group is granted individually, whatever IsGranted
				// says.
				if (controller.IsEveryoneGranted)
					return false;

				return IsGranted;
			}
		}
		#endregion

		#region Public methods
		public override string ToString()
		{
			return group.ToString();
		}
		#endregion
	}
}
