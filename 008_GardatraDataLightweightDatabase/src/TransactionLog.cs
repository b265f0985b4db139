/*
 * Keeps an undo log beside the database file, so a transaction's changes can be reverted, or
 * recovered after an interrupted run. The outermost BeginTransaction truncates the log and writes
 * a header. LogPage then copies each existing page into the log the first time it is touched.
 * Commit empties the log and commits queued history items. Rollback copies the saved pages back,
 * shrinks the pager to its starting page count and rolls back the history items. Open reads a
 * leftover log and marks a transaction open if valid records exist, so SetDatabase, needed before
 * use since it supplies pager and version, rolls that transaction back.
 */
namespace Gardatra.Data.LightweightDatabase
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Text;
	using Gardatra.Binary;
	using Gardatra.IO;
	using File = System.IO.File;

	internal sealed class TransactionLog : IDisposable, ITransactionProvider
	{
		/// <summary>
		/// Database file name; the log itself sits at this name with .log appended.
		/// </summary>
		private string fileName;
		private FileStream stream;
		private BinaryWriter writer;
		/// <summary>
		/// Nesting depth; only the change from 0 to 1 and back to 0 does any work.
		/// </summary>
		private int transactionCount;

		/// <summary>
		/// Four-byte ASCII signature at the start of a valid log.
		/// </summary>
		static private readonly byte[] header = Encoding.ASCII.GetBytes("COTL");
		/// <summary>
		/// Pages already saved in this transaction, so each is copied at most once and rollback
		/// knows where its copy sits.
		/// </summary>
		private Hashtable loggedPages = new Hashtable();
		/// <summary>
		/// Items from AddHistoryItem, popped last in, first out on commit or rollback.
		/// </summary>
		private Stack history = new Stack();
		private Pager pager;
		/// <summary>
		/// Page count at transaction start; pages at or past it are new, so they are not logged and
		/// SetSize drops them on rollback.
		/// </summary>
		private int pageCount;
		static private readonly Random randomizer = new Random();
		/// <summary>
		/// Random per transaction; each record ends with the page index plus this value, so a
		/// record cut short fails the check.
		/// </summary>
		private int magicNumber;
		private Version version = null;


		/// <summary>
		/// Where one page's saved copy starts in the log file.
		/// </summary>
		internal class PageLog
		{
			int pageIndex;
			long fileIndex;

			public PageLog(Page page, long fileIndex)
			{
				this.pageIndex = page.Index;
				this.fileIndex = fileIndex;
			}

			public PageLog(int pageIndex, long fileIndex)
			{
				this.pageIndex = pageIndex;
				this.fileIndex = fileIndex;
			}

			public int PageIndex { get { return pageIndex; } }
			public long FileIndex { get { return fileIndex; } }

			public override bool Equals(object obj)
			{
				// Matches a Page or another PageLog with the same page index, and GetHashCode
				// hashes by that index.
				Page page = obj as Page;
				if (page != null)
				{
					return page.Index == this.pageIndex;
				}

				return ((PageLog)obj).PageIndex == this.pageIndex;
			}

			public override int GetHashCode()
			{
				return this.pageIndex;
			}
		}

		private TransactionLog(string fileName)
		{
			this.fileName = fileName;
		}

		public void Dispose()
		{
			if (this.stream != null)
			{
				this.stream.Close();
				this.stream = null;
				this.writer.Close();
				this.writer = null;
			}
		}

		public bool IsInTransaction
		{
			get { return this.transactionCount != 0; }
		}

		static public TransactionLog Create(string fileName)
		{
			TransactionLog _log = new TransactionLog(fileName);
			_log.Initialize();
			return _log;
		}

		static public TransactionLog Open(string fileName)
		{
			TransactionLog _log = new TransactionLog(fileName);
			_log.Load();
			return _log;
		}

		public void BeginTransaction()
		{
			// Only the outermost call writes the 16-byte header: signature, version major and
			// minor as UInt16, then page count and magic number as Int32, flushed before any page
			// is logged.
			if (this.transactionCount++ == 0)
			{
				this.magicNumber = randomizer.Next();

				this.stream.SetLength(0);

				this.writer.Write(header, 0, header.Length);

				this.pageCount = this.pager.PageCount;
				this.writer.Write((UInt16)this.version.Major);
				this.writer.Write((UInt16)this.version.Minor);
				this.writer.Write((Int32)this.pageCount);
				this.writer.Write((Int32)this.magicNumber);

				this.writer.Flush();
			}
		}

		public void CommitTransaction()
		{
			// The log is emptied before the history items commit, so a crash after the truncation
			// finds nothing to undo.
			if (--this.transactionCount == 0)
			{
				this.stream.SetLength(0);
				this.stream.Flush();

				this.loggedPages.Clear();

				while (this.history.Count != 0)
				{
					IHistoryItem item = (IHistoryItem)this.history.Pop();
					item.Commit();
				}

				this.pager.ClosePages();
			}
		}

		public void RollbackTransaction()
		{
			// Inner calls only decrement. The outermost call closes pages and trims the file to
			// the saved page count. It then restores each logged page whose check value matches,
			// empties the log, and rolls back the history items.
			if (--this.transactionCount == 0)
			{
				this.pager.ClosePages();
				this.pager.SetSize(this.pageCount);

				foreach (PageLog item in this.loggedPages.Values)
				{
					// Skips the page body to read the check value after it; a copy is restored
					// only if its record was written in full.
					this.stream.Position = item.FileIndex + Pager.PageSize;

					BinaryReader reader = new BinaryReader(this.stream);
					int verificationCode = reader.ReadInt32();

					if (verificationCode == item.PageIndex + this.magicNumber)
					{
						// Returns to the body start and copies exactly PageSize bytes from the log
						// into the page.
						this.stream.Position = item.FileIndex;
						using (Page page = this.pager.InternalGetPage(item.PageIndex))
						using (Stream pageStream = page.GetStream())
						{
							StreamUtility.CopyLength(pageStream, this.stream, Pager.PageSize);
						}
					}
				}

				this.loggedPages.Clear();

				this.stream.SetLength(0);
				this.stream.Flush();

				while (this.history.Count != 0)
				{
					IHistoryItem item = (IHistoryItem)this.history.Pop();
					item.Rollback();
				}

				this.pager.ClosePages();
			}
		}

		internal void SetDatabase(Database database)
		{
			this.pager = database.Pager;

			// A log left by a different engine version is refused rather than replayed.
			if (this.version != null && this.version != database.Header.EngineVersion)
			{
				throw new NotSupportedException("Transaction log file version mismatch.");
			}

			this.version = database.Header.EngineVersion;

			// A nonzero count here comes from Load finding page records, so the interrupted
			// transaction is undone and the header is reread from the restored pages.
			if (this.transactionCount != 0)
			{
				this.RollbackTransaction();
				database.Header.Reload();
			}
		}

		internal void LogPage(Page page)
		{
			// Call this before changing a page; outside a transaction nothing is saved.
			if (this.transactionCount == 0)
			{
				return;
			}

			if (page.Index >= this.pageCount)
			{
				return;
			}

			PageLog log = (PageLog)this.loggedPages[page];
			if (log == null)
			{

				// Record layout: Int32 page index, the page's full contents, then Int32 page index
				// plus magic number.
				this.writer.Write(page.Index);
				this.writer.Flush();

				// Start of the page body; rollback seeks back to it.
				long position = this.stream.Position;
				using (Stream pageStream = page.GetStream())
				{
					StreamUtility.Copy(this.stream, pageStream);
				}

				// The body is flushed before the check value is written, so the check value
				// follows the complete body.
				this.stream.Flush();

				this.writer.Write((Int32)(page.Index + this.magicNumber));
				this.writer.Flush();

				log = new PageLog(page, position);
				this.loggedPages.Add(log, log);
			}
		}

		internal void AddHistoryItem(IHistoryItem item)
		{
			this.history.Push(item);
		}

		private void Initialize()
		{
			this.stream = File.Create(this.fileName + ".log");
			this.writer = new BinaryWriter(this.stream);
		}

		private void Load()
		{
			// Opens or creates the log; an empty, short or unrecognized file counts as no log and
			// is truncated.
			this.stream = File.Open(this.fileName + ".log", FileMode.OpenOrCreate);
			this.writer = new BinaryWriter(this.stream);

			BinaryReader reader = new BinaryReader(this.stream);

			bool flip = false;

			try
			{
				byte[] temp = new byte[4];
				if (reader.Read(temp, 0, 4) != temp.Length || !BinaryUtility.BufferEquals(temp, header))
				{
					flip = true;
				}
				else
				{
					int major = reader.ReadUInt16();
					int minor = reader.ReadUInt16();
					this.version = new Version(major, minor);
					this.pageCount = reader.ReadInt32();
					this.magicNumber = reader.ReadInt32();
				}
			}
			catch
			{
				flip = true;
			}

			if (flip)
			{
				this.transactionCount = 0;
				this.stream.SetLength(0);
				this.version = null;
			}
			else
			{
				// Reads records until end of file or a failed read. A record with a wrong check
				// value is not kept, and scanning moves on by the fixed page size.
				while (true)
				{
					try
					{
						int pageIndex = reader.ReadInt32();
						long fileIndex = this.stream.Position;

						this.stream.Seek(Pager.PageSize, SeekOrigin.Current);
						int verificationCode = reader.ReadInt32();

						if (verificationCode == pageIndex + this.magicNumber)
						{
							PageLog log = new PageLog(pageIndex, fileIndex);
							this.loggedPages.Add(log.PageIndex, log);
						}
					}
					catch
					{
						break;
					}

					if (this.stream.Position == this.stream.Length)
					{
						break;
					}
				}
			}


			// Any valid record means a transaction was cut off; a count of 1 lets SetDatabase roll
			// it back.
			if (this.loggedPages.Count != 0)
			{
				this.transactionCount = 1;
			}
		}
	}
}
