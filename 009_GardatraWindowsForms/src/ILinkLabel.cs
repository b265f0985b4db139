/*
 * Declares the members that link-label code needs, so callers can work with DropLinkLabel through
 * this interface.
 */
namespace Gardatra.Windows.Forms
{
	public interface ILinkLabel
	{
		/// <summary>
		/// Returns the control to add to a parent's Controls collection.
		/// </summary>
		System.Windows.Forms.Control Control {get;}
		System.Drawing.Font Font {get;set;}

		int Left {get;set;}
		int Top {get;set;}
		int Width {get;set;}
		int Height {get;set;}
		int Bottom {get;}
		int Right {get;}

		bool Visible {get;set;}
		
		object Tag {get;set;}

		string Text {get;set;}

		bool LinkVisited {get;set;}

		System.Drawing.Color LinkColor {get;set;}
		System.Drawing.Color VisitedLinkColor {get;set;}
		System.Drawing.Color ActiveLinkColor {get;set;}
		System.Drawing.Color DisabledLinkColor {get;set;}
		System.Drawing.Color BackColor {get;set;}
		System.Drawing.Text.TextRenderingHint RenderingHint {get;set;}

		bool AutoSize {get;set;}
		bool DropDown {get;set;}

		/// <summary>
		/// DropLinkLabel raises it with itself as sender.
		/// </summary>
		event System.Windows.Forms.LinkLabelLinkClickedEventHandler LinkClicked;
	}
}
