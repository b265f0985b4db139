using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

namespace Gardatra.Windows.Forms.Wizards {
    /// <summary>
    /// Represents a wizard step
    /// </summary>
	[DesignTimeVisible(false)]
	public class WizardStep : Component {
		WizardControl content;
		WizardButtons buttons;
		WizardStep previous;
		WizardStep next;
		bool confirmCancel;
		Uri helpUri;

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
		public WizardStep() {
			// The parameterless constructor starts with the Standard button layout. The
			// two-argument one stores whatever layout the caller passes.
			this.buttons = WizardButtons.Standard;
		}

        /// <summary>
        /// Creates a new instance of the class.
        /// </summary>
		public WizardStep(WizardControl content, WizardButtons buttons) {
			this.content = content;
			this.buttons = buttons;
		}

        /// <summary>
        /// Gets or sets help URL
        /// </summary>
		[DefaultValue(null)]
        [Category("Wizard")]
		public string HelpUrl {
			get {
				if (helpUri == null)
					return null;
				return helpUri.AbsoluteUri;
			}
			set {
				// Null or empty clears the URI. Any other text must be an absolute URI, or the Uri
				// constructor throws UriFormatException.
				if (value == null || value.Length == 0)
					helpUri = null;
				else
					helpUri = new Uri(value);
			}
		}

        /// <summary>
        /// Gets or sets help URI
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Uri HelpUri {
			// Shares its field with HelpUrl. HelpUrl is the property the designer shows and
			// persists; this one is hidden from both.
			get { return helpUri; }
			set { helpUri = value; }
		}

        /// <summary>
        /// Gets or sets content control
        /// </summary>
		[DefaultValue(null)]
        [Category("Wizard")]
		public WizardControl Content {
			get { return content; }
			set {
				content = value;
			}
		}

        /// <summary>
        /// Gets or sets button layout
        /// </summary>
		[Category("Wizard")]
		[DefaultValue(null)]
		public WizardButtons Buttons {
			get { return buttons; }
			set {
				buttons = value;
			}
		}

        /// <summary>
        /// Gets or sets the previous step
        /// </summary>
		[DefaultValue(null)]
        [Category("Wizard")]
		public WizardStep Previous {
			get { return previous; }
			// Stored as given. Setting A.Next to B does not set B.Previous.
			set { previous = value; }
		}

        /// <summary>
        /// Gets or sets the next step
        /// </summary>
		[Category("Wizard")]
		[DefaultValue(null)]
		public WizardStep Next {
			get { return next; }
			set { next = value; }
		}

        /// <summary>
        /// Gets or sets a value indicating whether we should ask for confirmation before allowing the user to cancel the wizard
        /// </summary>
		[DefaultValue(false)]
        [Category("Wizard")]
		public bool ConfirmCancel {
			get { return confirmCancel; }
			set { confirmCancel = value; }
		}
	}

    /// <summary>
    /// Represents a collection of wizard steps
    /// </summary>
	public class WizardStepCollection: CollectionBase {
		/// <summary>
		/// Only code in this assembly can create the collection.
		/// </summary>
		internal WizardStepCollection() {
		}
		
        /// <summary>
        /// Adds a step to the collection
        /// </summary>
		public void Add(WizardStep step) {
			// Goes straight to InnerList, so CollectionBase's OnValidate and OnInsert hooks are
			// not called and any value is accepted.
			InnerList.Add(step);
		}
		
        /// <summary>
        /// Removes a step from the collection
        /// </summary>
		public void Remove(WizardStep step) {
			InnerList.Remove(step);
		}
		
        /// <summary>
        /// Inserts a step to to the collection
        /// </summary>
		public void Insert(int index, WizardStep step) {
			InnerList.Insert(index, step);
		}
		
        /// <summary>
        /// Gets the index of a step in the collection
        /// </summary>
		public int IndexOf(WizardStep step) {
			return InnerList.IndexOf(step);
		}
		
        /// <summary>
        /// Determines whether the specified step is in the collection
        /// </summary>
		public bool Contains(WizardStep step) {
			return InnerList.Contains(step);
		}

        /// <summary>
        /// Copies the elements of the collection to an Array, starting at a particular Array index.
        /// </summary>
		public void CopyTo(WizardStep[] array, int index) {
			InnerList.CopyTo(array, index);
		}
	
        /// <summary>
        /// Gets or sets a step from the collection
        /// </summary>
		public WizardStep this[int index] {
			get { return (WizardStep)InnerList[index]; }
			set { InnerList[index] = value; }
		}	
		
	}

    /// <summary>
    /// Represents arguments passed for step change events
    /// </summary>
	public class WizardStepEventArgs: WizardEventArgs {
		WizardStep newStep;
		/// <summary>
		/// Starts false. A handler sets it to stop the navigation.
		/// </summary>
		bool cancel;

		internal WizardStepEventArgs(Wizard wizard, WizardStep step, WizardStep newStep, WizardStateBag stateBag)
			: base(wizard, step, stateBag) {
			// Starts as the proposed target step. A handler may replace it to redirect the
			// navigation.
			this.newStep = newStep;
		}

        /// <summary>
        /// Gets or sets the new step to navigate to
        /// </summary>
		public WizardStep NewStep {
			get {
				return newStep; 
			}
			set {
				newStep = value; 
			}
		}

        /// <summary>
        /// Gets a value indicating whether to cancel navigating to the new step
        /// </summary>
		public bool Cancel {
			get {
				return cancel; 
			}
			set {
				cancel = value; 
			}
		}
	}
}
