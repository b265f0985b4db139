using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Gardatra.Drawing.Raw;

namespace AlmeLor.Client.Forms
{
	/// <summary>
	/// Edits the list of bad pixels of a raw bad pixels file; each pixel is edited with
	/// BadPixelEditForm. Comments and blank lines of the file are kept as they are.
	/// </summary>
	public class BadPixelsEditorForm : Form
	{
		private BadPixelsFile file;
		private ListBox pixelList;
		private Button addButton;
		private Button editButton;
		private Button removeButton;
		private Button okButton;
		private Button cancelButton;

		public BadPixelsEditorForm(string fileName)
		{
			InitializeComponent();

			this.file = new BadPixelsFile(fileName, FileMode.OpenOrCreate);
			foreach (IBadPixelItem item in this.file.Items)
			{
				if (item is BadPixel)
					this.pixelList.Items.Add(new PixelItem((BadPixel)item));
			}
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			this.editButton.Enabled = this.pixelList.SelectedItem != null;
			this.removeButton.Enabled = this.pixelList.SelectedItem != null;
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			BadPixel pixel = new BadPixel(0, 0, DateTime.Today);
			using (BadPixelEditForm form = new BadPixelEditForm(pixel))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.file.Items.Add(pixel);
					this.pixelList.SelectedIndex = this.pixelList.Items.Add(new PixelItem(pixel));
				}
			}
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			PixelItem item = (PixelItem)this.pixelList.SelectedItem;
			if (item == null) return;
			using (BadPixelEditForm form = new BadPixelEditForm(item.Pixel))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
					this.pixelList.Items[this.pixelList.SelectedIndex] = item;
			}
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			PixelItem item = (PixelItem)this.pixelList.SelectedItem;
			if (item == null) return;
			this.file.Items.Remove(item.Pixel);
			this.pixelList.Items.Remove(item);
			UpdateButtons();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			this.file.Save();
		}

		private void pixelList_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		/// <summary>One line of the list: column, row and date of the pixel.</summary>
		private class PixelItem
		{
			public readonly BadPixel Pixel;

			public PixelItem(BadPixel pixel)
			{
				this.Pixel = pixel;
			}

			public override string ToString()
			{
				return string.Format(CultureInfo.CurrentUICulture, "{0}, {1}    {2:d}", this.Pixel.Column, this.Pixel.Row, this.Pixel.DeathDate);
			}
		}

		private void InitializeComponent()
		{
			this.pixelList = new ListBox();
			this.addButton = new Button();
			this.editButton = new Button();
			this.removeButton = new Button();
			this.okButton = new Button();
			this.cancelButton = new Button();

			this.pixelList.Location = new Point(8, 8);
			this.pixelList.Size = new Size(240, 212);
			this.pixelList.DoubleClick += new EventHandler(this.editButton_Click);
			this.pixelList.SelectedIndexChanged += new EventHandler(this.pixelList_SelectedIndexChanged);

			this.addButton.Location = new Point(256, 8);
			this.addButton.Text = "&Add...";
			this.addButton.Click += new EventHandler(this.addButton_Click);
			this.editButton.Location = new Point(256, 40);
			this.editButton.Text = "&Edit...";
			this.editButton.Click += new EventHandler(this.editButton_Click);
			this.removeButton.Location = new Point(256, 72);
			this.removeButton.Text = Messages.Message[ResBadPixels.Remove];
			this.removeButton.Click += new EventHandler(this.removeButton_Click);

			this.okButton.Location = new Point(176, 232);
			this.okButton.Text = "OK";
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.Location = new Point(256, 232);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.DialogResult = DialogResult.Cancel;

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(340, 264);
			this.Controls.AddRange(new Control[] { this.pixelList, this.addButton, this.editButton, this.removeButton, this.okButton, this.cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Bad pixels";
		}
	}
}
