using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Specialized;
using System.Collections;
using System.Xml;
using Gardatra.Binary;
using Gardatra.IO;
using Gardatra;

namespace AlmeLor.PhotoSharing.Data.Helpers
{
	/// <summary>
	/// Converts old photo data to the new format.
	/// </summary>
	internal class PhotoConverter
	{
		/// <summary>
		/// These are the old file name patterns that are tried in turn. HandlePhoto walks from
		/// Original up to LastFormat, so a new format must fall inside that range.
		/// </summary>
		private enum FileNameFormat
		{
			Original = 0,
			// This is a pre-2.0 format.
			ParenthesisConflict = 1,
			PaddedConflict = 2,

			FirstFormat = Original,
			LastFormat = PaddedConflict
		}

		/// <summary>
		/// hintp takes the number in " (n)" and hintd takes a three-digit suffix; for example,
		/// "Beach (2)" gives 2 and "Beach 007" gives 7. With no match both groups fail and the hint
		/// stays 1.
		/// </summary>
		private static Regex conflictHintRegex = new Regex(@" (\((?<hintp>[0-9]+)\))|((?<hintd>[0-9]{3}))$", RegexOptions.Compiled | RegexOptions.Singleline);

		private Synchronizer synchronizer;
		private DatabaseConverter converter;
		private Submission submission;
		private IPhotoInfo photoInfo;
		private string sourceSubmissionDirectory;
		private NameValueCollection files;
		private Hashtable conflictHints;
		private PhotoCollection addedPhotos;

		private Context context;

		/// <summary>
		/// Set only in HandleUniqueName, once a file is found at the target path.
		/// </summary>
		private bool loaded;

		/// <summary>
		/// Initializes a new instance of the <see cref="PhotoConverter"/> class.
		/// </summary>
		/// <param name="synchronizer">The synchronizer.</param>
		/// <param name="submission">The submission which holds the photo.</param>
		/// <param name="photoInfo">The photo data.</param>
		/// <param name="oldSubmissionDirectory">The old submission folder path.</param>
		/// <param name="files">The files in the old database.</param>
		/// <param name="conflictHints">The conflict hint table.</param>
		/// <param name="addedPhotos">The collection of imported photos.</param>
		public PhotoConverter(Synchronizer synchronizer, Submission submission, IPhotoInfo photoInfo, string oldSubmissionDirectory, NameValueCollection files, Hashtable conflictHints, PhotoCollection addedPhotos)
		{
			this.synchronizer = synchronizer;
			converter = synchronizer.Converter;
			this.submission = submission;
			this.photoInfo = photoInfo;
			sourceSubmissionDirectory = oldSubmissionDirectory;
			this.files = files;
			this.conflictHints = conflictHints;
			this.addedPhotos = addedPhotos;

			context = Context.Current;

			loaded = false;
		}

		/// <summary>
		/// Gets a value indicating whether the photo has been loaded in the submission folder.
		/// </summary>
		/// <value>
		///		<c>true</c> if the photo has been loaded; otherwise, <c>false</c>.
		///	</value>
		public bool Loaded
		{
			get
			{
				return loaded;
			}
		}

		/// <summary>
		/// Converts the photo and imports it to the database.
		/// </summary>
		/// <returns><c>true</c> if the photo has been converted, else <c>false</c>.</returns>
		public bool Convert()
		{
			// The finally block always closes this log element, including when conversion throws.
			synchronizer.ConvertLogBeginElement("photo");
			try
			{
				// Get the display unique name for the photo.
				UniqueName displayUniqueName = converter.GetUniqueName(context.Session.User.UserId, submission.Author.Id, submission.SubmissionId, photoInfo.PhotoId);

				// Determine conflict hint for the photo.
				StringBuilder sb = new StringBuilder();
				// The key is built with hint 1, so photos whose name and date give the same
				// display name share one counter.
				PhotoHelper.BuildDisplayFileName(sb, submission, photoInfo.Date, 1);
				string key = sb.ToString();

				int conflictHint;

				if (conflictHints.Contains(key))
				{
					// Counts the photos that share this key: the first gets 1, the second 2, and
					// so on. The table is supplied by the caller, so the count carries over
					// between converters.
					conflictHint = (int) conflictHints[key] + 1;
				}
				else
				{
					conflictHint = 1;
				}
				conflictHints[key] = conflictHint;

				// Build target path.
				string targetPath = GetDisplayFilePath(submission, photoInfo.Date, conflictHint);

				synchronizer.ConvertLogAttribute("target", Path.GetFileName(targetPath));
				synchronizer.ConvertLogAttribute("convert", XmlConvert.ToString(displayUniqueName != null));

				// Process the photo.
				if (displayUniqueName == null)
				{
					// With no unique name, only the files are handled; no Photo is created, and
					// the method returns false.
					HandleFiles(targetPath, conflictHint);
				}
				else
				{
					HandleUniqueName(displayUniqueName, targetPath, conflictHint);
				}

				// If the photo was loaded, convert list of photos is updated.
				if (loaded)
				{
					// A loaded target is removed from the file list so that later steps do not
					// treat it as an unconverted file.
					files.Remove(targetPath);
				}

				synchronizer.ConvertLogAttribute("loaded", XmlConvert.ToString(loaded));

				return displayUniqueName != null;
			}
			finally
			{
				synchronizer.ConvertLogEndElement();
			}
		}

		/// <summary>
		/// Gets the path for a photo.
		/// </summary>
		/// <param name="submission">The submission which holds the photo.</param>
		/// <param name="date">The date when the photo was taken.</param>
		/// <param name="conflictHint">The conflict hint for the photo.</param>
		/// <returns>The path for a photo.</returns>
		private string GetDisplayFilePath(Submission submission, DateTime date, int conflictHint)
		{
			StringBuilder sb = new StringBuilder(260);

			SubmissionHelper.BuildDisplayFolderPath(sb, submission);

			sb.Append(Path.DirectorySeparatorChar);

			PhotoHelper.BuildDisplayFileName(sb, submission, date, conflictHint);

			return sb.ToString();
		}

		/// <summary>
		/// Handles the files.
		/// </summary>
		/// <param name="targetPath">The target path.</param>
		/// <param name="conflictHint">The conflict hint for the photo.</param>
		private void HandleFiles(string targetPath, int conflictHint)
		{
			HandlePhoto(null, targetPath, conflictHint);
		}

		/// <summary>
		/// Handles the unique name.
		/// </summary>
		/// <param name="displayUniqueName">The unique name to process.</param>
		/// <param name="targetPath">The target path.</param>
		/// <param name="photoConflictHint">The conflict hint for the photo.</param>
		private void HandleUniqueName(UniqueName displayUniqueName, string targetPath, int photoConflictHint)
		{
			HashCode hash = HashCode.Empty;
			DateTime writeTime = DateTime.MinValue;

			synchronizer.ConvertLogAttribute("uniquename", displayUniqueName.Name);

			// Determine the filename conflict hint.
			int fileConflictHint = 1;

			Match match = conflictHintRegex.Match(displayUniqueName.Name);

			if (match.Groups["hintp"].Success)
			{
				// Two different hints exist: this one, taken from the old file name, is used to
				// find the source files, while photoConflictHint goes into the new Photo.
				fileConflictHint = System.Convert.ToInt32(match.Groups["hintp"].Value);
			}
			else if (match.Groups["hintd"].Success)
			{
				fileConflictHint = System.Convert.ToInt32(match.Groups["hintd"].Value);
			}

			// Convert the photo.
			bool renamed = HandlePhoto(displayUniqueName, targetPath, fileConflictHint);

			synchronizer.ConvertLogAttribute("rename", XmlConvert.ToString(renamed));

			// The file is read when it was just moved, or when it was already at the target path
			// before this step.
			if (renamed || files[targetPath] != null)
			{
				// Calculate the hash so it can be placed in the photo index table.
				FileInfo file = new FileInfo(targetPath);
				// Clears the ReadOnly and System attributes so the file can be changed later.
				file.Attributes &= ~(FileAttributes.ReadOnly | FileAttributes.System);

				writeTime = file.LastWriteTimeUtc;

				hash = displayUniqueName.HashCode;

				// A hash is computed from the file only when the unique name has none.
				if (hash.IsEmpty)
				{
					synchronizer.ConvertLogAttribute("hash", "fromfile");

					hash = HashCode.FromFile(targetPath);
				}

				// Photo has been found, thumbnails will be created.
				loaded = true;
			}

			// Import the photo.
			Photo photo = new Photo(photoInfo.PhotoId, submission, photoInfo.Date, hash, writeTime, photoConflictHint);
			addedPhotos.Add(photo);
		}

		/// <summary>
		/// Handles a photo.
		/// </summary>
		/// <param name="displayUniqueName">The original unique name.</param>
		/// <param name="targetPath">The path of the photo in new database format.</param>
		/// <param name="photoConflictHint">The photo conflict hint.</param>
		/// <returns><c>true</c> if the photo was renamed; otherwise, <c>false</c>.</returns>
		private bool HandlePhoto(UniqueName displayUniqueName, string targetPath, int photoConflictHint)
		{
			bool renamed = false;

			// Convert the filename of the photo. Try all the different possible filenames of the old 
			// database (first the name given by photo.Name, then a slightly different variation, then 
			// an even different variation).
			for (FileNameFormat format = FileNameFormat.Original; format <= FileNameFormat.LastFormat; format++)
			{
				string fileName = GenerateFileName(displayUniqueName, photoConflictHint, format);
				
				if (fileName != null)
				{
					// ".jpg" is added after Combine, so every candidate is a JPEG path inside the
					// old submission folder.
					string sourcePath = Path.Combine(sourceSubmissionDirectory, fileName) + ".jpg";

					// The comparison ignores case, matching Windows path rules; a source that is
					// already the target path is never moved onto itself or deleted.
					if (string.Compare(targetPath, sourcePath, true, CultureInfo.InvariantCulture) != 0 && files[sourcePath] != null)
					{
						string keyname = format.ToString().ToLower();

						synchronizer.ConvertLogAttribute(keyname + "source", Path.GetFileName(sourcePath));

						try
						{
							// Rename only once, delete all others so the files do not remain as orphans.
							if (!renamed && files[targetPath] == null)
							{
								// Move the photo to the database.
								System.IO.File.Move(sourcePath, targetPath);
								renamed = true;

								synchronizer.ConvertLogAttribute(keyname, "move");
							}
							else
							{
								// Delete the photo, so it does not remain in the database as an orphan.
								Gardatra.IO.File.Delete(sourcePath, true);

								synchronizer.ConvertLogAttribute(keyname, "delete");
							}

							// The file has been processed, remove it from the file collection.
							files.Remove(sourcePath);
						}
						catch
						{
							// Errors are only logged; the file stays in the collection and the
							// loop goes on with the next format.
							synchronizer.ConvertLogAttribute(keyname, "error");
						}
					}

					// If conflict hint is 1, then there are no predecessors with the same name AND with 
					// conflict hint. This is an important optimization to speed up search.
					if (photoConflictHint == 1)
					{
						// With hint 1 the loop stops after the first format that yields a name.
						break;
					}
				}
			}

			return renamed;
		}

		/// <summary>
		/// Generates a photo file name.
		/// </summary>
		/// <param name="displayUniqueName">The display unique name.</param>
		/// <param name="conflictHint">The conflict hint.</param>
		/// <param name="fileNameFormat">The file name format.</param>
		/// <returns></returns>
		private string GenerateFileName(UniqueName displayUniqueName, int conflictHint, FileNameFormat fileNameFormat)
		{
			string source;

			if (displayUniqueName != null)
			{
				// The name is made safe for the file system, with "Unknown" as the fallback.
				source = Gardatra.IO.File.GetSafeFileName(displayUniqueName.Name, "Unknown");
			}
			else
			{
				source = null;
			}

			if (fileNameFormat == FileNameFormat.Original)
			{
				// Original may return null when there is no unique name; HandlePhoto then skips
				// that format.
				return source;
			}

			// Determine the old format to create the source path.
			string oldFormat = null;

			if (conflictHint == 1)
			{
				// At any time version 2.0 was running, the submission date of pre-2.0 
				// has been added to the name.
				oldFormat = "{0} [{1:yyyy-MM-dd hh-mm-ss}]";
			}
			else
			{
				// There are 3 possible variations of this format.
				switch (fileNameFormat)
				{
					case FileNameFormat.ParenthesisConflict:
						oldFormat = "{0} [{1:yyyy-MM-dd hh-mm-ss}] ({2})";
						break;
					case FileNameFormat.PaddedConflict:
						// d3 pads the hint to three digits, for example 7 gives "007", which
						// matches the hintd pattern.
						oldFormat = "{0} [{1:yyyy-MM-dd hh-mm-ss}] {2:d3}";
						break;
					default:
						// Original never reaches this point; any other format gets no name when
						// the hint is above 1.
						return null;
				}
			}

			string sourceVariation = Gardatra.IO.File.GetSafeFileName(String.Format(oldFormat, submission.Name, photoInfo.Date, conflictHint), "Unknown");

			// A variation equal to the name already tried under Original, ignoring case, gives
			// null so the same file is not processed twice.
			if (string.Compare(source, sourceVariation, true, CultureInfo.InvariantCulture) != 0)
			{
				return sourceVariation;
			}
			else
			{
				return null;
			}
		}
	}
}
