using System;
using Gardatra;
using Gardatra.Collections;
using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.Data
{
	/// <summary>
	/// Controller used for removing cameras from a user
	/// </summary>
	public class RemoveCamerasController
	{
		#region Fields
		private IAuthor			author;
		private CameraCollection cameras = new CameraCollection();
		#endregion

		#region Construction & destruction
		internal RemoveCamerasController(IAuthor author)
		{
			this.author = author;
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets the user that is managing the cameras
		/// </summary>
		public IAuthor Author
		{
			get
			{
				return author;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Removes a certain camera
		/// </summary>
		/// <param name="camera"></param>
		public void RemoveCamera(Camera camera)
		{
			// Ignores duplicates, so each camera is removed only once.
			if (!cameras.Contains(camera))
				cameras.Add(camera);
		}

		/// <summary>
		/// Applies the changes in the current thread
		/// </summary>
		public void Apply()
		{
			// Off the interface thread this goes through the async pattern and blocks until it
			// ends; the remote removal always runs before the local one.
			if (!Context.Current.InvokeRequired)
			{
				ApplyRemote();
				ApplyLocal();
			}
			else
			{
				// enter the async pattern
				IAsyncResult ar = BeginApply(null, null);
				EndApply(ar);
			}
		}
		#endregion

		#region Async pattern
		/// <summary>
		/// Begins applying the changed camera to the current author
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="state"></param>
		/// <returns></returns>
		public IAsyncResult BeginApply(AsyncCallback callback, object state)
		{
			BaseAsyncResult result = new BaseAsyncResult(new AsyncCallback(AsyncApply), new AsyncCallback(SyncApply), callback, state);
			return result.BeginInvoke();
		}

		/// <summary>
		/// Ends the async call
		/// </summary>
		/// <param name="asyncResult"></param>
		public void EndApply(IAsyncResult asyncResult)
		{
			BaseAsyncResult result = (BaseAsyncResult)asyncResult;
			result.EndInvoke();
		}
		#endregion

		#region Private methods
		/// <summary>
		/// A camera is deleted entirely once no owner is left.
		/// </summary>
		private void ApplyLocal()
		{
			foreach (Camera camera in cameras)
			{					
				CameraHelper.RemoveUserCamera(Author, camera);

				// check the owners of the camera
				// no one owns, remove the camera
				if (CameraHelper.GetCameraOwners(camera).Length == 0)
					CameraHelper.RemoveCamera(camera);
			}
		}

		/// <summary>
		/// Returns early for an empty list so the service is not called.
		/// </summary>
		private void ApplyRemote()
		{
			// validate that there is someing to do
			// prevent the service from being called needlessly
			if (cameras.Count==0)
				return;

			Context.Current.ServiceController.RemoveCameras(cameras);
		}

		private void AsyncApply(IAsyncResult asyncResult)
		{
			ApplyRemote();
		}

		private void SyncApply(IAsyncResult asyncResult)
		{
			ApplyLocal();
		}
		#endregion
	}
}
