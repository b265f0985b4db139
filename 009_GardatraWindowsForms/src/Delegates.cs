/*
 * Declares the event handler signatures for the library's events. Each delegate takes the sender
 * plus its own EventArgs subclass, so a handler for one event cannot be attached to another.
 */
namespace Gardatra.Windows.Forms
{
  public delegate void AutoCompleteEventHandler(object sender, AutoCompleteEventArgs e);
  public delegate void BrushEventHandler(object sender, BrushEventArgs e);
  public delegate void CancelAutoPlayEventHandler(object sender, CancelAutoPlayEventArgs e);
  public delegate void ColumnHeaderMoveEventHandler(object sender, ColumnHeaderMoveEventArgs e);
  public delegate void FocusControlEventHandler(object sender, FocusControlEventArgs e);
  public delegate void ListViewExDrawItemEventHandler(object sender, ListViewExDrawItemEventArgs e);
  public delegate void PictureViewItemEventHandler(object sender, PictureViewItemEventArgs e);
	public delegate void PictureViewItemMouseEventHandler(object sender, PictureViewItemMouseEventArgs e);
	public delegate void PictureViewItemPaintBagEventHandler(object sender, PictureViewItemPaintBagEventArgs e);
	public delegate void PictureViewItemPaintEventHandler(object sender, PictureViewItemPaintEventArgs e);
  public delegate void PictureViewItemTooltipEventHandler(object sender, PictureViewItemTooltipEventArgs e);
  public delegate void PictureViewPaintBagEventHandler(object sender, PictureViewPaintBagEventArgs e);
  public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
	/// <summary>
	/// Handlers receive a WindowPosEventArgs holding a rectangle and WindowPositionOptions flags.
	/// They must check HasSize and HasLocation before trusting the size or location parts.
	/// </summary>
	public delegate void WindowPosEventHandler(object sender, WindowPosEventArgs e);
}
