namespace Gardatra.Net
{
	/// <summary>
	/// Information needed to find, read and write data to a file in a Zip container.
	/// </summary>
	internal class ZipHeaderItem
	{
		//headers
		internal short		 versionMadeBy;
		internal short		 versionNeededToExtract;
		internal short		 bitFlags;
		internal ushort      compressionMethod;
		internal uint        dosDateTime;
		internal uint        crc32;
		internal uint        compressedSize;
		internal uint		 uncompressedSize;
		/// <summary>
		/// Held as ulong although the entry field it is copied from may be narrower, so large
		/// offsets are not truncated here.
		/// </summary>
		internal ulong       offsetToLocalFileHeader;
		internal ushort      diskNumberStart;
		internal short		 internalFileAttributes;
		internal uint		 externalFileAttributes;
		internal string      filename;
		/// <summary>
		/// Not filled by Create; it stays 0 until assigned elsewhere.
		/// </summary>
		internal int         encryptionOverheadBytes;

		/// <summary>
		/// For detecting duplicate ZipEntries
		/// </summary>
		internal bool        wasAdded;

		/// <summary>
		/// This item's position in Zip file
		/// </summary>
		internal int		zipArrayPos;

		/// <summary>
		/// Count of bytes that precede the actual compressed data.
		/// </summary>
		internal int precedingEncryptionBytes;

		/// <summary>
		/// Copies every header field from the entry except encryptionOverheadBytes,
		/// precedingEncryptionBytes, wasAdded and zipArrayPos, which stay at their defaults of zero
		/// or false until set by the caller.
		/// </summary>
		internal static ZipHeaderItem Create(ZipEntry ze)
		{
			ZipHeaderItem item = new ZipHeaderItem();
			item.versionMadeBy = ze.versionMadeBy;
			item.versionNeededToExtract = ze.versionNeededToExtract;
			item.bitFlags = ze.bitFlags;
			item.compressionMethod = ze.compressionMethod;
			item.dosDateTime = ze.dosDateTime;
			item.compressedSize = ze.compressedSize;
			item.uncompressedSize = ze.uncompressedSize;
			item.diskNumberStart = ze.diskNumberStart;
			item.crc32 = ze.crc32;
			item.offsetToLocalFileHeader = ze.offsetToLocalFileHeader;
			item.internalFileAttributes = ze.internalFileAttributes;
			item.externalFileAttributes = ze.externalFileAttributes;
			item.filename = ze.filename;

			return item;
		}
	}
}
