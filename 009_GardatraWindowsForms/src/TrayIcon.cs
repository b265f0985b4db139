/*
 * Shows an icon in the notification area through Shell_NotifyIcon and turns the shell's callbacks
 * into component events. A hidden NativeTrayIcon form owns the window the shell posts WM_USER
 * callbacks to and forwards them to WndProc, which reads the mouse message code from lParam and
 * raises MouseDown, MouseUp, MouseMove, Click and DoubleClick or opens the context menu. The Icon,
 * Visible and Text setters funnel into UpdateIcon, which uses the inTray flag to choose between
 * adding, modifying and deleting the icon, creates the window on demand, and pins the component
 * with a GC handle while it is shown.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
	[DefaultEvent("Click")]
	[DefaultProperty("Text")]
	[ToolboxItemFilter("System.Windows.Forms")]
	[Designer("Gardatra.Windows.Forms.Design.TrayIconDesigner,MenuBitmapExtender")]
	public class TrayIcon : Component
	{
		#region Data Members

		// Static
		private static object EVENT_MOUSEMOVE   = new object();
		private static object EVENT_MOUSEDOWN   = new object();
		private static object EVENT_MOUSEUP      = new object();
		private static object EVENT_DOUBLECLICK = new object();
		private static object EVENT_CLICK        = new object();

		// Static
		private static int currentId;

		// Private native Trayicon
		private NativeTrayIcon nativeTrayIcon;

		// Generated Id used to identify this tray icon
		private int id;

		// Status icône ajouté ou non au system tray
		private bool inTray;

		// Properties

		private System.Drawing.Icon icon;
		private bool visible;
		private string text;

		// StateFlags
		private bool doubleClick;

		// ContextMenu
		private System.Windows.Forms.ContextMenu contextMenu;

		#endregion
		#region Constructors

		public TrayIcon()
		    : this(null)
		{
		}

		public TrayIcon(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			// Each instance takes the next number as its uID, and every Shell_NotifyIcon call here
			// repeats it so the shell matches modify and delete to the icon it added.
			id = currentId++;

			nativeTrayIcon = new NativeTrayIcon(this);
		}

		#endregion
		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (nativeTrayIcon != null)
			{
				if (disposing)
				{
					// Outside design mode, UpdateIcon(false) releases the GC handle and deletes
					// the icon from the shell if it is there, before the window itself goes away.
					UpdateIcon(false);

					nativeTrayIcon.Dispose();
					nativeTrayIcon = null;
				}
				else
				{
					// Cleanup any existing tray icons that are stuck registered.
					//
					nativeTrayIcon.Destroy();
				}
			}

			base.Dispose(disposing);
		}

		public void ShowBalloonTip(string title, string balloonText, TrayInfoOptions flags, TimeSpan timeout)
		{
			// The balloon is only requested for a visible icon that has an image; otherwise the
			// call does nothing.
			if(!visible || icon == null) return;
			
			Win32.NOTIFYICONDATA data = new Win32.NOTIFYICONDATA();
			data.hWnd	 = nativeTrayIcon.Handle;
			data.uID	 = id;
			data.uFlags  = Win32.TrayIconOptions.NIF_MESSAGE | Win32.TrayIconOptions.NIF_ICON | Win32.TrayIconOptions.NIF_INFO;
			data.szInfo  = balloonText;
			data.szInfoTitle = title;
			// Milliseconds, e.g. a 10-second TimeSpan sends 10000.
			data.uTimeoutOrVersion = (int) timeout.TotalMilliseconds;
			data.dwInfoFlags = flags;
			data.hIcon = icon.Handle;
			data.uCallbackMessage = Win32.WM_USER;

			Win32.Shell_NotifyIcon(Win32.NotifyIconMessage.NIM_MODIFY, data);
		}

		#endregion
		#region Events

		[Category("Mouse")]
		public event MouseEventHandler MouseMove
		{
			add { base.Events.AddHandler(EVENT_MOUSEMOVE, value); }
			remove { base.Events.RemoveHandler(EVENT_MOUSEMOVE, value); }
		}

		protected virtual void OnMouseMove(MouseEventArgs e)
		{
			MouseEventHandler handler = (MouseEventHandler)base.Events[EVENT_MOUSEMOVE];
			// base.Events yields null when nobody subscribed, so raising is skipped.
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[Category("Mouse")]
		public event MouseEventHandler MouseDown
		{
			add { base.Events.AddHandler(EVENT_MOUSEDOWN, value); }
			remove { base.Events.RemoveHandler(EVENT_MOUSEDOWN, value); }
		}

		protected virtual void OnMouseDown(MouseEventArgs e)
		{
			MouseEventHandler handler = (MouseEventHandler)base.Events[EVENT_MOUSEDOWN];
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[Category("Mouse")]
		public event MouseEventHandler MouseUp
		{
			add { base.Events.AddHandler(EVENT_MOUSEUP, value); }
			remove { base.Events.RemoveHandler(EVENT_MOUSEUP, value); }
		}

		protected virtual void OnMouseUp(MouseEventArgs e)
		{
			MouseEventHandler handler = (MouseEventHandler)base.Events[EVENT_MOUSEUP];
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[Category("Action")]
		public event EventHandler DoubleClick
		{
			add { base.Events.AddHandler(EVENT_DOUBLECLICK, value); }
			remove { base.Events.RemoveHandler(EVENT_DOUBLECLICK, value); }
		}

		protected virtual void OnDoubleClick(EventArgs e)
		{
			EventHandler handler = (EventHandler)base.Events[EVENT_DOUBLECLICK];
			if (handler != null)
			{
				handler(this, e);
			}
		}

		[Category("Action")]
		public event EventHandler Click
		{
			add { base.Events.AddHandler(EVENT_CLICK, value); }
			remove { base.Events.RemoveHandler(EVENT_CLICK, value); }
		}

		protected virtual void OnClick(EventArgs e)
		{
			EventHandler handler = (EventHandler)base.Events[EVENT_CLICK];
			if (handler != null)
			{
				handler(this, e);
			}
		}

		#endregion

		#region Properties

		[Category("Appearance")]
		[DefaultValue(null)]
		public System.Drawing.Icon Icon
		{
			get { return icon; }
			set
			{
				if (icon != value)
				{
					icon = value;
					// Passing visible rather than true means changing the icon or text of a hidden
					// tray icon ends in UpdateIcon's delete-or-return path and never adds it.
					UpdateIcon(visible);
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue(false)]
		public bool Visible
		{
			get { return visible; }
			set			
			{
				if (visible != value)
				{
					visible = value;
					UpdateIcon(visible);
				}
			}
		}

		[Category("Appearance")]
		[Localizable(true)]
		[DefaultValue(null)]
		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					UpdateIcon(visible);
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue(null)]
		public ContextMenu ContextMenu
		{
			get { return contextMenu; }
			set
			{
				// No shell update is needed; the menu is read when a right-click or context-menu
				// message arrives.
				contextMenu = value;
			}
		}

		#endregion

		#region Handle Window Messages

		protected virtual void WndProc(ref Message m)
		{      
			IntPtr lParam =  m.LParam;
			// For the shell callback the lParam holds the mouse message that happened over the
			// icon, so the switch is on lParam rather than m.Msg.
			switch (lParam.ToInt32()) 
			{
				case 0x200: // WM_MOUSEMOVE
					WmMouseMove();
					break;
				case 0x007B: // WM_CONTEXTMENU
					WmContextMenu();
					break;
				case 0x0201: // WM_LBUTTONDOWN
					WmMouseDown(MouseButtons.Left, false);
					break;
				case 0x0202: // WM_LBUTTONUP
					WmMouseUp(MouseButtons.Left);
					break;
				case 0x0203: // WM_LBUTTONDBLCLK
					WmMouseDown(MouseButtons.Left, true);
					break;
				case 0x0204: // WM_RBUTTONDOWN
					WmMouseDown(MouseButtons.Right, false);
					break;
				case 0x0205: // WM_RBUTTONUP
					// Right button up opens the context menu before MouseUp and Click are raised.
					WmContextMenu();
					WmMouseUp(MouseButtons.Right);
					break;
				case 0x0206: // WM_RBUTTONDBLCLK
					WmMouseDown(MouseButtons.Right, true);
					break;
				case 0x0207: // WM_MBUTTONDOWN
					WmMouseDown(MouseButtons.Middle, false);
					break;
				case 0x0208: // WM_MBUTTONUP
					WmMouseUp(MouseButtons.Middle);
					break;
				case 0x0209: // WM_MBUTTONDBLCLK
					WmMouseDown(MouseButtons.Middle, true);
					break;
				default:
					break;
			}
		}
		
		private void WmMouseUp(MouseButtons buttons) 
		{
			OnMouseUp(new MouseEventArgs(buttons, 0, 0, 0, 0));

			// A double click arrives as down, up, double-click, up; the double-click sets
			// doubleClick, so the second up raises MouseUp but no Click, and clearing the flag
			// lets the next single click raise Click again.
			if (!doubleClick) 
			{
				OnClick(EventArgs.Empty);
			}

			doubleClick = false;
		}
		
		private void WmMouseDown(MouseButtons buttons, bool dbl) 
		{
			if(dbl) 
			{
				OnDoubleClick(EventArgs.Empty);
				doubleClick = true;
			}

			// Clicks is 2 for the double-click message and coordinates are always zero.
			OnMouseDown(new MouseEventArgs(buttons, dbl ? 2 : 1, 0, 0, 0));
		}
	
		private void WmMouseMove() 
		{
			// The button set is taken from the current Control.MouseButtons state.
			OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, 0, 0, 0));
		}

		private void WmContextMenu() 
		{
			if (contextMenu != null) 
			{
				// The hidden window is brought to the foreground before TrackPopupMenuEx, which
				// Win32 needs for the menu to close when the user clicks elsewhere; the menu opens
				// at the current cursor position in screen coordinates.
				Win32.SetForegroundWindow(new HandleRef(nativeTrayIcon, nativeTrayIcon.Handle));
				Point point = Control.MousePosition;

				Win32.TrackPopupMenuEx(new HandleRef(contextMenu, contextMenu.Handle), 
													Win32.TrackPopupMenuFlags.TPM_LEFTBUTTON, point.X, point.Y,  
													new HandleRef(nativeTrayIcon, nativeTrayIcon.Handle),
													IntPtr.Zero);
			}
		}
		
		#endregion

		#region  NativeWindow used to handle tray icon events

		private class NativeTrayIcon : Form
		{			
			// Reference to the trayIcon that "owns" this window.
			private TrayIcon owner;

			// Whether or not to keep a GCRoot pointer to the tray icon owner.
			private GCHandle rootRef;

			public NativeTrayIcon(TrayIcon owner) 
			{
				this.owner = owner;				
			}

			protected override void WndProc(ref Message m)
			{
				if(m.Msg == Win32.WM_USER)
				{
					owner.WndProc(ref m);
					return;
				}

				// If the taskbar is re-created (e.g. incase they closed explorer down and have it re-start, all our
				//  tray icons will disapear (since they go when the taskbar goes, and our icon is inTray). All we can
				//  do here is re-add our tyrayIcon now that the taskbar exists again.
				//
				if(m.Msg == Win32.WM_TASKBARCREATED)
				{
					// Clearing inTray makes UpdateIcon take its NIM_ADD branch again instead of
					// modifying an icon the new taskbar never saw.
					owner.inTray = false;
					owner.UpdateIcon(owner.visible);
					return;
				}

				base.WndProc(ref m);
			}
			
			public void LockReference(bool locked) 
			{
				if (locked) 
				{
					if (rootRef.IsAllocated) 
					{
						return;
					}

					// While the icon is shown a Normal GCHandle keeps the owner reachable, so a
					// visible TrayIcon with no other references is not collected; locking twice
					// allocates once, and unlocking frees only an allocated handle.
					rootRef = GCHandle.Alloc(owner, GCHandleType.Normal);
				}
				else 
				{
					if (rootRef.IsAllocated) 
					{
						rootRef.Free();
					}
				}
			}

			public void Create()
			{
				CreateHandle();
			}

			public void Destroy()
			{
				DestroyHandle();
			}
		}

		private void UpdateIcon(bool show) 
		{
			// Nothing is sent to the shell in design mode or after Dispose has cleared
			// nativeTrayIcon.
			if(DesignMode || nativeTrayIcon == null)
			{
				return;
			}

			nativeTrayIcon.LockReference(show);

			IntPtr hWnd;
        
			if(nativeTrayIcon.IsDisposed)
			{
				hWnd = IntPtr.Zero;
			}
			else
			{
				try
				{
					// Reading Handle on a live form creates its window if needed; any failure
					// leaves hWnd zero.
					hWnd = nativeTrayIcon.Handle;
				}
				catch
				{
					hWnd = IntPtr.Zero;
				}

			}

			if (show && hWnd == IntPtr.Zero)
			{
				CreateWindow();
			}

			Win32.NOTIFYICONDATA data = new Win32.NOTIFYICONDATA();
			data.hWnd		= hWnd;
			data.uID		= id;
			data.uFlags		= Win32.TrayIconOptions.NIF_MESSAGE | Win32.TrayIconOptions.NIF_TIP;
			data.hIcon		= IntPtr.Zero;
			data.uCallbackMessage	= Win32.WM_USER;
			// Tip text goes out with every message, so a Text change on a shown icon travels as
			// NIM_MODIFY.
			data.szTip				= text;
			data.uTimeoutOrVersion	= 5;

			bool setIcon = false;

			Win32.NotifyIconMessage message;

			// Add only when shown, not yet in the tray and an icon exists; e.g. setting Visible
			// before Icon returns early below, and the later Icon assignment adds it.
			// NIM_SETVERSION goes first with the same version value as data.
			if(show && !inTray && icon != null)
			{
				message = Win32.NotifyIconMessage.NIM_ADD;
				inTray = true;
				setIcon = true;

				Win32.NOTIFYICONDATA tmp = new Win32.NOTIFYICONDATA();
				tmp.hWnd				= hWnd;
				tmp.uID					= id;
				tmp.uTimeoutOrVersion	= 5;

				Win32.Shell_NotifyIcon(Win32.NotifyIconMessage.NIM_SETVERSION, tmp);

			}

			else if(! show || icon == null)
			{
				if(inTray)
				{
					message = Win32.NotifyIconMessage.NIM_DELETE;
					inTray = false;
				}
				else
				{
					return;
				}
			}

			else
			{
				// Shown, already in the tray and with an icon: update in place.
				message = Win32.NotifyIconMessage.NIM_MODIFY;
				setIcon = true;
			}

			if(icon != null)
			{
				if(setIcon)
				{
					IntPtr hIcon;
        
					try
					{
						hIcon = icon.Handle;
					}
					catch
					{
						hIcon = IntPtr.Zero;
					}

					data.hIcon = hIcon;
					// NIF_ICON is added only for add and modify; a handle that cannot be read is
					// sent as zero.
					data.uFlags |= Win32.TrayIconOptions.NIF_ICON;
				}
			}
		
			Win32.Shell_NotifyIcon(message, data);
		}

		private void CreateWindow()
		{
			nativeTrayIcon.Create();
		}

		#endregion
	}
}
