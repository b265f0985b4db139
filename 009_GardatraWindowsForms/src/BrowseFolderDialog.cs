using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.IO;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
	/// <summary>
	/// Shows a dialog to select a folder, based on the common open file dialog.
	/// </summary>
	public class BrowseFolderDialog : Component, IWin32Window
	{
		/// <summary>
		/// Appended to a folder path as a file name so the dialog opens inside that folder.
		/// SelectedPath strips it off again, e.g. "C:\Temp" is stored as "C:\Temp\*..*" and read
		/// back as "C:\Temp". It also serves as the only filter pattern and the default extension.
		/// </summary>
		const string NoFileScheme = @"*..*";

		/// <summary>
		/// Control IDs of items inside the common dialog that get hidden, resized or measured. They
		/// must match the IDs the system dialog uses.
		/// </summary>
		const int ContentPanelId = 1121;
		const int FileNameLabelId = 1090;
		const int FileNameComboId = 1148;
		const int FileTypeLabelId = 1089;
		const int FileTypeComboId = 1136;

		/// <summary>
		/// Native UTF-16 buffers the dialog reads and writes. They are allocated in the constructor
		/// and freed in Dispose.
		/// </summary>
		nint fileNameBuffer;
		nint fileTitleBuffer;

		// win32 common dialog call data
		Interop.Win32.OpenFileName openFileNameStructure;

		Control rightPanelControl;
		Control bottomPanelControl;
		Control noFolderControl;

		int contentWidth;
		bool initialized;
		nint handle;
		nint dialogTemplate;

		// for window proc
		nint previousWndProc;
		/// <summary>
		/// Kept in a field so the delegate stays reachable while native code holds a pointer to it.
		/// </summary>
		Interop.Win32.WndProcDelegate currentWndProc;

		private DialogPlacesBar places = new DialogPlacesBar();
		private bool safeSelectPath;

		/// <summary>
		/// Creates a new browse folder dialog.
		/// </summary>
		public BrowseFolderDialog() : this(null)
		{
		}

		/// <summary>
		/// Creates a new browse folder dialog.
		/// </summary>
		public BrowseFolderDialog(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			// MAX_PATH characters at two bytes each, which matches nMaxFile and nMaxFileTitle
			// counted in characters.
			fileNameBuffer = Marshal.AllocCoTaskMem(NativeGdi.MAX_PATH * 2);
			fileTitleBuffer = Marshal.AllocCoTaskMem(NativeGdi.MAX_PATH * 2);

			noFolderControl = new Label()
			{
				Text = Messages.Message[ResBrowseFolder.NoSubFolder],
					TextAlign = ContentAlignment.MiddleCenter,
					BorderStyle = BorderStyle.Fixed3D,
					BackColor = SystemColors.Window,
			};
			noFolderControl.Visible = false;

			// Both buffers start zeroed, so SelectedPath reads as an empty string before any path
			// is written.
			byte[] fileName = new byte[(NativeGdi.MAX_PATH + 1) * 2];
			for (int i = 0; i < (NativeGdi.MAX_PATH + 1) * 2; i++)
				fileName[i] = 0x0;
			// write file name
			Marshal.Copy(fileName, 0, fileNameBuffer, NativeGdi.MAX_PATH * 2);
			// write file title
			Marshal.Copy(fileName, 0, fileTitleBuffer, NativeGdi.MAX_PATH * 2);
			
			// The template is a child container that the dialog hosts. Its memory is freed in
			// Dispose.
			dialogTemplate = BuildDialogTemplate();
			openFileNameStructure.lStructSize = Marshal.SizeOf(openFileNameStructure);
			openFileNameStructure.lpstrTitle = Messages.Message[ResBrowseFolder.Title];
			openFileNameStructure.lpstrFile = fileNameBuffer;
			openFileNameStructure.nMaxFile = NativeGdi.MAX_PATH;
			openFileNameStructure.lpstrDefExt = NoFileScheme;
			openFileNameStructure.lpstrFileTitle = fileTitleBuffer;
			openFileNameStructure.nMaxFileTitle = NativeGdi.MAX_PATH;
			openFileNameStructure.lpstrFilter = "Folders\0" + NoFileScheme + "\0";
			// explorer style, hook, template handle, sizing, hide read only
			openFileNameStructure.Flags = 0x008800A4;
			openFileNameStructure.hInstance = dialogTemplate;
			openFileNameStructure.lpfnHook = new Win32.OpenFileNameHookProc(HookProc);

			// Reading the selected item's path is only used on NT 5.1 or later. Older systems
			// always report the current folder.
			safeSelectPath = (Environment.OSVersion.Platform == PlatformID.Win32NT &&
				Environment.OSVersion.Version >= new Version(5, 1));
		}

		/// <summary>
		/// Suppresses finalization as well as calls
		/// dispose on internal controls.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The label is managed and is disposed only on the disposing path. The native buffers
			// below are freed on both paths, so a finalizer run still releases them.
			if (disposing)
			{
				GC.SuppressFinalize(this);
                if (noFolderControl != null)
                {
                    noFolderControl.Dispose();
                    noFolderControl = null;
                }
			}
			if (fileNameBuffer != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem(fileNameBuffer);
				fileNameBuffer = IntPtr.Zero;
			}
			if (fileTitleBuffer != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem(fileTitleBuffer);
				fileTitleBuffer = IntPtr.Zero;
			}
			if (dialogTemplate != IntPtr.Zero)
			{
				Marshal.FreeCoTaskMem(dialogTemplate);
				dialogTemplate = IntPtr.Zero;
			}
		}

		/// <summary>
		/// Gets a container for the custom places to show on the list.
		/// </summary>
		[Browsable(false)]
		public DialogPlacesBar Places
		{
			get { return places; }
		}

		/// <summary>
		/// Gets or sets the path that is currently selected in the dialog.
		/// </summary>
		[DefaultValue(""), Category("Appearance")]
		public string SelectedPath
		{
			get { 
				string path = Marshal.PtrToStringUni(fileNameBuffer);
				// A match at index 0 is not stripped, so a value that is only the scheme comes
				// back unchanged.
				if (path.IndexOf(NoFileScheme) > 0)
				{
					return Path.GetDirectoryName(path);
				}
				return path;
			}
			set 
			{
				if (value == null)
				{
					value = string.Empty;
				}
				else if (value.IndexOf(NoFileScheme) > 0)
				{
					value = Path.GetDirectoryName(value);
				}
				// Only existing directories get the scheme appended. Any other value is written as
				// is.
				if (value.Length != 0 && Directory.Exists(value))
				{
					string withScheme = Path.Combine(value, NoFileScheme);
					if (withScheme.Length < NativeGdi.MAX_PATH)
					{
						value = withScheme;
					}
				}
				// write file path
				byte[] fileName = System.Text.Encoding.Unicode.GetBytes(value);
				Marshal.Copy(fileName, 0, fileNameBuffer, fileName.Length);
				// Writes two zero bytes, which is one UTF-16 null, so the string ends right
				// after the new value even if a longer path was stored before.
				Marshal.WriteInt16(fileNameBuffer, fileName.Length, 0);
			}
		}

		/// <summary>
		/// Gets or sets the width of the folder panel when a right panel control is shown.
		/// </summary>
		[DefaultValue(0), Category("Custom Content")]
		public int ContentWidth
		{
			get { return contentWidth; }
			set { contentWidth = value; }
		}

		/// <summary>
		/// Gets or sets the control shown to the right of the folder panel.
		/// </summary>
		[DefaultValue(null), Category("Custom Content")]
		public Control RightPanelControl
		{
			get { return rightPanelControl; }
			set { rightPanelControl = value; }
		}

		/// <summary>
		/// Gets or sets the control shown beside the dialog buttons.
		/// </summary>
		[DefaultValue(null), Category("Custom Content")]
		public Control BottomPanelControl
		{
			get { return bottomPanelControl; }
			set { bottomPanelControl = value; }
		}

		#region IWin32Window Members

		/// <summary>
		/// Gets the handle of the dialog during shown.
		/// </summary>
		[Browsable(false)]
		public nint Handle
		{
			get { return handle; }
		}

		/// <summary>
		/// Gets the bounds of the dialog.
		/// </summary>
		[Browsable(false)]
		public Rectangle Bounds
		{
			get
			{
				NativeGdi.RECT r = new NativeGdi.RECT();
				
				// With no dialog on screen the rectangle stays zero, so Bounds, Size and Location
				// are empty.
				if (handle != IntPtr.Zero)
				{
					Win32.GetWindowRect(handle, r);
				}
				return r.ToRectangle();
			}
		}

		/// <summary>
		/// Gets the size of the dialog.
		/// </summary>
		[Browsable(false)]
		public Size Size
		{
			get { return Bounds.Size; }
		}

		/// <summary>
		/// Gets the location of the dialog.
		/// </summary>
		[Browsable(false)]
		public Point Location
		{
			get { return Bounds.Location; }
		}

		#endregion

		#region Dialog Template structure

		/// <summary>
		/// Sequential layout mirrors a dialog template header followed by one item template. Field
		/// order and sizes must match what the dialog manager reads. numItems must equal the number
		/// of item blocks that follow.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private class DlgTemplate
		{
			public Interop.Win32.DlgStyle style = Win32.DlgStyle.WsChild | Win32.DlgStyle.WsClipSiblings | Win32.DlgStyle.DsControl | Win32.DlgStyle.DsNoIdleMsg | Win32.DlgStyle.Ds3dLook;
			public Interop.Win32.ExStyle extendedStyle = Win32.ExStyle.WsExControlParent;
			public short numItems = 1;
			public short x=0;
			public short y=0;
			public short cx=0;
			public short cy=0;
			public short reservedMenu = 0;
			public short reservedClass = 0;
			public short reservedTitle = 0;

			// first and only dialog item

			public Interop.Win32.DlgStyle itemStyle = Win32.DlgStyle.WsChild;
			public Interop.Win32.ExStyle itemExtendedStyle = Win32.ExStyle.WsExNoParentNotify;
			public short itemX=0;
			public short itemY = 0;
			public short itemCx = 0;
			public short itemCy = 0;
			public short itemId = 0;
			public ushort itemClassHdr = 0xFFFF;
			public short itemClass = 0x0082;
			public short itemText = 0;
			public short itemData = 0;
		}

		#endregion

		/// <summary>
		/// Occurs when the <see cref="SelectedPath"/> value has been changed.
		/// </summary>
		public event EventHandler SelectedPathChanged;

		/// <summary>
		/// Occurs when the dialog is validating itself.
		/// </summary>
		public event CancelEventHandler Validating;

		/// <summary>
		/// Occurs when the dialog is validated.
		/// </summary>
		public event EventHandler Validated;

		/// <summary>
		/// Occurs when the dialog is resizing.
		/// </summary>
		public event EventHandler Resize;

		/// <summary>
		/// Occurs when the dialog is moving.
		/// </summary>
		public event EventHandler Move;

		/// <summary>
		/// Occurs when the dialog has loaded.
		/// </summary>
		public event EventHandler Load;

		/// <summary>
		/// Occurs when the dialog has been handled.
		/// </summary>
		public event EventHandler HandleCreated;

		/// <summary>
		/// Occurs when the help has been requested.
		/// </summary>
		public event HelpEventHandler HelpRequested;

		/// <summary>
		/// Raises the <see cref="Validating"/> event.
		/// </summary>
		protected virtual void OnValidating(CancelEventArgs e)
		{
			if (Validating != null)
				Validating(this, e);
		}

		/// <summary>
		/// Raises the <see cref="Validated"/> event.
		/// </summary>
		protected virtual void OnValidated(EventArgs e)
		{
			if (Validated != null)
				Validated(this, e);
		}

		/// <summary>
		/// Raises the <see cref="SelectedPathChanged"/> event.
		/// </summary>
		protected virtual void OnSelectedPathChanged(EventArgs e)
		{
			if (SelectedPathChanged != null)
				SelectedPathChanged(this, e);
		}

		/// <summary>
		/// Raises the <see cref="Resize"/> event.
		/// </summary>
		protected virtual void OnResize(EventArgs e)
		{
			if (Resize != null)
				Resize(this, e);
		}

		/// <summary>
		/// Raises the <see cref="Move"/> event.
		/// </summary>
		protected virtual void OnMove(EventArgs e)
		{
			if (Move != null)
				Move(this, e);
		}

		/// <summary>
		/// Raises the <see cref="Load"/> event.
		/// </summary>
		protected virtual void OnLoad(EventArgs e)
		{
			if (Load != null)
				Load(this, e);
		}

		/// <summary>
		/// Raises the <see cref="HandleCreated"/> event.
		/// </summary>
		protected virtual void OnHandleCreated(EventArgs e)
		{
			if (HandleCreated != null)
				HandleCreated(this, e);
		}

		/// <summary>
		/// Raises the <see cref="HelpRequested"/> event.
		/// </summary>
		protected virtual void OnHelpRequested(HelpEventArgs e)
		{
			if (HelpRequested != null)
				HelpRequested(this, e);
		}

		/// <summary>
		/// Shows the dialog modally with the specified owner.
		/// </summary>
		/// <param name="owner">The window that owns the dialog.</param>
		/// <returns>OK if a folder was chosen, otherwise Cancel.</returns>
		public DialogResult ShowDialog(IWin32Window owner)
		{
			// Off Windows there is no comdlg32 to host the dialog: Mono's folder browser is shown.
			if (!Win32.IsWindows)
			{
				using (FolderBrowserDialog dialog = new FolderBrowserDialog())
				{
					dialog.SelectedPath = SelectedPath;
					DialogResult result = dialog.ShowDialog(owner);
					if (result == DialogResult.OK)
					{
						SelectedPath = dialog.SelectedPath;
					}
					return result;
				}
			}
			// owner must not be null, because its handle is read before the dialog opens.
			openFileNameStructure.hwndOwner = owner.Handle;
			// Cleared so the first folder notification of this showing lays out the panels and
			// reparents the controls again.
			initialized = false;

			// Failures to apply custom places are swallowed, so the dialog still opens with the
			// default places.
			try
			{
				places.Apply();
			}
			catch
			{
			}

			try
			{
				if (Win32.GetOpenFileName(ref openFileNameStructure))
				{
					return DialogResult.OK;
				}
				else
				{
					return DialogResult.Cancel;
				}
			}
			finally
			{
				// Runs even if GetOpenFileName throws. Handle then reports no window, and the
				// places are restored.
				handle = IntPtr.Zero;
				try
				{
					places.Reset();
				}
				catch
				{
				}
			}
		}

    // creates a dialog template for the open file dialog replacement
    unsafe private nint BuildDialogTemplate() {
      DlgTemplate dlg = new DlgTemplate();

      nint folderDlgTemplate = Marshal.AllocCoTaskMem(Marshal.SizeOf(dlg));
      Marshal.StructureToPtr(dlg, folderDlgTemplate, true);
      return folderDlgTemplate;
    }

		private unsafe nint WindowProc(nint hwnd, ushort message, int wParam, int lParam) {
		  // The OK command is never forwarded. The dialog closes with OK only through EndDialog
		  // here, which makes GetOpenFileName return true.
		  if (message == (ushort)WindowMessage.WM_COMMAND && wParam == 1) { // IDOK
        // try to validate the filename
        CancelEventArgs ce = new CancelEventArgs(!Directory.Exists(SelectedPath));
        OnValidating(ce);
        if (!ce.Cancel)
        {
          OnValidated(EventArgs.Empty);
          Win32.EndDialog(hwnd, new IntPtr(1));
        }
        return IntPtr.Zero;
      } 
      if (message == (ushort)WindowMessage.WM_HELP)
      {
        // For WM_HELP, lParam points to a HELPINFO structure.
        Win32.HELPINFO helpInfo = *(Win32.HELPINFO*)(void*)new IntPtr(lParam);
        HelpEventArgs he = new HelpEventArgs(helpInfo.MousePos.ToPoint());
        OnHelpRequested(he);
        // Help that a handler marks as handled is not forwarded. Otherwise the message falls
        // through to the original procedure.
        if (he.Handled)
        {
          return new IntPtr(1);
        }
      }
      // Everything else goes to the window procedure that was replaced at WM_INITDIALOG. An
      // exception there yields 0.
      try {
        return Win32.CallWindowProc(previousWndProc, hwnd, message, wParam, lParam);
      }
      catch
      {
        return IntPtr.Zero;
      }
		}

		/// <summary>
		/// Callback hookProc for the common dialog
		/// </summary>
		private unsafe nint HookProc(nint hWnd, ushort msg, int wParam, int lParam) {
			// The hook is called for the child template window. The actual dialog window is its
			// parent, which is why hWndParent is used throughout.
			if (hWnd == IntPtr.Zero)
			{
				return IntPtr.Zero;
			}
	
			nint hWndParent = Win32.GetParent(hWnd);
			switch (msg)
			{
				case (ushort)WindowMessage.WM_MOVE:
					OnMove(EventArgs.Empty);
					break;
				case (ushort)WindowMessage.WM_SIZE:
					FindAndResizePanels(hWndParent);
					OnResize(EventArgs.Empty);
					break;
				case (ushort)WindowMessage.WM_INITDIALOG:
					handle = hWndParent;

					// setup window procedure for handling ok
					currentWndProc = new Win32.WndProcDelegate(WindowProc);
					// Subclasses the dialog window so WindowProc sees OK and help before the
					// default handling. The previous procedure is kept for forwarding.
					previousWndProc = Win32.SetWindowLong(hWndParent, (-4), currentWndProc);

					OnHandleCreated(EventArgs.Empty);
					break;
				case (ushort)WindowMessage.WM_NOTIFY:
					HandleNotify(hWndParent, lParam);
					break;
				default:
					break;
			}
			// Returning 0 leaves default processing to the dialog for every message.
			return IntPtr.Zero;
		}

		unsafe private void HandleNotify(nint hWndParent, int lParam)
		{
			Win32.OpenFileNotify ofn = *(Win32.OpenFileNotify*)(void*)new IntPtr(lParam);
			// Notification codes are negative ints. Truncating to ushort matches the enum's
			// values.
			ushort u = unchecked((ushort)ofn.Hdr.code);

			switch ((Win32.CommonDlgNotification)u)
			{
				case Win32.CommonDlgNotification.FolderChange:
					UpdateFolder(hWndParent, true);
					string path = SelectedPath;
				if (path.Length > 0 && Directory.Exists(path)) {
					// The "no subfolder" label is shown only for an existing folder with no
					// subdirectories. It is hidden for an empty or missing path.
					try {
						noFolderControl.Visible = Directory.GetDirectories(path).Length == 0;
					} catch (UnauthorizedAccessException) {
						noFolderControl.Visible = false;
					}
				} else {
					noFolderControl.Visible = false;
				}
					break;
				case Win32.CommonDlgNotification.SelChange:
					UpdateFolder(hWndParent, false);
					break;
			}
		}

    private void UpdateFolder(nint hWndParent, bool folder) {
            // Setup runs once per showing, on the first folder or selection notification, when the
            // dialog's child items exist. Reparenting reads each control's Handle, so the custom
            // controls must be creatable at this point.
            if (!initialized)
            {
                FindAndResizePanels(hWndParent);
                HideUnusedItems(hWndParent);

                if (rightPanelControl != null)
                {
                    Win32.SetParent(rightPanelControl.Handle, hWndParent);
                }

                if (bottomPanelControl != null)
                {
                    Win32.SetParent(bottomPanelControl.Handle, hWndParent);
                }
                
                Win32.SetParent(noFolderControl.Handle, hWndParent);
            }

			StringBuilder sb = new StringBuilder(NativeGdi.MAX_PATH);
			// A selection change reports the selected item's path. A folder change, or an older
			// system, reports the current folder.
			if (safeSelectPath && !folder) {
				Win32.SendMessage(hWndParent, Win32.CDM_GETFILEPATH, NativeGdi.MAX_PATH, sb);
			} else {
				Win32.SendMessage(hWndParent, Win32.CDM_GETFOLDERPATH, NativeGdi.MAX_PATH, sb);
			}

            string newValue = sb.ToString();

            // On the first notification both events always fire, even if the path is unchanged.
            // After that they fire only when the path differs, ignoring case. The comparison uses
            // the getter, which has the scheme already stripped.
            if (!initialized || string.Compare(SelectedPath, newValue, true) != 0)
            {
                SelectedPath = newValue;
                OnLoad(EventArgs.Empty);
                OnSelectedPathChanged(EventArgs.Empty);
            }
            
            initialized = true;
      }
      
      private void HideUnusedItems(nint hWndParent) {
            // hide file name controls
            nint itemHwnd = Win32.GetDlgItem(hWndParent, FileNameLabelId);
            Win32.ShowWindow(itemHwnd, (int)Win32.WindowShowStyle.Hide);

            itemHwnd = Win32.GetDlgItem(hWndParent, FileNameComboId);		
            Win32.ShowWindow(itemHwnd, (int)Win32.WindowShowStyle.Hide);

            // hide file type controls
            itemHwnd = Win32.GetDlgItem(hWndParent, FileTypeLabelId);
            Win32.ShowWindow(itemHwnd, (int)Win32.WindowShowStyle.Hide);

            itemHwnd = Win32.GetDlgItem(hWndParent, FileTypeComboId);
            Win32.ShowWindow(itemHwnd, (int)Win32.WindowShowStyle.Hide);
      }

      private void FindAndResizePanels(nint hWndParent) {
			// get content control bounds
			nint panelHWnd = Win32.GetDlgItem(hWndParent, ContentPanelId);
			// A WM_SIZE can arrive before the folder list exists. In that case nothing is laid
			// out.
			if (panelHWnd == IntPtr.Zero)
				return;
			Rectangle contentRectangle = GetRectangle(hWndParent, panelHWnd);

			// get dialog window bounds
			NativeGdi.RECT dlgRect = new NativeGdi.RECT();
			Win32.GetClientRect(hWndParent, dlgRect);
			Rectangle dlgRectangle = Rectangle.FromLTRB(dlgRect.l, dlgRect.t, dlgRect.r, dlgRect.b);

			// get button bounds
			nint btnOkHWnd = Win32.GetDlgItem(hWndParent, NativeGdi.IDOK); // open button
			Rectangle btnOkRectangle = GetRectangle(hWndParent, btnOkHWnd);

			// get button bounds
			nint btnCancelHWnd = Win32.GetDlgItem(hWndParent, NativeGdi.IDCANCEL); // cancel button
			Rectangle btnCancelRectangle = GetRectangle(hWndParent, btnCancelHWnd);

			// The vertical gap between the folder list and the OK button is reused as the
			// horizontal margin between panels.
			int space = btnOkRectangle.Top - contentRectangle.Bottom;

			if (rightPanelControl != null)
			{
                if (contentWidth <= 0)
                {
                    // user has not set a specific width,
                    // by default we take 2/5 of the dialog for the folder panel.
                    contentWidth = 2 * (dlgRectangle.Right - contentRectangle.Left) / 5;
                }

				// width should not exceed the available size
                int width;
                if (contentWidth > dlgRectangle.Right - contentRectangle.Left)
                {
                    width = dlgRectangle.Right - contentRectangle.Left;
                }
                else
                {
                    width = contentWidth;
                }

				// Example: width 200 and space 8 give a folder list 208 wide.
				contentRectangle.Width = width + space;

				Win32.MoveWindow(panelHWnd, contentRectangle.Left, contentRectangle.Top, contentRectangle.Width, contentRectangle.Height, true);
				Win32.MoveWindow(noFolderControl.Handle, contentRectangle.Left, contentRectangle.Top, contentRectangle.Width, contentRectangle.Height, true);

				// set the  right control size and bring it to the top
				Rectangle rightPanelRectangle = new Rectangle(contentRectangle.Right + space, contentRectangle.Top, dlgRectangle.Right - contentRectangle.Right - 2*space, contentRectangle.Bottom - contentRectangle.Top);
				Win32.MoveWindow(rightPanelControl.Handle, rightPanelRectangle.X, rightPanelRectangle.Y, rightPanelRectangle.Width, rightPanelRectangle.Height, true);
			}
            else
            {
                // we want to show the no sub folder label over the content
                noFolderControl.Bounds = contentRectangle;
            }

			if (bottomPanelControl != null)
			{
				// set the bottom control size and place it on top
				Rectangle bottomPanelRectangle = new Rectangle(contentRectangle.Left, btnOkRectangle.Top, btnOkRectangle.Left - contentRectangle.Left - space, btnCancelRectangle.Bottom - btnOkRectangle.Top);
				Win32.MoveWindow(bottomPanelControl.Handle, bottomPanelRectangle.X, bottomPanelRectangle.Y, bottomPanelRectangle.Width, bottomPanelRectangle.Height, true);
			}
		}

		/// <summary>
		/// Returns the child's bounds in the parent's client coordinates, so they can be passed
		/// straight to MoveWindow.
		/// </summary>
		private static Rectangle GetRectangle(nint hWndParent, nint hWndContent) {
			NativeGdi.RECT controlRectangle = new NativeGdi.RECT();
			Win32.GetWindowRect(hWndContent, controlRectangle); // content screen bounds
			NativeGdi.POINT topLeftPoint = new NativeGdi.POINT(controlRectangle.l, controlRectangle.t);
			Win32.ScreenToClient(hWndParent, ref topLeftPoint);
			NativeGdi.POINT bottomRightPoint = new NativeGdi.POINT(controlRectangle.r, controlRectangle.b);
			Win32.ScreenToClient(hWndParent, ref bottomRightPoint);
			return Rectangle.FromLTRB(topLeftPoint.x, topLeftPoint.y, bottomRightPoint.x, bottomRightPoint.y);
		}
  }
}
