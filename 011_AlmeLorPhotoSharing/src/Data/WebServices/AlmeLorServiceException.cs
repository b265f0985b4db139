using System;
using System.Web.Services.Protocols;

namespace Gardatra.AlmeLor
{
	/// <summary>
	/// An error the AlmeLor service reports in a SOAP fault. The fault code names the error,
	/// e.g. "Client.TooManyRequests": its last part is the exception name without "Exception".
	/// </summary>
	public class AlmeLorServiceException : Exception
	{
		public AlmeLorServiceException()
		{
		}

		public AlmeLorServiceException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Returns the exception that the fault names, with the fault as inner exception, or
		/// null when the fault names no known error.
		/// </summary>
		public static Exception FromSoapException(SoapException ex)
		{
			if (ex == null || ex.Code == null)
				return null;
			string name = ex.Code.Name;
			name = name.Substring(name.LastIndexOf('.') + 1);
			switch (name)
			{
				case "AccountAlreadyExists": return new AccountAlreadyExistsException(ex.Message, ex);
				case "AccountNotFound": return new AccountNotFoundException(ex.Message, ex);
				case "BannedUser": return new BannedUserException(ex.Message, ex);
				case "InvalidEmail": return new InvalidEmailException(ex.Message, ex);
				case "TooManyRequests": return new TooManyRequestsException(ex.Message, ex);
				case "UserAlreadyRegistered": return new UserAlreadyRegisteredException(ex.Message, ex);
				case "VersionNoLongerSupported": return new VersionNoLongerSupportedException(ex.Message, ex);
				default: return null;
			}
		}
	}

	public class AccountAlreadyExistsException : AlmeLorServiceException
	{
		public AccountAlreadyExistsException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class AccountNotFoundException : AlmeLorServiceException
	{
		public AccountNotFoundException() { }
		public AccountNotFoundException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class BannedUserException : AlmeLorServiceException
	{
		public BannedUserException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class InvalidEmailException : AlmeLorServiceException
	{
		public InvalidEmailException() { }
		public InvalidEmailException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class TooManyRequestsException : AlmeLorServiceException
	{
		public TooManyRequestsException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class UserAlreadyRegisteredException : AlmeLorServiceException
	{
		public UserAlreadyRegisteredException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class VersionNoLongerSupportedException : AlmeLorServiceException
	{
		public VersionNoLongerSupportedException(string message, Exception innerException) : base(message, innerException) { }
	}
}
