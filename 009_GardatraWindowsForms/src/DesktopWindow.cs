/*
 * Wraps the desktop window's handle, read once at construction, as an IWin32Window so it can serve
 * as a dialog owner.
 */
using System;
using System.Windows.Forms;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
    public class DesktopWindow : IWin32Window
    {        
        private IntPtr handle;
        
        public DesktopWindow() 
        {
            handle = Win32.GetDesktopWindow();
        }
        
        public IntPtr Handle {
            get {return handle;}
        }
    }
}
