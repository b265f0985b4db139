/*
 * Keeps per-user icon images as files and refreshes them from the service. ReloadUserIcon fetches
 * the icon stream and either saves it through UpdateUserIcon or deletes the file when the service
 * returns no stream. Every method finds the file through GetUserIconPath.
 */
namespace AlmeLor.PhotoSharing.Data.Helpers {
	using System;
	using System.Drawing;
	using System.IO;
	using System.Text;

	using File = Gardatra.IO.File;
	using StreamUtility = Gardatra.IO.StreamUtility;

	using AlmeLor.PhotoSharing.Data;

	internal sealed class UserIconHelper : Helper {
		#region Constructors
		
		private UserIconHelper() { }

		#endregion

		#region Methods

		public static void DeleteUserIcon(Guid userId) {
			File.Delete(GetUserIconPath(userId), true);
		}

		public static void ReloadUserIcon(Guid userId) {
			using(Stream stream = AlmeLor.PhotoSharing.Data.Context.Current.ServiceController.GetUserIcon(userId)) {
				if(stream != null) {
					UpdateUserIcon(userId, stream);
				} else {
					DeleteUserIcon(userId);
				}
			}
		}

		public static string GetUserIconPath(Guid userId) {
			// Builds Context.Path, then the current user's id as a folder, then the icon owner's
			// id plus ".jpg", e.g. root/currentId/iconId.jpg. 260 is only the builder's initial
			// capacity.
			StringBuilder path = new StringBuilder(Context.Path, 260);
			path.Append(Path.DirectorySeparatorChar);
			path.Append(User.UserId);
			path.Append(Path.DirectorySeparatorChar);
			path.Append(userId);
			path.Append(".jpg");
			return path.ToString();
		}

		public static Image GetUserIcon(Guid userId) {
			try {
				string path = GetUserIconPath(userId);
				if(File.Exists(path)) {
					// The file image is copied into a new Bitmap and then disposed, so the
					// returned image does not keep the file open. Any failure yields null.
					using(Image image = Image.FromFile(path)) {
						return new Bitmap(image);
					}
				}
			} catch { }
			return null;
		}

		public static void UpdateUserIcon(Guid userId, Stream iconStream) {
			string path = GetUserIconPath(userId);
			// Creates the current user's folder first, since saving into a missing directory would
			// fail.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			StreamUtility.Save(iconStream, path);
		}

		#endregion
	}
}
