namespace Gardatra.Windows.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;

	/// <summary>
	/// Wrapper control to support Country ComboBox
	/// </summary>
	[DefaultProperty("Title")]
	public class CountryComboBox : ComboBox
	{
		/// <summary>
		/// Title text shown when no item is selected
		/// </summary>
		private string		title;

		/// <summary>
		/// True of false values whether it will appear 'Not Specified' item or not
		/// </summary>
		private bool		notSpecifiedItem;

		/// <summary>
		/// Constructor of CountryComboBox
		/// </summary>
		public CountryComboBox() 
			: base()
		{
			// Fix to simple style by default
			DropDownStyle = ComboBoxStyle.DropDownList;
			// Fix to envious width
			this.Width = 200;

			// The list is loaded while notSpecifiedItem is still false, so a new control starts
			// without the "not specified" entry.
			LoadCountryList();

			// RegionInfo exposes DisplayName; the "not specified" string has no such property and
			// is shown through its own text.
			base.DisplayMember = "DisplayName";

			// Fix draw the mode as own drawing mode
			DrawMode = DrawMode.OwnerDrawFixed;
			
			// Refresh combo box
			this.SelectedIndex = -1;
		}

		/// <summary>
		/// Load country list in the combo-box
		/// </summary>
		private void LoadCountryList()
		{
			// Clear existing elements
			this.Items.Clear();

			// Get culture info - this can take some time
 			RegionInfo[] countryes = CultureUtility.GetRegions();

			// Add dummy element as 'Nod specified' if it's set
			if ( notSpecifiedItem )
			{
				// This entry always takes index 0, which the SelectedCountry setter relies on when
				// it is given null.
				Items.Add(Messages.Message[ResCountryCombo.NotSpecified]);
			}

			// Add all regions
			Items.AddRange( countryes );
		}

		/// <summary>
		/// Custom drawing the items of combo-box
		/// </summary>
		/// <param name="e">An instance of DrawItemEventArgs</param>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();

			string text;
			// A negative index is drawn for the closed box with nothing selected, so the title is
			// shown in its place.
			if(e.Index < 0)
			{
				text = title;
			}
			else
			{
				// Set displaying text
				text = GetItemText(Items[e.Index]);
			}

			// Set text color
			Color textColor;
			if ((e.State & DrawItemState.Disabled) == DrawItemState.Disabled)
			{
				textColor = SystemColors.GrayText;
			}
			else
			{
				textColor = e.ForeColor;
			}

			using(StringFormat stringFormat = new StringFormat())
			{
				stringFormat.Trimming = StringTrimming.EllipsisCharacter;
				using(SolidBrush textBrush = new SolidBrush(textColor))
				{
					// Text that is too long for the item bounds is cut off with an ellipsis.
					e.Graphics.DrawString(text, e.Font, textBrush, e.Bounds, stringFormat);
				}
			}
			
			// fire drawItem event
			base.OnDrawItem(e);
		}

		/// <summary>
		/// Gets and sets title description
		/// </summary>
		[
		Category("Appearance"),
		Localizable(true)
		]
		public string Title
		{
			get { return this.title;}
			set
			{
				// Setting the same title again raises no event and causes no repaint.
				if ( this.title != value )
				{
					this.title = value;
					OnTitleChanged(EventArgs.Empty);
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets and sets notSpecifiedItem of this combo-box
		/// </summary>
		[
		DefaultValue(false),
		Category("Appearance")
		]
		public bool NotSpecifiedItem
		{
			get { return this.notSpecifiedItem; }
			set
			{
				if ( this.notSpecifiedItem != value )
				{
					this.notSpecifiedItem = value;
					// Rebuilding the list clears the items, so the current selection is lost
					// whenever this option changes.
					LoadCountryList();
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets the selected RegionInfo object
		/// </summary>
		[Browsable(false)]
		public RegionInfo SelectedCountry
		{
			get
			{
				if ( this.SelectedIndex < 0 )
				{
					return null;
				}
				else
				{
					// The "not specified" entry is a string, so the 'as' cast returns null for it,
					// the same result as having no selection.
					return this.Items[this.SelectedIndex] as RegionInfo;
				}
			}
			set
			{
				if ( value == null )
				{
					if ( this.notSpecifiedItem )
					{
						// With the "not specified" entry present, null selects it rather than
						// clearing the selection.
						this.SelectedIndex = 0;
					}
					else
					{
						this.SelectedIndex = -1;
					}

				}
				else
				{
					// Countries are matched by their two-letter code rather than by reference; if
					// no item matches, the current selection stays unchanged.
					for ( int loop= 0  ; loop < this.Items.Count ; loop++ )
					{
						if ( this.Items[loop] is RegionInfo )
						{
							RegionInfo ri = (RegionInfo)this.Items[loop];
							if ( ri.TwoLetterISORegionName == value.TwoLetterISORegionName )
							{
								this.SelectedIndex = loop;
								return;
							}
						}
					}
					
				}
				
			}
		}

		/// <summary>
		/// Fired when changing title of this combo-box
		/// </summary>
		[Category("Property Changed")]
		public event EventHandler TitleChanged
		{
			// Handlers are kept in the control's Events list under a static key, so the control
			// keeps no delegate field of its own.
			add    { Events.AddHandler(EVENT_TITLECHANGED, value); }
			remove { Events.RemoveHandler(EVENT_TITLECHANGED, value); }
		}

		protected virtual void OnTitleChanged(EventArgs e)
		{
			EventHandler eh = (EventHandler)Events[EVENT_TITLECHANGED];
			if(eh != null)
			{
				eh(this, e);
			}
		}

		/// <summary>
		/// Unused property. Items of this combo-box is internally added 
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new ComboBox.ObjectCollection Items
		{
			get
			{
				return base.Items;
			}
		}

		/// <summary>
		/// Unused property
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Unused property
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new string DisplayMember
		{
			get
			{
				return base.DisplayMember;
			}
			set
			{
				// The display member is fixed to DisplayName in the constructor, so it cannot be
				// changed from outside.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Unused property
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new string ValueMember
		{
			get
			{
				return base.ValueMember;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Unused property
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new DrawMode DrawMode
		{
			get
			{
				return base.DrawMode;
			}
			set
			{
				base.DrawMode = value;
			}
		}

		/// <summary>
		/// Unused property
		/// </summary>
		[Browsable(false)]
		public new bool Sorted
		{
			get { return base.Sorted; }
			set { base.Sorted = value; }
		}

		/// <summary>
		/// Unused property
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public new object DataSource
		{
			get
			{
				return base.DataSource;
			}
			// The items are built internally from the region list, so binding to a data source is
			// refused.
			set
			{
				// do not support this property
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Overridden property
		/// </summary>
		[
		DefaultValue(ComboBoxStyle.DropDownList),
		]
		public new ComboBoxStyle DropDownStyle
		{
			get
			{
				return base.DropDownStyle;
			}
			set
			{
				base.DropDownStyle = value;
			}
		}

		/// <summary>
		/// Unused property
		/// </summary>
		public new object SelectedValue
		{
			get
			{
				// Items are not bound through ValueMember, so SelectedCountry must be used
				// instead.
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Event registeration key
		/// </summary>
		private static readonly object	EVENT_TITLECHANGED	= new object();
	}
}
