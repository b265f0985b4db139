/*
 * Keeps the chat messages exchanged with one contact in memory and appends each one to a
 * per-contact text file in the user's application settings folder. Each entry is a header line
 * <User|Contact:yyyy/MM/dd HH.mm.ss:Success|Error> followed by the message text with angle
 * brackets escaped. The constructor can reload the last part of that file, parsing headers back
 * into ChatHistoryItem objects that ChatHistoryItemCollection exposes read-only.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using Gardatra;
using AlmeLor;
using AlmeLor.Client;
using AlmeLor.Client.Helpers;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Data
{

	public class ChatHistory
	{
		private User user;
		private Contact contact;

		public ChatHistory(Contact contact) : this(contact, 0)
		{
		}

		public ChatHistory(Contact contact, int cachedDataSize)
		{
			this.contact = contact;
			this.user    = SessionHelper.Session.User;

			// Without a file, or with a size of 0 as the one-argument constructor passes, the
			// history starts empty.
			if (!this.HasHistory || cachedDataSize == 0)
				return;

			// Don't let possible exceptions prevent chat creation;
			// just continue with no history
			try
				{this.LoadHistory(cachedDataSize);}
			catch {}
		}

		public User    User    {get{return user;}}
		public Contact Contact {get{return contact;}}

		private ChatHistoryItemCollection items = new ChatHistoryItemCollection();
		public ChatHistoryItemCollection Items  {get{return items;}}

		public bool HasHistory
			{get{return File.Exists(this.ChatFilePath);}}

		/// <summary>
		/// One file per contact, named from its UserId followed by _chat.txt.
		/// </summary>
		private string ChatFilePath
			{get{return Path.Combine(Constants.GetPath(SpecialPath.UserApplicationSettings), string.Format("{0}_chat.txt", contact.UserId));}}

		public void Add(ChatHistoryItem item)
		{
			this.items.Add(item);

			// Don't let possible exceptions prevent the chat to continue to be useful;
			// just continue with no history
			try
			{
				// Opens in append mode for each item, so entries accumulate across sessions; any
				// I/O error is swallowed after the item is already in memory.
				using (TextWriter historyFile = new StreamWriter(this.ChatFilePath, true, Encoding.Unicode))
				{
					historyFile.WriteLine(string.Format(CultureInfo.InvariantCulture, "<{0}:{1:yyyy/MM/dd HH.mm.ss}:{2}>",
						item.Author.IsCurrentUser ? "User" : "Contact",
						item.Date,
						item.Success ? "Success" : "Error"));
					// Escaping < and > keeps message text from being read back as an entry header.
					historyFile.WriteLine(item.Message.Replace("<", "&lt;").Replace(">", "&gt;"));
				}
			}
			catch
			{
			}
		}

		public void Open()
		{
			if (this.HasHistory)
				Process.Start(this.ChatFilePath);
		}

		public void Clear()
		{
			this.items.Clear();
			if (this.HasHistory)
				Gardatra.IO.File.Delete(this.ChatFilePath, true);
		}

		private void LoadHistory(int cachedDataSize)
		{
			string fileData;
			using (FileStream fs = File.Open(ChatFilePath, FileMode.Open, FileAccess.Read))
			{
				// Reads only the last cachedDataSize bytes, or the whole file if it is shorter.
				fs.Position = Math.Max(0, fs.Length - cachedDataSize);

				TextReader tr = new StreamReader(fs, Encoding.Unicode);
				fileData = tr.ReadToEnd();

				// The seek can land inside an entry, so text before the first header is dropped;
				// no header at all means nothing is loaded.
				int itemStart = fileData.IndexOf('<');
				if (itemStart < 0)
					return;
				fileData = fileData.Substring(itemStart);
			}

			while (fileData != null && fileData.Length != 0)
			{
				int itemMetaEnd = fileData.IndexOf('>');
				if (itemMetaEnd < 0)
					return;

				string itemMeta = fileData.Substring(1, itemMetaEnd - 1);

				string[] split = itemMeta.Split(':');
				// A header that does not split into exactly three fields stops loading; items
				// already parsed stay.
				if (split.Length != 3)
					return;

				IAuthor author;
				// Case-insensitive; any author tag other than User is taken as the contact.
				if (string.Compare(split[0], "User", true) == 0)
					author = user;
				else
					author = contact;

				// Restores the colons in the time so DateTime.Parse can read it with the invariant
				// culture.
				DateTime date = DateTime.Parse(split[1].Replace('.', ':'), CultureInfo.InvariantCulture);
				// Only Error marks a failure; any other status loads as a success.
				bool isFailure = string.Compare(split[2], "Error", true) == 0;

				// The message runs up to the next '<', which, since Add escapes messages, starts
				// the next header.
				int nextItemMetaStart = fileData.IndexOf('<', itemMetaEnd);
				string itemData;
				if (nextItemMetaStart < 0)
				{
					itemData = fileData.Substring(itemMetaEnd + 1);
					fileData = null;
				}
				else
				{
					itemData = fileData.Substring(itemMetaEnd + 1, nextItemMetaStart - itemMetaEnd - 1).Trim(new char[] {'\r','\n',' ','\t'});
					fileData = fileData.Substring(nextItemMetaStart);
				}

				items.Add(new ChatHistoryItem(author, date, !isFailure, itemData));
			}
		}
	}

	public class ChatHistoryItem
	{
		private IAuthor author;
		private DateTime date;
		private bool success;
		private string message;

		public ChatHistoryItem(IAuthor author, DateTime date, bool success, string message)
		{
			this.author  = author;
			this.date    = date;
			this.success = success;
			this.message = message;
		}

		public IAuthor  Author  {get{return author;}}
		public DateTime Date    {get{return date;}}
		public bool     Success {get{return success;}}
		public string   Message {get{return message;}}
	}

	public class ChatHistoryItemCollection : System.Collections.ReadOnlyCollectionBase
	{
		internal void Add(ChatHistoryItem item)
			{base.InnerList.Add(item);}

		internal void Clear()
			{base.InnerList.Clear();}

		public ChatHistoryItem this[int index]
			{get{return (ChatHistoryItem)base.InnerList[index];}}
	}
}
