/*
 * Lists the actions registered for one file as context-menu items and runs the chosen one on that
 * file. The constructor adds one item per association, sorted by name, and records each item it
 * creates, in this menu or in menus filled by CopyTo, in menuItems together with its association.
 * A click looks the item up there and executes it; DefaultAssociationChanged re-marks the default
 * on all recorded items, and a disposed item drops its entry. Dispose unhooks from the
 * collection's event.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
	public class FileAssociationContextMenu : ContextMenu
	{
		Gardatra.Configuration.FileAssociationCollection fileAssociations;
		string fileName;

		public FileAssociationContextMenu(string fileName)
			: this(fileName, Gardatra.Configuration.FileAssociationCollection.FromFile(fileName), null)
		{
		}

		public FileAssociationContextMenu(string fileName, BitmapMenuExtender bitmapMenuExtender)
			: this(fileName, Gardatra.Configuration.FileAssociationCollection.FromFile(fileName), bitmapMenuExtender)
		{
		}

		public FileAssociationContextMenu(string fileName, Gardatra.Configuration.FileAssociationCollection fileAssociations)
			: this(fileName, fileAssociations, null)
		{
		}

		/// <summary>
		/// Maps each created MenuItem to its FileAssociation, so the shared click handler knows
		/// what to run.
		/// </summary>
		Hashtable menuItems = new Hashtable();
		public FileAssociationContextMenu(string fileName, Gardatra.Configuration.FileAssociationCollection fileAssociations, BitmapMenuExtender bitmapMenuExtender)
		{
			// A null or empty file name is rejected with ArgumentException before any event is
			// hooked.
			if (fileName == null || fileName.Length == 0)
				throw new ArgumentException();

			this.fileAssociations = fileAssociations;
			this.fileName = fileName;

			fileAssociations.DefaultAssociationChanged += new EventHandler(Associations_DefaultAssociationChanged);

			int i;
			foreach (Gardatra.Configuration.FileAssociation fa in fileAssociations)
			{
				// Insertion sort by name: the item goes before the first existing item whose text
				// compares greater, or else at the end. Example: with A and C present, B gets
				// index 1.
				i = MenuItems.Count;
				for (int j = 0; j < MenuItems.Count; j++)
				{
					if (fa.Name.CompareTo(MenuItems[j].Text) < 0)
					{
						i = j;
						break;
					}
				}
				
				// Items in this menu are always created with the default verb emphasised.
				InsertMenuItem (fa, this, i, true, bitmapMenuExtender);
			}		
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				fileAssociations.DefaultAssociationChanged -= new EventHandler(Associations_DefaultAssociationChanged);

			base.Dispose (disposing);
		}

		public Gardatra.Configuration.FileAssociationCollection FileAssociations
		{
			get { return fileAssociations; }
		}

		public string FileName
		{
			get { return fileName; }
		}

		public void ShowDefault()
		{
			try
			{
				fileAssociations.ExecuteDefault(fileName);
			}
			catch
			{
				MessageBox.Show(Messages.Message[ResErrors.InvalidFileAction]);
			}
		}

		/// <summary>
		/// Shows only over a visible control; because it is declared new, the check is bypassed
		/// when called through a ContextMenu reference.
		/// </summary>
		public new void Show(Control control, Point location)
		{
			if (control.Visible)
				base.Show (control, location);
		}

		public void CopyTo(Menu parentMenu)
		{
			CopyTo (parentMenu, -1, false, null);
		}
		
		public void CopyTo(Menu parentMenu, int insertIndex)
		{
			CopyTo (parentMenu, insertIndex, false, null);
		}

		public void CopyTo(Menu parentMenu, bool emphasizeDefault)
		{
			CopyTo (parentMenu, -1, emphasizeDefault, null);
		}

		public void CopyTo(Menu parentMenu, int insertIndex, bool emphasizeDefault)
		{
			CopyTo (parentMenu, insertIndex, emphasizeDefault, null);
		}

		/// <summary>
		/// A negative insertIndex appends every copy; otherwise the copies fill consecutive slots,
		/// so insertIndex 2 with three items gives 2, 3 and 4 and keeps name order. Copies are new
		/// items, also recorded in menuItems, so they run the same associations.
		/// </summary>
		public void CopyTo(Menu parentMenu, int insertIndex, bool emphasizeDefault, BitmapMenuExtender bitmapMenuExtender)
		{
			for (int i = 0; i < MenuItems.Count; i++)
			{
				MenuItem oldMenu = MenuItems[i];
				int ii;
				if (insertIndex < 0)
					ii = insertIndex;
				else
					ii = insertIndex + i;

                InsertMenuItem ((Gardatra.Configuration.FileAssociation)menuItems[oldMenu], parentMenu, ii, emphasizeDefault, bitmapMenuExtender);
			}
		}
		
		private void InsertMenuItem(Gardatra.Configuration.FileAssociation association, Menu parentMenu, int insertIndex, bool emphasizeDefault, BitmapMenuExtender bitmapMenuExtender)
		{
			MenuItem mi = new MenuItem (association.Name, new EventHandler(Menu_Click));
			mi.Disposed += new EventHandler(Menu_Disposed);

			if (bitmapMenuExtender != null)
				bitmapMenuExtender.SetBitmap (mi, null);

			menuItems.Add (mi, association);

			// Without emphasis, DefaultItem is not set at creation, but the
			// DefaultAssociationChanged handler later sets it on every recorded item.
			if (emphasizeDefault)
				mi.DefaultItem = association.DefaultVerb;

			if (insertIndex < 0)
				parentMenu.MenuItems.Add (mi);
			else
				parentMenu.MenuItems.Add (insertIndex, mi);
		}

		private void Menu_Click(object sender, EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;

			Gardatra.Configuration.FileAssociation fa = (Gardatra.Configuration.FileAssociation)menuItems[mi];

			if (fa != null)
			{
				try
				{
					fa.Execute(fileName);
				}
				catch
				{
					MessageBox.Show(Messages.Message[ResErrors.InvalidFileAction]);
				}
			}
		}

		private void Associations_DefaultAssociationChanged(object sender, EventArgs e)
		{
			foreach (DictionaryEntry kv in menuItems)
			{
				MenuItem mi = (MenuItem)kv.Key;
				Gardatra.Configuration.FileAssociation fa = (Gardatra.Configuration.FileAssociation)kv.Value;

				mi.DefaultItem = fa.DefaultVerb;
			}
		}


		/// <summary>
		/// Removing the entry lets the table let go of items disposed with their menus, so later
		/// default changes skip them.
		/// </summary>
		private void Menu_Disposed(object sender, EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;

			menuItems.Remove (mi);

			mi.Disposed -= new EventHandler(Menu_Disposed);
		}
	}
}
