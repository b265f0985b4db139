/*
 * Exception type that carries no message or data of its own.
 */
using System;

namespace AlmeLor.PhotoSharing.Data
{
	public class JpegExistsException : Exception
	{
		public JpegExistsException()
		{
		}
	}
}
