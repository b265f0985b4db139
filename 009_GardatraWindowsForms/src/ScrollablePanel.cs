/*
 * A Panel that raises its own Scroll event when it receives horizontal or vertical scroll
 * messages, scroll-info updates or mouse-wheel input. It also exposes the auto-scroll offset as
 * positive coordinates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms {
    public class ScrollablePanel : Panel {
        #region Constructors and Destructor

        public ScrollablePanel() {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Porperties

        [Browsable(false)]
        public Point ScrollPosition
        {
            // WinForms reports AutoScrollPosition as negative offsets but takes positive ones when
            // set, so the getter negates them. For example, being scrolled 50 pixels down reads as
            // (0, 50).
            get { return new Point(-this.AutoScrollPosition.X,
                    -this.AutoScrollPosition.Y); }
            set { this.AutoScrollPosition = value; }
        }

        #endregion

        #region Event

        private EventHandler scroll;
        public event EventHandler Scroll {
            add {
                scroll += value;
            }
            remove {
                scroll -= value;
            }
        }

        protected virtual void OnScroll() {
            if (scroll != null) {
                scroll(this, EventArgs.Empty);
            }
        }

        protected override void WndProc(ref Message m) {
            // The base class handles the message first, so Scroll handlers see the position
            // already updated by scroll-bar messages.
            base.WndProc(ref m);
            const int WM_VSCROLL = 0x0115;
            const int WM_HSCROLL = 0x0114;
            const int SBM_SETSCROLLINFO = 0x00E9;
            if (m.Msg == WM_HSCROLL || m.Msg == WM_VSCROLL ||
                m.Msg == SBM_SETSCROLLINFO) {
                OnScroll();
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e) {
            // For the wheel, Scroll is raised before the base class moves the content.
            OnScroll();
            this.SuspendLayout();
            try {
                base.OnMouseWheel(e);
            }
            finally {
                this.ResumeLayout();
            }
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
