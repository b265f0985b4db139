/*
 * Section page of the settings dialog holding a short description and a link. Clicking the link
 * asks ConfigurationDialog to show CacheConfigurationSheet and marks the link as visited. All
 * texts come from Messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlmeLor.Client.Controls.ConfigurationSheets
{
	/// <summary>
	/// Cache section of the settings dialog; its link opens the cache sheet listed under it.
	/// </summary>
	public sealed class CacheSectionSheet : ConfigurationSheetBase
	{
		private Label descriptionLabel;
		private LinkLabel cacheLink;

		public CacheSectionSheet()
		{
			this.descriptionLabel = new Label();
			this.descriptionLabel.Location = new Point( 8, 32 );
			this.descriptionLabel.Size = new Size( 320, 32 );
			this.descriptionLabel.Text = Messages.Message[ "CacheSectionSheet.Description" ];
			this.cacheLink = new LinkLabel();
			this.cacheLink.Location = new Point( 16, 72 );
			this.cacheLink.Size = new Size( 312, 20 );
			this.cacheLink.Text = Messages.Message[ "CacheSectionSheet.CacheLink" ];
			this.cacheLink.LinkClicked += new LinkLabelLinkClickedEventHandler( this.cacheLink_LinkClicked );
			this.Controls.Add( this.descriptionLabel );
			this.Controls.Add( this.cacheLink );

			this.Category = Messages.Message[ "CacheSectionSheet.Category" ];
			this.Title = Messages.Message[ "CacheSectionSheet.Title" ];
			this.Priority = 5;
		}

		private void cacheLink_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
			// Navigation is by sheet type, not by an instance held here.
			ConfigurationDialog.Navigate( typeof( CacheConfigurationSheet ) );
			this.cacheLink.LinkVisited = true;
		}
	}
}
