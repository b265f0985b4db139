/*
 * Reads and changes camera records and the links between users and cameras in the session's user
 * storage. There is one table of cameras and one table of (user, camera) pairs. The add methods
 * check first and skip records already present. Owner lookups leave out user ids that have no
 * author in the session contact list.
 */
#region Using directives

using System;
using System.Collections;
using Gardatra.Collections;

#endregion

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Summary description for CameraHelper.
	/// </summary>
	internal sealed class CameraHelper : Helper
	{
		#region Private constructor

		private CameraHelper()
		{
		}

		#endregion

		public static CameraCollection GetAuthorCameras(IAuthor author)
		{
			CameraCollection collection = new CameraCollection();
			// A camera id appearing more than once in the pairs yields one entry, because the
			// collection is checked by id before each lookup.
			GuidCollection cameraIds = Session.UserStorage.UserCamerasTable.GetUserCameras(author.Id);

			foreach (Guid cameraId in cameraIds)
			{
				if (!collection.Contains(cameraId))
					collection.Add(Session.UserStorage.CamerasTable.GetCamera(cameraId));
			}

			return collection;
		}

		public static IAuthor[] GetCameraOwners(Camera camera)
		{
			return GetCameraOwners(camera.CameraId);
		}

		public static IAuthor[] GetCameraOwners(Guid cameraId)
		{
			ArrayList authors = new ArrayList();
			GuidCollection users = Session.UserStorage.UserCamerasTable.GetCameraOwners(cameraId);

			foreach (Guid userId in users)
			{
				// Ids with no matching author in the contact list are skipped, so the array can be
				// shorter than the owner list.
				IAuthor author = Session.ContactList.Authors[userId];

				if (author != null)
					authors.Add(author);
			}

			return (IAuthor[]) authors.ToArray(typeof (IAuthor));
		}

		public static CameraCollection GetCameras()
		{
			return Session.UserStorage.CamerasTable.GetCameras();
		}

		public static void AddCamera(Camera camera)
		{
			// Added only when no camera with this id is stored yet.
			if (GetCamera(camera.CameraId) == null)
				Session.UserStorage.CamerasTable.Add(camera);
		}

		public static void RemoveCamera(Camera camera)
		{
			// Removes the camera row, then every user link that points to it.
			Session.UserStorage.CamerasTable.Remove(camera);
			Session.UserStorage.UserCamerasTable.RemoveCamera(camera);
		}

		public static void RemoveContact(Contact contact)
		{
			Session.UserStorage.UserCamerasTable.RemoveUser(contact.UserId);
		}

		public static void AddUserCamera(IAuthor owner, Camera camera)
		{
			DataAccess.UserCamerasTable userCamerasTable = Session.UserStorage.UserCamerasTable;

			if (!userCamerasTable.Contains(owner.Id, camera.CameraId))
				userCamerasTable.Add(owner.Id, camera.CameraId);
		}

		public static void RemoveUserCamera(IAuthor owner, Camera camera)
		{
			Session.UserStorage.UserCamerasTable.Remove(owner.Id, camera.CameraId);
		}

		public static Camera GetCamera(Guid camerId)
		{
			return Session.UserStorage.CamerasTable.GetCamera(camerId);
		}

		public static Camera GetCamera(string manufacturer, string model)
		{
			return Session.UserStorage.CamerasTable.GetCamera(manufacturer, model);
		}
	}
}
