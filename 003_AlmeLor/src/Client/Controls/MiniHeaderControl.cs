using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using AlmeLor.Configuration;

namespace AlmeLor.Client.Controls
{
	/// <summary>
	/// Thin header band at the top of a small dialog: the header gradient with the title of the
	/// form that holds it.
	/// </summary>
	public class MiniHeaderControl : UserControl
	{
		public MiniHeaderControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Rectangle area = this.ClientRectangle;
			if (area.Width > 0 && area.Height > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(area, UIColors.HeaderLeft, UIColors.HeaderRight, LinearGradientMode.Horizontal))
					e.Graphics.FillRectangle(brush, area);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Form form = this.FindForm();
			string title = form != null ? form.Text : this.Text;
			using (SolidBrush brush = new SolidBrush(this.ForeColor))
			using (Font font = new Font(this.Font, FontStyle.Bold))
				e.Graphics.DrawString(title, font, brush, new PointF(8, (this.Height - font.Height) / 2));
		}
	}
}
