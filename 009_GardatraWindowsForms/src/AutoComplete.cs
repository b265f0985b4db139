using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gardatra.Windows.Forms
{
	#region AutoComplete
	/// <summary>
	/// Provides auto-completion features for a textbox.
	/// </summary>
	public class AutoComplete : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
		private const bool defaultAutoAppend = true;
		private const int defaultMaxDropDownItems = 10;
		private const int defaultDefaultWidth = 0;

		private System.ComponentModel.Container components = null;
		private AutoCompleteItemCollection items = new AutoCompleteItemCollection();
		private Font font = null;
		private Font highlightFont = null;
		private bool autoHighlightFont = true;
		private Color color = Color.Empty;
		private Color highlightColor = Color.Empty;
		private int maxDropDownItems = defaultMaxDropDownItems;
		private bool autoAppend = defaultAutoAppend;
		private TextBox textBox;
		private bool enabled = true;

		private AutoCompleteWindow autoCompleteWindow;

		private int defaultWidth = defaultDefaultWidth;

		// Events
		/// <summary>
		/// Occurs before the item list is displayed.
		/// </summary>
		public event EventHandler UpdateItems;
		/// <summary>
		/// Occurs when an item is selected to be completed.
		/// </summary>
		public event AutoCompleteEventHandler SelectItem;

		/// <summary>
		/// Initializes a new instance of the AutoComplete class.
		/// </summary>
		public AutoComplete() : this(null) {}

		/// <summary>
		/// Initializes a new instance of the AutoComplete class.
		/// </summary>
		public AutoComplete(IContainer container)
		{
			// With a container, the component is disposed together with its host form.
			if (container != null)
			{
				container.Add(this);
			}

			InitializeComponent();
		}
      
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
      
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Gets or sets a value that specifies a TextBox to be associated with the AutoComplete.
		/// </summary>
		[Category("Behavior")]
		public TextBox TextBox
		{
			set 
			{ 
				textBox = value;
			}
			get
			{
				return textBox;
			}
		}

		/// <summary>
		/// Gets an ItemCollection for this AutoComplete.
		/// </summary>
		[Browsable(false)]
		public AutoCompleteItemCollection Items
		{
			get
			{
				return items;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this AutoComplete is enabled.
		/// </summary>
		[Category("Behavior"), DefaultValue(true)]
		public bool Enabled
		{
			set
			{
				enabled = value;
				if (autoCompleteWindow.Visible && !value)
				{
					autoCompleteWindow.HideNoActivate();
				}
			}
			get
			{
				return enabled;
			}
		}

		/// <summary>
		/// Gets or sets the Font used to display the item text.
		/// </summary>
		[Category("Appearance")]
		public Font Font
		{
			get
			{
				return font != null ? font : Control.DefaultFont;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("font");
				}

				if (font != null)
				{
					// The previous font is disposed, so the setter takes ownership of every font
					// it is given; callers must not pass a font they still use elsewhere.
					font.Dispose();
				}

				font = value;

				// The highlight font is rebuilt as bold only while it is still automatic; a
				// highlight font set explicitly by the host is left untouched.
				if (autoHighlightFont && !ShouldSerializeHighlightFont())
				{
					if (highlightFont != null)
					{
						highlightFont.Dispose();
					}
					highlightFont = GetBoldFont(value);
				}
			}
		}

		/// <summary>
		/// Designer serialization hook; Font is written out only when it differs from the default.
		/// </summary>
		internal bool ShouldSerializeFont()
		{
			return font != null;
		}

		/// <summary>
		/// Resets the Font to the Control.DefaultFont.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont()
		{
			if (font != null)
			{
				font.Dispose();
			}

			font = null;

			if (autoHighlightFont)
			{
				if (highlightFont != null)
				{
					highlightFont.Dispose();
				}
				highlightFont = null;
			}

			// Stays automatic only when no highlight font survived, so a highlight font set
			// explicitly is kept across a reset of Font.
			autoHighlightFont = highlightFont == null;
		}

		/// <summary>
		/// Gets or sets the Font used to display the matching portion of the item text.
		/// </summary>
		[Category("Appearance")]
		public Font HighlightFont
		{
			get
			{
				// With no highlight font of its own, the shared bold version of
				// Control.DefaultFont is returned; it is static and never disposed here.
				return highlightFont != null ? highlightFont : defaultHighlightFont;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("font");
				}

				if (highlightFont != null)
				{
					// Ownership follows the same rule as Font: the replaced highlight font is
					// disposed.
					highlightFont.Dispose();
				}

				highlightFont = value;

				// From now on, changing Font no longer rebuilds the highlight font.
				autoHighlightFont = false;
			}
		}

		internal bool ShouldSerializeHighlightFont()
		{
			// An automatic bold font is derived from Font and therefore is not serialized.
			return highlightFont != null && !autoHighlightFont;
		}

		/// <summary>
		/// Resets the HighlightFont to be based on the Font value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHighlightFont()
		{
			if (highlightFont != null)
			{
				// The font is dropped without being disposed, and it becomes automatic again only
				// if Font has not been set.
				highlightFont = null;
				autoHighlightFont = font == null;
			}
		}

		/// <summary>
		/// Gets or sets the color used to display the item text.
		/// </summary>
		[Category("Appearance")]
		public Color Color
		{
			set
			{
				color = value;
			}
			get
			{
				// Color.Empty is the "not set" marker; it falls back to the system window text
				// color.
				return color.IsEmpty ? SystemColors.WindowText : color;
			}
		}

		internal bool ShouldSerializeColor()
		{
			return !color.IsEmpty;
		}

		/// <summary>
		/// Resets the Color to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColor()
		{
			color = Color.Empty;
		}

		/// <summary>
		/// Gets or sets the color used to display the matching portion of the item text.
		/// </summary>
		[Category("Appearance")]
		public Color HighlightColor
		{
			set
			{
				highlightColor = value;
			}
			get
			{
				// Uses the same fallback as Color, so by default matched and unmatched text share
				// one color and differ only by font.
				return highlightColor.IsEmpty ? SystemColors.WindowText : highlightColor;
			}
		}

		internal bool ShouldSerializeHighlightColor()
		{
			return !highlightColor.IsEmpty;
		}

		/// <summary>
		/// Resets the HighlightColor to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHighlightColor()
		{
			highlightColor = Color.Empty;
		}

		/// <summary>
		/// Gets or sets the maximum number of items to be displayed in the drop-down portion of the window.
		/// </summary>
		[Category("Appearance"), DefaultValue(defaultMaxDropDownItems)]
		public int MaxDropDownItems
		{
			set
			{
				maxDropDownItems = value;

				// Resizes and refills an open list at once; a closed list picks up the value on
				// its next update.
				if (autoCompleteWindow.Visible)
				{
					autoCompleteWindow.UpdateItems();
				}
			}
			get
			{
				return maxDropDownItems;
			}
		}

		/// <summary>
		/// Gets or sets the default width of the window.
		/// </summary>
		[Category("Appearance"), DefaultValue(defaultDefaultWidth)]
		public int DefaultWidth
		{
			set
			{
				defaultWidth = value;
			}
			get
			{
				return defaultWidth;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text will be completed when an item is selected.
		/// </summary>
		[Category("Behavior"), DefaultValue(true)]
		public bool AutoAppend
		{
			set
			{
				autoAppend = value;
			}
			get
			{
				return autoAppend;
			}
		}

		/// <summary>
		/// Displays the drop-down list.
		/// </summary>
		public void Show()
		{
			// Items are refreshed first so that the UpdateItems event can fill the list before
			// ShowNoActivate checks it for being empty.
			autoCompleteWindow.UpdateItems();
			autoCompleteWindow.ShowNoActivate();
		}

		/// <summary>
		/// Hides the drop-down list.
		/// </summary>
		public void Hide()
		{
			autoCompleteWindow.HideNoActivate();
		}

		#region ISupportInitialize Members

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			// The drop-down window is created here rather than in the constructor, so members that
			// reach autoCompleteWindow (Enabled, MaxDropDownItems, Show, Hide) fail with a null
			// reference until EndInit has run.
			autoCompleteWindow = new AutoCompleteWindow(this);
			// Adding the window to components lets Dispose of this component dispose the window as
			// well.
			components.Add(autoCompleteWindow);
		}

		#endregion

		internal void NotifyUpdateItems()
		{
			OnUpdateItems(EventArgs.Empty);
		}

		/// <summary>
		/// Raises the UpdateItems event.
		/// </summary>
		protected virtual void OnUpdateItems(EventArgs e)
		{
			// The null check avoids an exception when no handler is attached.
			if (UpdateItems != null)
			{
				UpdateItems(this, e);
			}
		}

		internal void NotifySelectItem(AutoCompleteEventArgs e)
		{
			OnSelectItem(e);
		}

		/// <summary>
		/// Raised the SelectItem event.
		/// </summary>
		protected virtual void OnSelectItem(AutoCompleteEventArgs e)
		{
			// Handlers may set Cancel on e; the caller reads it after this returns to decide
			// whether to change the text.
			if (SelectItem != null)
			{
				SelectItem(this, e);
			}
		}

		private static Font GetBoldFont(Font font)
		{
			// The family, size, unit and charset are kept, so the highlighted part lines up with
			// the plain text and only its weight changes.
			return new Font(font.FontFamily, font.Size, font.Style | FontStyle.Bold, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
		}
		/// <summary>
		/// This is shared by all instances and computed once from the default control font.
		/// </summary>
		private static Font defaultHighlightFont = GetBoldFont(Control.DefaultFont);
	}
	#endregion

	#region AutoCompleteEventArgs
	/// <summary>
	/// Contains the type and data for an item select event.
	/// </summary>
	public class AutoCompleteEventArgs : System.EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the AutoCompleteEventArgs class.
		/// </summary>
		public AutoCompleteEventArgs(AutoCompleteItem item)
		{
			this.item = item;
		}

		/// <summary>
		/// Gets the item associated with this event.
		/// </summary>
		public AutoCompleteItem Item
		{
			get
			{
				return item;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text will be completed.
		/// </summary>
		public bool Cancel
		{
			set
			{
				cancel = value;
			}
			get
			{
				return cancel;
			}
		}
		AutoCompleteItem item;
		bool cancel;
	}
	#endregion

	#region AutoCompleteItem
	/// <summary>
	/// Represents an auto-complete item.
	/// </summary>
	public class AutoCompleteItem
	{
		/// <summary>
		/// Initializes a new instance of the AutoCompleteItem class.
		/// </summary>
		public AutoCompleteItem(){}

		/// <summary>
		/// Initializes a new instance of the AutoCompleteItem class.
		/// </summary>
		public AutoCompleteItem(string text, int selectionStart, int selectionLength)
		{
			// The selection is a match range within text; painting assumes that selectionStart +
			// selectionLength does not exceed text.Length.
			this.text = text;
			this.selectionStart = selectionStart;
			this.selectionLength = selectionLength;
		}

		/// <summary>
		/// Gets or sets a value indicating the text to be associated with this AutoCompleteItem.
		/// </summary>
		public string Text
		{
			set
			{
				text = value;
			}
			get
			{
				return text;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the beginning of the matching text.
		/// </summary>
		public int SelectionStart
		{
			set
			{
				selectionStart = value;
			}
			get
			{
				return selectionStart;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the length of the matching text.
		/// </summary>
		public int SelectionLength
		{
			set
			{
				selectionLength = value;
			}
			get
			{
				return selectionLength;
			}
		}

		/// <summary>
		/// Gets or sets an object that contains data about the AutoCompleteItem.
		/// </summary>
		public object Tag
		{
			set
			{
				tag = value;
			}
			get
			{
				return tag;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this item only raises an event without any changes to the text.
		/// </summary>
		public bool RaiseEventOnly
		{
			set
			{
				raiseEventOnly = value;
			}
			get
			{
				return raiseEventOnly;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether pressing the arrow key will select this item.
		/// </summary>
		public bool AutoSelect
		{
			set
			{
				autoSelect = value;
			}
			get
			{
				return autoSelect;
			}
		}

		string text;
		int selectionStart;
		int selectionLength;
		/// <summary>
		/// Items take part in automatic selection unless the host opts them out.
		/// </summary>
		bool autoSelect = true;
		bool raiseEventOnly;
		object tag;
	}
	#endregion

	#region AutoCompleteItemCollection
	/// <summary>
	/// Encapsulates a collection of AutoCompleteItem for use by the AutoComplete.
	/// </summary>
	public class AutoCompleteItemCollection : System.Collections.CollectionBase
	{
		/// <summary> 
		/// Adds an item.
		/// </summary>
		public void Add(AutoCompleteItem item)
		{
			InnerList.Add(item);
		}

		/// <summary> 
		/// Removes an item.
		/// </summary>
		public void Remove(AutoCompleteItem item)
		{
			InnerList.Remove(item);
		}

		/// <summary> 
		/// Gets a value indicating whether the collection contains the given item.
		/// </summary>
		public bool Contains(AutoCompleteItem item)
		{
			return InnerList.Contains(item);
		}

		/// <summary>
		/// Gets or sets the AutoCompleteItem at the specified index. Supports indexed properties.
		/// </summary>
		public AutoCompleteItem this[int index]
		{
			set 
			{ 
				InnerList[index] = value;
			}
			get
			{
				return (AutoCompleteItem)(InnerList[index]);
			}
		}

		/// <summary>
		/// Performs additional custom processes before inserting a new element into the CollectionBase instance.
		/// </summary>
		protected override void OnValidate(Object value)
		{
			if (!(value is AutoCompleteItem))
			{
				// This rejects anything that is not an AutoCompleteItem when it is inserted
				// through the IList members of CollectionBase.
				throw new ArgumentException();
			}
		}
	}
	#endregion
}
