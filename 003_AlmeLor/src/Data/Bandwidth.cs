/*
 * Immutable download/upload rate pair stored as bits per second, with factories and getters
 * converting to kilobits (factor 1000), bytes (factor 8) and kilobytes (factor 1024), plus value
 * equality.
 */
using System;
using AlmeLor;
using AlmeLor.Client;
using AlmeLor.Client.Helpers;

namespace AlmeLor.Data
{

	public class Bandwidth
	{
		public static Bandwidth Empty
			{get{return new Bandwidth(0, 0);}}

		private int download;
		private int upload;

		public int BitsPerSecondDownload
			{get{return download;}}
		public int BitsPerSecondUpload
			{get{return upload;}}

		/// <summary>
		/// Integer division truncates: 1999 bits per second reads as 1 kilobit.
		/// </summary>
		public int KiloBitsPerSecondDownload
			{get{return BitsPerSecondDownload / 1000;}}
		public int KiloBitsPerSecondUpload
			{get{return BitsPerSecondUpload / 1000;}}


		public int BytesPerSecondDownload
			{get{return download / 8;}}
		public int BytesPerSecondUpload
			{get{return upload / 8;}}

		/// <summary>
		/// Kilobytes use 1024, not 1000: FromKiloBytesPerSeconds(1, 0) stores 8192 bits, which
		/// reads back as 8 kilobits but 1 kilobyte.
		/// </summary>
		public int KiloBytesPerSecondDownload
			{get{return BytesPerSecondDownload / 1024;}}
		public int KiloBytesPerSecondUpload
			{get{return BytesPerSecondUpload / 1024;}}

		public static Bandwidth FromBitsPerSeconds(int download, int upload)
		{
			return new Bandwidth(download, upload);
		}

		public static Bandwidth FromKiloBitsPerSeconds(int download, int upload)
		{
			return new Bandwidth(download * 1000, upload * 1000);
		}

		public static Bandwidth FromBytesPerSeconds(int download, int upload)
		{
			return new Bandwidth(download * 8, upload * 8);
		}

		public static Bandwidth FromKiloBytesPerSeconds(int download, int upload)
		{
			// Inputs above 262143 give a product beyond int range.
			return new Bandwidth(download * 8 * 1024, upload * 8 * 1024);
		}

		private Bandwidth(int download, int upload)
		{
			this.download = download;
			this.upload   = upload;
		}

		public static bool operator != (Bandwidth x, Bandwidth y)
			{return !(x == y);}

		/// <summary>
		/// Two nulls are equal, and a null left side never calls Equals, so comparing with null is
		/// allowed. Empty makes a new instance on every read, so compare with == rather than by
		/// reference.
		/// </summary>
		public static bool operator == (Bandwidth x, Bandwidth y)
		{
			if (object.ReferenceEquals(x, null))
				return object.ReferenceEquals(y, null);
			else
				return x.Equals(y);
		}

		public override bool Equals(object obj)
		{
			Bandwidth o = obj as Bandwidth;

			if (object.ReferenceEquals(o, null))
				return false;

			return o != null && o.download == download && o.upload == upload;
		}

		public override int GetHashCode()
		{
			return (upload.GetHashCode() * 7) ^ download.GetHashCode();
		}
	}
}
