/*
 * Collects one session's log entries as XML-like lines in an in-memory StringBuilder.
 * FinalizeReport then appends them to a per-application log file and can also upload the tail of
 * that log by HTTP POST. The constructor writes a begin element, and WriteMessage and WriteError
 * add indented info and error elements, with WriteException expanding inner-exception chains and
 * collections of exceptions. FinalizeReport adds the end element, merges any leftover .tmp file,
 * and appends to the log under a process-wide lock before it uploads and discards the buffer. The
 * write methods catch their own exceptions, so a logging failure drops the entry instead of
 * reaching the caller.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

namespace AlmeLor.Diagnostics {
    public class Log {
        public enum LogType {
            Setup,
            Error
        }

        /// <summary>
        /// Caps the upload: it is compared with the character count of the merged text and used as
        /// the number of bytes read back from the end of the existing log file.
        /// </summary>
        private const int MaxUploadSize = 1024;

        /// <summary>
        /// Static, so every Log instance in the process serializes its reads and writes of the log
        /// and .tmp files.
        /// </summary>
        private static object logLock = new object();

        private string applicationName;
        private string sessionType;
        private LogType logType;
        private string folder;
        /// <summary>
        /// Holds this session's text until FinalizeReport, which sets it to null. After that, later
        /// writes fail inside their own catch blocks and are dropped, and a second FinalizeReport
        /// returns false.
        /// </summary>
        private StringBuilder builder = new StringBuilder();

        public Log(string folder, string applicationName, LogType logType, string sessionType)
            : this(folder, applicationName, logType, sessionType, DateTime.Now)
        {
        }

        public Log(string folder, string applicationName, LogType logType, string sessionType, DateTime begin) {
            this.sessionType = sessionType;
            this.folder = folder;
            this.applicationName = applicationName;
            this.logType = logType;
            WriteHeader(begin);
        }

        private TextWriter LogTempWriter
        {
            get {
                try
                {
                    // Each access makes a new StringWriter that appends to the shared builder, so
                    // callers can dispose one per entry without losing text.
                    return new StringWriter(builder, CultureInfo.InvariantCulture);
                }
                catch {
                    return null;
                }
            }
        }

        private TextReader LogTempReader
        {
            get {
                try {
                    // Reads a snapshot of the text as it stood at the moment of access.
                    return new StringReader(builder.ToString());
                } catch {
                    return null;
                }
            }
        }

        private string LogFileName
        {
            get {
                // Example: folder C:\Windows, name AlmeLor, type Setup gives
                // C:\Windows\AlmeLor_Setup.log.
                return Path.Combine(this.folder, string.Format(CultureInfo.InvariantCulture, "{0}_{1}.log", applicationName, logType));
            }
        }

        private TextWriter LogWriter {
            get {
                try {
                    // Opens in append mode, creating the file if absent; null means it could not
                    // be opened, which FinalizeReport checks before writing.
                    return new StreamWriter(LogFileName, true);
                } catch {
                    return null;
                }
            }
        }

        /// <summary>
        /// The begin element uses invariant yyyy/MM/dd dates and 24-hour times; FinalizeReport
        /// later searches for "&lt;begin" so an upload starts at a session boundary.
        /// </summary>
        private void WriteHeader(DateTime begin) {
            try {
                using (TextWriter writer = this.LogTempWriter) {
                    writer.WriteLine(
                        "<begin date=\"{0}\" time=\"{1}\" application=\"{2}\" session=\"{3}\"/>",
                        begin.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
                        begin.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                        ToXmlAttribute(applicationName),
                        ToXmlAttribute(sessionType)
                    );
                }
            }
            catch {
            }
        }

        public void WriteMessage(string section, string message) {
            try {
                // A null section or message makes the escaping helpers throw, and the entry is
                // then silently dropped by the catch below.
                DateTime date = DateTime.Now;
                using (TextWriter writer = LogTempWriter) {
                    writer.WriteLine(
                        "\t<info date=\"{0}\" time=\"{1}\" section=\"{2}\">{3}</info>",
                        date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
                        date.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                        ToXmlAttribute(section),
                        ToXmlText(message)
                    );
                }
            }
            catch {
            }
        }

        public void WriteError(string section, string message, Exception e) {
            try {
                // If e is a collection whose elements are all exceptions, each child is logged as
                // its own error element and none is written for e itself. An empty collection
                // therefore logs nothing. At the first non-exception element the loop stops, and e
                // is logged whole after any children already written.
                ICollection aggregateErrors = e as ICollection;
                bool isAggregateError = aggregateErrors != null;
                if (aggregateErrors != null) {
                    foreach(object s in aggregateErrors) {
                        Exception child = s as Exception;
                        if (child == null) {
                            isAggregateError = false;
                            break;
                        }
                        WriteError(section, message, child);
                    }
                }
                // Also reached for a null e, which yields an error element with no exception
                // children.
                if (!isAggregateError) {
                    using(TextWriter writer = LogTempWriter) {
                        DateTime date = DateTime.Now;
                        writer.WriteLine(
                            "\t<error date=\"{0}\" time=\"{1}\" section=\"{2}\" message=\"{3}\">",
                            date.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
                            date.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                            ToXmlAttribute(section), ToXmlAttribute(message)
                        );
                        try {
                            WriteException(writer, e);
                        }
                        catch {
                        } finally {
                            // Runs even if WriteException fails partway, so every opened error
                            // element is closed in the buffer.
                            writer.WriteLine("\t</error>");
                        }
                    }
                }
            }
            catch {
            }
        }

        private static void WriteException(TextWriter file, Exception e) {
            // Walks the InnerException chain, writing one exception element per link; a link that
            // is a collection of exceptions is expanded recursively first, and the walk then
            // continues with that link's own inner exception.
            while (e != null) {
                ICollection aggregateErrors = e as ICollection;
                bool isAggregateError = aggregateErrors != null;
                if (aggregateErrors != null) {
                    foreach(object s in aggregateErrors) {
                        Exception child = s as Exception;
                        if (child == null) {
                            isAggregateError = false;
                            break;
                        }
                        WriteException(file, child);
                    }
                }
                if (!isAggregateError) {
                    string source = "(no source)";
                    if (e.Source != null) {
                        source = e.Source;
                    }
                    string targetSite = "(no target)";
                    if (e.TargetSite != null) {
                        targetSite = e.TargetSite.ToString();
                    }
                    string message = "(no message)";
                    if (e.Message != null) {
                        message = e.Message;
                    }
                    file.WriteLine(
                        "\t\t<exception source=\"{0}\" target=\"{1}\" type=\"{2}\" message=\"{3}\">",
                        ToXmlAttribute(source), ToXmlAttribute(targetSite), ToXmlAttribute(e.GetType().Name), ToXmlAttribute(message)
                        );
                    try {
                        if (e.StackTrace != null) {
                            string[] traceLines = e.StackTrace.Split('\n');
                            for (int i = 0; i < traceLines.Length; i++) {
                                // Items count down so the outermost frame gets the highest number:
                                // a three-line trace is written as items 3, 2, 1. Trim removes the
                                // carriage return left by splitting on '\n'.
                                file.WriteLine("\t\t\t<stack item=\"{0}\">{1}</stack>", traceLines.Length - i, ToXmlText(traceLines[i].Trim()));
                            }
                        }
                    }
                    catch {
                    } finally {
                        file.WriteLine("\t\t</exception>");
                    }
                }

                e = e.InnerException;
            }
        }

        /// <summary>
        /// Mirrors the header with the finalize time, closing this session's block in the log.
        /// </summary>
        private void WriteFooter(DateTime end) {
            try {
                using (TextWriter writer = LogTempWriter) {
                    writer.WriteLine(
                        "<end date=\"{0}\" time=\"{1}\" application=\"{2}\" session=\"{3}\"/>",
                        end.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture),
                        end.ToString("HH:mm:ss", CultureInfo.InvariantCulture),
                        ToXmlAttribute(applicationName),
                        ToXmlAttribute(sessionType)
                    );
                }
            }
            catch {
            }
        }

        public void FinalizeReport(bool report, Uri webServerUrl, NameValueCollection additionalHeaders) {
            // Discards the upload result and always uses the current time as the end.
            FinalizeReport(report, webServerUrl, additionalHeaders, DateTime.Now, false);
        }

        public bool FinalizeReport(bool report, Uri webServerUrl, NameValueCollection additionalHeaders, DateTime end, bool useBackup) {
            // The buffer is null only after an earlier finalize, so each Log can be finalized
            // once.
            if (builder == null) {
                return false;
            }

            this.WriteFooter(end);

            try {
                string tempData = string.Empty;
                string startData = string.Empty;
                lock (logLock) {
                    // A .tmp file beside the log is read, deleted, and its text placed before this
                    // session's text, so it is appended to the log too.
                    string logTempFileName = LogFileName + ".tmp";
                    if (File.Exists(logTempFileName)) {
                        using (TextReader file = new StreamReader(logTempFileName, true)) {
                            tempData = file.ReadToEnd();
                        }

                        Gardatra.IO.File.Delete(logTempFileName, true);
                    }

                    using (TextReader reader = LogTempReader) {
                        tempData += reader != null ? reader.ReadToEnd() : string.Empty;
                    }

                    // When reporting a short session, context is gathered first: the last
                    // MaxUploadSize bytes of the log as it stood before this append. Longer
                    // sessions skip this because the trim below would cut it off anyway.
                    if (report && tempData.Length < MaxUploadSize) {
                        try {
                            using (FileStream file = File.OpenRead(LogFileName)) {
                                using (TextReader reader = new StreamReader(file, true)) {
                                    // Set before the first read, while the StreamReader has
                                    // buffered nothing, so reading starts at the new position.
                                    file.Position = System.Math.Max(file.Length - MaxUploadSize, 0);
                                    startData = reader.ReadToEnd();
                                }
                            }
                        }
                        catch {
                        }
                    }

                    using (TextWriter writer = LogWriter) {
                        // An empty result writes nothing, so no blank line is appended.
                        if (writer != null && tempData != null && tempData.Length > 0) {
                            writer.Write(tempData);
                            writer.WriteLine();
                        }
                    }
                }

                if (report && tempData != null && tempData.Length > 0) {
                    tempData = startData + tempData;
                    if (tempData.Length > MaxUploadSize) {
                        // Keeps the upload within the cap while starting at a session start. For
                        // example, 900 characters of old log plus 400 new is 1300, so the search
                        // for "<begin" starts at index 300. If none is found there, the whole 1300
                        // characters are sent.
                        int beginPos = tempData.IndexOf("<begin", tempData.Length - MaxUploadSize);
                        if (beginPos >= 0) {
                            tempData = tempData.Substring(beginPos);
                        }
                    }

                    // Dividing the status code by 100 gives its class: 1xx, 2xx and 3xx count as
                    // delivered; 4xx, 5xx and the InternalServerError used for no response give
                    // false.
                    switch ((int) UploadReport(webServerUrl.AbsoluteUri, string.Format(CultureInfo.CurrentUICulture, "<report>\n{0}</report>", tempData), additionalHeaders) / 100) {
                        case 2:
                        case 3:
                        case 1:
                            return true;
                        default:
                            return false;
                    }
                }
            }
            catch {
            }
            finally {
                // Runs on every path out of the try, including the returns, so the buffer is
                // released whether or not the upload worked.
                builder = null;
            }
            return false;
        }

        /// <summary>
        /// Posts the report as a form-encoded "report" field and returns the HTTP status; a null
        /// header collection throws here, and FinalizeReport's catch turns that into false.
        /// </summary>
        private HttpStatusCode UploadReport(string uploadUri, string report, NameValueCollection additionalHeaders) {
            HttpWebRequest myHttpWebRequest = (HttpWebRequest) WebRequest.Create(uploadUri);
            myHttpWebRequest.Method = "POST";

            foreach (string headerKey in additionalHeaders.Keys) {
                try {
                    // User-Agent goes through its property because WebHeaderCollection rejects it
                    // as a restricted header in Add; any other header that Add rejects is skipped.
                    if (headerKey == "User-Agent") {
                        myHttpWebRequest.UserAgent = additionalHeaders[headerKey];
                    }
                    else {
                        myHttpWebRequest.Headers.Add(headerKey, additionalHeaders[headerKey]);
                    }
                }
                catch (Exception) {
                }
            }

            myHttpWebRequest.ContentType = "application/x-www-form-urlencoded";
            myHttpWebRequest.AllowAutoRedirect = true;

            string stringRequest = "report=" + System.Web.HttpUtility.UrlEncode(report);
            // UrlEncode output is ASCII, so the string length equals the byte count written with
            // the ASCII encoding.
            myHttpWebRequest.ContentLength = stringRequest.Length;
            StreamWriter requestWriter = new StreamWriter(myHttpWebRequest.GetRequestStream(), Encoding.ASCII);
            try {
                requestWriter.Write(stringRequest);
                requestWriter.Flush();
            }
            finally {
                requestWriter.Close();
            }

            try{
                using (HttpWebResponse response = (HttpWebResponse) myHttpWebRequest.GetResponse()) {
                    return response.StatusCode;
                }
            }
            catch (WebException e) {
                // Non-success statuses arrive as a WebException; its response supplies the real
                // code, and a failure with no response maps to 500.
                HttpWebResponse response = e.Response as HttpWebResponse;

                return response != null ? response.StatusCode : HttpStatusCode.InternalServerError;
            }
        }

        public override string ToString() {
            return builder.ToString();
        }

        private static string ToXmlText(string text) {
            string xmlText = text;
            // The ampersand is replaced first so the entities added next are not escaped again:
            // "a<b" becomes "a&lt;b", not "a&amp;lt;b".
            xmlText = xmlText.Replace("&", "&amp;");
            xmlText = xmlText.Replace("<", "&lt;");
            xmlText = xmlText.Replace(">", "&gt;");
            return xmlText;
        }

        private static string ToXmlAttribute(string text) {
            // Builds on the text escaping and also encodes both quote characters, so values cannot
            // end the quoted attribute.
            string xmlText = ToXmlText(text);
            xmlText = xmlText.Replace("\"", "&quot;");
            xmlText = xmlText.Replace("\'", "&apos;");
            return xmlText;
        }
    }
}
