/*
 * A LinkLabel that draws its text with a chosen TextRenderingHint. The hint is put on the Graphics
 * just before the base class paints, and it defaults to SystemDefault.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

namespace Gardatra.Windows.Forms {
    internal class RenderingLinkLabel : LinkLabel {
        #region Field

        private TextRenderingHint renderingHint = TextRenderingHint.SystemDefault;

        #endregion

        #region Properities

        public TextRenderingHint RenderingHint {
            get { return renderingHint; }
            set { renderingHint = value; }
        }

        #endregion

        #region Methods

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.TextRenderingHint = this.renderingHint;
            base.OnPaint(e);
        }


        #endregion
    }
}
