namespace Gardatra.Windows.Forms
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Reflection;
	using Gardatra.Windows.Forms.Interop;

	/// <summary>
	/// Provides 'context-sensitive' context menu implementation.
	/// </summary>
	public class ContextMenuEx : ContextMenu
	{
		/// <summary>
		/// Initializes a new instance of the ContextMenuEx class.
		/// </summary>
		/// <param name="menuItems"></param>
		public ContextMenuEx(MenuItem[] menuItems) : base(menuItems)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ContextMenuEx class.
		/// </summary>
		public ContextMenuEx()
		{
		}

		/// <summary>
		/// Shows this context menu.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="pos"></param>
		/// <param name="options"></param>
		public void Show(Control control, Point pos, ContextMenuOptions options)
		{
			// Showing needs a created, visible window handle to own the menu, so any other state
			// is rejected instead of showing a menu that cannot be tracked.
			if (control == null || !control.IsHandleCreated || !control.Visible)
			{
				throw new InvalidOperationException();
			}

			// The private sourceControl field is set by reflection so that SourceControl reports
			// the control during Popup and item clicks, as the base Show would.
			FieldInfo fi = typeof(ContextMenu).GetField("sourceControl", BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.SetField);
			if (fi != null)
			{
				fi.SetValue(this, control);
				// Popup is raised before tracking so handlers can change the items before the menu
				// is measured and displayed.
				OnPopup(EventArgs.Empty);

				// TrackPopupMenuEx takes screen coordinates, while pos arrives relative to the
				// control.
				pos = control.PointToScreen(pos);
				// The options value is cast straight to the native flags, so ContextMenuOptions
				// members must keep the same bit values as TrackPopupMenuFlags.
				Win32.TrackPopupMenuEx(
					new HandleRef(this, Handle),
					(Win32.TrackPopupMenuFlags)options,
					pos.X, pos.Y,
					new HandleRef(control, control.Handle),
					IntPtr.Zero);
			}
			else
			{
				// Without the field, the base Show is used and the options are ignored.
				Show(control, pos);
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance is currently popup.
		/// </summary>
		public bool IsPopup
		{
			get
			{
				// A zero handle means the menu has never been created, so it cannot be open.
				if (Handle == IntPtr.Zero)
				{
					return false;
				}

				NativeGdi.RECT rc = new NativeGdi.RECT();
				// Only a menu that is on screen yields a rectangle for its first item, which is
				// what this result reports.
				return NativeGdi.GetMenuItemRect(IntPtr.Zero, Handle, 0, rc);
			}
		}
	}
}
