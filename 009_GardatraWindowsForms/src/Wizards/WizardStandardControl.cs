using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Security.Permissions;

namespace Gardatra.Windows.Forms.Wizards
{	
	/// <summary>
	/// A base wizard step class with a standard header
	/// </summary>
	public class WizardStandardControl : WizardControl
	{		
		/// <summary>
		/// The header panel sits at the top of every derived step, and its background image is the
		/// banner set through Banner or BannerResource.
		/// </summary>
		private Panel		panelHeader;
		private Label		labelTitle;
		private Label		labelDescription;
		private Image		userImage;		
		private string		bannerResource;
		/// <summary>
		/// An empty default means ShouldSerializeTitle returns true for any non-empty title, so the
		/// designer writes it out.
		/// </summary>
		private string		defaultTitle = string.Empty;
		private string		defaultDescription = string.Empty;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WizardStandardControl"/>
		/// class.
		/// </summary>
		public WizardStandardControl(IContainer container) : base(container)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Passing null here is allowed, because the designer and plain construction both supply no
		/// container.
		/// </summary>
		public WizardStandardControl() : this(null)
		{
		}		

		private void InitializeComponent()
		{
			this.panelHeader = new System.Windows.Forms.Panel();
			this.labelDescription = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();			
			this.panelHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelHeader
			// 
			this.panelHeader.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)  | System.Windows.Forms.AnchorStyles.Right));
			this.panelHeader.BackColor = System.Drawing.Color.White;
			this.panelHeader.Controls.Add(this.labelDescription);
			this.panelHeader.Controls.Add(this.labelTitle);
			this.panelHeader.Location = new System.Drawing.Point(0, 0);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.Size = new System.Drawing.Size(495, 58);
			this.panelHeader.TabIndex = 0;
			// 
			// labelDescription
			// 
			this.labelDescription.BackColor = System.Drawing.Color.Transparent;
			this.labelDescription.Location = new System.Drawing.Point(42, 24);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.Size = new System.Drawing.Size(382, 27);
			this.labelDescription.TabIndex = 1;
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.BackColor = System.Drawing.Color.Transparent;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(21, 8);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(0, 16);
			this.labelTitle.TabIndex = 0;
			// 
			// WizardStandardControl
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.panelHeader);
			this.Name = "WizardStandardControl";	
			this.panelHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		//
		// Properties
		//
		
		/// <summary>
		/// Gets or sets the wizard step title
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		public virtual string Title
		{
			get
			{
				return labelTitle.Text;
			}
			set
			{
				labelTitle.Text = value;
			}
		}
			
		/// <summary>Used by the designer</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTitle()
		{
			// The designer writes Title into InitializeComponent only when it differs from
			// DefaultTitle, so a derived step's built-in title is not copied into every form that
			// uses it.
			return (this.labelTitle.Text != this.defaultTitle);
		}

		/// <summary>Used by the designer</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTitle()
		{
			this.labelTitle.Text = this.defaultTitle;
		}		

		/// <summary>Used by the designer to set a default title.  The title is not serialized
		/// into InitializeComponent.  Also, the title is reset to this value when the
		/// designer calls the ResetTitle method.
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		protected string DefaultTitle
		{
			get
			{
				return this.defaultTitle;
			}
			set
			{
				// The default is stored before Title is set, so ShouldSerializeTitle sees the two
				// as equal and the new default is not serialized.
				this.defaultTitle = value;
				this.Title = value;
			}
		}

		/// <summary>
		/// Gets or sets the wizard title's color
		/// </summary>
		[Category("Wizard")]
		public virtual Color TitleColor
		{
			get
			{
				return labelTitle.ForeColor;
			}
			set
			{
				labelTitle.ForeColor = value;
			}
		}
			
		/// <summary>Used by the designer</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeTitleColor()
		{
			// The title colour is compared with ControlText instead of carrying a DefaultValue
			// attribute, because a system colour cannot be given as an attribute constant.
			return (this.labelTitle.ForeColor != System.Drawing.SystemColors.ControlText);
		}

		/// <summary>Used by the designer</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTitleColor()
		{
			this.labelTitle.ForeColor = System.Drawing.SystemColors.ControlText;
		}		

		/// <summary>
		/// Gets or sets the wizard step description
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		public virtual string Description
		{
			get
			{
				return labelDescription.Text;
			}
			set
			{
				labelDescription.Text = value;
			}
		}
			
		/// <summary>Used by the designer</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDescription()
		{
			return (this.labelDescription.Text != this.defaultDescription);
		}

		/// <summary>Used by the designer</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDescription()
		{
			this.labelDescription.Text = this.defaultDescription;
		}		

		/// <summary>Used by the designer to set a default description.  The description is not serialized
		/// into InitializeComponent.  Also, the description is reset to this value when the
		/// designer calls the ResetDescription method.
		/// </summary>
		[Category("Wizard")]
		[DefaultValue("")]
		[Localizable(true)]
		protected string DefaultDescription
		{
			get
			{
				return this.defaultDescription;
			}
			set
			{
				// The default is stored first so the description it sets is treated as unchanged
				// by the designer.
				this.defaultDescription = value;
				this.Description = value;
			}
		}

		/// <summary>
		/// Gets or sets the wizard description's color
		/// </summary>
		[Category("Wizard")]
		public virtual Color DescriptionColor
		{
			get
			{
				return labelDescription.ForeColor;
			}
			set
			{
				labelDescription.ForeColor = value;
			}
		}
			
		/// <summary>Used by the designer</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDescriptionColor()
		{
			return (this.labelDescription.ForeColor != System.Drawing.SystemColors.ControlText);
		}

		/// <summary>Used by the designer</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDescriptionColor()
		{
			this.labelDescription.ForeColor = System.Drawing.SystemColors.ControlText;
		}		
		
		/// <summary>
		/// Sets the banner's image
		/// </summary>
		[Category("Wizard")]
		[DefaultValue(null)]
		public virtual Image Banner
		{
			set
			{
				// Banner returns only the image given here; an image loaded through BannerResource
				// replaces the panel background without changing this value.
				this.userImage = value;
				this.panelHeader.BackgroundImage = value;
			}
			get
			{
				return this.userImage;
			}
		}

		/// <summary>
		/// Sets the banner's image from an embedded resource given as "resource, assembly"
		/// </summary>
		[Category("Wizard")]
		[DefaultValue(null)]
		[Localizable(true)]
		public virtual string BannerResource
		{
			set
			{
				bannerResource = value;
			
				// A null or empty resource string clears the background image, and the stored
				// bannerResource keeps that null or empty value.
				if (value != null && value.Length > 0)
				{
					// The string must be "resource name, assembly name", for example
					// "Res.banner.png, MyAssembly". A string with no comma makes parameters[1]
					// throw IndexOutOfRangeException.
					string[] parameters = value.Split(new char[] { ',' });
					Assembly a = Assembly.Load(parameters[1].Trim());
					using (Stream s = a.GetManifestResourceStream(parameters[0].Trim()))
					{
						using (Image originalImage = Image.FromStream(s))
						{
							// The image is copied into a new Bitmap because an image made by
							// Image.FromStream needs its stream to stay open, and this stream is
							// disposed at the end of the using block.
							this.panelHeader.BackgroundImage = new Bitmap(originalImage);
						}
					}
				}
				else
				{
					this.panelHeader.BackgroundImage = null;
				}
			}
			get
			{
				return this.bannerResource;
			}
		}
	}
}
