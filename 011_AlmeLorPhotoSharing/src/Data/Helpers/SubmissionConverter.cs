/*
 * Converts a batch of submissions into the destination database and moves their cached files into
 * each submission's display folder. The constructor runs first and indexes the source download
 * folder into sourceFiles. Convert then builds Submission objects through the context, converts
 * them one at a time, and reports progress. For each submission, photos, thumbnails and sources
 * are handled here, and the database writes are queued with context.BeginInvoke. Each submission's
 * queued work runs while the next submission's files are processed, and is awaited before the next
 * one is queued or at the end of Convert. Errors from each step are gathered into
 * ExceptionCollections, and each step writes a nested element to the synchronizer's convert log.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using Gardatra;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.AlmeLor;
using AlmeLor.PhotoSharing.Data.DataAccess;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Converts a model submission.
	/// <list type="bullet">
	/// <item>
	/// Converts a model submission into the destination database format
	/// </item>
	/// <item>
	/// Copies files to cache folders
	/// </item>
	/// <item>
	/// Copies thumbnails from the preview database to cache
	/// </item>
	/// </list>
	/// </summary>
	internal class SubmissionConverter
	{
		/// <summary>
		/// Scans the source download folder once and records one extension per base file name, for
		/// SourceConverter to use later. Failures are reported and logged but do not stop
		/// construction, so sourceFiles keeps whatever was gathered before the error.
		/// </summary>
		internal SubmissionConverter(Synchronizer synchronizer,
			SubmissionInfoCollection convertedSubmissionInfos,
			Hashtable submissionsPhotos, int totalSubmissionCount, SubmissionCollection addedSubmissions)
		{
			this.synchronizer=synchronizer;
			this.convertedSubmissionInfos=convertedSubmissionInfos;
			// Filled only by CreateConvertedSubmissions when Convert runs.
			this.convertedSubmissions=null;
			this.submissionsPhotos=submissionsPhotos;
			this.totalSubmissionCount=totalSubmissionCount;
			this.addedSubmissions=addedSubmissions;
			this.converter=synchronizer.Converter;
			this.context=Context.Current;
			this.pendingSyncOperationResult=null;
			// Keys are base names compared case-insensitively, so "IMG_1.JPG" and "img_1.raw"
			// share one entry.
			this.sourceFiles=new NameValueCollection(CaseInsensitiveHashCodeProvider.DefaultInvariant, CaseInsensitiveComparer.DefaultInvariant);

			synchronizer.ConvertLogBeginElement("downloads");
			try
			{
				bool downloadsExist=Folder.Exists(context.Settings.SourceDownloadPath);
				synchronizer.ConvertLogAttribute("folder", context.Settings.SourceDownloadPath);
				synchronizer.ConvertLogAttribute("exists", XmlConvert.ToString(downloadsExist));
				if (downloadsExist)
				{
					string filter="*.*";
					foreach (string filePath in Folder.GetFiles(context.Settings.SourceDownloadPath, filter,
						cInvalidFilesFilterArray))
					{
						string sourceFileName=Path.GetFileName(filePath);
						synchronizer.ConvertLogBeginElement("download");
						try
						{
							synchronizer.ConvertLogAttribute("file", sourceFileName);
							string sourceFileBaseName=Path.GetFileNameWithoutExtension(sourceFileName);
							// Only the first file seen for a base name is kept, so its extension
							// wins; later files with the same base name are logged with
							// included=false, and which one is first depends on the order
							// Folder.GetFiles returns.
							bool include=sourceFiles[sourceFileBaseName]==null;
							if (include)
								sourceFiles.Set(sourceFileBaseName, Path.GetExtension(sourceFileName));
							synchronizer.ConvertLogAttribute("included", XmlConvert.ToString(include));
						}
						finally
						{
							synchronizer.ConvertLogEndElement();
						}
					}
				}
			}
			catch (Exception exc)
			{
				synchronizer.NotifyError(exc);
				synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(false));
			}
			finally
			{
				synchronizer.ConvertLogEndElement();
			}
		}

		#region Public properties

		/// <summary>
		/// Null until the first submission is converted if null was passed to the constructor,
		/// because ConvertSubmission creates it lazily.
		/// </summary>
		internal SubmissionCollection AddedSubmissions
		{
			get { return addedSubmissions; }
		}
		#endregion

		#region Public method

		/// <summary>
		/// Failures in any step are collected rather than stopping the loop, and are reported to
		/// the synchronizer as one batch at the end.
		/// </summary>
		internal void Convert()
		{
			ExceptionCollection exceptions=new ExceptionCollection();
			try
			{
				// CreateConvertedSubmissions assigns convertedSubmissions before its loop and
				// throws only after trying every item, so the submissions it did create are still
				// converted below.
				context.Invoke(new VoidDelegate(CreateConvertedSubmissions), new object[0]);
			}
			catch (Exception exception)
			{
				exceptions.Add(exception);
			}

			synchronizer.ConvertLogBeginElement("submissions");
			try
			{
				int loaded=0;
				foreach (Submission convertedSubmission in convertedSubmissions)
				{
					try
					{
						ConvertSubmission(convertedSubmission);
						// loaded counts only submissions whose conversion returned without
						// throwing, against the totalSubmissionCount given to the constructor.
						synchronizer.NotifyAccountSynchronize(ConversionStep.Submissions, new Progress(totalSubmissionCount, ++loaded), convertedSubmission);
					}
					catch (Exception exception)
					{
						exceptions.Add(exception);
					}
				}

				try
				{
					// The finalization queued for the last submission is not awaited by
					// ConvertSubmission, so it is collected here; without this its report and
					// exceptions would never be logged.
					if (pendingSyncOperationResult!=null)
					{
						pendingSyncOperationResult.AsyncWaitHandle.WaitOne();
						SyncConvertSubmissionReport report=(SyncConvertSubmissionReport)context.EndInvoke(pendingSyncOperationResult);
						if (report!=null)
							ReportPreviousSubmission(report);
					}
				}
				catch (Exception exception)
				{
					exceptions.Add(exception);
				}

				if (exceptions.Count > 0)
					synchronizer.NotifyError(exceptions);
			}
			finally
			{
				synchronizer.ConvertLogEndElement();
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Converts a submission and all it's photo.
		/// </summary>
		/// <param name="submission">The submission to convert.</param>
		private void ConvertSubmission(Submission submission)
		{
			SyncConvertSubmissionReport convertReport=null;

			synchronizer.ConvertLogBeginElement("submission");
			try
			{
				// A null unique name aborts this submission with NoSubmissionException, which
				// Convert collects.
				UniqueName newName=converter.GetUniqueName(context.Session.User.UserId,
					submission.Author.Id, submission.SubmissionId);
				if (newName==null)
					throw new NoSubmissionException();
				synchronizer.ConvertLogAttribute("uniquename", newName.Name);

				// Gets the already converted SubmissionInfo objects
				PhotoInfoCollection photoInfos=(PhotoInfoCollection)submissionsPhotos[
					submission.SubmissionId];
				// These lists are filled by the converters below and handed to
				// SyncConvertSubmission; they are not touched here after the BeginInvoke.
				PhotoInfoCollection notConvertedPhotos=new PhotoInfoCollection();
				PhotoCollection addedPhotos=new PhotoCollection();
				ArrayList editablePhotos=new ArrayList();
				ArrayList updatedSourcePhotos=new ArrayList();

				int loaded=0;

				string targetCachedFolder=submission.DisplayFolderPath;
				if (!Folder.Exists(targetCachedFolder))
					Directory.CreateDirectory(targetCachedFolder);
				synchronizer.ConvertLogAttribute("targetfolder", targetCachedFolder);

				// The old cache folder is a sibling of the target named after the unique name. For
				// example, target "C:\Cache\Party (2)" and name "Party" give "C:\Cache\Party", so
				// moveToNewCachedFolder is true; paths differing only in case count as the same
				// folder.
				string oldCachedFolder=Path.Combine(Path.GetDirectoryName(targetCachedFolder), newName.Name);
				synchronizer.ConvertLogAttribute("sourcefolder", oldCachedFolder);
				bool moveToNewCachedFolder=string.Compare(targetCachedFolder, oldCachedFolder, true,
					CultureInfo.InvariantCulture)!=0;

				ExceptionCollection exceptions=new ExceptionCollection();
				Hashtable copiedFiles=new Hashtable();
				NameValueCollection files;
				try
				{
					// If listing fails, an empty map is used so photos can still be converted.
					files=CollectFiles(oldCachedFolder, targetCachedFolder);
					synchronizer.ConvertLogAttribute("collectfiles", XmlConvert.ToString(files.Count));
				}
				catch (Exception exception)
				{
					synchronizer.ConvertLogAttribute("collectfiles", "error");
					exceptions.Add(exception);
					files=new NameValueCollection();
				}

				synchronizer.ConvertLogBeginElement("photos");
				foreach (IPhotoInfo convertedPhotoInfo in photoInfos)
				{
					try
					{
						// Every photo converter shares the same files map and copiedFiles table
						// for this submission; a false result or an exception marks the photo as
						// not converted.
						PhotoConverter photoConverter=new PhotoConverter(synchronizer, submission,
							convertedPhotoInfo, oldCachedFolder, files, copiedFiles,
							addedPhotos);
						if (!photoConverter.Convert())
							notConvertedPhotos.Add(convertedPhotoInfo);
						if (photoConverter.Loaded)
							loaded++;
					}
					catch (Exception exception)
					{
						notConvertedPhotos.Add(convertedPhotoInfo);
						exceptions.Add(exception);
					}
				}
				synchronizer.ConvertLogEndElement();

				//Move photo thumbnail
				string thumbnailsFileName=submission.ThumbnailsPath;
				// The thumbnails file counts as one more loaded item on top of the photos, which
				// is why UpdateLoadState compares against PhotoCount + 1.
				try
				{
					if (MoveThumbnails(submission, thumbnailsFileName, oldCachedFolder, files))
						loaded++;
				}
				catch (Exception exception)
				{
					exceptions.Add(exception);
				}
				// Removed unconditionally, so the thumbnails file is never listed as a leftover
				// even when moving it failed.
				files.Remove(thumbnailsFileName);
				LogRemainingPhotos(files);

				bool deleteSourceFolderSuccess;

				// Delete the old cached folder
				if (moveToNewCachedFolder && Folder.Exists(oldCachedFolder))
				{
					// DeleteIfEmpty treats the listed system and temporary files as absent when
					// deciding whether the folder is empty.
					synchronizer.ConvertLogBeginElement("deletesourcefolder");
					try
					{
						deleteSourceFolderSuccess=Folder.DeleteIfEmpty(oldCachedFolder,
							new string[] { "thumbs.db", "desktop.ini", "*.loading", "*.thumbs" });
					}
					catch (Exception exception)
					{
						deleteSourceFolderSuccess=false;
						exceptions.Add(exception);
					}
					synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(deleteSourceFolderSuccess));
					synchronizer.ConvertLogEndElement();
				}

				// SourceConverter reads the sourceFiles index built in the constructor and fills
				// editablePhotos and updatedSourcePhotos for the database step.
				synchronizer.ConvertLogBeginElement("sources");
				foreach (IPhotoInfo convertedPhotoInfo in photoInfos)
				{
					try
					{
						SourceConverter sourceConverter=new SourceConverter(synchronizer,
							submission, convertedPhotoInfo, sourceFiles,
							editablePhotos, updatedSourcePhotos);
						sourceConverter.Convert();
					}
					catch (Exception exception)
					{
						exceptions.Add(exception);
					}
				}
				synchronizer.ConvertLogEndElement();

				// Waits for the previous submission to be finalized
				try
				{
					if (pendingSyncOperationResult!=null)
					{
						// The field is cleared before waiting, so a failing EndInvoke is not
						// awaited again by Convert. This keeps at most one finalization pending at
						// any time.
						IAsyncResult asyncResult=pendingSyncOperationResult;
						pendingSyncOperationResult=null;
						asyncResult.AsyncWaitHandle.WaitOne();
						convertReport=(SyncConvertSubmissionReport)context.EndInvoke(asyncResult);
					}
				}
				catch (Exception exception)
				{
					exceptions.Add(exception);
				}

				if (addedSubmissions==null)
					addedSubmissions=new SubmissionCollection();
				addedSubmissions.Add(submission);
				// The success flag records whether any file step failed for this submission;
				// SyncConvertSubmission stores it in the report.
				pendingSyncOperationResult=context.BeginInvoke(new SyncConvertSubmissionDelegate(
					SyncConvertSubmission), new object[]
				{
					submission,
					addedPhotos,
					notConvertedPhotos,
					IsSubmissionVisible(submission),
					editablePhotos,
					updatedSourcePhotos,
					loaded,
					exceptions.Count==0
				});

				// Thrown after queuing, so the database finalization still happens for a
				// submission whose file steps had errors.
				exceptions.ThrowIfNotEmpty();
			}
			finally
			{
				synchronizer.ConvertLogEndElement();

				// Reported outside the log element of this submission because the report belongs
				// to the previous one, also when this submission's file errors are thrown.
				if (convertReport!=null)
					ReportPreviousSubmission(convertReport);
			}
		}

		/// <summary>
		/// Logs the result of an earlier submission's database finalization and forwards any errors
		/// it collected.
		/// </summary>
		private void ReportPreviousSubmission(SyncConvertSubmissionReport previousSubmissionReport)
		{
			synchronizer.ConvertLogBeginElement("previousfinalization");
			try
			{
				synchronizer.ConvertLogAttribute("submission", previousSubmissionReport.Submission.Name);
				// The addphotos attribute is written only when adding photos failed.
				if (!previousSubmissionReport.AddPhotos)
					synchronizer.ConvertLogAttribute("addphotos", XmlConvert.ToString(false));
				synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(previousSubmissionReport.Success));
				if (previousSubmissionReport.Exceptions.Count!=0)
					synchronizer.NotifyError(previousSubmissionReport.Exceptions);
			}
			finally
			{
				synchronizer.ConvertLogEndElement();
			}
		}

		/// <summary>
		/// Keys are full paths; only the parent folder name and the file name are logged.
		/// </summary>
		private void LogRemainingPhotos(NameValueCollection files)
		{
			synchronizer.ConvertLogBeginElement("remainingfiles");
			foreach (string remainingFile in files.Keys)
			{
				synchronizer.ConvertLogBeginElement("file");
				synchronizer.ConvertLogAttribute("folder", Path.GetFileName(Path.GetDirectoryName(remainingFile)));
				synchronizer.ConvertLogAttribute("name", Path.GetFileName(remainingFile));
				synchronizer.ConvertLogEndElement();
			}
			synchronizer.ConvertLogEndElement();
		}

		/// <summary>
		/// Handles two cases. If the target thumbnails file is already listed, its date is checked
		/// and fixed. Otherwise, a ".thumbs" file in the old folder is validated and moved to the
		/// target. A thumbnails file that fails validation is deleted so it can be recreated. The
		/// method returns success &amp;&amp; loaded, which is true when no thumbnails file is found
		/// in either place.
		/// </summary>
		private bool MoveThumbnails(Submission submission, string targetThumbnailsFilePath,
			string oldSubmissionDirectory, NameValueCollection files)
		{
			synchronizer.ConvertLogBeginElement("thumbnails");
			try
			{
				synchronizer.ConvertLogAttribute("targetfile", targetThumbnailsFilePath);
				bool success=true;
				bool loaded=true;
				// The files map holds full paths from both the old and the target folder, so this
				// finds a thumbnails file already in place at the target path.
				if (files[targetThumbnailsFilePath]!=null)
				{
					// The thumbnails file was already copied by the photos
					synchronizer.ConvertLogAttribute("sourceexist", XmlConvert.ToString(false));
					try
					{
						bool fileTimeChanged;
						loaded=SubmissionHelper.FixThumbnailFileDate(submission, targetThumbnailsFilePath, out fileTimeChanged);
						if (loaded)
							synchronizer.ConvertLogAttribute("timechanged", XmlConvert.ToString(fileTimeChanged));
					}
					catch
					{
						loaded=false;
					}
					if (!loaded)
					{
						// The thumbnails is corrupted, let it be recreated
						synchronizer.ConvertLogAttribute("action", "deletetarget");
						// The result of the delete decides whether the entry is removed from files
						// and whether the method reports success.
						success=Gardatra.IO.File.Delete(targetThumbnailsFilePath, true);
					}
					if (success)
						files.Remove(targetThumbnailsFilePath);
				}
				else
				{
					// Look for a thumbnails file in the source submission
					string oldSubmissionThumbnailsFilePath=null;
					if (Folder.Exists(oldSubmissionDirectory))
					{
						synchronizer.ConvertLogAttribute("sourceexist", XmlConvert.ToString(true));
						// The folder name has any trailing " (n)" stripped before forming the
						// prefix. For example, "C:\Cache\Party (2)" gives the prefix
						// "C:\Cache\Party (2)\Party", so "C:\Cache\Party (2)\Party.thumbs"
						// matches.
						string oldSubmissionNamePrefix=Path.Combine(oldSubmissionDirectory,
							cleanThumbnailNameRegex.Replace(Path.GetFileName(oldSubmissionDirectory), string.Empty));
						foreach (string fileName in files.Keys)
						{
							if (string.Compare(fileName, 0, oldSubmissionNamePrefix, 0,
								oldSubmissionNamePrefix.Length, true,
								CultureInfo.InvariantCulture)==0)
							{
								// The map values are extensions; the first key in enumeration
								// order with a ".thumbs" extension is used.
								if (string.Compare(files[fileName], ".thumbs", true,
									CultureInfo.InvariantCulture)==0)
								{
									oldSubmissionThumbnailsFilePath=fileName;
									break;
								}
							}
						}
					}
					if (oldSubmissionThumbnailsFilePath!=null)
					{
						try
						{
							bool fileTimeChanged;
							loaded=SubmissionHelper.FixThumbnailFileDate(submission, oldSubmissionThumbnailsFilePath, out fileTimeChanged);
							if (loaded)
								synchronizer.ConvertLogAttribute("timechanged", XmlConvert.ToString(fileTimeChanged));
						}
						catch
						{
							loaded=false;
						}
						if (!loaded)
						{
							synchronizer.ConvertLogAttribute("timechanged", "error");
						}
						synchronizer.ConvertLogAttribute("sourcefile", oldSubmissionThumbnailsFilePath);
						if (!loaded)
						{
							// The thumbnails is corrupted, let it be recreated
							synchronizer.ConvertLogAttribute("action", "delete");
							success=Gardatra.IO.File.Delete(oldSubmissionThumbnailsFilePath, true);
						}
						else
						{
							synchronizer.ConvertLogAttribute("sourcefile", oldSubmissionThumbnailsFilePath);
							synchronizer.ConvertLogAttribute("action", "movesource");
							// Moved rather than copied, so the file leaves the old folder and does
							// not block DeleteIfEmpty.
							System.IO.File.Move(oldSubmissionThumbnailsFilePath, targetThumbnailsFilePath);
						}
						if (success)
						{
							// Both paths are dropped so that neither is logged as a remaining
							// file.
							files.Remove(targetThumbnailsFilePath);
							files.Remove(oldSubmissionThumbnailsFilePath);
						}
					}
				}
				synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(success));
				// A thumbnails file counts as loaded only when no delete failed and its date was
				// read successfully.
				synchronizer.ConvertLogAttribute("loaded", XmlConvert.ToString(success && loaded));
				return success && loaded;
			}
			catch
			{
				// The element is marked failed before rethrowing; ConvertSubmission collects the
				// exception.
				synchronizer.ConvertLogAttribute("success", XmlConvert.ToString(false));
				throw;
			}
			finally
			{
				synchronizer.ConvertLogEndElement();
			}
		}

		/// <summary>
		/// Maps each full file path to its extension, with case-insensitive keys. The old folder is
		/// read first and the target second, and Set overwrites a repeated path. The target folder
		/// is read without an existence check because ConvertSubmission creates it before calling.
		/// </summary>
		private static NameValueCollection CollectFiles(string oldSubmissionDirectory, string submissionDirectory)
		{
			NameValueCollection files=new NameValueCollection(CaseInsensitiveHashCodeProvider.DefaultInvariant, CaseInsensitiveComparer.DefaultInvariant);

			if (Folder.Exists(oldSubmissionDirectory))
			{
				string[] oldFiles=Folder.GetFiles(oldSubmissionDirectory, "*.*",
					cInvalidFilesFilterArray);
				for (int i=0; i < oldFiles.Length; i++)
					files.Set(oldFiles[i], Path.GetExtension(oldFiles[i]));
			}
			if (string.Compare(oldSubmissionDirectory, submissionDirectory, true)!=0)
			{
				string[] targetFiles=Folder.GetFiles(submissionDirectory,
					"*.*", cInvalidFilesFilterArray);
				for (int i=0; i < targetFiles.Length; i++)
					files.Set(targetFiles[i], Path.GetExtension(targetFiles[i]));
			}
			return files;
		}

		/// <summary>
		/// Runs through context.BeginInvoke and performs the database writes for one submission.
		/// Each step catches its own errors into the report, so a failure in one step does not skip
		/// the rest.
		/// </summary>
		private SyncConvertSubmissionReport SyncConvertSubmission(Submission submission,
			PhotoCollection addedPhotos, PhotoInfoCollection notConvertedPhotos, bool visible,
			ArrayList editablePhotos, ArrayList updatedSourcePhotos,
			int loadedCount, bool success)
		{
			SyncConvertSubmissionReport convertReport=new SyncConvertSubmissionReport(submission, success);

			try
			{
				// Adds the converted photo in the database
				PhotosTable photosTable=context.Session.UserStorage.PhotosTable;
				foreach (Photo photo in addedPhotos)
					photosTable.AddPhoto(photo);
				SubmissionHelper.AddPhotos(submission, notConvertedPhotos);
			}
			catch (Exception exception)
			{
				// Marks the report so ReportPreviousSubmission logs addphotos=false.
				convertReport.AddPhotos=false;
				convertReport.Exceptions.Add(exception);
				// The photos of the submissions are not in our databse, so we set the LastChange to minimum on order to redownload thaht submission.
				SubmissionHelper.SetSubmissionLastChange(submission, DateTime.MinValue);
			}

			try
			{
				// Updates the submittion's visibility
				SetSubmissionVisibility(submission, visible);
			}
			catch (Exception exception)
			{
				convertReport.Exceptions.Add(exception);
			}

			// Updates the editable photo list
			EditablePhotosTable editablePhotosTable=context.Session.UserStorage.EditablePhotosTable;
			foreach (EditedPhotoInfo editablePhoto in editablePhotos)
			{
				try
				{
					// Updating the EditablePhotosTable
					editablePhotosTable.AddPhoto(editablePhoto.PhotoInfo.PhotoId,
						editablePhoto.Path, editablePhoto.HashCode,
						editablePhoto.LastWriteTime, editablePhoto.Format);
				}
				catch (Exception exception)
				{
					convertReport.Exceptions.Add(exception);
				}
			}

			// Update the SourcePhotoInfo table
			SourcePhotosTable sourcePhotosTable=context.DataStorage.SourcePhotosTable;
			// Source records go to the context's data storage, while editable photos go to the
			// session's user storage.
			foreach (UpdatedPhotoInfo updatedPhoto in updatedSourcePhotos)
			{
				try
				{
					// Updating the SourcePhotosTable
					sourcePhotosTable.AddSourcePhotoInfo(updatedPhoto.PhotoInfo.PhotoId,
						updatedPhoto.SourceConflictHint, updatedPhoto.HashCode,
						updatedPhoto.LastWriteTime, updatedPhoto.Format.FormatId);
				}
				catch (Exception exception)
				{
					convertReport.Exceptions.Add(exception);
				}
			}

			// Updates the submission's load state
			try
			{
				// loadedCount includes the thumbnails file counted in ConvertSubmission.
				UpdateLoadState(submission, loadedCount);
			}
			catch (Exception exception)
			{
				convertReport.Exceptions.Add(exception);
			}

			return convertReport;
		}

		private void SetSubmissionVisibility(Submission submission, bool visible)
		{
			submission.SetVisible(visible, false);
			submission.MarkAsSeen();
		}

		/// <summary>
		/// Clears the lowest eight bits of the current load state, keeps the rest, and adds Loaded
		/// only when every photo plus the thumbnails file loaded. For example, with PhotoCount 10,
		/// loadedCount must be 11.
		/// </summary>
		private void UpdateLoadState(Submission submission, int loadedCount)
		{
			const LoadState Mask=unchecked((LoadState)0xFFFFFF00);
			LoadState loadState=submission.LoadState & Mask;
			if (loadedCount == submission.PhotoCount + 1)
			{
				submission.SetLoadState(loadState | LoadState.Loaded, false);
			}
			else
			{
				submission.SetLoadState(loadState, false);
			}
			EditableSubmission editableSubmission=submission as EditableSubmission;
			if (editableSubmission != null)
				SubmissionHelper.UpdateSourceFilesAvailable(editableSubmission, true, false);
		}

		/// <summary>
		/// Runs through context.Invoke. Each author, raw event name and event begin date gives a
		/// conflict hint before the submission is created; failed items are skipped and thrown
		/// together after the loop.
		/// </summary>
		private void CreateConvertedSubmissions()
		{
			ExceptionCollection exceptions=new ExceptionCollection();
			convertedSubmissions=new SubmissionCollection();
			foreach (SubmissionInfo convertedSubmissionInfo in convertedSubmissionInfos)
			{
				try
				{
					IAuthor author=context.Session.ContactList.Authors[convertedSubmissionInfo.AuthorId];
					int conflictHint=SubmissionHelper.ResolveSubmissionConflictHint(author,
						EventHelper.GetRawName(convertedSubmissionInfo.EventName),
						convertedSubmissionInfo.EventDate.Begin, null);

					convertedSubmissions.Add(SubmissionHelper.CreateSubmission(convertedSubmissionInfo,
						conflictHint));
				}
				catch (Exception exception)
				{
					exceptions.Add(exception);
				}
			}
			exceptions.ThrowIfNotEmpty();
		}

		/// <summary>
		/// Looks up the submission's conversion settings in the converter's account by event id and
		/// then submission id; if either lookup is missing, the submission is hidden.
		/// </summary>
		private bool IsSubmissionVisible(Submission submission)
		{
			EventConversionInfo conversionInfo=(EventConversionInfo)converter.Account.Events[
				submission.Event.EventId];
			if (conversionInfo!=null)
			{
				SubmissionConversionInfo submissionConversionInfo=(SubmissionConversionInfo)conversionInfo.Submissions[
					submission.SubmissionId];
				if (submissionConversionInfo!=null)
					return submissionConversionInfo.Visible;
			}
			return false;
		}
		#endregion

		#region Private types

		private delegate void VoidDelegate();

		/// <summary>
		/// Result of one submission's database finalization, read by ReportPreviousSubmission.
		/// Success is true only if the file steps succeeded and no exception was added during
		/// finalization; AddPhotos starts as true and is cleared when adding photos fails.
		/// </summary>
		private class SyncConvertSubmissionReport
		{
			internal SyncConvertSubmissionReport(Submission submission, bool success)
			{
				this.submission=submission;
				this.success=success;
			}

			internal Submission Submission
			{
				get { return submission; }
			}

			internal bool AddPhotos
			{
				get { return addPhotos; }
				set { addPhotos=value; }
			}

			internal bool Success
			{
				get { return success && exceptions.Count==0; }
			}

			internal ExceptionCollection Exceptions
			{
				get { return exceptions; }
			}

			#region Private properties
			private Submission submission=null;
			private bool success=false;
			private bool addPhotos=true;
			private ExceptionCollection exceptions=new ExceptionCollection();
			#endregion
		}

		#region Private properties

		private delegate SyncConvertSubmissionReport SyncConvertSubmissionDelegate(Submission submission,
			PhotoCollection addedPhotos, PhotoInfoCollection notConvertedPhotos, bool visible,
			ArrayList editablePhotos, ArrayList updatePhotos, int loadedCount,
			bool success);
		#endregion
		#endregion

		#region Private properties

		/// <summary>
		/// Names excluded from every folder listing here; the same names are ignored by
		/// DeleteIfEmpty.
		/// </summary>
		private static readonly string[] cInvalidFilesFilterArray=new string[] { "desktop.ini", "thumbs.db", "*.loading" };

		/// <summary>
		/// Matches a trailing " (n)" counter, such as " (2)", at the end of a folder name.
		/// </summary>
		private static Regex cleanThumbnailNameRegex=new Regex(@" \([0-9]+\)$", RegexOptions.Singleline | RegexOptions.Compiled);

		private Synchronizer synchronizer=null;
		private DatabaseConverter converter=null;
		private Context context=null;

		private SubmissionInfoCollection convertedSubmissionInfos=null;
		private SubmissionCollection convertedSubmissions=null;
		private Hashtable submissionsPhotos=null;
		private int totalSubmissionCount=0;
		private SubmissionCollection addedSubmissions=null;
		private NameValueCollection sourceFiles=null;

		/// <summary>
		/// The finalization queued for the most recent submission, or null when none is pending.
		/// </summary>
		private IAsyncResult pendingSyncOperationResult=null;
		#endregion
	}
}
