/*
 * Collects a subject, body, recipients and attachment paths, then hands them to the Simple MAPI
 * MAPISendMail call so that the system mail client shows a compose window. Whether mapi32.dll
 * exports MAPISendMail is checked once, when the class is first used, and Show refuses to run
 * without it. Show builds the native message from the fields and allocates unmanaged descriptor
 * arrays. It then maps the result code to a DialogResult or a SendMailException, and frees the
 * arrays on every exit path.
 */
using System;
using Gardatra.Windows.Forms.Interop;

namespace Gardatra.Windows.Forms
{

	public class SendMailDialog : IDisposable
	{
		#region Static fields

		/// <summary>
		/// Computed once by the static initializer, so installing or removing the mail library
		/// later in the process is not noticed.
		/// </summary>
		private static bool isAvailable = CheckIsAvailable();

		#endregion
		
		#region Instance fields
		
		private string subject;
		private string body;
		/// <summary>
		/// Both collections are created with the object and exposed only through getters, so
		/// callers fill them in place rather than replacing them.
		/// </summary>
		private System.Collections.Specialized.StringCollection attachments = new System.Collections.Specialized.StringCollection();
		private System.Collections.Specialized.StringCollection recipients = new System.Collections.Specialized.StringCollection();
		
		#endregion

		#region Instance methods

		public void Dispose()
		{
		}

		#endregion
		
		#region Static properties
		
		public static bool IsAvailable
		{
			get { return isAvailable; }
		}
		
		#endregion

		#region Instance properties
		
		public string Subject
		{
			get { return subject;  }
			set { subject = value; }
		}
		
		public string Body
		{
			get { return body;  }
			set { body = value; }
		}
		
		public System.Collections.Specialized.StringCollection Attachments
		{
			get { return attachments; }
		}
		
		public System.Collections.Specialized.StringCollection Recipients
		{
			get { return recipients; }
		}
		
		#endregion
		
		#region Instance operations
		
		public System.Windows.Forms.DialogResult Show(System.Windows.Forms.IWin32Window parent)
		{
			// Checked before any allocation, so nothing needs freeing when this throws.
			if( !isAvailable ) throw new SendMailException(SendMailErrorType.NotSupported);
			
			System.IntPtr fileDescriptors = System.IntPtr.Zero;
			System.IntPtr recipientDescriptors = System.IntPtr.Zero;
			
			try
			{
				Win32.MapiMessage mapiMessage = new Win32.MapiMessage();
				
				mapiMessage.lpszNoteText = body;
				mapiMessage.lpszSubject = subject;
				
				if( recipients.Count > 0 )
				{
					// Recipient descriptors sit back to back in one HGlobal block: entry i starts
					// at i*size bytes, e.g. the third recipient starts at 2*size.
					int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.MapiRecipDesc));
					mapiMessage.nRecipCount = recipients.Count;
					recipientDescriptors = System.Runtime.InteropServices.Marshal.AllocHGlobal(recipients.Count * size);
					
					for( int i = 0; i < recipients.Count; i++)
					{
						string address = UrlUtility.GetEmailAddress(recipients[i]);
						string displayName = UrlUtility.GetEmailDisplayName(recipients[i]);
						// A recipient with no display name uses its bare address as the name too.
						if( displayName == null || displayName.Length == 0 ) displayName = address;
						
						Win32.MapiRecipDesc descriptor = new Win32.MapiRecipDesc();
			
						descriptor.lpszAddress = "smtp:" + address;
						descriptor.lpszName = displayName;
						
						System.Runtime.InteropServices.Marshal.StructureToPtr(descriptor, new System.IntPtr(recipientDescriptors.ToInt64() + i * size), false);
					}
					
					mapiMessage.lpRecips = recipientDescriptors;
				}
	
				if( attachments.Count > 0 )
				{
					int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.MapiFileDesc));
					mapiMessage.nFileCount = attachments.Count;
					fileDescriptors = System.Runtime.InteropServices.Marshal.AllocHGlobal(attachments.Count * size);
					
					for( int i = 0; i < attachments.Count; i++)
					{
						Win32.MapiFileDesc descriptor = new Win32.MapiFileDesc();
						
						descriptor.lpszPathName = attachments[i];
						// The display name is the file part of the path, title-cased in the
						// current culture, e.g. a path ending in annual report gives Annual
						// Report; lpszPathName still holds the full path of the file to attach.
						descriptor.lpszFileName = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(System.IO.Path.GetFileName(attachments[i]));
						
						System.Runtime.InteropServices.Marshal.StructureToPtr(descriptor, new System.IntPtr(fileDescriptors.ToInt64() + i * size), false);
					}
					
					mapiMessage.lpFiles = fileDescriptors;
				}
	
				System.IntPtr handle = System.IntPtr.Zero;
				// A null parent passes a zero handle, so the dialog has no owner window.
				if( parent != null ) handle = parent.Handle;
				
				// MAPI_LOGON_UI lets the client prompt for logon, and MAPI_DIALOG makes it show
				// the compose window instead of sending at once; the native return code is cast
				// straight to SendMailErrorType.
				SendMailErrorType errorType = (SendMailErrorType)Win32.MAPISendMail(System.IntPtr.Zero, handle, mapiMessage, Win32.MAPI_LOGON_UI | Win32.MAPI_DIALOG, 0);
				
				switch(errorType)
				{
					case SendMailErrorType.Success: return System.Windows.Forms.DialogResult.OK;
					case SendMailErrorType.Abort: return System.Windows.Forms.DialogResult.Cancel;
					// Any code other than success or user cancel throws, and that exception passes
					// through the catch below unwrapped.
					default: throw new SendMailException(errorType);
				}
			}
			catch(Exception exception)
			{
				// Errors that are already typed are rethrown as they are; anything else, such as a
				// marshalling failure, becomes a Failure with the cause kept as the inner
				// exception.
				if( exception is SendMailException ) throw;
				throw new SendMailException(SendMailErrorType.Failure, exception);
			}
			catch
			{
				// Catches thrown objects that are not Exception instances.
				throw new SendMailException(SendMailErrorType.Failure);
			}
			finally
			{
				// Only blocks that were allocated are freed, because either array is skipped when
				// its collection is empty.
				if( fileDescriptors != System.IntPtr.Zero)			System.Runtime.InteropServices.Marshal.FreeHGlobal(fileDescriptors);
				if( recipientDescriptors != System.IntPtr.Zero)		System.Runtime.InteropServices.Marshal.FreeHGlobal(recipientDescriptors);
			}
		}
		
		#endregion

		#region Static operations

		/// <summary>
		/// Checks that the MAPI library is installed on the current system
		/// </summary>
		private static bool CheckIsAvailable()
		{
			// The library is loaded only for the check and released in finally, whether or not the
			// export is found.
			System.IntPtr library = Win32.LoadLibrary("mapi32.dll");
	
			try
			{
				return library != System.IntPtr.Zero && Win32.GetProcAddress(library, "MAPISendMail") != System.IntPtr.Zero;
			}
			finally
			{
				if( library != System.IntPtr.Zero ) Win32.FreeLibrary(library);
			}
		}
		
		#endregion
	}
}
