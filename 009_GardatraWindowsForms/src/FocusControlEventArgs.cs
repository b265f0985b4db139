/*
 * Carries the first invalid control to a FocusControl handler, which can clear Focus or
 * ShowBalloonTip to stop the focus change or the error tip; both start true.
 */
using System;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
	public class FocusControlEventArgs : EventArgs
	{
		private Control control;
		private bool focus = true;
		private bool showBalloonTip = true;

		public FocusControlEventArgs(Control control)
		{
			this.control = control;
		}

		public Control Control
		{
			get 
			{
				return this.control;
			}
		}

		public bool Focus
		{
			get 
			{
				return this.focus;
			}
			set 
			{
				this.focus = value;
			}
		}

		public bool ShowBalloonTip
		{
			get 
			{
				return this.showBalloonTip;
			}
			set 
			{
				this.showBalloonTip = value;
			}
		}
	}
}
