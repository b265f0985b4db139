/*
 * Writes a multipart/form-data body onto a stream owned by the caller. Each WritePart emits a
 * delimiter line and a content-disposition header through WritePartHeader, then any extra headers,
 * a blank line and the body. WriteEnd emits the closing delimiter and must come last. Headers
 * always go through an ASCII StreamWriter, while UTF-8 string bodies use a second writer created
 * on first need. Each writer is flushed before the other writer or the raw stream is used, so
 * bytes reach the stream in call order.
 */
namespace Gardatra.Net
{
	using System;
    using System.Collections.Specialized;
    using System.IO;
	using System.Text;

	using Gardatra.IO;
	
	
	public class MultipartWriter
	{
        private string boundary;

		private Stream stream;
        private Encoding defaultEncoding;

        private StreamWriter asciiWriter;
        private StreamWriter utf8Writer;

        
        public MultipartWriter(Stream stream) : this(stream, Encoding.ASCII)
        {
        }
        
        public MultipartWriter(Stream stream, Encoding defaultEncoding)
        {
            // Encoding has no == overload, so only the shared Encoding.ASCII and Encoding.UTF8
            // instances pass. A separately constructed UTF8Encoding throws ArgumentException.
            if (defaultEncoding != Encoding.ASCII && defaultEncoding != Encoding.UTF8)
            	throw new ArgumentException();
            	
            this.defaultEncoding = defaultEncoding;
            this.stream = stream;
            // Eight dashes plus the 32 hex digits of a new GUID in "N" format give a 40-character
            // boundary. Every delimiter line reads the current value, so changing it through
            // Boundary after the first part makes later delimiters differ from earlier ones.
            this.boundary = new string('-', 8) + Guid.NewGuid().ToString("N");
            this.asciiWriter = new StreamWriter(stream, Encoding.ASCII);
        }
        
        public string Boundary
        {
            get { return boundary; }
            set { boundary = value; }
        }

        
        public void WritePart(string partName, Stream value)
        {
            WritePart(partName, value, null, null);
        }
        
        public void WritePart(string partName, Stream value, NameValueCollection additionalValues)
        {
            WritePart(partName, value, additionalValues, null);
        }
        
        public void WritePart(string partName, Stream value, string contentType)
        {
            WritePart(partName, value, null, contentType);
        }
                
        public void WritePart(string partName, Stream value, NameValueCollection additionalValues, string contentType)
        {
            WritePartHeader(partName, additionalValues);
            
            if (contentType != null)
            	asciiWriter.WriteLine("content-type: {0}", contentType);  
            
            asciiWriter.WriteLine("content-transfer-encoding: binary");
            asciiWriter.WriteLine();
            // Flushing before the body is copied keeps the buffered header text ahead of the body
            // bytes on the stream.
            asciiWriter.Flush();
            
            StreamUtility.Copy(stream, value);
            asciiWriter.WriteLine();
            asciiWriter.Flush();

            // don't close the stream or subsequent parts are lost!
            stream.Flush();
        }
        
        public void WritePart(string partName, string value)
        {
            WritePart(partName, value, defaultEncoding);
        }
        
        public void WritePart(string partName, string value, Encoding encoding)
        {
        	WritePart(partName, value, null, encoding);
        }
        
        public void WritePart(string partName, string value, NameValueCollection additionalValues, Encoding encoding)
        {
        	WritePartHeader(partName, additionalValues);
        	// ASCII bodies get no extra header, and the encoder writes characters outside ASCII as
        	// '?'.
        	if (encoding == Encoding.ASCII)
            {
                asciiWriter.WriteLine();
                asciiWriter.WriteLine(value);
                asciiWriter.Flush();
            }
            else
            {
            	if (encoding == Encoding.UTF8)
            	{
            		asciiWriter.WriteLine("content-encoding: utf-8");
            		asciiWriter.WriteLine();
            		asciiWriter.Flush();
	                if (utf8Writer == null)
	                	utf8Writer = new StreamWriter(stream, new UTF8Encoding(false));
	                utf8Writer.WriteLine(value);
	                utf8Writer.Flush();
            	}
            	else
            	{
            		throw new ArgumentException();
            	}
            }            	
        
        }
        
        
        public void WriteEnd()
        {
            asciiWriter.WriteLine("--" + boundary + "--");
            asciiWriter.Flush();
        }
        
        
        
        private void WritePartHeader(string partName, NameValueCollection additionalValues)
        {
            asciiWriter.WriteLine("--" + boundary);
            if (additionalValues == null || additionalValues.Count == 0)
            {
            	asciiWriter.WriteLine("content-disposition: form-data; name=\"{0}\"", partName);
            }
            else
            {
                string[] parts = new string[additionalValues.Count];
                // Each key becomes key="value". For example, { filename: a.txt } on part "file"
                // gives: content-disposition: form-data; name="file"; filename="a.txt".
                string[] keys = additionalValues.AllKeys;
                for (int i = 0; i < keys.Length; i++)
                {
                    parts[i] = string.Format("{0}=\"{1}\"", keys[i], additionalValues[keys[i]]);
                }               
                asciiWriter.WriteLine("content-disposition: form-data; name=\"{0}\"; {1}", partName, string.Join("; ", parts));
            }
        }       
        

	}
}
