/*
 * A text box that accepts only hexadecimal digits. It can lay them into a mask where each '#'
 * holds one digit and other characters appear literally. The typed digits are kept in inputText,
 * the value, and the displayed Text is rebuilt from it by GetText. Empty slots show the prompt
 * character while ShowPrompt holds, and spaces otherwise. Key presses, Backspace, Delete and
 * clipboard messages are intercepted and applied to a space-padded copy of the value. The caret is
 * moved between text and value positions by counting '#' characters.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Text;

using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{
	public class HexaTextBox : TextBox
	{
		private string mask;
		private int maskLength;
		private string inputText;
		private char maskChar = '_';
		private bool hidePromptOnLeave = true;
		private bool handleKeyPress = true;

		[Category("Behavior")]
		public string Mask 
		{
			get 
			{
				return this.mask;
			}
			set 
			{
				// The selection and value are read under the old mask, then Text is rebuilt and
				// the caret restored under the new one, so the digits keep their order.
				Selection sel = this.GetSelectionInValue();
				string val = this.GetValue(this.Text);
				this.mask = value;
				if (this.mask == null) 
				{
					this.maskLength = 0;
				} 
				else 
				{
					// count the number of mask char
					int maskCount = 0;
					for (int i=0; i<this.mask.Length; i++) 
					{
						// maskLength is the number of digit slots; for "##-##" it is 4.
						if (this.mask[i] == '#') maskCount++;
					}

					this.maskLength = maskCount;
				}
				base.Text = this.GetText(val, this.ShowPrompt);
				this.SetSelectionInValue(sel);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text 
		{
			get 
			{
				return base.Text;
			}
			set 
			{
				throw new NotSupportedException();
			}
		}

		[Category("Appearance")]
		public string InputText 
		{
			get 
			{
				return this.inputText;
			}
			set 
			{
				this.inputText = value;
				base.Text = this.GetText(value, this.ShowPrompt);
			}
		}

		private string PaddedInputText 
		{
			get 
			{
				// Padding to maskLength lets edits index any slot; the setter trims trailing
				// spaces again, so a blank value becomes empty.
				if (this.maskLength == 0)
				{
					return this.inputText;
				} 
				else 
				{
					if (this.inputText != null)
					{
						return this.inputText.PadRight(this.maskLength);
					}
					else
					{
						return new string(' ', this.maskLength);
					}
				}
			}
			set 
			{
				this.InputText = value.TrimEnd(' ');
			}
		}

		[Category("Appearance")]
		public char PromptChar 
		{
			get 
			{
				return this.maskChar;
			}
			set 
			{
				this.maskChar = value;
				base.Text = this.GetText(this.InputText, this.ShowPrompt);
			}
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		public bool HidePromptOnLeave 
		{
			get 
			{
				return this.hidePromptOnLeave;
			}
			set 
			{
				this.hidePromptOnLeave = value;
				base.Text = this.GetText(this.InputText, this.ShowPrompt);
			}
		}

		private bool ShowPrompt
		{
			get 
			{
				// Prompts show unless hiding on leave is on and the box is unfocused outside the
				// designer.
				return (!this.hidePromptOnLeave || this.DesignMode || this.Focused);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.Control)
			{
				switch(e.KeyCode)
				{
					case Keys.V:
					case Keys.X:
					case Keys.C:
						e.Handled = true;
						break;
					default:
						break;
				}
				// Any Ctrl chord makes the next KeyPress be skipped once, so its control character
				// is not treated as input.
				this.handleKeyPress = false;
			}

			base.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!this.handleKeyPress)
			{
				this.handleKeyPress = true;
				return;
			}

			int currentLength = 0;
			if (this.inputText != null)
			{
				currentLength = this.inputText.Length;
			}

			// inputText has trailing blanks trimmed, so only up to the last digit counts toward
			// MaxLength or maskLength.
			bool currentLengthAllowsTyping = true;
			if (this.mask == null)
			{
				if (currentLength >= this.MaxLength)
				{
					currentLengthAllowsTyping = false;
				}
			}
			else
			{
				if (currentLength >= this.maskLength)
				{
					currentLengthAllowsTyping = false;
				}
			}

			if (currentLengthAllowsTyping)
			{
				if ((e.KeyChar >= 'a' && e.KeyChar <= 'f')
					||
					(e.KeyChar >= 'A' && e.KeyChar <= 'F')
					||
					(e.KeyChar >= '0' && e.KeyChar <= '9'))
				{
					this.ProcessKey(e.KeyChar);
				}
			}

			// Every key press is marked handled, so the edit control never inserts characters
			// itself; accepted digits go through ProcessKey.
			e.Handled = true;
			base.OnKeyPress(e);
		}

		public override bool PreProcessMessage(ref Message msg)
		{
			// Backspace and Delete are taken here, before the edit control gets WM_KEYDOWN, and
			// returning true stops its own handling.
			if (msg.Msg == Win32.WM_KEYDOWN)
			{
				switch(((Keys)(int)msg.WParam))
				{
					case Keys.Back:
						this.ProcessBackspace();
						return true;
					case Keys.Delete:
						this.ProcessDelete();
						return true;
				}
			}
			
			return base.PreProcessMessage(ref msg);
		}

		private void ProcessBackspace()
		{
			Selection sel = this.GetSelectionInValue();
			StringBuilder sb = new StringBuilder(this.PaddedInputText);
			// With no selection, the slot before the caret is removed and the caret steps back; at
			// 0 nothing changes. A selection is removed and the caret collapses onto Start.
			if (sel.IsEmpty)
			{
				if (sel.Start != 0)
				{
					sb.Remove(sel.Start - 1, 1);
					sel.Start--;
					sel.End--;
				}
			} 
			else 
			{
				sb.Remove(sel.Begin, sel.Length);
				sel.End = sel.Start;
			}

			this.PaddedInputText = sb.ToString();
			this.SetSelectionInValue(sel);
		}

		private void ProcessDelete()
		{
			Selection sel = this.GetSelectionInValue();
			StringBuilder sb = new StringBuilder(this.PaddedInputText);
			if (sel.IsEmpty)
			{
				if (sel.Start < sb.Length)
				{
					sb.Remove(sel.Start, 1);
				}
			} 
			else 
			{
				sb.Remove(sel.Begin, sel.Length);
				sel.End = sel.Start;
			}

			this.PaddedInputText = sb.ToString();
			this.SetSelectionInValue(sel);
		}

		private void ProcessKey(char c)
		{
			Selection sel = this.GetSelectionInValue();
			StringBuilder sb = new StringBuilder(this.PaddedInputText);
			if (sel.IsEmpty)
			{
				switch (this.CharacterCasing)
				{
					case CharacterCasing.Normal:
						break;
					case CharacterCasing.Lower:
						c = CultureInfo.InvariantCulture.TextInfo.ToLower(c);
						break;
					case CharacterCasing.Upper:
						c = CultureInfo.InvariantCulture.TextInfo.ToUpper(c);
						break;
				}

				// Inserting shifts later slots right; with "12" in four slots and the caret at 1,
				// typing 'a' gives "1a2" after trailing blanks are trimmed.
				sb.Insert(sel.Start, c);
				sel.Start++;
				sel.End++;
			}
			else
			{
				sb.Remove(sel.Begin, sel.Length);
				sb.Insert(sel.Begin, c);				
				sel.Start = sel.Begin;
				sel.Start++;
				sel.End = sel.Start;
			}

			this.PaddedInputText = sb.ToString();
			this.SetSelectionInValue(sel);
		}

		private Selection GetSelectionInValue(Selection selInText)
		{
			return new Selection(
				this.GetPositionInValue(selInText.Start),
				this.GetPositionInValue(selInText.End));
		}

		/// <summary>
		/// Counts the '#' before the text position; in "##-##" text position 3 gives value position
		/// 2.
		/// </summary>
		private int GetPositionInValue(int posInText)
		{
			if (this.mask == null)
			{
				return posInText;
			}
			else
			{
				int posInValue = 0;
				for (int i=0; i<this.mask.Length && i<posInText; i++)
				{
					if (this.mask[i] == '#') posInValue++;
				}
				return posInValue;
			}
		}

		private Selection GetSelectionInText(Selection selInValue)
		{
			return new Selection(
				this.GetPositionInText(selInValue.Start), 
				this.GetPositionInText(selInValue.End));
		}

		/// <summary>
		/// Finds the posInValue-th slot, then skips literals to the next '#', so value position 2
		/// in "##-##" gives text position 3.
		/// </summary>
		private int GetPositionInText(int posInValue)
		{
			if (this.mask == null)
			{
				return posInValue;
			}
			else
			{
				int count = 0;
				int i;
				for (i = 0; 
					 i < this.mask.Length && count < posInValue; 
					 i++)
				{
					if (this.mask[i] == '#') count++;
				}

				for (; i < this.mask.Length && this.mask[i] != '#'; i++);

				return i;
			}
		}

		/// <summary>
		/// Takes one character per '#' from the displayed text, turning prompt characters back into
		/// spaces and dropping literals.
		/// </summary>
		private string GetValue(string text)
		{
			if (text == null) 
			{
				text = "";
			}

			if (this.mask == null) 
			{
				return text;
			}

			StringBuilder sb = new StringBuilder(this.mask.Length);
			for (int i=0; i<this.mask.Length && i<text.Length; i++) 
			{
				if (this.mask[i] == '#') 
				{
					if (text[i] != this.maskChar)
					{
						sb.Append(text[i]);
					}
					else
					{
						sb.Append(' ');
					}
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Copies literals from the mask and fills each slot from the value in turn, using the
		/// prompt or a space for blank or missing characters; "1a" in "##-##" with prompt '_' gives
		/// "1a-__".
		/// </summary>
		private string GetText(string value, 
							   bool prompt) 
		{
			if (value == null) 
			{
				value = "";
			}

			if (this.mask == null) 
			{
				return value;
			}

			StringBuilder sb = new StringBuilder(this.mask.Length);
			int pos = 0;
			for (int i=0; i<this.mask.Length; i++) 
			{
				if (this.mask[i] == '#') 
				{
					if (pos < value.Length) 
					{
						if (value[pos] != ' ') 
						{
							sb.Append(value[pos]);
						} 
						else if (prompt)
						{
							sb.Append(this.maskChar);
						}
						else
						{
							sb.Append(' ');
						}
					} 
					else if (prompt)
					{
						sb.Append(this.maskChar);
					}
					else 
					{
						sb.Append(' ');
					}
					pos++;
				} 
				else 
				{
					sb.Append(this.mask[i]);
				}
			}
			return sb.ToString();
		}

		private Selection GetSelection()
		{
			Selection sel;
			Win32.SendMessage(this.Handle, 
				Win32.EM_GETSEL,
				out sel.Start,
				out sel.End);
			return sel;
		}

		private Selection GetSelectionInValue()
		{
			return this.GetSelectionInValue(this.GetSelection());
		}

		private void SetSelectionInValue(Selection sel)
		{
			sel = this.GetSelectionInText(sel);
			Win32.SendMessage(this.Handle, 
				Win32.EM_SETSEL,
				sel.Start,
				sel.End);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			if (this.hidePromptOnLeave) 
			{
				base.Text = this.GetText(this.inputText,true);
			}

			base.OnGotFocus(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (this.hidePromptOnLeave) 
			{
				base.Text = this.GetText(this.inputText, false);
			}

			base.OnLostFocus(e);
		}

		/// <summary>
		/// Clipboard and clear messages act on the value, never on the mask literals; copy and cut
		/// put the whole value on the clipboard.
		/// </summary>
		protected override void WndProc (ref Message m)
		{
			switch (m.Msg) 
			{
				case Win32.WM_COPY:
					this.WmCopy();
					return;
				case Win32.WM_CUT:
					this.WmCut();
					return;
				case Win32.WM_PASTE: 
					this.WmPaste();
					return;
				case Win32.WM_CLEAR:
					this.InputText = null;
					return;
			}
				
			base.WndProc(ref m);
		}

		private void WmCopy()
		{
			string text = this.inputText;
			Clipboard.SetDataObject(new DataObject(DataFormats.Text, text));
		}

		private void WmCut()
		{
			string text = this.inputText;
			this.ProcessDelete();
			Clipboard.SetDataObject(new DataObject(DataFormats.Text, text));
		}

		private void WmPaste()
		{
			IDataObject dataObject = Clipboard.GetDataObject();
			if (dataObject != null) 
			{
				string text = (string)dataObject.GetData(DataFormats.Text);
				if (text != null)
				{
					// A single character that is not a hex digit, whitespace included, rejects the
					// whole pasted text.
					for (int i=0; i<text.Length; i++) 
					{
						char c = text[i];
						if (!((c >= 'a' && c <= 'f')
							||
							(c >= 'A' && c <= 'F')
							||
							(c >= '0' && c <= '9')))
						{
							return;
						}
					}

					switch (this.CharacterCasing)
					{
						case CharacterCasing.Normal:
							break;
						case CharacterCasing.Lower:
							text = CultureInfo.InvariantCulture.TextInfo.ToLower(text);
							break;
						case CharacterCasing.Upper:
							text = CultureInfo.InvariantCulture.TextInfo.ToUpper(text);
							break;
					}

					Selection sel = this.GetSelectionInValue();
					StringBuilder builder = new StringBuilder(this.PaddedInputText);
					if (!sel.IsEmpty)
					{
						builder.Remove(sel.Begin, sel.Length);
					}
					// Any selection is removed, the text is inserted and the result cut to the
					// slot count; "abc" pasted at 1 into four slots holding "12" gives "1abc".
					builder.Insert(sel.Start, text);

					int maxLength;
					if (this.mask != null)
					{
						maxLength = this.maskLength;
					}
					else
					{
						maxLength = this.MaxLength;
					}

					if (builder.Length > maxLength)
					{
						builder.Remove(maxLength, builder.Length - maxLength);
					}

					this.PaddedInputText = builder.ToString();

					sel.Start += text.Length;
					sel.End = sel.Start;
					this.SetSelectionInValue(sel);
				}
			}
		}

		/// <summary>
		/// Start and End may come in either order; Begin and Length give the lower bound and span
		/// either way.
		/// </summary>
		private struct Selection
		{
			public int Start;
			public int End;

			public Selection(int start, int end)
			{
				this.Start = start;
				this.End = end;
			}

			public bool IsEmpty
			{
				get
				{
					return (this.Start == this.End);
				}
			}

			public int Begin
			{
				get
				{
					if (this.Start > this.End)
					{
						return this.End;
					}
					else
					{
						return this.Start;
					}
				}
			}

			public int Length
			{
				get
				{
					return Math.Abs(this.End - this.Start);
				}
			}
		}
	}
}
