/*
 * Loads a bad pixels file, lists its pixel entries and lets the user add, edit or remove them
 * through a per-pixel dialog. The list box and file.Items are kept in step by hand: every change
 * goes to both. Only OK writes the file, so Cancel discards all changes made in this session.
 */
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

			this.removeButton.Text = Messages.Message[ResBadPixels.Remove];

			this.file = new BadPixelsFile(fileName, FileMode.OpenOrCreate);
			foreach (IBadPixelItem item in this.file.Items)
			{
				// Only BadPixel entries are listed; any other items stay in file.Items unseen and
				// untouched.
				if (item is BadPixel)
					this.pixelList.Items.Add(new PixelItem((BadPixel)item));
			}
			// Filling the list selects nothing, so Edit and Remove start disabled.
			UpdateButtons();
		}

		private void UpdateButtons()
		{
			this.editButton.Enabled = this.pixelList.SelectedItem != null;
			this.removeButton.Enabled = this.pixelList.SelectedItem != null;
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			// The new pixel starts at column 0, row 0, dated today, and joins the file only when
			// its dialog ends with OK.
			BadPixel pixel = new BadPixel(0, 0, DateTime.Today);
			using (BadPixelEditForm form = new BadPixelEditForm(pixel))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					this.file.Items.Add(pixel);
					// Items.Add returns the new index; selecting it raises SelectedIndexChanged,
					// which enables Edit and Remove.
					this.pixelList.SelectedIndex = this.pixelList.Items.Add(new PixelItem(pixel));
				}
			}
		}

		private void editButton_Click(object sender, EventArgs e)
		{
			PixelItem item = (PixelItem)this.pixelList.SelectedItem;
			// Also reached by double-click on the list, which may happen with nothing selected.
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
			// The file entry is found through the BadPixel reference the list item holds.
			this.file.Items.Remove(item.Pixel);
			this.pixelList.Items.Remove(item);
			UpdateButtons();
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// Runs before the form closes, since closing comes from the button's DialogResult
			// after this handler.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BadPixelsEditorForm));
			this.pixelList = new System.Windows.Forms.ListBox();
			this.addButton = new System.Windows.Forms.Button();
			this.editButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pixelList
			// 
			this.pixelList.Location = ((System.Drawing.Point)(resources.GetObject("pixelList.Location")));
			this.pixelList.Name = "pixelList";
			this.pixelList.Size = ((System.Drawing.Size)(resources.GetObject("pixelList.Size")));
			this.pixelList.TabIndex = ((int)(resources.GetObject("pixelList.TabIndex")));
			this.pixelList.DoubleClick += new System.EventHandler(this.editButton_Click);
			this.pixelList.SelectedIndexChanged += new System.EventHandler(this.pixelList_SelectedIndexChanged);
			// 
			// addButton
			// 
			this.addButton.Location = ((System.Drawing.Point)(resources.GetObject("addButton.Location")));
			this.addButton.Name = "addButton";
			this.addButton.Size = ((System.Drawing.Size)(resources.GetObject("addButton.Size")));
			this.addButton.TabIndex = ((int)(resources.GetObject("addButton.TabIndex")));
			this.addButton.Text = resources.GetString("addButton.Text");
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// editButton
			// 
			this.editButton.Location = ((System.Drawing.Point)(resources.GetObject("editButton.Location")));
			this.editButton.Name = "editButton";
			this.editButton.Size = ((System.Drawing.Size)(resources.GetObject("editButton.Size")));
			this.editButton.TabIndex = ((int)(resources.GetObject("editButton.TabIndex")));
			this.editButton.Text = resources.GetString("editButton.Text");
			this.editButton.Click += new System.EventHandler(this.editButton_Click);
			// 
			// removeButton
			// 
			this.removeButton.Location = ((System.Drawing.Point)(resources.GetObject("removeButton.Location")));
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = ((System.Drawing.Size)(resources.GetObject("removeButton.Size")));
			this.removeButton.TabIndex = ((int)(resources.GetObject("removeButton.TabIndex")));
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
			this.okButton.Name = "okButton";
			this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
			this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
			this.okButton.Text = resources.GetString("okButton.Text");
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = ((System.Drawing.Point)(resources.GetObject("cancelButton.Location")));
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = ((System.Drawing.Size)(resources.GetObject("cancelButton.Size")));
			this.cancelButton.TabIndex = ((int)(resources.GetObject("cancelButton.TabIndex")));
			this.cancelButton.Text = resources.GetString("cancelButton.Text");
			// 
			// BadPixelsEditorForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
					this.pixelList,
					this.addButton,
					this.editButton,
					this.removeButton,
					this.okButton,
					this.cancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BadPixelsEditorForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
