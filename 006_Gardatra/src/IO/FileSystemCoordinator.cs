using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using Gardatra.Binary;

namespace Gardatra.IO
{
	/// <summary>
	/// Groups file system changes into nested transactions backed by a journal at "transaction.log"
	/// under repositoryPath. Each changed path is written to the journal, and backed up where
	/// needed, before the change is made, so a later rollback or a restart can undo it.
	/// </summary>
	public class FileSystemCoordinator : IDisposable, ITransactionProvider
	{
		private string repositoryPath;
		private int transactionCount;
		private FileStream stream;
		private BinaryWriter writer;
		/// <summary>
		/// Keys are paths compared without case, each mapped to the id that names its backup under
		/// repositoryPath. The same path in different case counts as one item.
		/// </summary>
		private Hashtable loggedItems = new Hashtable( CaseInsensitiveHashCodeProvider.DefaultInvariant, CaseInsensitiveComparer.DefaultInvariant );

		public FileSystemCoordinator( string repositoryPath )
		{
			this.repositoryPath = repositoryPath;

			// An existing journal may hold the entries of an interrupted transaction, and Load
			// rolls those back.
			if( File.Exists( TransactionLogPath ) )
				Load();
			else
				Initialize();
		}

		private static readonly Version version = new Version( 1, 0 );
		private static readonly byte[] header = Encoding.ASCII.GetBytes( "FSTL" );

		public void Dispose()
		{
			if( stream != null ) {
				stream.Close();
				stream = null;
				// The writer shares the stream that was closed just above.
				writer.Close();
				writer = null;
			}
		}


		#region Normal use

		/// <summary>
		/// Creates a folder.
		/// </summary>
		/// <param name="folderPath">Full path of the folder.</param>
		public void CreateFolder( string folderPath )
		{
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( Folder.Exists( folderPath ) )
				throw new InvalidOperationException( "The folder does already exist" );

			//we actually enforce path to be slash terminated, but the caller might have forgotten it so do it for him
			if( !folderPath.EndsWith( "\\" ) )
				folderPath += "\\";

			// No backup is taken. On rollback the folder is deleted because it has no copy.
			if( !Contains( folderPath ) )
				LogItem( folderPath );

			Directory.CreateDirectory( folderPath );
		}

		public void CopyFolder( string sourceFolderPath, string targetFolderPath )
		{
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( !Folder.Exists( sourceFolderPath ) )
				throw new FileNotFoundException( "The source folder does not exist", sourceFolderPath );

			if( Folder.Exists( targetFolderPath ) )
				throw new InvalidOperationException( "The target folder does already exist" );

			//we actually enforce path to be slash terminated, but the caller might have forgotten it so do it for him
			if( !sourceFolderPath.EndsWith( "\\" ) )
				sourceFolderPath += "\\";
			if( !targetFolderPath.EndsWith( "\\" ) )
				targetFolderPath += "\\";

			if( !Contains( targetFolderPath ) )
				LogItem( targetFolderPath );

			Folder.Copy( sourceFolderPath, targetFolderPath, false );
		}

		/// <summary>
		/// Renames a folder.
		/// </summary>
		public void RenameFolder( string sourceFolderPath, string targetFolderPath )
		{
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( !Folder.Exists( sourceFolderPath ) )
				throw new FileNotFoundException( "The source folder does not exist", sourceFolderPath );

			if( Folder.Exists( targetFolderPath ) )
				throw new InvalidOperationException( "The target folder does already exist" );

			//we actually enforce path to be slash terminated, but the caller might have forgotten it so do it for him
			if( !sourceFolderPath.EndsWith( "\\" ) )
				sourceFolderPath += "\\";
			if( !targetFolderPath.EndsWith( "\\" ) )
				targetFolderPath += "\\";

			// The folder's contents are copied into its backup, and the backups of already logged
			// children are moved inside it.
			if( !Contains( sourceFolderPath ) ) {
				Guid itemId = LogItem( sourceFolderPath );
				string logPath = GetLogPath( itemId );

				Folder.Copy( sourceFolderPath, logPath, true );
				MoveChildrenItems( sourceFolderPath, logPath );
			}

			if( !Contains( targetFolderPath ) )
				LogItem( targetFolderPath );

			// Directory.Move cannot cross volumes, so a copy then delete is used there instead.
			if( string.Compare( File.GetVolumePath( sourceFolderPath ), File.GetVolumePath( targetFolderPath ), true, CultureInfo.InvariantCulture ) == 0 ) {
				Directory.Move( sourceFolderPath, targetFolderPath );
			} else {
				Folder.Copy( sourceFolderPath, targetFolderPath, false );
				Folder.DeleteRecursive( sourceFolderPath );
			}
		}

		/// <summary>
		/// Removes the specified folder.
		/// </summary>
		public void DeleteFolder( string folderPath )
		{
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( !Folder.Exists( folderPath ) )
				throw new FileNotFoundException( "The folder does not exist", folderPath );

			if( !folderPath.EndsWith( "\\" ) )
				folderPath += "\\";

			if( !Contains( folderPath ) ) {
				Guid itemId = LogItem( folderPath );
				string logPath = GetLogPath( itemId );

				Folder.Copy( folderPath, logPath, true );
				MoveChildrenItems( folderPath, logPath );
			}

			Folder.DeleteRecursive( folderPath );
		}

		/// <summary>
		/// Creates a new file.
		/// </summary>
		/// <param name="filePath">Full path of the file to create</param>
		/// <returns>The opened file</returns>
		public FileStream CreateFile( string filePath )
		{
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( File.Exists( filePath ) )
				throw new InvalidOperationException( "The file does already exist" );

			if( !loggedItems.Contains( filePath ) )
				LogItem( filePath );

			return new FileStream( filePath, FileMode.CreateNew, FileAccess.ReadWrite );
		}

		/// <summary>
		/// Opens an existing file.
		/// </summary>
		/// <param name="filePath">Full path of the file to open.</param>
		/// <param name="access">File opening mode</param>
		/// <returns>The opened file</returns>
		public FileStream OpenFile( string filePath, FileAccess access )
		{
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( !File.Exists( filePath ) )
				throw new FileNotFoundException( "The file does not exist", filePath );

			// Read-only opens change nothing, so they are neither logged nor backed up.
			if( access != FileAccess.Read && !loggedItems.Contains( filePath ) ) {
				Guid itemId = LogItem( filePath );
				File.Copy( filePath, GetLogPath( itemId ), true, false );
			}

			return new FileStream( filePath, FileMode.Open, access );
		}

		/// <summary>
		/// Copies a file.
		/// </summary>
		/// <param name="sourceFilePath">The source file path.</param>
		/// <param name="targetFilePath">The target file path.</param>
		public void CopyFile( string sourceFilePath, string targetFilePath ) {
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( !File.Exists( sourceFilePath ) )
				throw new FileNotFoundException( "The source file does not exist", sourceFilePath );

			if( File.Exists( targetFilePath ) )
				throw new InvalidOperationException( "The target file does already exist" );

			if( !loggedItems.Contains( targetFilePath ) )
				LogItem( targetFilePath );

			File.Copy( sourceFilePath, targetFilePath, false, false );
		}

		/// <summary>
		/// Renames a file.
		/// </summary>
		/// <param name="sourceFilePath">The source file path.</param>
		/// <param name="targetFilePath">The target file path.</param>
		public void RenameFile( string sourceFilePath, string targetFilePath )
		{
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( !File.Exists( sourceFilePath ) )
				throw new FileNotFoundException( "The source file does not exist", sourceFilePath );

			if( File.Exists( targetFilePath ) )
				throw new InvalidOperationException( "The target file does already exist" );

			if( !loggedItems.Contains( sourceFilePath ) ) {
				Guid itemId = LogItem( sourceFilePath );
				File.Copy( sourceFilePath, GetLogPath( itemId ), true, false );
			}

			if( !loggedItems.Contains( targetFilePath ) )
				LogItem( targetFilePath );

			// File.Move cannot cross volumes, so a copy then delete is used there instead.
			if( string.Compare( File.GetVolumePath( sourceFilePath ), File.GetVolumePath( targetFilePath ), true, CultureInfo.InvariantCulture ) == 0 ) {
				System.IO.File.Move( sourceFilePath, targetFilePath );
			} else {
				File.Copy( sourceFilePath, targetFilePath, false, false );
				File.Delete( sourceFilePath, true );
			}
		}

		/// <summary>
		/// Deletes a file.
		/// </summary>
		/// <param name="filePath">Full path of the file to delete</param>
		public void DeleteFile( string filePath ) {
			if( transactionCount == 0 )
				throw new InvalidOperationException( "There is currently no opened transaction" );

			if( !File.Exists( filePath ) )
				throw new FileNotFoundException( "The file does not exist", filePath );

			if( !Contains( filePath ) ) {
				Guid itemId = LogItem( filePath );
				File.Copy( filePath, GetLogPath( itemId ), true, false );
			}

			File.Delete( filePath, true );
		}

		#endregion

		#region Transactions management

		/// <summary>
		/// Start a transaction.
		/// </summary>
		/// <remarks>All calls to this method must have a matching call to either <see cref="CommitTransaction" /> or <see cref="RollbackTransaction" />.</remarks>
		public void BeginTransaction()
		{
			// Only the outermost Begin resets the journal and writes its 8-byte header: 4 header
			// bytes plus two ushorts. Nested calls just raise the count.
			if( transactionCount++ == 0 ) {
				stream.SetLength( 0 );
				writer.Write( header );
				writer.Write( (ushort)version.Major );
				writer.Write( (ushort)version.Minor );
				writer.Flush();
			}
		}

		/// <summary>
		/// Commit the current transaction.
		/// </summary>
		public void CommitTransaction()
		{
			// The journal is truncated before the backups are deleted. A stop part way through
			// then leaves stray backups but never a rollback of committed changes.
			if( --transactionCount == 0 ) {
				stream.SetLength( 0 );
				stream.Flush();

				// A backup that cannot be deleted is skipped so the remaining ones are still
				// cleared.
				foreach( DictionaryEntry item in loggedItems ) {
					try {
						string path = GetLogPath( (Guid)item.Value );

						if( File.Exists( path ) )
							File.Delete( path, true );
						else if( Directory.Exists( path ) )
							Folder.DeleteRecursive( path );
					} catch {}
				}
				loggedItems.Clear();
			}
		}

		/// <summary>
		/// Rolls the transaction back.
		/// </summary>
		public void RollbackTransaction()
		{
			// Only the outermost rollback restores anything. Inner calls just lower the count.
			if( --transactionCount == 0 ) {
				//Reverts changes to the file system
				foreach( DictionaryEntry item in loggedItems ) {
					try {
						string copyPath = GetLogPath( (Guid)item.Value );
						string originalPath = item.Key as string;

						// An item is treated as a file if either its backup or its current path is
						// a file. Otherwise both are checked again as folders.
						bool isCopyFile = File.Exists( copyPath );
						bool isOriginalPathFile = File.Exists( originalPath );

						bool isFile = isCopyFile || isOriginalPathFile;

						if( !isFile ) {
							isCopyFile = Directory.Exists( copyPath );
							isOriginalPathFile = Directory.Exists( originalPath );
						}

						// Whatever is now at the path is removed first, then the backup is copied
						// back. An item created in the transaction has no backup, so it is only
						// removed.
						if( isFile ) {
							if( isOriginalPathFile )
								File.Delete( originalPath, true );
							if( isCopyFile ) {
								File.Copy( copyPath, originalPath, true, false );
								File.Delete( copyPath, true );
							}
						} else {
							if( isOriginalPathFile )
								Folder.DeleteRecursive( originalPath );
							if( isCopyFile ) {
								Folder.Copy( copyPath, originalPath );
								Folder.DeleteRecursive( copyPath );
							}
						}
					} catch {}
				}

				loggedItems.Clear();
				// The journal is cleared only after restoring, so a stop during rollback makes the
				// next start repeat it.
				stream.SetLength( 0 );
				stream.Flush();
			}
		}

		public bool IsInTransaction
		{
			get { return transactionCount != 0; }
		}

		#endregion

		#region Utilities

		/// <summary>
		/// Moves the logged children items of a folder to a new location.
		/// This function should only be invoked when the parent folder is removed.
		/// </summary>
		/// <param name="folderPath">The parent folder path that is no longer accessible</param>
		/// <param name="targetFolderPath">The new parent folder path</param>
		private void MoveChildrenItems( string folderPath, string targetFolderPath )
		{
			StringCollection updatedItems = new StringCollection();

			foreach( DictionaryEntry item in loggedItems ) {
				string path = (string)item.Key;
				Guid itemId = (Guid)item.Value;

				// This is a case-insensitive prefix match on the folder path. The trailing
				// backslash added by callers keeps "C:\a\" from matching "C:\ab".
				if( path.Length > folderPath.Length && string.Compare( folderPath, 0, path, 0, folderPath.Length, true, CultureInfo.InvariantCulture ) == 0 ) {
					updatedItems.Add( path );

					//find the item in the binary log and invalidate it
					stream.Position = 8; //this is the file data beginning
					BinaryReader reader = new BinaryReader( stream );
					while( stream.Position != stream.Length ) {
						// The child's id is overwritten with Guid.Empty so Load skips it. Its
						// backup now lives inside the parent's backup and comes back when the
						// parent is restored. Jumping to the end stops the scan.
						if( GuidUtility.Equals( new Guid( reader.ReadBytes( 16 ) ), itemId ) ) {
							stream.Position -= 16;
							writer.Write( Guid.Empty.ToByteArray() );
							stream.Position = stream.Length;
						} else {
							reader.ReadString();
						}
					}

					string logFolderPath = GetLogPath( itemId );
					// For example, the folder "C:\a\" with the logged child "C:\a\b.txt" gives the
					// new backup location targetFolderPath + "b.txt".
					string newLogPath = Path.Combine( targetFolderPath, path.Substring( folderPath.Length ) );

					//remove the destination if needs be then move the logged copy to its new position
					if( File.Exists( newLogPath ) || Folder.Exists( newLogPath ) )
						Folder.DeleteRecursive( newLogPath );
					if( File.Exists( logFolderPath ) || Folder.Exists( logFolderPath ) )
						Directory.Move( logFolderPath, newLogPath );
				}
			}

			foreach( string updatedPath in updatedItems )
				loggedItems.Remove( updatedPath );
		}

		/// <summary>
		/// Walks up through the parent folders. A path under a folder that is already logged is
		/// covered by that folder's backup, so it needs no entry of its own.
		/// </summary>
		private bool Contains( string path )
		{
			while( path != null ) {
				if( loggedItems.Contains( path ) || loggedItems.Contains( path + "\\" ) )
					return true;

				path = Path.GetDirectoryName( path );
			}

			return false;
		}

		private Guid LogItem( string path )
		{
			Guid itemId = Guid.NewGuid();

			// The entry is flushed to disk before the caller touches the file system, so a stop at
			// any later point still leaves a record to roll back.
			writer.Write( itemId.ToByteArray() );
			writer.Write( path );
			writer.Flush();

			// Throws if the path is already a key, which is why callers check first.
			loggedItems.Add( path, itemId );

			return itemId;
		}

		private void Initialize()
		{
			Directory.CreateDirectory( repositoryPath );

			stream = new FileStream( TransactionLogPath, FileMode.OpenOrCreate, FileAccess.ReadWrite );
			writer = new BinaryWriter( stream );
		}

		private string TransactionLogPath
		{
			get { return Path.Combine( repositoryPath, "transaction.log" ); }
		}

		private void Load()
		{
			stream = new FileStream( TransactionLogPath, FileMode.Open, FileAccess.ReadWrite );
			writer = new BinaryWriter( stream );

			BinaryReader reader = new BinaryReader( stream );

			bool forceFileRecreate = false;
			try {
				//check the validity of the header
				byte[] headerCheck = new byte[4];
				// A short read, a wrong header or a different version means the journal cannot be
				// trusted. It is then emptied without any rollback.
				if( reader.Read( headerCheck, 0, 4 ) != headerCheck.Length || !BinaryUtility.BufferEquals( headerCheck, header ) )
					forceFileRecreate = true;
				else {
					int major = reader.ReadUInt16();
					int minor = reader.ReadUInt16();
					if( version != new Version( major, minor ) )
						forceFileRecreate = true;
				}
			} catch {
				forceFileRecreate = true;
			}

			if( forceFileRecreate ) {
				transactionCount = 0;
				stream.SetLength( 0 );

				//there is nothing to do here, so it is clean
				return;
			}

			// A truncated last entry ends the read. Entries read before it are still rolled back.
			while( stream.Position != stream.Length ) {
				try 
				{
					Guid itemId = new Guid( reader.ReadBytes( 16 ) );
					string path = reader.ReadString();

					//an all blank index meens the item has been safely saved and is no longer of interest
					if( itemId != Guid.Empty )
						loggedItems.Add( path, itemId );
				} 
				catch 
				{
					//We should never get an exception here, but if we do, stop reading and rollback
					break;
				}
			}

			if( loggedItems.Count != 0 ) {
				// The count is set to 1 so the single RollbackTransaction call reaches zero and
				// restores the entries.
				transactionCount = 1;
				RollbackTransaction();
			}
		}

		private string GetLogPath( Guid itemId )
		{
			// The "N" format gives 32 hex digits with no separators, so the name is valid as a
			// file or folder name.
			return Path.Combine( repositoryPath, itemId.ToString( "N" ) );
		}

 		#endregion
	}
}
