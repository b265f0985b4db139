/*
 * A wizard page for choosing a program install folder and a photos folder, which it exchanges with
 * the wizard through a state bag. OnUpdateControls loads the default subfolder name and any saved
 * folders into a field and the two text boxes, and OnUpdateStateBag writes the text boxes back.
 * Both browse buttons share one folder dialog, seeded with the nearest existing ancestor of the
 * typed path. OnNext cancels moving on when the form validator fails. Each custom validator
 * accepts its text box only when Folder.IsPathValid holds.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using Gardatra.Windows.Forms;
using Gardatra.Windows.Forms.Wizards;
using System.Globalization;
using Gardatra.IO;

namespace AlmeLor.SetupWizard
{
public class WizardChooseFolderControl : WizardStandardControl
{
    Button buttonSelect;
    Label labelFolderTitle;
    BrowseFolderDialog folderBrowserDialog;
    TextBox textFolder;
    TextBox textPhotosFolder;
    Button buttonPhotosSelect;
    Label labelPhotos;
    Label labelPhotosTitle;
    FormValidator validator;
    CustomValidator installValidator;
    CustomValidator photoValidator;

    public WizardChooseFolderControl()
      : this(null)
    {
    }

    IContainer components = null;
    public WizardChooseFolderControl(IContainer container)
    {
      if (container != null)
        container.Add(this);

      InitializeComponent();

      this.Initialize();
    }
    
    void Initialize()
    {
      this.Title       = Messages.Message[ResWizardChooseFolder.Title];
      this.Description = Messages.Message[ResWizardChooseFolder.Description];
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && ( components != null ))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof( WizardChooseFolderControl ));
      this.buttonSelect = new System.Windows.Forms.Button();
      this.labelFolderTitle = new System.Windows.Forms.Label();
      this.folderBrowserDialog = new Gardatra.Windows.Forms.BrowseFolderDialog();
      this.textFolder = new System.Windows.Forms.TextBox();
      this.textPhotosFolder = new System.Windows.Forms.TextBox();
      this.buttonPhotosSelect = new System.Windows.Forms.Button();
      this.labelPhotosTitle = new System.Windows.Forms.Label();
      this.labelPhotos = new System.Windows.Forms.Label();
      this.validator = new Gardatra.Windows.Forms.FormValidator(this.components);
      this.installValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
      this.photoValidator = new Gardatra.Windows.Forms.CustomValidator(this.components);
      ((System.ComponentModel.ISupportInitialize)( this.validator ))
        .BeginInit();
      ((System.ComponentModel.ISupportInitialize)( this.installValidator ))
        .BeginInit();
      ((System.ComponentModel.ISupportInitialize)( this.photoValidator ))
        .BeginInit();
      this.SuspendLayout();
      //
      // buttonSelect
      //
      resources.ApplyResources(this.buttonSelect, "buttonSelect");
      this.buttonSelect.Name = "buttonSelect";
      this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
      //
      // labelFolderTitle
      //
      resources.ApplyResources(this.labelFolderTitle, "labelFolderTitle");
      this.labelFolderTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.labelFolderTitle.Name = "labelFolderTitle";
      this.labelFolderTitle.UseMnemonic = false;
      //
      // folderBrowserDialog
      //
      this.folderBrowserDialog.SelectedPath = null;
      //
      // textFolder
      //
      resources.ApplyResources(this.textFolder, "textFolder");
      this.textFolder.Name = "textFolder";
      //
      // textPhotosFolder
      //
      resources.ApplyResources(this.textPhotosFolder, "textPhotosFolder");
      this.textPhotosFolder.Name = "textPhotosFolder";
      //
      // buttonPhotosSelect
      //
      resources.ApplyResources(this.buttonPhotosSelect, "buttonPhotosSelect");
      this.buttonPhotosSelect.Name = "buttonPhotosSelect";
      this.buttonPhotosSelect.Click += new System.EventHandler(this.buttonPhotosSelect_Click);
      //
      // labelPhotosTitle
      //
      resources.ApplyResources(this.labelPhotosTitle, "labelPhotosTitle");
      this.labelPhotosTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.labelPhotosTitle.Name = "labelPhotosTitle";
      this.labelPhotosTitle.UseMnemonic = false;
      //
      // labelPhotos
      //
      resources.ApplyResources(this.labelPhotos, "labelPhotos");
      this.labelPhotos.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.labelPhotos.ForeColor = System.Drawing.Color.Teal;
      this.labelPhotos.Name = "labelPhotos";
      this.labelPhotos.UseMnemonic = false;
      //
      // installValidator
      //
      this.installValidator.Alignment = System.Drawing.ContentAlignment.BottomLeft;
      this.installValidator.ControlToValidate = this.textFolder;
      resources.ApplyResources(this.installValidator, "installValidator");
      this.installValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.installValidator_Validating);
      //
      // photoValidator
      //
      this.photoValidator.ControlToValidate = this.textPhotosFolder;
      resources.ApplyResources(this.photoValidator, "photoValidator");
      this.photoValidator.Validating += new Gardatra.Windows.Forms.ValidationEventHandler(this.photoValidator_Validating);
      //
      // validator
      //
      this.validator.ControlToValidate = this;
      //
      // WizardChooseFolderControl
      //
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ( (bool)( resources.GetObject("$this.AutoScroll") ) );
      this.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject("$this.AutoScrollMargin") ) );
      this.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject("$this.AutoScrollMinSize") ) );
      this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject("$this.BackgroundImage") ) );
      this.BannerResource = resources.GetString("$this.BannerResource");
      this.Controls.Add(this.labelPhotos);
      this.Controls.Add(this.textPhotosFolder);
      this.Controls.Add(this.buttonPhotosSelect);
      this.Controls.Add(this.labelPhotosTitle);
      this.Controls.Add(this.textFolder);
      this.Controls.Add(this.buttonSelect);
      this.Controls.Add(this.labelFolderTitle);
      this.Description = resources.GetString("$this.Description");
      this.Enabled = ( (bool)( resources.GetObject("$this.Enabled") ) );
      this.Font = ( (System.Drawing.Font)( resources.GetObject("$this.Font") ) );
      this.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject("$this.ImeMode") ) );
      this.Location = ( (System.Drawing.Point)( resources.GetObject("$this.Location") ) );
      this.Name = "WizardChooseFolderControl";
      this.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject("$this.RightToLeft") ) );
      this.Size = ( (System.Drawing.Size)( resources.GetObject("$this.Size") ) );
      this.Title = resources.GetString("$this.Title");
      this.Controls.SetChildIndex(this.labelFolderTitle, 0);
      this.Controls.SetChildIndex(this.buttonSelect, 0);
      this.Controls.SetChildIndex(this.textFolder, 0);
      this.Controls.SetChildIndex(this.labelPhotosTitle, 0);
      this.Controls.SetChildIndex(this.buttonPhotosSelect, 0);
      this.Controls.SetChildIndex(this.textPhotosFolder, 0);
      this.Controls.SetChildIndex(this.labelPhotos, 0);
      ((System.ComponentModel.ISupportInitialize)( this.validator ))
        .EndInit();
      ((System.ComponentModel.ISupportInitialize)( this.installValidator ))
        .EndInit();
      ((System.ComponentModel.ISupportInitialize)( this.photoValidator ))
        .EndInit();
      this.ResumeLayout(false);

    }

    void buttonSelect_Click(object sender, System.EventArgs e)
    {
      this.folderBrowserDialog.SelectedPath = WizardChooseFolderControl.GetBaseFolder(this.textFolder.Text);

      DialogResult res = this.folderBrowserDialog.ShowDialog(this);
      if (res == DialogResult.OK)
      {
        string selectedPath = this.folderBrowserDialog.SelectedPath;
        string fileName = Path.GetFileName(selectedPath);
        // The install path is made to end in defaultSubFolder, compared without regard to case. If
        // the chosen folder already has that name it is kept; otherwise the name is appended, so
        // choosing C:\Apps with a subfolder name of Lor gives C:\Apps\Lor.
        if (string.Compare(fileName, defaultSubFolder, true, CultureInfo.InvariantCulture) == 0)
        {
          this.textFolder.Text = selectedPath;
        }
        else
          this.textFolder.Text = Path.Combine(folderBrowserDialog.SelectedPath, defaultSubFolder);
      }
    }

    void buttonPhotosSelect_Click(object sender, System.EventArgs e)
    {
      this.folderBrowserDialog.SelectedPath = WizardChooseFolderControl.GetBaseFolder(this.textPhotosFolder.Text);

      DialogResult res = this.folderBrowserDialog.ShowDialog(this);
      if (res == DialogResult.OK)
      {
        this.textPhotosFolder.Text = folderBrowserDialog.SelectedPath;
      }
    }

    string defaultSubFolder;
    /// <summary>
    /// Only keys with non-null values overwrite the current state, so a missing entry leaves the
    /// field or text box unchanged.
    /// </summary>
    protected override void OnUpdateControls(WizardStateBagEventArgs e)
    {
      base.OnUpdateControls(e);
      if (e.StateBag["DefaultSubFolder"] != null)
      {
        this.defaultSubFolder = (string)e.StateBag["DefaultSubFolder"];
      }
      if (e.StateBag["SelectedProgramFolder"] != null)
      {
        this.textFolder.Text = (string)e.StateBag["SelectedProgramFolder"];
      }
      if (e.StateBag["SelectedPhotosFolder"] != null)
      {
        this.textPhotosFolder.Text = (string)e.StateBag["SelectedPhotosFolder"];
      }
    }

    protected override void OnUpdateStateBag(WizardStateBagEventArgs e)
    {
      base.OnUpdateStateBag(e);
      // Both texts are stored as typed, even if empty.
      e.StateBag["SelectedProgramFolder"] = this.textFolder.Text;
      e.StateBag["SelectedPhotosFolder"] = this.textPhotosFolder.Text;
    }

    /// <summary>
    /// Climbs parent directories until one exists. GetDirectoryName returns null past the root,
    /// which ends the loop. For C:\A\B where only C:\A exists, the result is C:\A. Null input, no
    /// existing ancestor, or an exception from a malformed path all give an empty string.
    /// </summary>
    static string GetBaseFolder(string folder)
    {
      string path = folder;
      try
      {
        while ((path != null) && !Folder.Exists(path))
        {
          path = System.IO.Path.GetDirectoryName(path);
        }
      }
      catch
      {
        path = null;
      }

      if (path == null)
        return String.Empty;

      return path;
    }

    protected override void OnNext(WizardCancelStateBagEventArgs e)
    {
      base.OnNext(e);
      // The |= keeps any cancel already set by the base class.
      e.Cancel |= !this.validator.Validate();
    }

    private void photoValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
    {
      e.IsValid = Folder.IsPathValid(textPhotosFolder.Text);
    }

    private void installValidator_Validating(object sender, Gardatra.Windows.Forms.ValidationEventArgs e)
    {
      e.IsValid = Folder.IsPathValid(this.textFolder.Text);
    }
}
}
