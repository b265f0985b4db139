/*
 * Buffers one session's log in memory as XML-like lines and then saves and optionally sends it.
 * The constructor writes a begin element, and WriteMessage and WriteError append info and error
 * elements to a StringBuilder. FinalizeReport adds an end element and merges any leftover ".tmp"
 * file in front of the buffer. It appends the result to "{application}_{type}.log" in the folder
 * and can POST it, with a tail of earlier log text, to a web server. The buffer is then discarded,
 * so later writes are silently dropped and a second FinalizeReport returns false.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.Net;
using System.Web;

using Gardatra.Threading;
using Gardatra.IO;

namespace AlmeLor.Diagnostics {
    public class Log {
        public enum LogType {
            Setup, Error
        }

        /// <summary>
        /// Size limit for the uploaded report and for the tail of the old log file read as context.
        /// </summary>
        private const int MaxUploadSize = 1024;
        
        private string applicationName;
        private string sessionType;
		/// <summary>
		/// Static, so file access in FinalizeReport is serialized across every Log instance in the
		/// process.
		/// </summary>
		private static object logLock = new object();
		private LogType logType;
		private string folder;

        public Log(string folder, string applicationName, LogType logType, string sessionType)
            : this(folder, applicationName, logType, sessionType, DateTime.Now) {
		}
		
		#region Temporary Logging

		private StringBuilder builder = new StringBuilder();

        public Log(string folder, string applicationName, LogType logType, string sessionType, DateTime begin)
        {
            this.sessionType = sessionType;
			this.folder = folder;
            this.applicationName = applicationName;
            this.logType = logType;

            WriteHeader(begin);
        }

		/// <summary>
		/// Each call wraps the same builder, so whatever is written lands in the buffer. After
		/// FinalizeReport sets the builder to null, the constructor throws, null is returned, and
		/// the caller's catch swallows the failed write.
		/// </summary>
		private TextWriter LogTempWriter {
			get {
				try {
					return new StringWriter(builder, CultureInfo.InvariantCulture);
				}
				catch {
					return null;
				}
			}
		}

		private TextReader LogTempReader {
			get {
				try {
					return new StringReader(builder.ToString());
				}
				catch {
					return null;
				}
			}
		}

        #endregion

        /// <summary>
        /// For example, an application named "Viewer" with LogType.Error gives "Viewer_Error.log"
        /// inside the folder.
        /// </summary>
        private string LogFileName {
            get {
                return Path.Combine(folder, 
                    String.Format(CultureInfo.InvariantCulture, "{0}_{1}.log", applicationName, logType));
            }
        }

		#region Log File Logging
		
		/// <summary>
		/// Opens the file in append mode, and returns null if it cannot be opened.
		/// </summary>
		private TextWriter LogWriter {
			get {
				try {
					return new StreamWriter(LogFileName, true);
				}
				catch {
					return null;
				}
			}
		}

        #endregion
        
		#region Actual Logging

		private void WriteHeader(DateTime begin) {
			try {
				using (TextWriter file = LogTempWriter) {
					file.WriteLine("<begin date=\"{0}\" time=\"{1}\" application=\"{2}\" session=\"{3}\"/>",
						begin.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
						begin.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
						ToXmlAttribute(applicationName),
						ToXmlAttribute(sessionType));
				}
			}
			catch (Exception) {
			}
		}

		public void WriteMessage(string section, string message) {
			try {
				DateTime now = DateTime.Now;

				using (TextWriter file = LogTempWriter) {
					file.WriteLine("\t<info date=\"{0}\" time=\"{1}\" section=\"{2}\">{3}</info>",
						now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
						now.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
						ToXmlAttribute(section),
						ToXmlText(message));
				}
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// If e is a collection of exceptions, each item is logged as its own error entry. If any
		/// item is not an Exception, the loop stops and e itself is written as a single entry. A
		/// null e yields an empty error element.
		/// </summary>
		public void WriteError(string section, string message, Exception e) {
			try {
				#region Aggregate Exceptions

				ICollection exceptions = e as ICollection;
				bool wrote = (exceptions != null);
				if (exceptions != null) {
					foreach (object obj in exceptions) {
						Exception ex = obj as Exception;
						if (ex == null) {
							wrote = false;
							break;
						}

						WriteError(section, message, ex);
					}
				}

				#endregion

				if (!wrote) {
					using (TextWriter file = LogTempWriter) {
						DateTime now = DateTime.Now;
						file.WriteLine("\t<error date=\"{0}\" time=\"{1}\" section=\"{2}\" message=\"{3}\">",
							now.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
							now.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
							ToXmlAttribute(section), ToXmlAttribute(message));
						
						try {
							WriteException(file, e);
						}
						catch (Exception) {
						}
						finally {
							// Placed in finally so the error element is closed even if writing the
							// exception details fails.
							file.WriteLine("\t</error>");
						}
					}
				}
			}
			catch (Exception /*ignored*/) {
			}
		}

        /// <summary>
        /// Walks the InnerException chain, writing one exception element per level. Aggregate
        /// exceptions are expanded the same way as in WriteError.
        /// </summary>
        private static void WriteException(TextWriter file, Exception e) {
            while (e != null) {
                #region Aggregate Exceptions

                ICollection exceptions = e as ICollection;
                bool wrote = (exceptions != null);
                if (exceptions != null) {
                    foreach (object obj in exceptions) {
                        Exception ex = obj as Exception;
                        if (ex == null) {
                            wrote = false;
                            break;
                        }

                        WriteException(file, ex);
                    }
                }

                #endregion

                if (!wrote) {
                    #region Get Exception Data

                    string src = "(no source)";
                    if (e.Source != null) src = e.Source;
                    string target = "(no target)";
                    if (e.TargetSite != null) target = e.TargetSite.ToString();
                    string msg = "(no message)";
                    if (e.Message != null) msg = e.Message;

                    #endregion

                    file.WriteLine("\t\t<exception source=\"{0}\" target=\"{1}\" type=\"{2}\" message=\"{3}\">",
                        ToXmlAttribute(src), ToXmlAttribute(target),
                        ToXmlAttribute(e.GetType().Name),
                        ToXmlAttribute(msg));

                    try {
                        #region Write StackTrace

                        if (e.StackTrace != null) {
                            string[] values = e.StackTrace.Split('\n');
                            for (int i = 0; i < values.Length; i++) {
                                // Stack lines are numbered downward, so a three-line trace gives
                                // items 3, 2 and 1.
                                file.WriteLine("\t\t\t<stack item=\"{0}\">{1}</stack>",
                                    values.Length - i, ToXmlText(values[i].Trim()));
                            }
                        }

                        #endregion
                    }
                    catch (Exception /*ignored*/) {
                    }
                    finally {
                        file.WriteLine("\t\t</exception>");
                    }
                }

                e = e.InnerException;
            }
        }

		private void WriteFooter(DateTime end) {
			try {
				using (TextWriter file = LogTempWriter) {
					file.WriteLine("<end date=\"{0}\" time=\"{1}\" application=\"{2}\" session=\"{3}\"/>",
						end.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
						end.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
						ToXmlAttribute(applicationName),
						ToXmlAttribute(sessionType));
				}
			}
			catch (Exception /*ignored*/) {
			}
		}

		public void FinalizeReport(bool report, Uri webServerUrl, NameValueCollection additionalHeaders) {
			FinalizeReport(report, webServerUrl, additionalHeaders, DateTime.Now, false);
		}

		/*
		 * Returns true if the report was uploaded successfully.
		 */
		public bool FinalizeReport(bool report, Uri webServerUrl, NameValueCollection additionalHeaders, DateTime end, bool useBackup) {
			if (builder == null)
				return false;
			
			WriteFooter(end);

			try {
				string content = string.Empty;
				string backup = string.Empty;
				lock (logLock) {
					string logTempFile = LogFileName + ".tmp";
					// Text left in the ".tmp" file is placed before this session's buffer, and the
					// file is then deleted.
					if (System.IO.File.Exists(logTempFile)) {
						using (TextReader temp = new StreamReader(logTempFile, true)) {
							content = temp.ReadToEnd();
						}

						Gardatra.IO.File.Delete(logTempFile, true);
					}

					using (TextReader reader = LogTempReader) {
						content += reader != null ? reader.ReadToEnd() : string.Empty;
					}

					// The tail of the existing log file is read before this session is appended,
					// so it holds earlier text only. It is taken from the last MaxUploadSize
					// bytes, or the whole file if that is shorter.
					if (report && content.Length < MaxUploadSize) {
						try {
							using (FileStream fileStream = System.IO.File.OpenRead(LogFileName)) {
								using (StreamReader backupReader = new StreamReader(fileStream, true)) {
									fileStream.Position = Math.Max(fileStream.Length - MaxUploadSize, 0);
									backup = backupReader.ReadToEnd();
								}
							}
						}
						catch {
						}
					}

					using (TextWriter file = LogWriter) {
						if (file != null) {
							if (content != null && content.Length > 0) {
								file.Write(content);
								file.WriteLine();
							}
						}
					}
				}
				// The old tail is prepended, and if the result is over the limit it is cut at the
				// first "<begin" in its last MaxUploadSize characters. With no such marker, the
				// whole text is sent.
				if (report && content != null && content.Length > 0) {
					content = backup + content;
					if (content.Length > MaxUploadSize) {
						int start = content.IndexOf("<begin", content.Length - MaxUploadSize);
						if (start >= 0)
							content = content.Substring(start);
					}

					HttpStatusCode status = UploadReport(webServerUrl.AbsoluteUri, String.Format(CultureInfo.CurrentUICulture, "<report>\n{0}</report>", content), additionalHeaders);
					// Status codes from 100 to 399 count as success. A 4xx or 5xx code, or any
					// exception, ends at the false below.
					switch ((int)status / 100) {
						case 1:
						case 2:
						case 3:
							return true;

						case 4:
						case 5:
							break;
					}
				}
			}
			catch {
			}
			finally {
				builder = null;
			}

			return false;
		}

		/// <summary>
		/// Sends the report as a form-encoded POST field named "report" and returns the HTTP
		/// status.
		/// </summary>
		private HttpStatusCode UploadReport(string uploadUri, string report, NameValueCollection additionalHeaders) {
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uploadUri);
			request.Method = "POST";

			foreach (string header in additionalHeaders.Keys) {
				try {
					// HttpWebRequest does not accept User-Agent through Headers, so it is set
					// through its property. A header that fails to apply is skipped without
					// stopping the others.
					if (header == "User-Agent") {
						request.UserAgent = additionalHeaders[header];
					}
					else {
						request.Headers.Add(header, additionalHeaders[header]);
					}
				}
				catch (Exception) {
				}
			}
			request.ContentType = "application/x-www-form-urlencoded";
			request.AllowAutoRedirect = true;

			string sendMe = "report=" + HttpUtility.UrlEncode(report);

			// URL encoding leaves only ASCII characters, so the string length equals the byte
			// count written with the ASCII encoding.
			request.ContentLength = sendMe.Length;

			using (StreamWriter writer = new StreamWriter(request.GetRequestStream(), Encoding.ASCII)) {
				writer.Write(sendMe);
				writer.Flush();
			}

			try {
				using (HttpWebResponse webResponse = (HttpWebResponse)request.GetResponse()) {
					return webResponse.StatusCode;
				}
			}
			catch (WebException ex) {
				// A WebException carrying an HTTP response still yields that response's status.
				// Without a response, InternalServerError is returned, which the caller treats as
				// failure.
				HttpWebResponse webResponse = ex.Response as HttpWebResponse;
				if (webResponse != null) {
					return webResponse.StatusCode;
				}
			}

			return HttpStatusCode.InternalServerError;
		}
		#endregion

		public override string ToString() {
			return builder.ToString();
		}

        /// <summary>
        /// The ampersand is replaced first so the entities added next are not escaped twice; for
        /// example, "a&lt;b" becomes "a&amp;lt;b".
        /// </summary>
        private static string ToXmlText(string text) {
            string result = text;
            result = result.Replace("&", "&amp;");
            result = result.Replace("<", "&lt;");
            result = result.Replace(">", "&gt;");
            return result;
        }

        /// <summary>
        /// Adds quote escaping on top of ToXmlText so the value can sit inside a double-quoted
        /// attribute.
        /// </summary>
        private static string ToXmlAttribute(string text) {
            string result = ToXmlText(text);
            result = result.Replace("\"", "&quot;");
            result = result.Replace("'", "&apos;");
            return result;
        }
	}
}
