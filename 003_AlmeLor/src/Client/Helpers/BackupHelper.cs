/*
 * Writes the database file, its optional log and an optional settings file into a single backup
 * file. Backup first captures the account and online state and pauses the context. It then writes
 * a header followed by each present file as a typed, length-prefixed record, and finally resumes
 * the context with the captured state. Before it is written, the copy of the settings file has its
 * two proxy password values replaced with what GetEncryptedValue returns.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Cryptography;

using Gardatra;
using Gardatra.Security.Cryptography;
using Gardatra.IO;
using Gardatra.Collections;

using AlmeLor.PhotoSharing.Data;
using AlmeLor.Configuration;
using AlmeLor.PhotoSharing.Data.Controllers;
using AlmeLor.Data;

using File = System.IO.File;

namespace AlmeLor.Client.Helpers
{
    /// <summary>
    /// These values are written as 4-byte integers ahead of each record, so their numbering is part
    /// of the file format.
    /// </summary>
    enum BackupSubFileType
    {
        Settings,
        Database,
        DatabaseLog
    }
	/// <summary>
	/// Writes the local database, its log and the settings into a single backup file.
	/// </summary>
	sealed class BackupHelper
	{
		#region " Constructors "

		BackupHelper()
		{
		}

		#endregion

		#region " Methods "

		public static string GetBackupFilePath(string path)
		{
			// The name carries the day, month, year, hour and minute from the local clock, so two
			// calls in the same minute return the same path.
			return Path.Combine(path, String.Format("AlmeLor Backup {0:dd-MM-yy (HH-mm)}.bak", DateTime.Now));
		}
		public static void Backup(string backupFileName)
		{
			AccountInfo accountInfo;
			// The account and online state are captured before pausing so that ResumeContext can
			// restore them.
			if (SessionHelper.IsSessionOpen)
			{
				accountInfo = Context.Current.Session.AccountInfo;
			}
			else
			{
				accountInfo = null;
			}
			bool isOnline = SessionHelper.IsOnline;
			//
			string databaseFilePath = Constants.DatabaseFilePath;
			if(!File.Exists(databaseFilePath))
			{
				// The database is required. The settings file and the log are counted only if they
				// exist.
				throw new FileNotFoundException();
			}
			//
			int fileCount = 1;
			bool settingsFileExists;
			{
				string settingsFilePath = Constants.GetPath(SpecialPath.LocalApplicationSettingsFile);
				// Each existing optional file adds one record. A database with both settings and a
				// log gives a count of 3.
				if(settingsFileExists = File.Exists(settingsFilePath))
				{
					fileCount++;
				}
			}
			bool databaseLogFileExists;
			{
				string databaseLogFilePath = databaseFilePath + ".log";
				if(databaseLogFileExists = File.Exists(databaseLogFilePath))
				{
					fileCount++;
				}
			}
			//
			Context.Current.Invoke(new VoidDelegate(Context.Current.PauseContext));
			//
			try
			{
				// The header is four ASCII bytes followed by three 4-byte integers in BitConverter
				// byte order: version 1, compression 0 and the record count. Records follow in the
				// order database, log, settings.
				Directory.CreateDirectory(Path.GetDirectoryName(backupFileName));
				//
				using(FileStream outputStream = new FileStream(backupFileName, FileMode.Create, FileAccess.Write))
				{
					// write header
					outputStream.Write(Encoding.ASCII.GetBytes("PVBK"), 0, 4);
					//
					// write version
					outputStream.Write(BitConverter.GetBytes((int)1), 0, 4);
					//
					// write compression (0=uncompressed)
					outputStream.Write(BitConverter.GetBytes((int)0), 0, 4);
					//
					// write sub files count
					outputStream.Write(BitConverter.GetBytes(fileCount), 0, 4);
					//
					BackupDatabase(outputStream, databaseFilePath);
                    //
                    if (databaseLogFileExists)
                    {
                        // Passes the database path, because BackupDatabaseLog appends ".log"
                        // itself.
                        BackupDatabaseLog(outputStream, databaseFilePath);
                    }
					//
					if(settingsFileExists)
					{
						BackupSettings(outputStream, Constants.GetPath(SpecialPath.LocalApplicationSettingsFile));
					}
				}
			}
			finally
			{
				// Runs even when writing fails, so the context is resumed with the captured
				// account and online state.
				Context.Current.Invoke(new AccountSessionDelegate(ResumeContext), new object[]{accountInfo, isOnline});
			}
		}
		private static void ResumeContext(AccountInfo accountInfo, bool isOnline)
		{
			Context.Current.ResumeContext(Constants.DatabaseFilePath, accountInfo, isOnline);
		}
		private static void BackupSettings(Stream outputStream, string settingsFilePath)
		{
			// Works on a temporary copy so the settings file itself is never edited.
			string temporarySettingsFilePath = Gardatra.IO.File.GetTemporaryFilePath(settingsFilePath);
			File.Copy(settingsFilePath, temporarySettingsFilePath);
			try
			{
				XmlDocument document = new XmlDocument();
				document.Load(temporarySettingsFilePath);
				//
				string password = Settings.Handler.GetEncryptedValue("ProxyPassword");
				//
				XmlAttribute passwordAttribute = document.SelectSingleNode("/settings/parameter[@name='ProxyPassword']/@value") as XmlAttribute;
				// A missing attribute is left alone. A present one receives the value from
				// GetEncryptedValue.
				if(passwordAttribute != null)
				{
					passwordAttribute.Value = password;
				}
				//
				string passwordP2P = Settings.Handler.GetEncryptedValue("P2PProxyPassword");
				//
				XmlAttribute passwordAttributeP2P = document.SelectSingleNode("/settings/parameter[@name='P2PProxyPassword']/@value") as XmlAttribute;
				if(passwordAttributeP2P != null)
				{
					passwordAttributeP2P.Value = passwordP2P;
				}
				//
				document.Save(temporarySettingsFilePath);
				//
				using(FileStream inputStream = new FileStream(temporarySettingsFilePath, FileMode.Open, FileAccess.Read))
				{
					WriteStream(outputStream, BackupSubFileType.Settings, inputStream);
				}
			}
			finally
			{
				// The temporary copy is deleted whether or not the write succeeded.
				Gardatra.IO.File.Delete(temporarySettingsFilePath, true);
			}
		}
		private static void BackupDatabase(Stream outputStream, string databaseFilePath)
		{
			using(FileStream inputStream = new FileStream(databaseFilePath, FileMode.Open, FileAccess.Read))
			{
				WriteStream(outputStream, BackupSubFileType.Database, inputStream);
			}
		}
		private static void BackupDatabaseLog(Stream outputStream, string databaseLogFilePath)
		{
			using(FileStream inputStream = new FileStream(databaseLogFilePath + ".log", FileMode.Open, FileAccess.Read))
			{
				WriteStream(outputStream, BackupSubFileType.DatabaseLog, inputStream);
			}
		}
		/// <summary>
		/// Each record is a 4-byte type, an 8-byte length, and then the content copied by
		/// StreamUtility.Copy. A 1,000-byte database therefore takes 12 record-header bytes plus
		/// its 1,000 bytes.
		/// </summary>
		private static void WriteStream(Stream outputStream, BackupSubFileType backupSubFileType, Stream fileStream)
		{
			outputStream.Write(BitConverter.GetBytes((int)backupSubFileType), 0, 4);
			outputStream.Write(BitConverter.GetBytes((long)fileStream.Length), 0, 8);
			StreamUtility.Copy(outputStream, fileStream);
		}
		#endregion
	}
}
