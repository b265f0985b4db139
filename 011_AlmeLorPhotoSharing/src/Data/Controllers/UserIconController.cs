/*
 * Holds the current user's icon as an editable preview and publishes changes to it. The
 * constructor loads the existing icon, and SetUserIcon or ResetUserIcon replace or clear it.
 * Applying a change runs three steps in order: Prepare encodes the preview into a JPEG memory
 * stream, ApplyRemote sends that stream to the service, and ApplyLocal stores or deletes the icon
 * locally and messages connected contacts. When Apply is called off the context thread, Prepare is
 * marshalled onto that thread, and the remote and local steps are handed to a BaseAsyncResult.
 */
#region Using directives

using System;
using System.Drawing;
using System.IO;
using System.Threading;

using Gardatra;
using Gardatra.Drawing;
using Gardatra.AlmeLor;
using Gardatra.AlmeLor.P2P;

using AlmeLor.PhotoSharing.Data.DataAccess;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.P2P;

#endregion

namespace AlmeLor.PhotoSharing.Data.Controllers
{
	public class UserIconController : IDisposable
	{
		#region Fields

		/// <summary>
		/// Owned by this controller: Dispose, ResetUserIcon and SetUserIcon all dispose it, so a
		/// caller of IconPreview must not dispose the image it gets.
		/// </summary>
		Image userIcon;

		/// <summary>
		/// Holds the JPEG that Prepare encodes from userIcon; a null stream means the icon is to be
		/// removed.
		/// </summary>
		Stream iconStream;
		#endregion

		#region Construction

		internal UserIconController()
		{
			userIcon = Context.Current.Session.User.GetUserIcon();
		}
		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			if ( userIcon != null )
			{
				userIcon.Dispose();
				userIcon = null;
			}
			if ( iconStream != null )
			{
				iconStream.Close();
				iconStream = null;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Returns a new image that the caller owns, or null when the source is null. The source is
		/// cut to a square fitted with middle-center alignment, and each side is reduced to at most
		/// ServiceConstants.UserIconSize.
		/// </summary>
		public static Image CreatePreview(Image sourceImage)
		{
			if ( sourceImage == null )
			{
				return null;
			}

			Size specifiedSize;

			// The side of the square is the shorter edge, so a 400x300 source gives 300x300.
			if ( sourceImage.Width > sourceImage.Height )
			{
				specifiedSize = new Size( sourceImage.Height, sourceImage.Height );
			}
			else
			{
				specifiedSize = new Size( sourceImage.Width, sourceImage.Width );
			}

			Rectangle normalizedRect = new Rectangle( Point.Empty, sourceImage.Size );

			// data.Destination is later passed to DrawImage as the source rectangle, so it selects
			// the part of the picture that is kept.
			FitData data = ImageUtility.FitIn( specifiedSize, normalizedRect, ContentAlignment.MiddleCenter );

			// change the size of the image to a more suitable value    
			Size maxSize = ServiceConstants.UserIconSize;
			bool upScale = true;

			int width;
			int offsetX = 0;

			// An axis shorter than the icon size keeps its own length and clears upScale, so
			// bicubic interpolation is set only when neither axis is below the icon size.
			if ( specifiedSize.Width < maxSize.Width )
			{
				width = specifiedSize.Width;
				upScale = false;
			}
			else
			{
				width = maxSize.Width;
				if ( specifiedSize.Width > width )
				{
					offsetX = 1;
				}
			}

			int height;
			int offsetY = 0;

			if ( specifiedSize.Height < maxSize.Height )
			{
				height = specifiedSize.Height;
				upScale = false;
			}
			else
			{
				height = maxSize.Height;
				if ( specifiedSize.Height > height )
				{
					offsetY = 1;
				}
			}

			Rectangle adjustedRect = new Rectangle( 0, 0, width, height );
			// Each axis that was reduced grows the destination by one pixel on both sides. When
			// both axes shrink, (0,0,w,h) becomes (-1,-1,w+2,h+2), so drawing spills one pixel
			// past the bitmap's edges.
			adjustedRect.Inflate( offsetX, offsetY );

			// When the source already has the target size, a copy is returned rather than the
			// source itself.
			if ( ( sourceImage.Width == width ) && ( sourceImage.Height == height ) )
			{
				return new Bitmap( sourceImage );
			}

			Image resultingImage = new Bitmap( width, height );
			using ( Graphics graphics = Graphics.FromImage( resultingImage ) )
			{
				if ( upScale )
				{
					graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				}

				graphics.DrawImage( sourceImage, adjustedRect, data.Destination, GraphicsUnit.Pixel );
			}

			return resultingImage;
		}

		public void SetUserIcon(Image sourceImage)
		{
			ResetUserIcon();

			userIcon = CreatePreview(sourceImage);
		}

		public Image IconPreview
		{
			get
			{
				return userIcon;
			}
		}

		public void ResetUserIcon()
		{
			if ( userIcon != null )
			{
				userIcon.Dispose();
				userIcon = null;
			}
		}

		/// <summary>
		/// Prepare must come first because both later steps read iconStream.
		/// </summary>
		public void Apply()
		{
			if ( !Context.Current.InvokeRequired )
			{
				Prepare();
				ApplyRemote();
				ApplyLocal();
			}
			else
			{
				IAsyncResult ar = BeginApply(null, null);
				EndApply(ar);
			}
		}

		public IAsyncResult BeginApply( AsyncCallback callback, object state )
		{
			// Prepare reads userIcon, so it runs on the context thread before the remote and local
			// steps are queued.
			if ( Context.Current.InvokeRequired )
			{
				Context.Current.Invoke(new ThreadStart(Prepare), new object[0]);
			}
			else
			{
				Prepare();
			}

			BaseAsyncResult result = new BaseAsyncResult(
				new AsyncCallback(AsyncApply), new AsyncCallback(SyncApply),
				callback, state);
			return result.BeginInvoke();
		}

		public void EndApply( IAsyncResult asyncResult )
		{
			BaseAsyncResult result = (BaseAsyncResult)asyncResult;
			result.EndInvoke();
		}
		#endregion

		#region Private Methods

		private void Prepare()
		{
			if ( userIcon == null )
			{
				iconStream = null;
				return;
			}

			iconStream = new MemoryStream();
			ImageUtility.SaveJpeg(iconStream, userIcon, 100 );
			iconStream.Flush();
			iconStream.Position = 0;
		}

		private void ApplyRemote()
		{
			if(iconStream != null)
			{
				// The stream is rewound in case it has already been read; a null stream is still
				// passed on, which asks the service to remove the icon.
				iconStream.Position = 0;
			}

			Context.Current.ServiceController.SetUserIcon(iconStream);
		}

		private void ApplyLocal()
		{
			try
			{
				Guid userId = Context.Current.Session.User.UserId;
				if(iconStream != null)
				{
					// The stream may already have been read by ApplyRemote, so it is rewound
					// before saving.
					iconStream.Position = 0;
					UserIconHelper.UpdateUserIcon(userId, iconStream);
				}
				else
				{
					UserIconHelper.DeleteUserIcon(userId);
				}
			}
			finally
			{
				// These steps run even if the local save throws. After them the version has been
				// raised, the stream is closed, and IconPreview returns null.
				AccountHelper.IncrementUserIconVersion(Context.Current.Session.AccountInfo);

				if ( iconStream != null )
				{
					iconStream.Close();
				}

				ResetUserIcon();

				Context.Current.NotifyProfileChanged(EventArgs.Empty);

				Notify();
			}
		}

		private void Notify()
		{
			// Each contact that has a servant gets its own read-only stream of the saved file,
			// together with the icon version. If no file exists at the icon path, nothing is sent.
			foreach ( Contact contact in Context.Current.Session.ContactList.Contacts )
			{
				Servant servant = P2PContext.Current.PeerManager.GetServant( contact.UserId );

				if ( servant != null && File.Exists( UserIconHelper.GetUserIconPath( Context.Current.Session.User.UserId ) ) )
				{
					Stream stream = new FileStream(
						UserIconHelper.GetUserIconPath(Context.Current.Session.User.UserId),
						FileMode.Open, FileAccess.Read, FileShare.Read);

					MsgUserIconChanged message = new MsgUserIconChanged(
						Context.Current.Session.User.UserIconVersion, stream );
					servant.SendMessage( message );
				}
			}
		}
		#endregion

		#region Threaded Sections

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
