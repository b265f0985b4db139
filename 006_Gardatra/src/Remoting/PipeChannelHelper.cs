/*
 * Carries one remoting message over a NamedPipe as a frame: a length-prefixed URI string, header
 * entries each preceded by HeaderMarker, an end marker, then the body as Int32-length-prefixed
 * chunks closed by a zero length. WriteRequest writes this frame and ReadResponse parses it back
 * into transport headers and a memory stream. Parse splits a pipe URL into its channel and object
 * parts, for the channel and for ReadResponse.
 */
namespace Gardatra.Remoting
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Security.Permissions;
    using System.Text;

    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;

    using Gardatra.IO;

    /// <summary>
    /// Helper methods for parsing pipe URLs and transferring messages over a pipe.
    /// </summary>
    internal sealed class PipeChannelHelper
    {
        private const string ChannelScheme = @"\\.\pipe\";
        public const int DefaultChannelPriority = 1;
        public const string DefaultChannelName = "Pipe";

        private const int chunkSize = 512;

        public const ushort HeaderMarker = 0xffa1;
        public const ushort HeaderEndMarker = 0xffa2;

        private PipeChannelHelper() { }//never instantiated.

        public static string Parse(string url, out string objectUri) 
        {
            objectUri = null;

            // Check to see whether we have a valid URL Pipe scheme
            if (url == null || !url.StartsWith(ChannelScheme)) { return null; }

            // Extract server channel URI and the object URI (if any)
            string serverChannelUri;
            // The search starts after the scheme so that the scheme's own backslashes are skipped.
            // "\\.\pipe\app\obj" gives the channel "\\.\pipe\app" and the object URI "/obj", while
            // "\\.\pipe\app" alone returns the whole URL and a null object URI.
            int endSlashIndex = url.IndexOf('\\', ChannelScheme.Length);

            if (endSlashIndex != -1) 
            {
                serverChannelUri = url.Substring(0, endSlashIndex);
                objectUri = "/" + url.Substring(endSlashIndex + 1);
            } 
            else 
            {
                serverChannelUri = url;
            }

            return serverChannelUri;
        }

        internal static void ReadResponse(NamedPipe pipe, out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            responseHeaders = new TransportHeaders();
            BinaryReader reader = new BinaryReader(pipe, Encoding.UTF8);

            string requestUri = reader.ReadString();
            if (requestUri != null && requestUri.Length != 0)
            {
                string path;
                string channelUri = Parse(requestUri, out path);
                if (channelUri == null)
                {
                    path = requestUri;
                }

                // A pipe URL is cut down to its object path, and any other non-empty URI is stored
                // unchanged.
                responseHeaders["__RequestUri"] = path;
            }

            ushort marker = reader.ReadUInt16();
            // Any marker other than HeaderMarker ends the header list. WriteRequest sends
            // HeaderEndMarker in that place.
            while (marker == PipeChannelHelper.HeaderMarker)
            {
                string headerName = reader.ReadString();
                string headerValue = reader.ReadString();
                responseHeaders[headerName] = headerValue;
                marker = reader.ReadUInt16();
            }

            responseStream = new MemoryStream();

            byte[] buffer = new byte[PipeChannelHelper.chunkSize];
            int length = reader.ReadInt32();
            // Each length prefix is consumed in reads of at most chunkSize bytes. A length of 1200
            // is read as 512, 512 and 176, then the next Int32 is read, and a zero length ends the
            // body. A read that returns no bytes before the length is used up means the pipe ended
            // mid-frame.
            while (length != 0)
            {
                int size = Math.Min(length, PipeChannelHelper.chunkSize);
                size = reader.Read(buffer, 0, size);
                if (size != 0)
                {
                    responseStream.Write(buffer, 0, size);
                    length -= size;
                }
                else
                {
                    throw new EndOfStreamException();
                }
                if (length == 0)
                {
                    length = reader.ReadInt32();
                }
            }

            // The stream is rewound so the caller reads the body from its start.
            responseStream.Position = 0L;
        }

        public static void WriteRequest(NamedPipe pipe, string uri, ITransportHeaders requestHeaders, Stream requestStream)
        {
            BinaryWriter writer = new BinaryWriter(pipe, Encoding.UTF8);

            writer.Write(uri);

            foreach (DictionaryEntry entry in requestHeaders)
            {
                string headerName = (string)entry.Key;
                // Names starting with "__" are not sent, because the URI travels separately at the
                // start of the frame.
                if (!headerName.StartsWith("__"))
                {
                    writer.Write(PipeChannelHelper.HeaderMarker);
                    writer.Write(headerName);
                    writer.Write(entry.Value.ToString());
                }
            }

            writer.Write(PipeChannelHelper.HeaderEndMarker);

            {
                byte[] buffer = new byte[chunkSize];
                // The whole stream goes out under one length prefix, written in pieces of at most
                // chunkSize bytes. The zero written after the loop is the terminating length that
                // ReadResponse waits for.
                writer.Write((int)requestStream.Length);
                int count;
                do
                {
                    count = requestStream.Read(buffer, 0, chunkSize);
                    if (count != 0)
                    {
                        writer.Write(buffer, 0, count);
                    }
                }
                while (count != 0);
                writer.Write(count);
                // The writer is flushed but not disposed, because disposing a BinaryWriter would
                // close the pipe it wraps.
                writer.Flush();
            }
        }
    }
}
