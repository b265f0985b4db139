/*
 * Defines the uninstall wizard: a welcome page, a remove-all choice, an asynchronous wait page and
 * three finish pages. Show stores the Application and opens the wizard. The choice page's Next
 * handler copies the checkbox into Application.RemoveUserSettings. The wait page's BeginProcess
 * handler runs the removal steps and deletes the shell verb from the registry. EndProcess then
 * picks a finish page from the error and from Application.RemoveFilesSucceeded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Microsoft.Win32;

using Gardatra.Windows.Forms.Wizards;
using Gardatra.Net;
using Gardatra.Net.Configuration;
using Gardatra.IO;
using Gardatra.Configuration;
using Gardatra.Windows.Forms;
using Gardatra.Drawing;
using Gardatra.Resources;

using AlmeLor.Uninstaller.Interop;

namespace AlmeLor.Uninstaller
{
	/// <summary>
	/// Summary description for UninstallWizard.
	/// </summary>
	public class UninstallWizard : System.ComponentModel.Component
	{
		// UI Components
		private WizardRemoveAllControl wcChooseRemoveAll;
		private WizardWelcomeControl wcWelcome;
		private WizardWelcomeControl wcEndOk;
		private Wizard wizard;
		private WizardAsyncWaitControl wcWaitUninstall;
		private WizardStep wsWelcome;
		private WizardStep wsChooseRemoveAll;
		private WizardStep wsWaitUninstall;
		private WizardStep wsEndOk;
		private System.ComponentModel.IContainer components;
		private WizardWelcomeControl wcEndError;
		private WizardStep wsEndError;
		private WizardStep wsEndNotOk;
		private WizardWelcomeControl wcEndNotOk;
		/// <summary>
		/// Null until Show runs, and every handler dereferences it.
		/// </summary>
		private Application application;

		public UninstallWizard() : this(null)
		{
		}

		public UninstallWizard(System.ComponentModel.IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
			// Must follow InitializeComponent, since it sets text on the controls created there.
			Initialize();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		public void Show(Application owner)
		{
			application = owner;
			wizard.Show(null);
		}

		/// <summary>
		/// Opens the subkey read-only just to test whether it exists, and closes it before
		/// returning.
		/// </summary>
		private bool RegistryKeyExists(RegistryKey baseKey, string subKeyName)
		{
			RegistryKey subKey = null;

			try
			{
				subKey = baseKey.OpenSubKey(subKeyName);
				return (subKey != null);
			}
			finally
			{
				if (subKey != null)
				{
					subKey.Close();
				}
			}
		}

		/// <summary>
		/// Deletes the share verb from the Directory class and from image types. Where
		/// SystemFileAssociations\image exists, only that key is cleaned. Otherwise each supported
		/// extension is followed through its default value to the key it names, repeatedly, and the
		/// verb is deleted only from the last key reached.
		/// </summary>
		private void RemoveFileAssociations()
		{
			string shellKey = "shell\\" + Constants.AlmeLorShareAction;

			// Folders
			RegistryKey rootKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Directory", true);
			if (rootKey != null)
			{
				using (rootKey)
				{
					if (RegistryKeyExists(rootKey, shellKey))
					{
						rootKey.DeleteSubKeyTree(shellKey);
					}
				}
			}

			// Images
			// First check if the system supports 'SystemFileAssociations' and 
			// if so use that to remove support for all images
			rootKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"SystemFileAssociations\image", true);
			if (rootKey != null)
			{
				using (rootKey)
				{
					if (RegistryKeyExists(rootKey, shellKey))
					{
						rootKey.DeleteSubKeyTree(shellKey);
					}
				}
			}
			else
			{
				// Else go through each of the supported extensions and 
				// remove support for that extension and all extensions which 
				// reference that mime type ('Content Type')
				foreach (string extension in ImageFormat.AllSupportedExtensions)
				{
					// Remove support for images extensions defined
					rootKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(extension, true);

					// Now find any 'linked' extensions which point to the same 
					// mime type
					RegistryKey tempKey = rootKey;
					// Example: if '.png' has the default value 'pngfile', the walk moves to the
					// pngfile key. If pngfile has no default value, or its value names no existing
					// key, the walk stops at pngfile.
					while (tempKey != null)
					{
						string contentType = rootKey.GetValue(null, null) as string;
						if (contentType != null)
						{
							tempKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(contentType, true);
						}
						else
						{
							tempKey = null;
						}

						if (tempKey != null)
						{
							rootKey.Close();
							rootKey = tempKey;
						}
					}

					if (rootKey != null)
					{
						using (rootKey)
						{
							if (RegistryKeyExists(rootKey, shellKey))
							{
								rootKey.DeleteSubKeyTree(shellKey);
							}
						}
					}
				}
			}
		}

		private void Initialize()
		{
			wizard.Title = Messages.Message[ResWizard.Title];

			// welcome page
			wcWelcome.Title = Messages.Message[ResWizard.WelcomeTitle];
			wcWelcome.Description = Messages.Message[ResWizard.WelcomeDescription];

			// choose remove all page
			wcChooseRemoveAll.Title = Messages.Message[ResWizard.Title];
			wcChooseRemoveAll.Details = Messages.Message[ResWizard.RemoveAllDetails];
			wcChooseRemoveAll.ValidationText = Messages.Message[ResWizard.RemoveAllCheck];

			// wait page
			wcWaitUninstall.Title = Messages.Message[ResWizard.Title];
			wcWaitUninstall.Action = Messages.Message[ResWizard.WaitUninstallAction];

			// successfully completed page
			wcEndOk.Title = Messages.Message[ResWizard.EndOKTitle];
			wcEndOk.Description = Messages.Message[ResWizard.EndOKDescription];

			// not all files removed
			wcEndNotOk.Title = Messages.Message[ResWizard.EndNotOKTitle];
			wcEndNotOk.Description = Messages.Message[ResWizard.EndNotOKDescription];

			// error removing files
			wcEndError.Title = Messages.Message[ResWizard.EndErrorTitle];
			wcEndError.Description = Messages.Message[ResWizard.EndErrorDescription];
		}

		/// <summary>
		/// Runs only if CheckInstance succeeds; otherwise nothing is removed, RemoveFilesSucceeded
		/// stays false and the not-OK page follows. RemovePictures comes before RemoveSettings
		/// because it reads the settings file that RemoveSettings deletes. The uninstaller and the
		/// files go last.
		/// </summary>
		private void wcWaitUninstall_BeginProcess(object sender, WizardStateBagEventArgs e)
		{
			if (application.CheckInstance())
			{
				application.RemoveRunAtLogon();
				application.RemoveFirewall();
				RemoveFileAssociations();
				application.RemovePictures();
				application.RemoveSettings();
				application.RemoveShortcuts();
				application.RemoveUninstaller();
				application.RemoveFiles();

				// The feedback page opens only when a browser is found.
				if (Gardatra.Net.WebBrowser.Exists(Constants.UninstallFeedbackUrl))
				{
					Gardatra.Net.WebBrowser.Launch(Constants.UninstallFeedbackUrl);
				}
			}
		}

		/// <summary>
		/// Overrides the designer's default Next of wsEndOk; an error wins over the success flag.
		/// </summary>
		private void wcWaitUninstall_EndProcess(object sender, WizardErrorEventArgs e)
		{
			if (e.Error != null)
			{
				e.Wizard.CurrentStep = wsEndError;
			}
			else if (application.RemoveFilesSucceeded)
			{
				e.Wizard.CurrentStep = wsEndOk;
			}
			else
			{
				e.Wizard.CurrentStep = wsEndNotOk;
			}
		}

		private void wcChooseRemoveAll_Next(object sender, WizardCancelStateBagEventArgs e)
		{
			// The cast relies on WizardRemoveAllControl having written a bool under this key in
			// its OnUpdateStateBag.
			application.RemoveUserSettings = (bool)e.StateBag["RemoveAllCheck"];
		}

		#region Designer

		/// <summary>
		/// The wait step shows no buttons, and its Next of wsEndOk is only a default that
		/// EndProcess replaces.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			// UI
			this.wizard = new Wizard(this.components);
			this.wsWelcome = new WizardStep();
			this.wcWelcome = new WizardWelcomeControl(this.components);
			this.wsChooseRemoveAll = new WizardStep();
			this.wcChooseRemoveAll = new WizardRemoveAllControl(this.components);
			this.wsWaitUninstall = new WizardStep();
			this.wcWaitUninstall = new WizardAsyncWaitControl(this.components);
			this.wsEndOk = new WizardStep();
			this.wcEndOk = new WizardWelcomeControl(this.components);
			this.wsEndError = new WizardStep();
			this.wcEndError = new WizardWelcomeControl(this.components);
			this.wsEndNotOk = new WizardStep();
			this.wcEndNotOk = new WizardWelcomeControl(this.components);

			// 
			// wizard
			// 
			this.wizard.CurrentStep = null;
			this.wizard.HelpUri = null;
			this.wizard.ShowInTaskbar = true;
			this.wizard.Steps.Add(this.wsWelcome);
			this.wizard.Steps.Add(this.wsChooseRemoveAll);
			this.wizard.Steps.Add(this.wsWaitUninstall);
			this.wizard.Steps.Add(this.wsEndOk);
			this.wizard.Steps.Add(this.wsEndError);
			this.wizard.Steps.Add(this.wsEndNotOk);

			// 
			// wsWelcome
			// 
			this.wsWelcome.Buttons = WizardButtons.Next | WizardButtons.Cancel;
			this.wsWelcome.ConfirmCancel = true;
			this.wsWelcome.Content = this.wcWelcome;
			this.wsWelcome.HelpUri = null;
			this.wsWelcome.Next = this.wsChooseRemoveAll;

			// 
			// wcWelcome
			// 
			this.wcWelcome.BackColor = Color.White;
			this.wcWelcome.ImageResource = "AlmeLor.Uninstaller.Resources.WizardLeft.png, Uninstaller";
			this.wcWelcome.Location = new Point(17, 54);
			this.wcWelcome.Name = "wcWelcome";
			this.wcWelcome.Size = new Size(495, 312);
			this.wcWelcome.TabIndex = 0;

			// 
			// wsChooseRemoveAll
			// 
			this.wsChooseRemoveAll.Buttons = WizardButtons.Next | WizardButtons.Back | WizardButtons.Cancel;
			this.wsChooseRemoveAll.ConfirmCancel = true;
			this.wsChooseRemoveAll.Content = this.wcChooseRemoveAll;
			this.wsChooseRemoveAll.HelpUri = null;
			this.wsChooseRemoveAll.Next = this.wsWaitUninstall;
			this.wsChooseRemoveAll.Previous = this.wsWelcome;

			// 
			// wcChooseRemoveAll
			// 
			this.wcChooseRemoveAll.BackColor = SystemColors.Control;
			this.wcChooseRemoveAll.BannerResource = "AlmeLor.Uninstaller.Resources.WizardTop.png, Uninstaller";
			this.wcChooseRemoveAll.Location = new Point(210, 17);
			this.wcChooseRemoveAll.Name = "wcChooseRemoveAll";
			this.wcChooseRemoveAll.Size = new Size(495, 312);
			this.wcChooseRemoveAll.TabIndex = 0;
			this.wcChooseRemoveAll.Next += new WizardCancelStateBagEventHandler(this.wcChooseRemoveAll_Next);

			// 
			// wsWaitUninstall
			// 
			this.wsWaitUninstall.Buttons = WizardButtons.None;
			this.wsWaitUninstall.ConfirmCancel = true;
			this.wsWaitUninstall.Content = this.wcWaitUninstall;
			this.wsWaitUninstall.HelpUri = null;
			this.wsWaitUninstall.Next = this.wsEndOk;

			// 
			// wcWaitUninstall
			// 
			this.wcWaitUninstall.BackColor = SystemColors.Control;
			this.wcWaitUninstall.BannerResource = "AlmeLor.Uninstaller.Resources.WizardTop.png, Uninstaller";
			this.wcWaitUninstall.Location = new Point(17, 54);
			this.wcWaitUninstall.Name = "wcWaitUninstall";
			this.wcWaitUninstall.Size = new Size(495, 312);
			this.wcWaitUninstall.TabIndex = 0;
			this.wcWaitUninstall.BeginProcess += new WizardStateBagEventHandler(this.wcWaitUninstall_BeginProcess);
			this.wcWaitUninstall.EndProcess += new WizardErrorEventHandler(this.wcWaitUninstall_EndProcess);

			// 
			// wsEndOk
			// 
			this.wsEndOk.Buttons = WizardButtons.Finish;
			this.wsEndOk.Content = this.wcEndOk;
			this.wsEndOk.HelpUri = null;

			// 
			// wcEndOk
			// 
			this.wcEndOk.BackColor = Color.White;
			this.wcEndOk.ImageResource = "AlmeLor.Uninstaller.Resources.WizardLeft.png, Uninstaller";
			this.wcEndOk.Location = new Point(493, 17);
			this.wcEndOk.Name = "wcEndOk";
			this.wcEndOk.Size = new Size(495, 312);
			this.wcEndOk.TabIndex = 0;

			// 
			// wsEndError
			// 
			this.wsEndError.Buttons = WizardButtons.Finish;
			this.wsEndError.Content = this.wcEndError;
			this.wsEndError.HelpUri = null;

			// 
			// wcEndError
			// 
			this.wcEndError.BackColor = Color.White;
			this.wcEndError.ImageResource = "AlmeLor.Uninstaller.Resources.WizardLeft.png, Uninstaller";
			this.wcEndError.Location = new Point(147, 54);
			this.wcEndError.Name = "wcEndError";
			this.wcEndError.Size = new Size(495, 312);
			this.wcEndError.TabIndex = 0;

			// 
			// wsEndNotOk
			// 
			this.wsEndNotOk.Buttons = WizardButtons.Finish;
			this.wsEndNotOk.Content = this.wcEndNotOk;
			this.wsEndNotOk.HelpUri = null;

			// 
			// wcEndNotOk
			// 
			this.wcEndNotOk.BackColor = Color.White;
			this.wcEndNotOk.ImageResource = "AlmeLor.Uninstaller.Resources.WizardLeft.png, Uninstaller";
			this.wcEndNotOk.Location = new Point(17, 54);
			this.wcEndNotOk.Name = "wcEndNotOk";
			this.wcEndNotOk.Size = new Size(495, 312);
			this.wcEndNotOk.TabIndex = 0;
		}
		#endregion
	}
}
