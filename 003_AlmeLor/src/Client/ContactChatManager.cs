namespace AlmeLor.Client {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using AlmeLor.Client.Forms;
    using AlmeLor.PhotoSharing.Data;

    /// <summary>
    ///   Manages <see cref="ContactChatForm" />s by tracking <see cref="Context.InstantMessage" /> events.
    /// </summary>
    public class ContactChatManager {
        /// <summary>
        /// Keyed by Contact; each value is the ContactChatForm currently open for that contact. An
        /// entry is removed when its form raises Closed, or in SetVisible when setting visibility
        /// throws.
        /// </summary>
        Hashtable contactChats;

        /// <summary>
        /// Created on first use, so every member works before Listen is called and with no chats
        /// open.
        /// </summary>
        Hashtable ContactChats {
            get {
                if (this.contactChats == null) {
                    this.contactChats = new Hashtable();
                }

                return this.contactChats;
            }
        }

        /// <summary>
        ///   Close the <see cref="ContactChatForm" /> bound to the specified <paramref name="contact" />, if any.
        /// </summary>
        public void Close(Contact contact) {
            // A Hashtable indexer returns null for a missing key, so an unknown contact leaves
            // nothing to close.
            ContactChatForm contactChat = this.ContactChats[contact] as ContactChatForm;
            if (contactChat != null) {
                try {
                    // Closing raises Closed, and contactChats_Closed then removes the entry, so
                    // this method does not touch the table itself.
                    contactChat.Close();
                } catch {
                }
            }
        }

        /// <summary>
        ///   Closes all <see cref="ContactChatForm" />s.
        /// </summary>
        public void Close() {
            // The values are copied first because each Close removes its entry through
            // contactChats_Closed, and enumerating the live table while it changes would throw.
            ArrayList list = new ArrayList(this.ContactChats.Values);
            foreach (ContactChatForm contactChat in list) {
                try {
                    contactChat.Close();
                } catch {
                }
            }
        }

        /// <summary>
        ///   Tests whether the specified <paramref name="contact" /> has an opened <see cref="ContactChatForm" />.
        /// </summary>
        public bool Contains(Contact contact) {
            return this.ContactChats.Contains(contact);
        }

        /// <summary>
        ///   Begins tracking the <see cref="Context.InstantMessage" /> event and displaying <see
        ///    cref="ContactChatForm" />s.
        /// </summary>
        public void Listen() {
            Context.Current.InstantMessage += this.Context_InstantMessage;
        }

        /// <summary>
        ///   Displays a <see cref="ContactChatForm" /> for the specified <paramref name="contact" />, activating it if <paramref name="activate" /> is <c>True</c>. If an existing <see cref="ContactChatForm" /> is already bound to the specified <paramref name="contact" />, activates it and makes it visible.
        /// </summary>
        public void Open(Contact contact, bool activate) {
            // A missing contact yields null, which takes the branch that creates a new form.
            ContactChatForm contactChat = this.ContactChats[contact] as ContactChatForm;
            if (contactChat != null) {
                contactChat.Activate();
                contactChat.Visible = true;
            } else {
                // The form is registered and its Closed handler attached before Show, so a form
                // that closes early still removes its own entry.
                using (EntryPoint.MainForm.WaitCursor) {
                    contactChat = new ContactChatForm(contact);
                    // Add throws on a duplicate key. Open checked for an existing entry first, so
                    // the key is new here.
                    this.ContactChats.Add(contact, contactChat);
                    contactChat.Closed += this.contactChats_Closed;
                }
                contactChat.Show(activate);
            }
        }

        /// <summary>
        /// Detaching the handler and removing the entry keeps the table holding only open forms, so
        /// the next Open for the contact builds a new one.
        /// </summary>
        private void contactChats_Closed(object sender, EventArgs e) {
            ContactChatForm form = (ContactChatForm)sender;
            form.Closed -= this.contactChats_Closed;
            this.ContactChats.Remove(form.Contact);
        }

        /// <summary>
        /// Chats opened by an incoming message are shown without activation (false). Errors are
        /// reported here rather than returned to the code that raised the event.
        /// </summary>
        private void Context_InstantMessage(object sender, InstantMessageEventArgs e) {
            try {
                this.Open(e.Contact, false);
            } catch (Exception ex) {
                Helpers.MainFormHelper.ReportError(ex);
            }
        }

        /// <summary>
        ///   Shows or hides all <see cref="ContactChatForm" />s.
        /// </summary>
        public void SetVisible(bool value) {
            // The copy lets the catch block remove entries during the loop.
            ArrayList list = new ArrayList(this.ContactChats.Values);
            foreach (ContactChatForm contactChat in list) {
                try {
                    contactChat.Visible = value;
                } catch {
                    // A form whose visibility cannot be set is dropped from tracking, so later
                    // Open calls build a new one.
                    this.ContactChats.Remove(contactChat.Contact);
                }
            }
        }

        /// <summary>
        ///   Stops tracking the <see cref="Context.InstantMessage" /> event.
        /// </summary>
        public void Stop() {
            Context.Current.InstantMessage -= this.Context_InstantMessage;
        }

        /// <summary>
        ///   Causes any <see cref="ContactChatForm" />s to update their display of status information.
        /// </summary>
        public void UpdateStatus() {
            // This enumerates the live table, so no chat may open or close while this loop runs.
            foreach (ContactChatForm contactChat in this.ContactChats.Values) {
                contactChat.UpdateStatus();
            }
        }

        /// <summary>
        ///   Causes any <see cref="ContactChatForm" /> bound to the specified <paramref name="contact" /> to update its display of status information.
        /// </summary>
        public void UpdateStatus(Contact contact) {
            ContactChatForm contactChat = this.ContactChats[contact] as ContactChatForm;
            if (contactChat != null) {
                contactChat.UpdateStatus();
            }
        }
    }
}
