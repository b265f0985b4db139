/*
 * Carries the SendMailErrorType that made a mail send fail, with a message built by formatting
 * that type into a localized resource template. The constructors are internal, so only this
 * assembly raises it.
 */
using System;

namespace Gardatra.Windows.Forms
{

	public class SendMailException : Exception
	{
		#region Instance fields

		private SendMailErrorType type;

		#endregion

		#region Instance constructors

		internal SendMailException(SendMailErrorType type) : base(GetMessageText(type))
		{
			this.type = type;
		}

		internal SendMailException(SendMailErrorType type, Exception innerException) : base(GetMessageText(type), innerException)
		{
			this.type = type;
		}

		#endregion

		#region Instance properties

		public SendMailErrorType ErrorType
		{
			get { return type; }
		}

		#endregion

		#region Static operations

		private static string GetMessageText(SendMailErrorType type)
		{
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, Messages.Message[ResErrors.SendMail], type);
		}

		#endregion
	}
}
