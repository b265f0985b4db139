/*
 * Connects an autocomplete COM object to a WinForms TextBox and supplies it with strings from a
 * caller-supplied IEnumerable. Property setters store settings in fields and forward them to the
 * COM object only once it exists. EndInit creates and initializes that object, so TextBox must be
 * assigned before EndInit runs. The class itself is the string enumerator the COM object reads
 * from, building an IEnumerator from Enumerable on Reset or lazily on the first Next or Skip.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Gardatra.Windows.Forms.ShellAutoComplete;

namespace Gardatra.Windows.Forms {
	public class AutoCompletionHandler : Component, ISupportInitialize, UCOMIEnumString {

		private TextBox textBox;

		private IAutoComplete autoComplete;
		private bool enable = true;
		/// <summary>
		/// Four flags start on, and FilterPrefixes, RtlReading and Search start off, matching the
		/// DefaultValue attributes on the flag properties below.
		/// </summary>
		private AutoCompleteOptions options = 
			AutoCompleteOptions.AutoSuggest | 
			AutoCompleteOptions.AutoAppend | 
			AutoCompleteOptions.UseTab | 
			AutoCompleteOptions.UpDownKeyDropsList;

		private string quickComplete;
		private IEnumerable enumerable;

		/// <summary>
		/// Current read position, null until Reset runs with a non-null Enumerable.
		/// </summary>
		private IEnumerator enumerator;

		private System.ComponentModel.Container components = null;
		
		public AutoCompletionHandler()
			: this(null) {
		}

		public AutoCompletionHandler(IContainer container) {
			if (container != null) {
				container.Add(this);
			}
			InitializeComponent();
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
	
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		[
		DefaultValue(null),
		Category("Behavior")
		]
		public TextBox TextBox {
			get {
				return this.textBox;
			}
			set {
				this.textBox = value;
			}
		}

		[
		DefaultValue(null),
		Category("Behavior")
		]
		public string QuickComplete {
			get {
				return this.quickComplete;
			}
			set {
				this.quickComplete = value;
			}
		}

		[
		DefaultValue(true),
		Category("Behavior")
		]
		public bool Enable {
			get {
				return this.enable;
			}
			// The value is always stored, but it reaches the COM object only after EndInit has
			// created it; before that, EndInit applies the stored value.
			set { 
				this.enable = value;
				if (this.autoComplete != null) {
					this.autoComplete.Enable(value);
				}
			}
		}

		[
		DefaultValue(true),
		Category("Behavior")
		]
		public bool AutoSuggest {
			get {
				return (this.options & AutoCompleteOptions.AutoSuggest) != 0;
			}
			set {
				this.UpdateOptionFlag(value, AutoCompleteOptions.AutoSuggest);
			}
		}
		
		[
		DefaultValue(true),
		Category("Behavior")
		]
		public bool AutoAppend {
			get {
				return (this.options & AutoCompleteOptions.AutoAppend) != 0;
			}
			set {
				this.UpdateOptionFlag(value, AutoCompleteOptions.AutoAppend);
			}
		}
	
		[
		DefaultValue(false),
		Category("Behavior")
		]
		public bool FilterPrefixes {
			get {
				return (this.options & AutoCompleteOptions.FilterPrefixes) != 0;
			}
			set {
				this.UpdateOptionFlag(value, AutoCompleteOptions.FilterPrefixes);
			}
		}
		
		[
		DefaultValue(false),
		Category("Behavior")
		]
		public bool RtlReading {
			get {
				return (this.options & AutoCompleteOptions.RtlReading) != 0;
			}
			set {
				this.UpdateOptionFlag(value, AutoCompleteOptions.RtlReading);
			}
		}		
		
		[
		DefaultValue(false),
		Category("Behavior")
		]
		public bool Search {
			get {
				return (this.options & AutoCompleteOptions.Search) != 0;
			}
			set {
				this.UpdateOptionFlag(value, AutoCompleteOptions.Search);
			}
		}

		[
		DefaultValue(true),
		Category("Behavior")
		]
		public bool UpDownKeyDropsList {
			get {
				return (this.options & AutoCompleteOptions.UpDownKeyDropsList) != 0;
			}
			set {
				this.UpdateOptionFlag(value, AutoCompleteOptions.UpDownKeyDropsList);
			}
		}

		[
		DefaultValue(true),
		Category("Behavior")
		]
		public bool UseTab {
			get {
				return (this.options & AutoCompleteOptions.UseTab) != 0;
			}
			set {
				this.UpdateOptionFlag(value, AutoCompleteOptions.UseTab);
			}
		}

		/// <summary>
		/// Sets or clears one bit and leaves the rest, e.g. clearing AutoAppend from the default
		/// set keeps AutoSuggest, UseTab and UpDownKeyDropsList.
		/// </summary>
		private void UpdateOptionFlag(bool value, AutoCompleteOptions flag) {
			if (value) {
				this.options |= flag;
			} else {
				this.options &= ~flag;
			}
			this.UpdateOptions();
		}

		private void UpdateOptions() {
			// SetOptions exists only on IAutoComplete2; before EndInit, or when the cast fails,
			// the flags are just kept in the field.
			IAutoComplete2 autoComplete2 = this.autoComplete as IAutoComplete2;
			if (autoComplete2 != null) {
				autoComplete2.SetOptions(this.options);
			}
		}

		[
		DefaultValue(null),
		Category("Data")
		]
		public IEnumerable Enumerable {
			get {
				return this.enumerable;
			}
			set {
				this.enumerable = value;
				// Toggling Enable off and on is skipped while disabled, so a disabled handler
				// stays disabled; the enumerator field is not replaced here, so the new source is
				// read only after the next Reset.
				if (this.autoComplete != null && enable) {
					this.autoComplete.Enable(false);
					this.autoComplete.Enable(true);
				}
			}
		}
	
		public void BeginInit() {
		}

		public void EndInit() {
			if (this.textBox != null) {
				// Reading Handle makes the TextBox create its window handle if it has none; the
				// handler passes itself as the string source and QuickComplete as the last
				// argument.
				this.autoComplete = new AutoCompleteClass() as IAutoComplete;
				this.autoComplete.Init(this.textBox.Handle, this, null, this.quickComplete);
				this.autoComplete.Enable(enable);
				IAutoComplete2 autoComplete2 = this.autoComplete as IAutoComplete2;
				if (autoComplete2 != null) {
					autoComplete2.SetOptions(this.options);
				}
			}
		}

		/// <summary>
		/// Returns 0 when all celt strings were fetched and 1 otherwise, e.g. celt 5 with 3 items
		/// left fills rgelt[0..2], sets pceltFetched to 3 and returns 1; items that are not strings
		/// are written as null.
		/// </summary>
		int UCOMIEnumString.Next(int celt, string[] rgelt, out int pceltFetched) {
			pceltFetched = 0;
			if (this.enumerator == null) {
				((UCOMIEnumString)this).Reset();
			}
			if (this.enumerator == null) {
				return 1;
			}
			for (int n = 0; n < celt; n++) {
				if (!this.enumerator.MoveNext()) {
					pceltFetched = n;
					return 1;
				}
				rgelt[n] = this.enumerator.Current as string;
			}
			pceltFetched = celt;
			return 0;
		}

		/// <summary>
		/// Advances past up to celt items, stopping early if the sequence ends.
		/// </summary>
		int UCOMIEnumString.Skip(int celt) {
			if (this.enumerator == null) {
				((UCOMIEnumString)this).Reset();
			}
			if (this.enumerator == null) {
				return 1;
			}
			while (celt > 0 && this.enumerator.MoveNext()) {
				celt--;
			}
			return 0;
		}

		/// <summary>
		/// When Enumerable is null the existing enumerator is left unchanged; the result is always
		/// 0.
		/// </summary>
		int UCOMIEnumString.Reset() {
			if (this.enumerable != null) {
				this.enumerator = this.enumerable.GetEnumerator();
			}
			return 0;
		}

		/// <summary>
		/// Copying the enumeration state is not supported; callers get a NotSupportedException.
		/// </summary>
		void UCOMIEnumString.Clone(out UCOMIEnumString ppenum) {
			throw new NotSupportedException();
		}

	}

}
