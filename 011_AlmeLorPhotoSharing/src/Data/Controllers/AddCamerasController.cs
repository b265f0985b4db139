using System;
using System.Collections;
using System.Threading;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Helpers;

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	/// <summary>
	/// Encapsulates a controller for adding new camera descriptions I own.
	/// </summary>
	public class AddCamerasController
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="author">The author to which the cameras will be added</param>
		internal AddCamerasController(IAuthor author)
		{
			this.author = author;
		}

		/// <summary>
		/// Returns the author to which the cameras will be added.
		/// </summary>
		public IAuthor Author
		{
			get { return author; }
		}

		/// <summary>
		/// Adds a camera to be inserted.
		/// </summary>
		/// <param name="camera">Camera to add</param>
		public void AddCamera(Camera camera)
		{
			// Cameras without a model are ignored; duplicates are collapsed by CameraInfo
			// equality.
			if (camera.Model != null && camera.Model.Length > 0)
			{
				CameraInfo cameraInfo = new CameraInfo(camera.Model, camera.Manufacturer);
				if (!cameraDescriptions.Contains(cameraInfo))
				{
					cameraDescriptions.Add(cameraInfo);
				}
			}
		}

		/// <summary>
		/// Inserts the cameras through the remote web service and adds them
		/// locally.
		/// </summary>
		public void Apply()
		{
			if (Context.Current.InvokeRequired)
			{
				IAsyncResult asyncResult = BeginApply(null, null);
				EndApply(asyncResult);
			}
			else
			{
				Prepare();
				ApplyRemote();
				ApplyLocal();
			}
		}

		/// <summary>
		/// Starts inserting asynchronously the cameras asynchronously through the remote web
		/// service and adding them locally.
		/// </summary>
		/// <param name="callback"></param>
		/// <param name="state"></param>
		public IAsyncResult BeginApply(AsyncCallback callback, object state)
		{
			// Prepare reads local camera data, so it runs on the context thread before the remote
			// step starts.
			if (Context.Current.InvokeRequired)
			{
				Context.Current.Invoke(new ThreadStart(Prepare), new object[0]);
			}
			else
			{
				Prepare();
			}
			BaseAsyncResult asyncResult = new BaseAsyncResult(
				new AsyncCallback(AsyncApply),
				new AsyncCallback(SyncApply),
				callback, state);
			return asyncResult.BeginInvoke();
		}

		/// <summary>
		/// Finishes asynchronously inserting the cameras through the remote web service
		/// and adding them locally.
		/// </summary>
		/// <param name="asyncResult"></param>
		public void EndApply(IAsyncResult asyncResult)
		{
			BaseAsyncResult baseAsyncResult = (BaseAsyncResult)asyncResult;
			baseAsyncResult.EndInvoke();
		}

		private void ApplyLocal()
		{
			// newCameras stays null when ApplyRemote returned early because there was nothing new.
			if (newCameras != null)
			{
				foreach (Camera camera in newCameras)
				{
					CameraHelper.AddCamera(camera);
					CameraHelper.AddUserCamera(author, camera);
				}
			}
			foreach (Camera camera in newAuthorCameras)
			{
				CameraHelper.AddUserCamera(author, camera);
			}
		}

		private void Prepare()
		{
			CameraCollection currentCameras = author.GetCameras();
			foreach (CameraInfo cameraInfo in cameraDescriptions)
			{
				// Unknown cameras are created on the server; known ones the author does not yet
				// own are only linked to the author.
				Camera camera = CameraHelper.GetCamera(cameraInfo.Manufacturer, cameraInfo.Model);
				if (camera == null)
				{
					newCameraDescriptions.Add(cameraInfo);
				}
				else if (!currentCameras.Contains(camera))
				{
					newAuthorCameras.Add(camera);
				}
			}
		}

		private void ApplyRemote()
		{
			if (newCameraDescriptions.Count == 0 && newAuthorCameras.Count == 0)
			{
				return;
			}
			CameraInfo[] cameraDescriptions = new CameraInfo[newCameraDescriptions.Count];
			newCameraDescriptions.CopyTo(cameraDescriptions);
			newCameras = Context.Current.ServiceController.AddCameras(cameraDescriptions, newAuthorCameras);
		}

		private void AsyncApply(IAsyncResult asyncResult)
		{
			ApplyRemote();
		}

		private void SyncApply(IAsyncResult asyncResult)
		{
			ApplyLocal();
		}

		CameraCollection newCameras;
		IAuthor author;
		ArrayList cameraDescriptions = new ArrayList();
		ArrayList newCameraDescriptions = new ArrayList();
		CameraCollection newAuthorCameras = new CameraCollection();
	}
}
