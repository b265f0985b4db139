/*
 * Shows a Creative Commons license as a logo, two link labels and up to three right icons, and
 * opens a web page when one is clicked. The constructor builds two image lists from embedded PNGs
 * in a fixed order whose indexes UpdateRights relies on. Setting License or changing Enabled calls
 * UpdateLicense, which picks the logo and lays out the right icons. Clicks on an icon or the
 * details link open the license URL; clicks on the logo or ccLinkLabel open the Creative Commons
 * site. Public static getters let other code load the same images.
 */
namespace Gardatra.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Windows.Forms;

	using Gardatra.Security.Licensing;
	using Gardatra.Net;



	/// <summary>
	/// A panel to show a Creative Commons license.
	/// </summary>
	public partial class CreativeCommonsPanel : UserControl
	{
		public CreativeCommonsPanel()
			: base()
		{
			InitializeComponent();
			// Must run after InitializeComponent, because it needs components and the link labels'
			// Text loaded from resources.
			Initialize();
		}


		private void Initialize()
		{
			// Logo list order matters: index 0 is the enabled logo, index 1 the disabled one.
			creativeCommonsLogoImages = new AlphaImageList(components);
			creativeCommonsLogoImages.Images.Add(GetLogoImage());
			creativeCommonsLogoImages.Images.Add(GetDisabledLogoImage());
			
			// Rights list order matters: 0 to 3 are attribution, non-commercial, share-alike and
			// non-derivative; 4 to 7 are their disabled forms in the same order, so adding 4
			// switches to the disabled set.
			creativeCommonsRightsImages = new AlphaImageList(components);
			creativeCommonsRightsImages.Images.Add(GetAttributionImage());
			creativeCommonsRightsImages.Images.Add(GetNonCommercialImage());
			creativeCommonsRightsImages.Images.Add(GetShareAlikeImage());
			creativeCommonsRightsImages.Images.Add(GetNonDerivativeImage());
			creativeCommonsRightsImages.Images.Add(GetDisabledAttributionImage());
			creativeCommonsRightsImages.Images.Add(GetDisabledNonCommercialImage());
			creativeCommonsRightsImages.Images.Add(GetDisabledShareAlikeImage());
			creativeCommonsRightsImages.Images.Add(GetDisabledNonDerivativeImage());

			// Makes the whole text clickable, whatever length the resource text has.
			ccLinkLabel.LinkArea = new LinkArea(0, ccLinkLabel.Text.Length);
			licenseDetailsLink.LinkArea = new LinkArea(0, licenseDetailsLink.Text.Length);
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			
			base.Dispose(disposing);
		}

		protected override void OnEnabledChanged(System.EventArgs e)
		{
			base.OnEnabledChanged(e);
			// The enabled state picks between normal and disabled images, so the icons are
			// rebuilt.
			UpdateLicense();
		}


		private void UpdateLicense()
		{
			// Select picture depending on enabled state
			if (Enabled) creativeCommonsPicture.Image = creativeCommonsLogoImages.Images[0];
			else creativeCommonsPicture.Image = creativeCommonsLogoImages.Images[1];

			// A new license starts with its details link unvisited.
			licenseDetailsLink.LinkVisited = false;
			UpdateRights();
		}
		
		
		private void UpdateRights()
		{
			// Icons fill from right3Image leftwards; slots left over on the left are hidden.
			PictureBox[] imageViews = new PictureBox[]{ right1Image, right2Image, right3Image };
			
			// Initial image offset
			int editorOffset;
			if (Enabled) editorOffset = 0;
			else editorOffset = 4;
			
			// Reset all image views
			foreach (PictureBox imgView in imageViews) {
				imgView.Image = null;
				imgView.Visible = true;
				toolTip.SetToolTip(imgView, null);
			}
			
			// With no license, all three boxes stay visible but empty.
			if (license == null) return;
			
			// Example: an enabled license with NonCommercial and ShareAlike puts image 2 in slot
			// 2, image 1 in slot 1 and image 0 in slot 0, hiding nothing; a disabled
			// attribution-only license puts image 4 in slot 2 and hides slots 1 and 0.
			int editorPos = 2;
			
			// Show ShareAlike (exclude noDerivative)
			if (license.ShareAlike) {
				// ShareAlike is checked first, so when both flags are set only the share-alike
				// icon is shown.
				toolTip.SetToolTip(imageViews[editorPos], LicenseHelper.CreativeCommonsShareAlikeComment);
				imageViews[editorPos--].Image = creativeCommonsRightsImages.Images[2 + editorOffset];
			} else if (license.NonDerivative) {
				toolTip.SetToolTip(imageViews[editorPos], LicenseHelper.CreativeCommonsNonDerivativeComment);
				imageViews[editorPos--].Image = creativeCommonsRightsImages.Images[3 + editorOffset];
			}
				
			// Show the non-commercial element
			if (license.NonCommercial) {
				toolTip.SetToolTip(imageViews[editorPos], LicenseHelper.CreativeCommonsNonCommercialComment);
				imageViews[editorPos--].Image = creativeCommonsRightsImages.Images[1 + editorOffset];
			}
			
			// Show the attribute element
			toolTip.SetToolTip(imageViews[editorPos], LicenseHelper.CreativeCommonsAttributionComment);
			// Attribution is shown for every non-null license, so at least one slot is filled.
			imageViews[editorPos--].Image = creativeCommonsRightsImages.Images[0 + editorOffset];

			// Hide unused image views
			while (editorPos >= 0) imageViews[editorPos--].Visible = false;
		}
		
		#region LoadImages
		public static Image GetLogoImage()
		{
			return LoadImageFromResources("cc.logo.png");
		}
		
		public static Image GetDisabledLogoImage()
		{
			return LoadImageFromResources("cc.logo-disabled.png");
		}
		
		public static Image GetAttributionImage()
		{
			return LoadImageFromResources("by.png");
		}

		public static Image GetAttributionImage(Size imageSize, Color color)
		{
			// Only 16 by 16 is supported and any other size throws; a brightness of 0.5 or more
			// picks the -16w file, anything lower the -16b file.
			if (imageSize.Width == 16 && imageSize.Height == 16) {
				if (color.GetBrightness() >= 0.5F)
					return LoadImageFromResources("by-16w.png");
				else
					return LoadImageFromResources("by-16b.png");
			} else {
				throw new ArgumentException();
			}
		}
		
		public static Image GetDisabledAttributionImage()
		{
			return LoadImageFromResources("by-disabled.png");
		}
		
		public static Image GetNonCommercialImage()
		{
			return LoadImageFromResources("nc.png");
		}

		public static Image GetNonCommercialImage(Size imageSize, Color color)
		{
			if (imageSize.Width == 16 && imageSize.Height == 16) {
				if (color.GetBrightness() >= 0.5F)
					return LoadImageFromResources("nc-16w.png");
				else
					return LoadImageFromResources("nc-16b.png");
			} else {
				throw new ArgumentException();
			}
		}

		public static Image GetDisabledNonCommercialImage()
		{
			return LoadImageFromResources("nc-disabled.png");
		}
		
		public static Image GetShareAlikeImage()
		{
			return LoadImageFromResources("sa.png");
		}

		public static Image GetShareAlikeImage(Size imageSize, Color color)
		{
			if (imageSize.Width == 16 && imageSize.Height == 16) {
				if (color.GetBrightness() >= 0.5F)
					return LoadImageFromResources("sa-16w.png");
				else
					return LoadImageFromResources("sa-16b.png");
			} else {
				throw new ArgumentException();
			}
		}

		public static Image GetDisabledShareAlikeImage()
		{
			return LoadImageFromResources("sa-disabled.png");
		}

		public static Image GetNonDerivativeImage() 
		{
			return LoadImageFromResources("nd.png");
		}

		public static Image GetNonDerivativeImage(Size imageSize, Color color)
		{
			if (imageSize.Width == 16 && imageSize.Height == 16) {
				if (color.GetBrightness() >= 0.5F)
					return LoadImageFromResources("nd-16w.png");
				else
					return LoadImageFromResources("nd-16b.png");
			} else {
				throw new ArgumentException();
			}
		}

		public static Image GetDisabledNonDerivativeImage()
		{
			return LoadImageFromResources("nd-disabled.png");
		}

		private static Image LoadImageFromResources(string name)
		{
			using (System.IO.Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Gardatra.Windows.Forms.Resources." + name)) {
				using (Image img = Image.FromStream(resourceStream)) {
					// Image.FromStream needs its stream for the image's lifetime, so a Bitmap copy
					// is returned and both the stream and the first image can be disposed.
					return new Bitmap(img);
				}
			}
		}
		#endregion
		
		
		#region Event Handler
		private void rightImage_Click(object sender, EventArgs e)
		{
			VisitLicensePage();
		}

		private void licenseDetailsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			VisitLicensePage();
		}
		
		private void creativeCommonsPicture_Click(object sender, EventArgs e)
		{
			VisitCreativeCommons();
		}

		private void ccLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			VisitCreativeCommons();
		}
		#endregion
		
		#region Misc Actions
		private void VisitLicensePage()
		{
			// Without a license there is no URL, so the click does nothing.
			if (license == null) return;
			Gardatra.Net.WebBrowser.Launch(new System.Uri(license.Url));
			// Set after the launch call; UpdateLicense clears it again.
			licenseDetailsLink.LinkVisited = true;
		}

		private void VisitCreativeCommons()
		{
			Gardatra.Net.WebBrowser.Launch(new Uri("http://creativecommons.org/"));
			ccLinkLabel.LinkVisited = true;
		}
		#endregion
	}
}
