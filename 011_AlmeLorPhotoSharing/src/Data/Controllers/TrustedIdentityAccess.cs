#region Using directives

using System;

using Gardatra;

#endregion

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Represents the access rights for a trusted identity.
	/// </summary>
	public class TrustedIdentityAccess
	{
		#region Fields

		AccessRightsController controller;
		ITrustedIdentity identity;
		GroupCollection groups;

		bool wasGranted;
		bool isGranted;

		#endregion

		#region Construction

		internal TrustedIdentityAccess( AccessRightsController controller,
			ITrustedIdentity identity, bool wasGranted )
		{
			this.controller = controller;
			this.identity = identity;
			this.wasGranted = wasGranted;
			this.isGranted = wasGranted;
		}
		#endregion

		#region Private Properties

		/// <summary>
		/// Groups are looked up once, on first use, and cached for the life of this object.
		/// </summary>
		private GroupCollection Groups
		{
			get
			{
				if ( groups == null )
				{
					groups = Data.Helpers.GroupHelper.GetGroups(identity);
				}

				return groups;
			}
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets a value indicating whether this trusted identity
		/// can access the actual submission.
		/// </summary>
		public bool IsGranted
		{
			get
			{
				return isGranted;
			}
			set
			{
				if ( isGranted != value )
				{
					isGranted = value;
				}
			}
		}

		/// <summary>
		/// Gets a values indication whether this identity is visible.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				foreach ( Group group in Groups )
				{
					GroupAccess groupAccess = controller.GroupAccess[group];

					if ( ( groupAccess != null ) && groupAccess.IsGranted )
					{
						return false;
					}
				}

				return true;
			}
		}

		/// <summary>
		/// Gets the trusted identity.
		/// </summary>
		public ITrustedIdentity TrustedIdentity
		{
			get
			{
				return identity;
			}
		}
		#endregion

		#region Internal Properties

		/// <summary>
		/// Gets a value indicating whether the identity was directly granted.
		/// </summary>
		internal bool WasGranted
		{
			get
			{
				return wasGranted;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the identity will finally be granted.
		/// </summary>
		internal bool IsFinallyGranted
		{
			get
			{
				if ( controller.IsEveryoneGranted )
				{
					return false;
				}

				if( !IsVisible )
				{
					return false;
				}

				return IsGranted;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the identity was effectively granted.
		/// </summary>
		internal bool WasEffectivelyGranted
		{
			get
			{
				if ( controller.WasEveryoneGranted )
				{
					return true;
				}

				foreach ( Group group in Groups )
				{
					GroupAccess groupAccess = controller.GroupAccess[group];

					if ( ( groupAccess != null ) && groupAccess.WasGranted )
					{
						return true;
					}
				}

				return wasGranted;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the identity will effectively be granted.
		/// </summary>
		internal bool IsEffectivelyGranted
		{
			get
			{
				if ( controller.IsEveryoneGranted )
				{
					return true;
				}

				foreach ( Group group in Groups )
				{
					GroupAccess groupAccess = controller.GroupAccess[group];

					if ( ( groupAccess != null ) && groupAccess.IsGranted )
					{
						return true;
					}
				}

				return isGranted;
			}
		}
		#endregion

		#region System.Object Members

		public override string ToString()
		{
		    return this.identity.ToString();
		}

		#endregion
	}
}
