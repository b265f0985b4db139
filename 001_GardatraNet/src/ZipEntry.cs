namespace Gardatra.Net
{
	/// <summary>
	/// The fields of one entry of a Zip file's central directory.
	/// </summary>
	internal class ZipEntry
	{
		internal short versionMadeBy;
		internal short versionNeededToExtract;
		internal short bitFlags;
		internal ushort compressionMethod;
		internal uint dosDateTime;
		internal uint crc32;
		internal uint compressedSize;
		internal uint uncompressedSize;
		internal ushort diskNumberStart;
		internal short internalFileAttributes;
		internal uint externalFileAttributes;
		internal uint offsetToLocalFileHeader;
		internal string filename;
	}
}
