/*
 * Runs a chat window with one contact: each incoming instant message and each message sent from
 * here is added to a ChatHistory object and appended to a read-only rich-text history box, after
 * the constructor has replayed the stored items in gray. The constructor reads the Enter-key style
 * and date format from settings, fills the header and subscribes to the contact's InstantMessage
 * event, which Dispose removes again. Show restores the bounds saved under the contact's user id,
 * the move and size overrides track the normal-state bounds, and OnClosed writes them back. With
 * KeyPreview set, the key overrides route Enter to send or newline, Page keys to the history, and
 * Ctrl+Backspace/Delete to word deletion built on RemoveWord and RemoveReturn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Gardatra.Net;
using Gardatra.Windows.Forms;
using AlmeLor.Client.Forms;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Client.Forms
{
  /// <summary>
  /// Contact chat window.
  /// </summary>
  public class ContactChatForm : Form
  {
    /// <summary>
    /// History for this chat window.
    /// </summary>
    private AlmeLor.Data.ChatHistory history;

    /// <summary>
    /// Normal size window bounds.
    /// </summary>
    private Rectangle normalSizeBounds = Rectangle.Empty;

    #region Components

    private System.Windows.Forms.ToolTip toolTip;
    /// <summary>
    /// Flashes the window until it is activated; Flash starts it when a message window opens
    /// minimized or unfocused.
    /// </summary>
    private Gardatra.Windows.Forms.WindowFlasher windowFlasher;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonSend;
    private System.Windows.Forms.Panel panelHistory;
    /// <summary>
    /// Compose box; its text is what SendMessage sends, and UpdateStatus disables it while the
    /// contact is offline.
    /// </summary>
    private System.Windows.Forms.TextBox textMessage;
    private System.Windows.Forms.Splitter splitter;
    /// <summary>
    /// Read-only history display that WriteToWindow appends to; its key events are forwarded to the
    /// compose box.
    /// </summary>
    private System.Windows.Forms.RichTextBox textHistory;
    private Gardatra.Windows.Forms.TasksHeaderControl header;
    private System.Windows.Forms.ContextMenu contextMenu;
    private Gardatra.Windows.Forms.BitmapMenuExtender bitmapMenuExtender;
    private System.Windows.Forms.MenuItem historyMenu;
    private System.Windows.Forms.MenuItem blankMenu;
    private System.Windows.Forms.MenuItem copyMenu;
    private System.Windows.Forms.Button buttonHelp;
    /// <summary>
    /// Container for the tooltip, flasher and menu extender, disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion

    /// <summary>
    /// Boolean value indicating whether to use ICQ style key handling.
    /// </summary>
    private bool icqStyle = true;

    /// <summary>
    /// Date format for history items with font colors.
    /// </summary>
    private string dateFormat = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="ContactChatForm"/> class.
    /// </summary>
    /// <param name="contact">Contact.</param>
    public ContactChatForm(Contact contact)
    {
      // Initialize components
      InitializeComponent();

      // Get ICQ style
      Settings settings = Settings.Handler;
      // When true, Ctrl+Enter sends and plain Enter inserts a line break; when false the roles are
      // swapped (see OnKeyPress).
      this.icqStyle = settings.GetBoolValue("ContactChatIcqStyle");
      // An empty format means WriteToWindow writes no timestamp before each entry.
      this.dateFormat = settings["ContactChatDateFormat"];

      // Create chat history
      this.history = new AlmeLor.Data.ChatHistory(contact, 1024);

      // Set up header colors
      this.header.BackColor = UIColors.HeaderLeft;
      // The header draws a gradient from BackColor on the left to GradientBackColor on the right.
      this.header.GradientBackColor = UIColors.HeaderRight;

      // Set user icon
      Image image = contact.GetUserIcon();
      // Contacts without their own icon get the generic contact header image from the main form.
      if (image != null)
      {
        this.header.Image = image;
      }
      else
      {
        this.header.Image = EntryPoint.MainForm.GetHeaderImage(HeaderImage.Contact);
      }

      // Set header fields
      this.header.Title = ContactListHelper.GetAuthorDisplayName(contact);
      // Sets the header description, title and compose-box state from the contact's current online
      // state.
      this.UpdateStatus();

      // Write chat history
      foreach (AlmeLor.Data.ChatHistoryItem chatHistoryItem in this.history.Items)
      {
        // Stored items are written with fromHistory set, so they appear entirely in gray, unlike
        // messages of this session.
        this.WriteToWindow(chatHistoryItem, true);
      }

      // Register for when a new messages arrives
      contact.InstantMessage += new InstantMessageEventHandler(Contact_InstantMessage);
    }

    /// <summary>
    /// Disposes unmanaged resources.
    /// </summary>
    /// <param name="disposing">true to release managed resources.</param>
    protected override void Dispose(bool disposing)
    {
      // Unsubscribing keeps the contact from holding this closed form through its event; a new
      // delegate for the same method and target removes the one added in the constructor.
      if (disposing)
      {
        // Unregister for instant messages
        this.history.Contact.InstantMessage -= new InstantMessageEventHandler(Contact_InstantMessage);

        // Dispose components
        if (this.components != null)
          this.components.Dispose();
      }

      // Call base dispose
      base.Dispose(disposing);
    }

    /// <summary>
    /// Gets the contact.
    /// </summary>
    public Contact Contact
    {
      get
      {
        // The contact is held only through the history object, so it is available as soon as the
        // constructor has created the history.
        return this.history.Contact;
      }
    }

    /// <summary>
    /// Activates the dialog.
    /// </summary>
    public void Activate()
    {
      // A hidden window is shown minimized so it does not take focus from the user, and then
      // flashed to draw attention.
      if (this.Visible == false)
      {
        this.WindowState = FormWindowState.Minimized;
        this.Visible = true;
        this.Flash();
      }
      else
      {
        // Flash if not focused
        if (this.Focused == false)
          this.Flash();
      }
    }

    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <returns>Dialog result.</returns>
    public DialogResult Show()
    {
      // Always returns DialogResult.None; the window is modeless.
      return this.Show(true);
    }

    /// <summary>
    /// Shows the dialog.
    /// </summary>
    /// <param name="activate">Window is to be activated.</param>
    /// <returns>Dialog result.</returns>
    public DialogResult Show(bool activate)
    {
      // Show the window; the position and state below follow once Show has scaled the form to its font
      base.Show();

      // Show window at previous position if any
      this.normalSizeBounds = this.Bounds;
      // Start from the current bounds so the ref argument keeps a usable value when no saved
      // position exists.
      bool maximized = false;
      // GetWindow returns true only when a position was saved for this contact's user id, filling
      // both ref arguments.
      if (Settings.Handler.GetWindow(this.history.Contact.UserId, ref this.normalSizeBounds, ref maximized) == true)
      {
        // Set bounds / size
        if (LightweightShell.ValidateRectangle(this.normalSizeBounds))
        {
          // Manual start position is needed, or the form's configured StartPosition could override
          // the restored bounds.
          this.StartPosition = FormStartPosition.Manual;
          this.Bounds = this.normalSizeBounds;
        }

        // Maximize
        if (maximized)
          this.WindowState = FormWindowState.Maximized;
      }

      // Check if to activate
      if (activate == false)
        this.WindowState = FormWindowState.Minimized;

      // Update status
      this.UpdateStatus();

      // Set focus
      this.textMessage.Focus();

      // Flash
      if (activate == false)
        this.BeginInvoke(new AlmeLor.Data.VoidDelegate(this.Flash));

      // End
      return DialogResult.None;
    }

    /// <summary>
    /// Makes the contact window flash.
    /// </summary>
    private void Flash()
    {
      FlashOperation flash = FlashOperation.StartUntilActivation;
      this.windowFlasher.Start(flash);
    }

    #region Action methods

    /// <summary>
    /// Updates the status part of the window.
    /// </summary>
    public void UpdateStatus()
    {
      // Online: typing allowed and plain display name as title; offline: compose box disabled and
      // title built from the offline format string.
      if (this.history.Contact.IsOnline)
      {
        // Set header states
        this.header.Description = Messages.Message[ResContactChat.ContactOnline];

        // Set window states
        this.textMessage.Enabled = true;
        this.Text = this.history.Contact.DisplayName;
        // Refocus the compose box only if the form itself held focus, so a status change does not
        // steal focus from the user.
        if (this.Focused)
          this.textMessage.Focus();
      }
      else
      {
        // Set header states
        this.header.Description = Messages.Message[ResContactChat.ContactOffline];

        // Set window states
        this.textMessage.Enabled = false;
        this.Text = string.Format(
          CultureInfo.CurrentUICulture,
          Messages.Message[ResContactChat.OfflineFormat], 
          this.history.Contact.DisplayName);
        // The compose box has just been disabled, so focus goes to the cancel button instead.
        if (this.Focused)
          this.buttonCancel.Focus();
      }
    }

    #endregion

    #region Event handlers

    /// <summary>
    /// Called when the window is moved.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnMove(EventArgs e)
    {
      // Execute base method
      if (this.history != null && this.WindowState == FormWindowState.Normal)
        this.normalSizeBounds = this.Bounds;
      // history is null while InitializeComponent sets size and location, which raises these
      // events before the constructor assigns it; only Normal-state bounds are kept so a maximized
      // or minimized close still saves the restore rectangle.
      base.OnMove(e);
    }

    /// <summary>
    /// Called when the window size is changed.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnSizeChanged(EventArgs e)
    {
      // Execute base method
      if (this.history != null && this.WindowState == FormWindowState.Normal)
        this.normalSizeBounds = this.Bounds;
      // Same rule as OnMove: record only Normal-state bounds, and skip calls made before history
      // exists.
      base.OnSizeChanged(e);
    }

    /// <summary>
    /// Called when the component is closed.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnClosed(System.EventArgs e)
    {
      // Persist position
      if (this.history != null && this.normalSizeBounds != Rectangle.Empty)
        Settings.Handler.SetWindow(
          this.history.Contact.UserId, 
          this.normalSizeBounds, 
          this.WindowState == FormWindowState.Maximized);

      // Base method
      base.OnClosed (e);
    }

    #region Key and character handling for textMessage and textHistory

    /// <summary>
    /// Called when a key is pressed.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
      // Handle help keys
      if (e.KeyCode == Keys.F1)
      {
        // F1 opens the help topic; the form also handles HelpRequested with the same ShowHelp.
        this.ShowHelp();
        e.Handled = true;
      }

      // See if to handle the key
      // - History
      else if (e.KeyCode == Keys.PageDown)
      {
        // KeyPreview lets the form scroll the history by page even while the compose box has
        // focus.
        AlmeLor.Client.Controls.Scroller.Scroll(this.textHistory, AlmeLor.Client.Controls.ScrollPosition.PageDown);
        e.Handled = true;
      }
      else if (e.KeyCode == Keys.PageUp)
      {
        AlmeLor.Client.Controls.Scroller.Scroll(this.textHistory, AlmeLor.Client.Controls.ScrollPosition.PageUp);
        e.Handled = true;
      }
      // - Control
      else if (e.Control && e.Shift == false && e.Alt == false)
      {
        // Ctrl+Backspace: cut the text before the caret (dropping any selection) and remove the
        // word that ends there.
        if (e.KeyCode == Keys.Back)
        {
          string first = this.textMessage.Text.Substring(0, this.textMessage.SelectionStart);
          string last = this.textMessage.Text.Substring(this.textMessage.SelectionStart + this.textMessage.SelectionLength);
          // A true result means whitespace precedes the removed word, so a second call removes
          // that whitespace too; e.g. "see you" becomes "see " then "see".
          if (RemoveWord(ref first, false))
            RemoveWord(ref first, false); // Remove trailing space
          // Rebuild the text without the selection, then put the caret where the removed text
          // began.
          this.textMessage.Text = first + last;
          this.textMessage.SelectionStart = first.Length;
          this.textMessage.SelectionLength = 0;
          this.textMessage.ScrollToCaret();
          e.Handled = true;
        }
        else if (e.KeyCode == Keys.Delete)
        {
          // Ctrl+Delete mirrors Ctrl+Backspace on the text after the caret, removing the next word
          // and then the whitespace after it.
          string first = this.textMessage.Text.Substring(0, this.textMessage.SelectionStart);
          string last = this.textMessage.Text.Substring(this.textMessage.SelectionStart + this.textMessage.SelectionLength);
          // e.g. "you there" after the caret becomes " there", then "there".
          if (RemoveWord(ref last, true))
            RemoveWord(ref last, true); // Remove trailing space
          this.textMessage.Text = first + last;
          this.textMessage.SelectionStart = first.Length;
          this.textMessage.SelectionLength = 0;
          this.textMessage.ScrollToCaret();
          e.Handled = true;
        }
        else if (e.KeyCode == Keys.H)
          this.history.Open();
      }

      // Base method
      base.OnKeyDown (e);
    }

    /// <summary>
    /// Called when a character is typed.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      // Handle return
      if (e.KeyChar == '\r' || e.KeyChar == '\n')
      {
        // Check for control key
        bool controlActive = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
        // Named as in the code; true means send. With icqStyle true only Ctrl+Enter sends, with
        // icqStyle false only plain Enter sends.
        bool shiftActive = controlActive == this.icqStyle;

        // Check if send or new line
        if (shiftActive)
        {
          // Send the message
          this.SendMessage();
        }
        else
        {
          // Insert CRLF in place of the selection instead of letting the control handle Enter,
          // since the key is marked handled below.
          string first = this.textMessage.Text.Substring(0, this.textMessage.SelectionStart);
          string last = this.textMessage.Text.Substring(this.textMessage.SelectionStart + this.textMessage.SelectionLength);
          this.textMessage.Text = first + "\r\n" + last;
          // The caret goes just after the inserted line break: total length minus the length of
          // the text that follows it.
          this.textMessage.SelectionStart = this.textMessage.Text.Length - last.Length;
        }
        this.textMessage.ScrollToCaret();
        // Marked handled so the Enter character is not also inserted by the control.
        e.Handled = true;
      }
      // Handle <Control>back, <Control>del
      else if (e.KeyChar == (char) 0x7f)
      {
        // Do nothing, but ignore so text wont be entered
        e.Handled = true;
      }

      // Base method
      base.OnKeyPress (e);
    }

    #endregion

    #region Common action methods

    /// <summary>
    /// Sends the message and clear it from the message area.
    /// </summary>
    private void SendMessage()
    {
      // Get message
      string message = this.textMessage.Text;
      // Empty text sends nothing and adds nothing to the history.
      if (message.Length == 0)
        return;

      // Send message if online
      bool success = false;
      // Offline contacts are not messaged; the text is still recorded as not sent.
      if (this.history.Contact.IsOnline)
      {
        try
        {
          // Any exception from sending is swallowed and leaves success false, which WriteToWindow
          // shows as a red "not sent" entry.
          this.history.Contact.SendInstantMessage(message);
          success = true;
        }
        catch
        {
          // Not sent
        }
      }

      // Add it to messages and write chat window
      AlmeLor.Data.ChatHistoryItem chatHistoryItem = new AlmeLor.Data.ChatHistoryItem(this.history.User, DateTime.Now, success, message);
      // Saved with the local user as author and the send result, so failed messages stay marked in
      // the history as well.
      this.history.Add(chatHistoryItem);
      this.WriteToWindow(chatHistoryItem, false);

      // Remove from edit box
      this.textMessage.Clear();
    }

    /// <summary>
    /// Indicates whether the character is a white character.
    /// </summary>
    /// <param name="character">Character.</param>
    /// <returns><c>true</c> if the character is; <c>false</c> otherwise.</returns>
    private static bool IsSpace(char character)
    {
      // Whitespace other than CR and LF, so line breaks form their own deletion unit in
      // RemoveWord.
      return char.IsWhiteSpace(character) &&
        character != '\r' && character != '\n';
    }

    /// <summary>
    /// Indicates whether the character is a return.
    /// </summary>
    /// <param name="character">Character.</param>
    /// <returns><c>true</c> if the character is; <c>false</c> otherwise.</returns>
    private static bool IsReturn(char character)
    {
      // Both CR and LF count as a return, so either half of a CRLF pair is recognised.
      return (character == '\r' || character == '\n');
    }

    /// <summary>
    /// Removes a <c>CRLF</c> from the input.
    /// </summary>
    /// <param name="fromStart"><c>true</c> if the type is to occur from the beginning; <c>false</c> otherwise.</param>
    /// <returns>Input with <c>CRLF</c> removed.</returns>
    private static string RemoveReturn(string input, bool fromStart)
    {
      // From start
      if (fromStart == true)
      {
        // Handle <= 2 chars
        if (input.Length >= 2)
        {
          // From the start, a CRLF or LFCR pair is dropped as one unit, and otherwise a single
          // leading CR or LF.
          if ((input[0] == '\r' && input[1] == '\n') || 
              (input[0] == '\n' && input[1] == '\r'))
            return input.Substring(2);
          else if (input[0] == '\r' || input[0] == '\n')
            return input.Substring(1);
        }
        else if (input.Length == 1)
        {
          // A single-character input gives an empty string.
          if (input[0] == '\r' || input[0] == '\n')
            return string.Empty;
          else
            return string.Empty;
        }
        return string.Empty;
      }
      // To end
      else
      {
        // Handle <= 2 chars
        int length = input.Length - 1;
        // length is the last index, so length >= 1 means at least two characters.
        if (length >= 1)
        {
          // From the end, a trailing CRLF or LFCR pair is dropped as one unit, or else a single
          // trailing CR or LF; e.g. "ab\r\n" becomes "ab".
          if ((input[length] == '\r' && input[length - 1] == '\n') ||
            (input[length] == '\n' && input[length - 1] == '\r'))
            return input.Substring(0, length - 1);
          else if (input[length] == '\r' || input[length] == '\n')
            return input.Substring(0, length);
        }
        else if (length == 0)
        {
          // A single character is removed only if it is a return; otherwise the input is returned
          // unchanged.
          if (input[0] == '\r' || input[0] == '\n')
            return string.Empty;
          else
            return input;
        }
      }
    // Return original input
    return input;
  }

    /// <summary>
    /// Removes a word from the phrase and returns <c>true</c>
    /// if the word was followed by a whitespace.
    /// </summary>
    /// <param name="phrase">Phrase without the word that was removed.</param>
    /// <param name="fromStart">Indicator of whether to search from the start.</param>
    /// <returns>
    /// <c>true</c> if a whitespace followed the removed word and 
    /// should thus be removed if Control-BS/Delete; <c>false</c>
    /// otherwise.
    /// </returns>
    private static bool RemoveWord(ref string phrase, bool fromStart)
    {
      // Initialize
      string returnValue = phrase;
      // The result tells the caller whether one more call should remove the separating whitespace
      // or line break.
      bool whiteSpace = false;

      // Remove
      int length = phrase.Length;
      // Empty input stays empty and returns false.
      if (length > 0)
      {
        // From start
        if (fromStart == true)
        {
          // White space / returns
          if (IsSpace(returnValue[0]))
          {
            // A run of spaces is one unit; true is returned if something other than a return
            // follows, so Ctrl+Delete then also removes the next word.
            while (returnValue.Length > 0 && IsSpace(returnValue[0]))
              returnValue = returnValue.Substring(1);
            whiteSpace = (returnValue.Length > 0) && !IsReturn(returnValue[0]);
          }
          // Return
          else if (IsReturn(returnValue[0]))
          {
            // A return is removed on its own, with no follow-up removal.
            returnValue = RemoveReturn(returnValue, fromStart);
            whiteSpace = false;
          }
          // Characters
          else if (char.IsLetterOrDigit(returnValue[0]))
          {
            // Letters and digits are removed as one run; e.g. "word, next" becomes ", next",
            // returning false because a comma follows.
            while (returnValue.Length > 0 && char.IsLetterOrDigit(returnValue[0]))
              returnValue = returnValue.Substring(1);
            whiteSpace = (returnValue.Length > 0) && 
              (IsSpace(returnValue[0]) || IsReturn(returnValue[0]));
          }
          // Punctuation and language-dependant symbols
          else
          {
            // Any other characters (punctuation, symbols) are removed as one run, ending at
            // whitespace, a return, or a letter or digit.
            while (returnValue.Length > 0 && !IsSpace(returnValue[0]) && !IsReturn(returnValue[0]) && !char.IsLetterOrDigit(returnValue[0]))
              returnValue = returnValue.Substring(1);
            whiteSpace = (returnValue.Length > 0) && 
              (IsSpace(returnValue[0]) || IsReturn(returnValue[0]));
          }
        }
        // To end
        else
        {
          // White space
          int position = returnValue.Length - 1;
          // From the end, position always indexes the current last character; Substring(0,
          // position--) drops that character and moves position to the new last one.
          if (IsSpace(returnValue[position]))
          {
            // When the string becomes empty, position is -1, but the Length checks short-circuit
            // before it is used.
            while (returnValue.Length > 0 && IsSpace(returnValue[position]))
              returnValue = returnValue.Substring(0, position--);
            // e.g. "hi   " becomes "hi", returning true, so Ctrl+Backspace then also removes "hi".
            whiteSpace = (returnValue.Length > 0) && !IsReturn(returnValue[position]);
          }
          // Return
          else if (IsReturn(returnValue[position]))
          {
            returnValue = RemoveReturn(returnValue, fromStart);
            whiteSpace = false;
          }
          // Characters
          else if (char.IsLetterOrDigit(returnValue[position]))
          {
            // e.g. "say hello" becomes "say ", returning true because a space now ends the string.
            while (returnValue.Length > 0 && char.IsLetterOrDigit(returnValue[position]))
              returnValue = returnValue.Substring(0, position--);
            whiteSpace = (returnValue.Length > 0) && 
              (IsSpace(returnValue[position]) || IsReturn(returnValue[position]));
          }
          // Punctuation and language-dependant symbols
          else
          {
            // Punctuation and symbols at the end are removed as one run; e.g. "ok?!" becomes "ok",
            // returning false.
            while (returnValue.Length > 0 && !IsSpace(returnValue[position]) && !IsReturn(returnValue[position]) && !char.IsLetterOrDigit(returnValue[position]))
              returnValue = returnValue.Substring(0, position--);
            whiteSpace = (returnValue.Length > 0) && 
              (IsSpace(returnValue[position]) || IsReturn(returnValue[position]));
          }
        }
      }

      // End
      phrase = returnValue;
      // The phrase is replaced only here, after the whole removal is done.
      return whiteSpace;
    }

    /// <summary>
    /// Writes a message to the window.
    /// </summary>
    /// <param name="item">History item.</param>
    /// <param name="fromHistory">Message is from chat history.</param>
    private void WriteToWindow(AlmeLor.Data.ChatHistoryItem item, bool fromHistory)
    {
      // Set focus
      this.textHistory.Focus();

      // Write date if any
      string date;
      // Each piece is appended by selecting an empty range at the end and replacing it, so each
      // can get its own color; a hanging indent of 20 lines up wrapped lines.
      if (this.dateFormat.Length > 0)
      {
        date = string.Empty;
        try
        {
          // An invalid format string is caught and leaves date empty, so the entry is written
          // without a timestamp instead of failing.
          date = item.Date.ToString(this.dateFormat, CultureInfo.CurrentUICulture);
        }
        catch
        {
        }
        if (date.Length > 0)
        {
          this.textHistory.Select(this.textHistory.TextLength, 0);
          this.textHistory.SelectionHangingIndent = 20;
          this.textHistory.SelectionColor = Color.Gray;
          this.textHistory.SelectedText = date + " ";
        }
      }

      // Write author
      this.textHistory.Select(this.textHistory.TextLength, 0);
      this.textHistory.SelectionHangingIndent = 20;
      // Replayed items are all gray; in this session messages from others are red and the user's
      // own are blue.
      if (fromHistory)
        this.textHistory.SelectionColor = Color.Gray;
      else
      {
        if (item.Author.IsCurrentUser == false)
          this.textHistory.SelectionColor = Color.Red;
        else
          this.textHistory.SelectionColor = Color.Blue;
      }
      // The resulting line reads, for example, "12:05 Name: text" with format "HH:mm", or "Name -
      // (not sent text): text" for a failed send.
      this.textHistory.SelectedText = item.Author.DisplayName;

      // Write not sent string
      if (item.Success == false)
      {
        this.textHistory.Select(this.textHistory.TextLength, 0);
        this.textHistory.SelectionHangingIndent = 20;
        // The not-sent marker is red unless the item is replayed from history.
        if (fromHistory)
          this.textHistory.SelectionColor = Color.Gray;
        else
          this.textHistory.SelectionColor = Color.Red;
        this.textHistory.SelectedText = string.Format(
          CultureInfo.CurrentUICulture,
          " - {0}", 
          Messages.Message[ResContactChat.NotSent]);
      }

      // Write message
      this.textHistory.Select(this.textHistory.TextLength, 0);
      this.textHistory.SelectionHangingIndent = 20;
      if (fromHistory)
        this.textHistory.SelectionColor = Color.Gray;
      else if (item.Success == false)
        this.textHistory.SelectionColor = Color.Red;
      else
        this.textHistory.SelectionColor = Color.Black;
      // Leading and trailing CR/LF are trimmed so each entry ends with exactly one line break.
      this.textHistory.SelectedText = string.Format(
        CultureInfo.CurrentUICulture,
        ": {0}\n", 
        item.Message.Trim(new char[] {'\r', '\n'}));

      // Place message cursor at the end
      if (this.textMessage.Focused == false)
        this.textMessage.Focus();
      // Focus returns to the compose box with the caret at the end, so typing continues after each
      // new entry.
      this.textMessage.SelectionStart = this.textMessage.Text.Length;
    }

    /// <summary>
    /// Displays help.
    /// </summary>
    private void ShowHelp()
    {
      try
      {
        // Errors from opening the browser are ignored, so a failed help launch does not break the
        // window.
        Gardatra.Net.WebBrowser.Launch(HelpHelper.GetHelpUrl(HelpTopic.SendMessage));
      }
      catch
      {
      }
    }

    /// <summary>
    /// Called when help is requested.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void ContactChatForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
    {
      this.ShowHelp();
      // Marking it handled stops the request from reaching a parent's help handling.
      e.Handled = true;
	  }

    /// <summary>
    /// Called when the send button is clicked.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void buttonSend_Click(object sender, System.EventArgs e)
    {
      // Same path as the send key in OnKeyPress.
      this.SendMessage();
    }

    /// <summary>
    /// Called when a link is clicked.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void textHistory_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
    {
      try
      {
        // A link text that is not a valid URI throws in the Uri constructor; the error is
        // swallowed.
        Gardatra.Net.WebBrowser.Launch(new System.Uri(e.LinkText));
      }
      catch
      {
      }
    }

    /// <summary>
    /// Called when the cancel button is clicked.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void buttonCancel_Click(object sender, System.EventArgs e)
    {
      // Closing is deferred through the message queue so the form is not closed inside its own
      // click handler.
      this.BeginInvoke(new AlmeLor.Data.VoidDelegate(this.Close));
    }

    /// <summary>
    /// Called when the help button is clicked.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void buttonHelp_Click(object sender, System.EventArgs e)
    {
      this.ShowHelp();
    }

    /// <summary>
    /// Called when a key is pressed in the RTF control.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void textHistory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Set focus to text box and let it handle keys
      this.textMessage.Focus();
      // Keys typed while the history has focus are handled as if typed in the compose box.
      this.OnKeyDown(e);
    }

    /// <summary>
    /// Called when a key is typed in the RTF control.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void textHistory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Set focus to text box and let it handle keys
      this.textMessage.Focus();
      // Characters the key-press handling did not consume are inserted into the compose box at its
      // caret, replacing any selection, since the read-only history cannot take them.
      this.OnKeyPress(e);
      if (e.Handled == false)
      {
        string first = this.textMessage.Text.Substring(0, this.textMessage.SelectionStart);
        string last = this.textMessage.Text.Substring(this.textMessage.SelectionStart + this.textMessage.SelectionLength);
        first += e.KeyChar;
        this.textMessage.Text = first + last;
        this.textMessage.SelectionStart = first.Length;
        this.textMessage.SelectionLength = 0;
        e.Handled = true;
      }
    }

    /// <summary>
    /// Called when an instant message has arrived.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void Contact_InstantMessage(object sender, InstantMessageEventArgs e)
    {
      // Incoming messages are always recorded as successful, with the contact as author, and
      // written in red.
      AlmeLor.Data.ChatHistoryItem chatHistoryItem = new AlmeLor.Data.ChatHistoryItem(this.history.Contact, DateTime.Now, true, e.Text);
      this.history.Add(chatHistoryItem);
      this.WriteToWindow(chatHistoryItem, false);
    }

    /// <summary>
    /// Called when the context menu is popped up.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void contextMenu_Popup(object sender, System.EventArgs e)
    {
      // Set history state
      this.historyMenu.Enabled = this.history.HasHistory;

      // Set copy state
      this.copyMenu.Enabled = (this.textHistory.SelectedText != null && this.textHistory.SelectedText.Length != 0);
    }

    /// <summary>
    /// Called when the history menu is clicked.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void historyMenu_Click(object sender, System.EventArgs e)
    {
      // Same action as the Ctrl+H shortcut in OnKeyDown.
      this.history.Open();
    }

    /// <summary>
    /// Called when the copy menu is clicked.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event arguments.</param>
    private void copyMenu_Click(object sender, System.EventArgs e)
    {
      // Both plain text and RTF are put on the clipboard, so pasting keeps the colors where the
      // target accepts RTF.
      DataObject dataObject = new DataObject();
      dataObject.SetData(DataFormats.Text, this.textHistory.SelectedText);
      dataObject.SetData(DataFormats.Rtf, this.textHistory.SelectedRtf);
      try
      {
        // Passing true keeps the data on the clipboard after the application exits; failures such
        // as a clipboard held by another program are ignored.
        Clipboard.SetDataObject(dataObject, true);
      }
      catch
      {
      }
    }

    #endregion

    #endregion

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ContactChatForm));
      this.buttonCancel = new System.Windows.Forms.Button();
      this.buttonSend = new System.Windows.Forms.Button();
      this.panelHistory = new System.Windows.Forms.Panel();
      this.textHistory = new System.Windows.Forms.RichTextBox();
      this.contextMenu = new System.Windows.Forms.ContextMenu();
      this.historyMenu = new System.Windows.Forms.MenuItem();
      this.blankMenu = new System.Windows.Forms.MenuItem();
      this.copyMenu = new System.Windows.Forms.MenuItem();
      this.splitter = new System.Windows.Forms.Splitter();
      this.textMessage = new System.Windows.Forms.TextBox();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.buttonHelp = new System.Windows.Forms.Button();
      this.header = new Gardatra.Windows.Forms.TasksHeaderControl();
      this.windowFlasher = new Gardatra.Windows.Forms.WindowFlasher(this.components);
      this.bitmapMenuExtender = new Gardatra.Windows.Forms.BitmapMenuExtender(this.components);
      this.panelHistory.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonCancel
      // 
      this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
      this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
      this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
      this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
      this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
      this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
      this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
      this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
      this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
      this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
      this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
      this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
      this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
      this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
      this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
      this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
      this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
      this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
      this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
      // 
      // buttonSend
      // 
      this.buttonSend.AccessibleDescription = resources.GetString("buttonSend.AccessibleDescription");
      this.buttonSend.AccessibleName = resources.GetString("buttonSend.AccessibleName");
      this.buttonSend.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSend.Anchor")));
      this.buttonSend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSend.BackgroundImage")));
      this.buttonSend.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSend.Dock")));
      this.buttonSend.Enabled = ((bool)(resources.GetObject("buttonSend.Enabled")));
      this.buttonSend.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSend.FlatStyle")));
      this.buttonSend.Font = ((System.Drawing.Font)(resources.GetObject("buttonSend.Font")));
      this.buttonSend.Image = ((System.Drawing.Image)(resources.GetObject("buttonSend.Image")));
      this.buttonSend.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSend.ImageAlign")));
      this.buttonSend.ImageIndex = ((int)(resources.GetObject("buttonSend.ImageIndex")));
      this.buttonSend.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSend.ImeMode")));
      this.buttonSend.Location = ((System.Drawing.Point)(resources.GetObject("buttonSend.Location")));
      this.buttonSend.Name = "buttonSend";
      this.buttonSend.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSend.RightToLeft")));
      this.buttonSend.Size = ((System.Drawing.Size)(resources.GetObject("buttonSend.Size")));
      this.buttonSend.TabIndex = ((int)(resources.GetObject("buttonSend.TabIndex")));
      this.buttonSend.Text = resources.GetString("buttonSend.Text");
      this.buttonSend.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSend.TextAlign")));
      this.toolTip.SetToolTip(this.buttonSend, resources.GetString("buttonSend.ToolTip"));
      this.buttonSend.Visible = ((bool)(resources.GetObject("buttonSend.Visible")));
      this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
      // 
      // panelHistory
      // 
      this.panelHistory.AccessibleDescription = resources.GetString("panelHistory.AccessibleDescription");
      this.panelHistory.AccessibleName = resources.GetString("panelHistory.AccessibleName");
      this.panelHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelHistory.Anchor")));
      this.panelHistory.AutoScroll = ((bool)(resources.GetObject("panelHistory.AutoScroll")));
      this.panelHistory.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelHistory.AutoScrollMargin")));
      this.panelHistory.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelHistory.AutoScrollMinSize")));
      this.panelHistory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelHistory.BackgroundImage")));
      this.panelHistory.Controls.Add(this.textHistory);
      this.panelHistory.Controls.Add(this.splitter);
      this.panelHistory.Controls.Add(this.textMessage);
      this.panelHistory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelHistory.Dock")));
      this.panelHistory.Enabled = ((bool)(resources.GetObject("panelHistory.Enabled")));
      this.panelHistory.Font = ((System.Drawing.Font)(resources.GetObject("panelHistory.Font")));
      this.panelHistory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelHistory.ImeMode")));
      this.panelHistory.Location = ((System.Drawing.Point)(resources.GetObject("panelHistory.Location")));
      this.panelHistory.Name = "panelHistory";
      this.panelHistory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelHistory.RightToLeft")));
      this.panelHistory.Size = ((System.Drawing.Size)(resources.GetObject("panelHistory.Size")));
      this.panelHistory.TabIndex = ((int)(resources.GetObject("panelHistory.TabIndex")));
      this.panelHistory.Text = resources.GetString("panelHistory.Text");
      this.toolTip.SetToolTip(this.panelHistory, resources.GetString("panelHistory.ToolTip"));
      this.panelHistory.Visible = ((bool)(resources.GetObject("panelHistory.Visible")));
      // 
      // textHistory
      // 
      this.textHistory.AccessibleDescription = resources.GetString("textHistory.AccessibleDescription");
      this.textHistory.AccessibleName = resources.GetString("textHistory.AccessibleName");
      this.textHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textHistory.Anchor")));
      this.textHistory.AutoSize = ((bool)(resources.GetObject("textHistory.AutoSize")));
      this.textHistory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textHistory.BackgroundImage")));
      this.textHistory.BulletIndent = ((int)(resources.GetObject("textHistory.BulletIndent")));
      this.textHistory.ContextMenu = this.contextMenu;
      this.textHistory.Cursor = System.Windows.Forms.Cursors.Arrow;
      this.textHistory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textHistory.Dock")));
      this.textHistory.Enabled = ((bool)(resources.GetObject("textHistory.Enabled")));
      this.textHistory.Font = ((System.Drawing.Font)(resources.GetObject("textHistory.Font")));
      this.textHistory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textHistory.ImeMode")));
      this.textHistory.Location = ((System.Drawing.Point)(resources.GetObject("textHistory.Location")));
      this.textHistory.MaxLength = ((int)(resources.GetObject("textHistory.MaxLength")));
      this.textHistory.Multiline = ((bool)(resources.GetObject("textHistory.Multiline")));
      this.textHistory.Name = "textHistory";
      this.textHistory.ReadOnly = true;
      this.textHistory.RightMargin = ((int)(resources.GetObject("textHistory.RightMargin")));
      this.textHistory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textHistory.RightToLeft")));
      this.textHistory.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("textHistory.ScrollBars")));
      this.textHistory.Size = ((System.Drawing.Size)(resources.GetObject("textHistory.Size")));
      this.textHistory.TabIndex = ((int)(resources.GetObject("textHistory.TabIndex")));
      this.textHistory.Text = resources.GetString("textHistory.Text");
      this.toolTip.SetToolTip(this.textHistory, resources.GetString("textHistory.ToolTip"));
      this.textHistory.Visible = ((bool)(resources.GetObject("textHistory.Visible")));
      this.textHistory.WordWrap = ((bool)(resources.GetObject("textHistory.WordWrap")));
      this.textHistory.ZoomFactor = ((float)(resources.GetObject("textHistory.ZoomFactor")));
      this.textHistory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textHistory_KeyDown);
      this.textHistory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textHistory_KeyPress);
      this.textHistory.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.textHistory_LinkClicked);
      // 
      // contextMenu
      // 
      this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 this.historyMenu,
                                                                                 this.blankMenu,
                                                                                 this.copyMenu});
      this.contextMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu.RightToLeft")));
      this.contextMenu.Popup += new System.EventHandler(this.contextMenu_Popup);
      // 
      // bitmapMenuExtender
      // 
      this.bitmapMenuExtender.SetBitmap(this.historyMenu, ((System.Drawing.Bitmap)(null)));
      // 
      // historyMenu
      // 
      this.historyMenu.Enabled = ((bool)(resources.GetObject("historyMenu.Enabled")));
      this.historyMenu.Index = 0;
      this.historyMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("historyMenu.Shortcut")));
      this.historyMenu.ShowShortcut = ((bool)(resources.GetObject("historyMenu.ShowShortcut")));
      this.historyMenu.Text = resources.GetString("historyMenu.Text");
      this.historyMenu.Visible = ((bool)(resources.GetObject("historyMenu.Visible")));
      this.historyMenu.Click += new System.EventHandler(this.historyMenu_Click);
      // 
      // blankMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.blankMenu, ((System.Drawing.Bitmap)(null)));
      this.blankMenu.Enabled = ((bool)(resources.GetObject("blankMenu.Enabled")));
      this.blankMenu.Index = 1;
      this.blankMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("blankMenu.Shortcut")));
      this.blankMenu.ShowShortcut = ((bool)(resources.GetObject("blankMenu.ShowShortcut")));
      this.blankMenu.Text = resources.GetString("blankMenu.Text");
      this.blankMenu.Visible = ((bool)(resources.GetObject("blankMenu.Visible")));
      // 
      // copyMenu
      // 
      this.bitmapMenuExtender.SetBitmap(this.copyMenu, ((System.Drawing.Bitmap)(null)));
      this.copyMenu.Enabled = ((bool)(resources.GetObject("copyMenu.Enabled")));
      this.copyMenu.Index = 2;
      this.copyMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("copyMenu.Shortcut")));
      this.copyMenu.ShowShortcut = ((bool)(resources.GetObject("copyMenu.ShowShortcut")));
      this.copyMenu.Text = resources.GetString("copyMenu.Text");
      this.copyMenu.Visible = ((bool)(resources.GetObject("copyMenu.Visible")));
      this.copyMenu.Click += new System.EventHandler(this.copyMenu_Click);
      // 
      // splitter
      // 
      this.splitter.AccessibleDescription = resources.GetString("splitter.AccessibleDescription");
      this.splitter.AccessibleName = resources.GetString("splitter.AccessibleName");
      this.splitter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter.Anchor")));
      this.splitter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter.BackgroundImage")));
      this.splitter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter.Dock")));
      this.splitter.Enabled = ((bool)(resources.GetObject("splitter.Enabled")));
      this.splitter.Font = ((System.Drawing.Font)(resources.GetObject("splitter.Font")));
      this.splitter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter.ImeMode")));
      this.splitter.Location = ((System.Drawing.Point)(resources.GetObject("splitter.Location")));
      this.splitter.MinExtra = ((int)(resources.GetObject("splitter.MinExtra")));
      this.splitter.MinSize = ((int)(resources.GetObject("splitter.MinSize")));
      this.splitter.Name = "splitter";
      this.splitter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter.RightToLeft")));
      this.splitter.Size = ((System.Drawing.Size)(resources.GetObject("splitter.Size")));
      this.splitter.TabIndex = ((int)(resources.GetObject("splitter.TabIndex")));
      this.splitter.TabStop = false;
      this.toolTip.SetToolTip(this.splitter, resources.GetString("splitter.ToolTip"));
      this.splitter.Visible = ((bool)(resources.GetObject("splitter.Visible")));
      // 
      // textMessage
      // 
      this.textMessage.AccessibleDescription = resources.GetString("textMessage.AccessibleDescription");
      this.textMessage.AccessibleName = resources.GetString("textMessage.AccessibleName");
      this.textMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textMessage.Anchor")));
      this.textMessage.AutoSize = ((bool)(resources.GetObject("textMessage.AutoSize")));
      this.textMessage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textMessage.BackgroundImage")));
      this.textMessage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textMessage.Dock")));
      this.textMessage.Enabled = ((bool)(resources.GetObject("textMessage.Enabled")));
      this.textMessage.Font = ((System.Drawing.Font)(resources.GetObject("textMessage.Font")));
      this.textMessage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textMessage.ImeMode")));
      this.textMessage.Location = ((System.Drawing.Point)(resources.GetObject("textMessage.Location")));
      this.textMessage.MaxLength = ((int)(resources.GetObject("textMessage.MaxLength")));
      this.textMessage.Multiline = ((bool)(resources.GetObject("textMessage.Multiline")));
      this.textMessage.Name = "textMessage";
      this.textMessage.PasswordChar = ((char)(resources.GetObject("textMessage.PasswordChar")));
      this.textMessage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textMessage.RightToLeft")));
      this.textMessage.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textMessage.ScrollBars")));
      this.textMessage.Size = ((System.Drawing.Size)(resources.GetObject("textMessage.Size")));
      this.textMessage.TabIndex = ((int)(resources.GetObject("textMessage.TabIndex")));
      this.textMessage.Text = resources.GetString("textMessage.Text");
      this.textMessage.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textMessage.TextAlign")));
      this.toolTip.SetToolTip(this.textMessage, resources.GetString("textMessage.ToolTip"));
      this.textMessage.Visible = ((bool)(resources.GetObject("textMessage.Visible")));
      this.textMessage.WordWrap = ((bool)(resources.GetObject("textMessage.WordWrap")));
      // 
      // buttonHelp
      // 
      this.buttonHelp.AccessibleDescription = resources.GetString("buttonHelp.AccessibleDescription");
      this.buttonHelp.AccessibleName = resources.GetString("buttonHelp.AccessibleName");
      this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonHelp.Anchor")));
      this.buttonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHelp.BackgroundImage")));
      this.buttonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonHelp.Dock")));
      this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
      this.buttonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonHelp.FlatStyle")));
      this.buttonHelp.Font = ((System.Drawing.Font)(resources.GetObject("buttonHelp.Font")));
      this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
      this.buttonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.ImageAlign")));
      this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
      this.buttonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonHelp.ImeMode")));
      this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonHelp.RightToLeft")));
      this.buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject("buttonHelp.Size")));
      this.buttonHelp.TabIndex = ((int)(resources.GetObject("buttonHelp.TabIndex")));
      this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
      this.buttonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.TextAlign")));
      this.toolTip.SetToolTip(this.buttonHelp, resources.GetString("buttonHelp.ToolTip"));
      this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // header
      // 
      this.header.AccessibleDescription = resources.GetString("header.AccessibleDescription");
      this.header.AccessibleName = resources.GetString("header.AccessibleName");
      this.header.ActiveLinkColor = System.Drawing.Color.Red;
      this.header.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("header.Anchor")));
      this.header.AutoScroll = ((bool)(resources.GetObject("header.AutoScroll")));
      this.header.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("header.AutoScrollMargin")));
      this.header.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("header.AutoScrollMinSize")));
      this.header.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.header.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("header.BackgroundImage")));
      this.header.BitmapMenuExtender = null;
      this.header.Description = "Contact Description";
      this.header.DetailNameColor = System.Drawing.SystemColors.WindowText;
      this.header.DisabledLinkColor = System.Drawing.Color.FromArgb(85, 85, 85);
      this.header.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("header.Dock")));
      this.header.Enabled = ((bool)(resources.GetObject("header.Enabled")));
      this.header.Font = ((System.Drawing.Font)(resources.GetObject("header.Font")));
      this.header.GradientBackColor = System.Drawing.SystemColors.ControlLightLight;
      this.header.Image = null;
      this.header.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("header.ImeMode")));
      this.header.LinkColor = System.Drawing.Color.FromArgb(0, 0, 255);
      this.header.Location = ((System.Drawing.Point)(resources.GetObject("header.Location")));
      this.header.Margins = new System.Drawing.Printing.Margins(4, 4, 4, 16);
      this.header.MaximumImageWidth = 0;
      this.header.MoreTasksMenu = null;
      this.header.Name = "header";
      this.header.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("header.RightToLeft")));
      this.header.ShowImageBorder = true;
      this.header.Size = ((System.Drawing.Size)(resources.GetObject("header.Size")));
      this.header.TabIndex = ((int)(resources.GetObject("header.TabIndex")));
      this.header.Title = "Contact Name";
      this.toolTip.SetToolTip(this.header, resources.GetString("header.ToolTip"));
      this.header.Visible = ((bool)(resources.GetObject("header.Visible")));
      this.header.VisitedLinkColor = System.Drawing.Color.FromArgb(128, 0, 128);
      // 
      // windowFlasher
      // 
      this.windowFlasher.Form = this;
      // 
      // ContactChatForm
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.CancelButton = this.buttonCancel;
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.panelHistory);
      this.Controls.Add(this.buttonSend);
      this.Controls.Add(this.buttonCancel);
      this.Controls.Add(this.header);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.KeyPreview = true;
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "ContactChatForm";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ContactChatForm_HelpRequested);
      this.panelHistory.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
