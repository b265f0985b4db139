/*
 * A status bar that erases its own background and double-buffers owner-drawn panels. WM_ERASEBKGND
 * is routed to OnPaintBackground, which clips out the interior of each owner-draw panel so that
 * the base background does not paint over it. OnDrawItem renders each item into an off-screen
 * bitmap before copying it to the screen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{		
	public class StatusBarEx : StatusBar
	{
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			int x = 0;
			int horizontal, vertical, spacing;
			GetBorders(out horizontal, out vertical, out spacing);
			
			foreach( StatusBarPanel panel in Panels )
			{
				if( panel.Style == StatusBarPanelStyle.OwnerDraw )
				{
					// x is the running left edge of the panel. For example, with widths 100 and
					// 50, spacing 2, vertical border 2 and height 22, the second panel's excluded
					// box runs from (103,3) to (149,19).
					Rectangle innerRectangle = Rectangle.FromLTRB(x + spacing + 1, vertical + 1, x + panel.Width - 1, Height - vertical - 1);
					pevent.Graphics.ExcludeClip(innerRectangle);
				}
				
				x += panel.Width;
			}
			
			base.OnPaintBackground(pevent);
		}
		
		protected override void WndProc(ref Message m)
		{
			int msg = m.Msg;
			
			if( msg == Win32.WM_ERASEBKGND )
			{
				ProcessEraseBackground(ref m);
			}
			else
			{
				base.WndProc (ref m);
			}
		}
		
		protected void ProcessEraseBackground(ref Message m)
		{
			(m.Result) = new IntPtr(1);

			// WParam carries the device context to erase into.
			using( Graphics graphics = Graphics.FromHdc(m.WParam) )
			{
				PaintEventArgs pevent = new PaintEventArgs(graphics, ClientRectangle);
				OnPaintBackground(pevent);
			}
		}

		protected override void OnDrawItem(StatusBarDrawItemEventArgs sbdievent)
		{
			// Each item is drawn at the origin of a bitmap of its own size, then copied to its
			// real bounds in one step.
			using( Bitmap workingImage = new Bitmap(sbdievent.Bounds.Width, sbdievent.Bounds.Height, sbdievent.Graphics) )
			{		
				using( Graphics workingGraphics = Graphics.FromImage(workingImage) )
				{
					StatusBarDrawItemEventArgs newArgs = new StatusBarDrawItemEventArgs(	workingGraphics, 
																						sbdievent.Font, 
																						new Rectangle(Point.Empty, sbdievent.Bounds.Size), 
																						sbdievent.Index, 
																						sbdievent.State, 
																						sbdievent.Panel, 
																						sbdievent.ForeColor, 
																						sbdievent.BackColor);
					
					base.OnDrawItem(newArgs);
				}
				
				sbdievent.Graphics.DrawImageUnscaled(workingImage, sbdievent.Bounds);
			}
		}

		private void GetBorders(out int horizontal, out int vertical, out int spacing)
		{
			int iSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(int));
            System.IntPtr value = System.Runtime.InteropServices.Marshal.AllocHGlobal(iSize * 3);

			try
			{
				// SB_GETBORDERS fills three ints: horizontal border width, vertical border width
				// and spacing between panels, read back in that order.
				Win32.SendMessage(Handle, Win32.SB_GETBORDERS, IntPtr.Zero, value);
	
				horizontal	= System.Runtime.InteropServices.Marshal.ReadInt32(value, 0);
				vertical	= System.Runtime.InteropServices.Marshal.ReadInt32(value, iSize);
				spacing		= System.Runtime.InteropServices.Marshal.ReadInt32(value, iSize * 2);
			}
			finally
			{
				System.Runtime.InteropServices.Marshal.FreeHGlobal(value);
			}
		}
	}
}
