#region Using directives

using System.Collections;

using Gardatra;

#endregion

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Represents a collection of <see cref="TrustedIdentityAccess"/> items.
	/// </summary>
	public class TrustedIdentityAccessCollection : ReadOnlyCollectionBase
	{
		#region Public Properties

		/// <summary>
		/// Gets an item from the current collection.
		/// </summary>
		public TrustedIdentityAccess this[ int index ]
		{
			get
			{
				return (TrustedIdentityAccess)InnerList[index];
			}
		}
		#endregion

		#region Internal Methods

		internal void Add( TrustedIdentityAccess identityAccess )
		{
			InnerList.Add( identityAccess );
		}
		#endregion
	}
}
