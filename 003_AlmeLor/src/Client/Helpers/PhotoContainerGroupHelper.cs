/*
 * Helpers for groups of photo containers. Marking a group as seen walks nested groups recursively,
 * and titles and descriptions come from localized message formats. The properties dialog runs
 * under the main form's queue lock.
 */
using System.Globalization;
using System.Windows.Forms;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.Configuration;
using AlmeLor.Data;

using Gardatra;
using Gardatra.Windows.Forms;

namespace AlmeLor.Client.Helpers
{
	public sealed class PhotoContainerGroupHelper
	{
		private PhotoContainerGroupHelper()
		{
		}

		public static void MarkAsSeen( IPhotoContainerGroup group )
		{
			MainForm mainForm = EntryPoint.MainForm;
			if( mainForm == null )
				return;

			// Items that are neither a container nor a subgroup are skipped.
			foreach( object obj in group )
			{
				IPhotoContainer container = obj as IPhotoContainer;
				IPhotoContainerGroup subGroup = obj as IPhotoContainerGroup;

				if( container != null )
					PhotoContainerHelper.MarkAsSeen( container );
				else if( subGroup != null )
					MarkAsSeen( subGroup );
			}
		}

		public static string GetTitle( IPhotoContainerGroup group )
		{
			// A PhotoContainerTree is titled by year; any other group uses the month format, with
			// its first letter capitalized.
			PhotoContainerTree tree = group as PhotoContainerTree;
			if( tree != null )
				return string.Format( CultureInfo.CurrentUICulture, Messages.Message[ ResMainWindow.YearTitle ], tree.Date );

			return StringUtility.ToFirstLetterTitleCase( string.Format( CultureInfo.CurrentUICulture, Messages.Message[ ResMainWindow.MonthTitle ], group.Date ) );
		}
		public static DialogResult DisplayGroupProperties( IWin32Window owner, IPhotoContainerGroup containerGroup )
		{
			// Abort is returned, without showing anything, when there is no group or no main form.
			if( containerGroup == null )
				return DialogResult.Abort;

			MainForm mainForm = EntryPoint.MainForm;
			if( mainForm == null )
				return DialogResult.Abort;

			DialogResult res;
			using( mainForm.QueueLock )
				res = PropertyDialog.Show( owner, containerGroup, GetTitle( containerGroup ) );

			return res;
		}
		/// <summary>
		/// Returns true whenever a group is selected, whatever the dialog result was.
		/// </summary>
		public static bool DisplaySelectedGroupProperties()
		{
			MainForm mainForm = EntryPoint.MainForm;
			if( mainForm == null )
				return false;

			IPhotoContainerGroup group = mainForm.SelectedTree.SelectedPhotoContainerGroup;
			if( group != null )
			{
				DisplayGroupProperties( mainForm, group );
				return true;
			}

			return false;
		}

		public static string GetDescription( IPhotoContainerGroup group )
		{
			// The localized format receives the photo count first and the event count second.
			return string.Format( CultureInfo.CurrentUICulture, Messages.Message[ ResContainerGroupProperties.Description ], group.PhotoCount, group.EventCount );
		}
	}
}
