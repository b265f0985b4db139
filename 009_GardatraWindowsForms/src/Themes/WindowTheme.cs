namespace Gardatra.Windows.Forms.Themes {
	#region WindowTheme

	/// <summary>
	/// Represents the structure of the WINDOW theme.
	/// </summary>
	public sealed class WindowTheme {
		/// <summary>
		/// Class name the constants are meant to be used with; the part and state numbers below are
		/// only meaningful within this class.
		/// </summary>
		public const string ThemeName = "WINDOW"; // WINDOW (uppercase)

		// Prevents a default instance of this class from being created.
		WindowTheme() {}

		#region Caption

		/// <summary>
		/// Each nested class groups one part: PartId identifies the part and the remaining
		/// constants are its state numbers, all scoped to this class name.
		/// </summary>
		public sealed class Caption {
			/// <summary>
			/// Part numbers run from 1 to 37 without gaps across the nested classes; keep each
			/// value unique when adding parts.
			/// </summary>
			public const int PartId                     = 1;
			
			/// <summary>
			/// State numbers start at 1 and are only meaningful together with this class's PartId.
			/// </summary>
			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			Caption() {}
		}

		#endregion Caption

		#region SmallCaption

		/// <summary>
		/// Same three caption states as Caption, under a different part number.
		/// </summary>
		public sealed class SmallCaption {
			public const int PartId                     = 2;
			
			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			SmallCaption() {}
		}

		#endregion SmallCaption

		#region MinCaption

		/// <summary>
		/// Caption states for this part; the values match Caption but are interpreted against
		/// PartId 3.
		/// </summary>
		public sealed class MinCaption {
			public const int PartId                     = 3;
			
			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			MinCaption() {}
		}

		#endregion MinCaption

		#region SmallMinCaption

		/// <summary>
		/// Same Active, Inactive and Disabled numbering as the other caption parts.
		/// </summary>
		public sealed class SmallMinCaption {
			public const int PartId                     = 4;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			SmallMinCaption() {}
		}

		#endregion SmallMinCaption

		#region MaxCaption

		/// <summary>
		/// Caption states for this part, numbered as in Caption.
		/// </summary>
		public sealed class MaxCaption {
			public const int PartId                     = 5;
			
			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			MaxCaption() {}
		}

		#endregion MaxCaption

		#region SmallMaxCaption
		
		/// <summary>
		/// Caption states for this part, numbered as in Caption.
		/// </summary>
		public sealed class SmallMaxCaption {
			public const int PartId                     = 6;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			SmallMaxCaption() {}
		}

		#endregion SmallMaxCaption

		#region FrameLeft

		/// <summary>
		/// Frame edge parts define only Active and Inactive; no Disabled state exists for them
		/// here, so do not reuse 3.
		/// </summary>
		public sealed class FrameLeft {
			public const int PartId                     = 7;

			public const int Active                     = 1;
			public const int Inactive                   = 2;

			// Prevents a default instance of this class from being created.
			FrameLeft() {}
		}

		#endregion FrameLeft

		#region FrameRight

		/// <summary>
		/// Only two states, as with FrameLeft.
		/// </summary>
		public sealed class FrameRight {
			public const int PartId                     = 8;
			
			public const int Active                     = 1;
			public const int Inactive                   = 2;

			// Prevents a default instance of this class from being created.
			FrameRight() {}
		}

		#endregion FrameRight

		#region FrameBottom

		/// <summary>
		/// Only two states, as with FrameLeft.
		/// </summary>
		public sealed class FrameBottom {
			public const int PartId                     = 9;

			public const int Active                     = 1;
			public const int Inactive                   = 2;

			// Prevents a default instance of this class from being created.
			FrameBottom() {}
		}

		#endregion FrameBottom

		#region SmallFrameLeft

		/// <summary>
		/// Only two states, as with FrameLeft.
		/// </summary>
		public sealed class SmallFrameLeft {
			public const int PartId                     = 10;
			
			public const int Active                     = 1;
			public const int Inactive                   = 2;

			// Prevents a default instance of this class from being created.
			SmallFrameLeft() {}
		}

		#endregion SmallFrameLeft

		#region SmallFrameRight

		/// <summary>
		/// Only two states, as with FrameLeft.
		/// </summary>
		public sealed class SmallFrameRight {
			public const int PartId                     = 11;
			
			public const int Active                     = 1;
			public const int Inactive                   = 2;

			// Prevents a default instance of this class from being created.
			SmallFrameRight() {}
		}

		#endregion SmallFrameRight

		#region SmallFrameBottom

		/// <summary>
		/// Only two states, as with FrameLeft.
		/// </summary>
		public sealed class SmallFrameBottom {
			public const int PartId                     = 12;

			public const int Active                     = 1;
			public const int Inactive                   = 2;

			// Prevents a default instance of this class from being created.
			SmallFrameBottom() {}
		}

		#endregion SmallFrameBottom

		#region SysButton

		/// <summary>
		/// Button parts use a four-state scheme, so Disabled is 4 here, not 3 as in the caption
		/// parts; never mix state constants between groups.
		/// </summary>
		public sealed class SysButton {
			public const int PartId                     = 13;

			/// <summary>
			/// Normal, Hot, Pushed and Disabled map to 1 to 4 for every button part in this class.
			/// </summary>
			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			SysButton() {}
		}

		#endregion SysButton

		#region MdiSysButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class MdiSysButton {
			public const int PartId                     = 14;
			
			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			MdiSysButton() {}
		}

		#endregion MdiSysButton

		#region MinButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class MinButton {
			public const int PartId                     = 15;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			MinButton() {}
		}

		#endregion MinButton

		#region MdiMinButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class MdiMinButton {
			public const int PartId                     = 16;
			
			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			MdiMinButton() {}
		}

		#endregion MdiMinButton

		#region MaxButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class MaxButton {
			public const int PartId                     = 17;
			
			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			MaxButton() {}
		}

		#endregion MaxButton

		#region CloseButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class CloseButton {
			public const int PartId                     = 18;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			CloseButton() {}
		}

		#endregion CloseButton

		#region SmallCloseButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class SmallCloseButton {
			public const int PartId                     = 19;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			SmallCloseButton() {}
		}

		#endregion SmallCloseButton

		#region MdiCloseButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class MdiCloseButton {
			public const int PartId                     = 20;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			MdiCloseButton() {}
		}

		#endregion MdiCloseButton

		#region RestoreButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class RestoreButton {
			public const int PartId                     = 21;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			RestoreButton() {}
		}

		#endregion RestoreButton

		#region MdiRestoreButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class MdiRestoreButton {
			public const int PartId                     = 22;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			MdiRestoreButton() {}
		}

		#endregion MdiRestoreButton

		#region HelpButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class HelpButton {
			public const int PartId                     = 23;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			HelpButton() {}
		}

		#endregion HelpButton

		#region MdiHelpButton

		/// <summary>
		/// Same four button states as SysButton.
		/// </summary>
		public sealed class MdiHelpButton {
			public const int PartId                     = 24;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			MdiHelpButton() {}
		}

		#endregion MdiHelpButton

		#region HorizontalScroll

		/// <summary>
		/// Scroll parts reuse the button state numbering from 1 to 4.
		/// </summary>
		public sealed class HorizontalScroll {
			public const int PartId                     = 25;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			HorizontalScroll() {}
		}

		#endregion HorizontalScroll

		#region HorizontalThumb

		/// <summary>
		/// Same four states as HorizontalScroll.
		/// </summary>
		public sealed class HorizontalThumb {
			public const int PartId                     = 26;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			HorizontalThumb() {}
		}

		#endregion HorizontalThumb

		#region VerticalScroll

		/// <summary>
		/// Same four states as HorizontalScroll.
		/// </summary>
		public sealed class VerticalScroll {
			public const int PartId                     = 27;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			VerticalScroll() {}
		}

		#endregion VerticalScroll

		#region VerticalThumb

		/// <summary>
		/// Same four states as HorizontalScroll.
		/// </summary>
		public sealed class VerticalThumb {
			public const int PartId                     = 28;

			public const int Normal                     = 1;
			public const int Hot                        = 2;
			public const int Pushed                     = 3;
			public const int Disabled                   = 4;

			// Prevents a default instance of this class from being created.
			VerticalThumb() {}
		}

		#endregion VerticalThumb

		#region Dialog

		/// <summary>
		/// Dialog has only one state, Normal, which is 1.
		/// </summary>
		public sealed class Dialog {
			public const int PartId                     = 29;

			public const int Normal                     = 1;

			// Prevents a default instance of this class from being created.
			Dialog() {}
		}

		#endregion Dialog

		#region CaptionSizingTemplate

		/// <summary>
		/// Sizing template parts follow the caption numbering, including Disabled as 3, unlike the
		/// two-state frame parts.
		/// </summary>
		public sealed class CaptionSizingTemplate {
			public const int PartId                     = 30;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			CaptionSizingTemplate() {}
		}

		#endregion CaptionSizingTemplate

		#region SmallCaptionSizingTemplate

		/// <summary>
		/// Same three states as CaptionSizingTemplate.
		/// </summary>
		public sealed class SmallCaptionSizingTemplate {
			public const int PartId                     = 31;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			SmallCaptionSizingTemplate() {}
		}

		#endregion SmallCaptionSizingTemplate

		#region FrameLeftSizingTemplate

		/// <summary>
		/// Same three states as CaptionSizingTemplate, even though FrameLeft itself has only two.
		/// </summary>
		public sealed class FrameLeftSizingTemplate {
			public const int PartId                     = 32;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			FrameLeftSizingTemplate() {}
		}

		#endregion FrameLeftSizingTemplate

		#region SmallFrameLeftSizingTemplate

		/// <summary>
		/// Same three states as CaptionSizingTemplate.
		/// </summary>
		public sealed class SmallFrameLeftSizingTemplate {
			public const int PartId                     = 33;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			SmallFrameLeftSizingTemplate() {}
		}

		#endregion SmallFrameLeftSizingTemplate

		#region FrameRightSizingTemplate

		/// <summary>
		/// Same three states as CaptionSizingTemplate.
		/// </summary>
		public sealed class FrameRightSizingTemplate {
			public const int PartId                     = 34;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			FrameRightSizingTemplate() {}
		}

		#endregion FrameRightSizingTemplate

		#region SmallFrameRightSizingTemplate

		/// <summary>
		/// Same three states as CaptionSizingTemplate.
		/// </summary>
		public sealed class SmallFrameRightSizingTemplate {
			public const int PartId                     = 35;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			SmallFrameRightSizingTemplate() {}
		}

		#endregion SmallFrameRightSizingTemplate

		#region FrameBottomSizingTemplate

		/// <summary>
		/// Same three states as CaptionSizingTemplate.
		/// </summary>
		public sealed class FrameBottomSizingTemplate {
			public const int PartId                     = 36;

			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			FrameBottomSizingTemplate() {}
		}

		#endregion FrameBottomSizingTemplate

		#region SmallFrameBottomSizingTemplate

		/// <summary>
		/// Same three states as CaptionSizingTemplate; this is the highest part number, 37.
		/// </summary>
		public sealed class SmallFrameBottomSizingTemplate {
			public const int PartId                     = 37;
			
			public const int Active                     = 1;
			public const int Inactive                   = 2;
			public const int Disabled                   = 3;

			// Prevents a default instance of this class from being created.
			SmallFrameBottomSizingTemplate() {}
		}

		#endregion SmallFrameBottomSizingTemplate
	}

	#endregion WindowTheme
}
