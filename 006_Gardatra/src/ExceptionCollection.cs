using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using Gardatra.Resources;

namespace Gardatra
{
	/// <summary>Collects exceptions.</summary>
	[Serializable]
	public class ExceptionCollection : Exception, ICollection
	{
		/// <summary>
		/// Holds the collected exceptions; the overridden properties below read from the first one.
		/// </summary>
		private ArrayList exceptions = new ArrayList();

		/// <summary>
		/// Initializes a new instance of the <see cref="ExceptionCollection"/> class.
		/// </summary>
		public ExceptionCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExceptionCollection"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		public ExceptionCollection(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExceptionCollection"/> class.
		/// </summary>
		/// <param name="message">Message.</param>
		/// <param name="ex">Exception.</param>
		public ExceptionCollection(string message, Exception ex) : base(message)
		{
			// The exception passed is stored as the first collected item, not as InnerException.
			exceptions.Add(ex);
		}

		/// <summary>Special constructor used for deserialization.</summary>
		/// <param name="info">SerializationInfo.</param>
		/// <param name="context">StreamingContext.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected ExceptionCollection(
			SerializationInfo info,
			StreamingContext context) : base (info, context)
		{
			exceptions = new ArrayList();
			// Must use the same "Collection" key that GetObjectData writes.
			exceptions = (ArrayList) info.GetValue("Collection", typeof(ArrayList));
		}

		/// <summary>Adds an exception.</summary>
		/// <param name="exception">The exception.</param>
		public void Add(Exception exception)
		{
			exceptions.Add(exception);
		}

		/// <summary>Removes an exception.</summary>
		/// <param name="exception">The exception.</param>
		public void Remove(Exception exception)
		{
			exceptions.Remove(exception);
		}

		/// <summary>Clears the exception list.</summary>
		public void Clear()
		{
			exceptions.Clear();
		}

		/// <summary>Gets or sets the <see cref="System.Exception" /> object at the specified index.</summary>
		public Exception this[int index]
		{
			get
			{
				return (Exception) exceptions[index];
			}
			set
			{
				exceptions[index] = value;
			}
		}

		/// <summary>Throws this exception if list is not empty.</summary>
		public void ThrowIfNotEmpty()
		{
			if (exceptions.Count != 0)
			{
				// Throws this collection itself, so the stack trace it reports is that of the
				// first collected exception.
				throw this;
			}
		}

		/// <summary>
		/// Copies the elements of the <see cref="Array"/>  to an <see cref="Exception"/> array,
		/// starting at the particular <see cref="Exception"/> array index.
		/// </summary>
		/// <param name="array">The one-dimensional <see cref="Array"/> that is the destination
		/// of the <see cref="Exception"/> elements copied from <see cref="Array"/>.
		/// </param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Exception[] array, int index)
		{
			exceptions.CopyTo(array, index);
		}

		/// <summary>Returns first exception's base exception.</summary>
		public override Exception GetBaseException()
		{
			// GetBaseException and HelpLink throw InvalidOperationException on an empty collection
			// instead of returning a default.
			if (exceptions.Count==0) throw new InvalidOperationException();
			else return this[0].GetBaseException ();
		}

		/// <summary>Returns first exception's help link.</summary>
		/// <value>The help link.</value>
		public override string HelpLink
		{
			get
			{
				if (exceptions.Count==0) throw new InvalidOperationException();
				else return this[0].HelpLink;
			}
			set
			{
				// The help link always comes from the first exception and cannot be set here.
				throw new NotSupportedException();
			}
		}

		/// <summary>Error message.</summary>
		public override string Message
		{
			get
			{
				if (exceptions.Count!=0)
				{
					string[] messages = new string[exceptions.Count];
					for(int i=0; i<exceptions.Count; i++)
					{
						messages[i] = ((Exception)exceptions[i]).Message;
					}
					CultureInfo culture = CultureInfo.CurrentCulture;
					string format = Messages.Message[ResGardatra.MultipleExceptions];
					// All messages are joined with a newline and tab, then put into the localized
					// MultipleExceptions format.
					return String.Format(culture, format, String.Join("\n\t", messages));
				}
				else
					return base.Message;
			}
		}

		/// <summary>
		/// Sets the <see cref="SerializationInfo"/> object with the exceptions
		/// of the collection.
		/// </summary>
		/// <param name="info"><see cref="object"/></param>
		/// <param name="context"><see cref="StreamingContext"/></param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			// Stores the whole list so the deserialization constructor can restore it.
			info.AddValue("Collection", exceptions);
		}

		/// <summary>Returns the stack trace of the first exception in the collection.</summary>
		public override string StackTrace
		{
			get
			{
				if (exceptions.Count==0)
					return base.StackTrace;
				else
					return this[0].StackTrace;
			}
		}

		/// <summary>Source of the first exception in the collection.</summary>
		public override string Source
		{
			get
			{
				if (exceptions.Count==0) return base.Source;
				else return this[0].Source;
			}
			set
			{
				// The source always comes from the first exception and cannot be set here.
				throw new NotSupportedException();
			}
		}

		/// <summary>Gets a value indicating whether access to the <see cref="ICollection"/> object is synchronized (thread-safe).</summary>
		/// <value>
		/// <b>true</b> if access to the <see cref="ICollection"/> object is synchronized (thread-safe);
		/// otherwise, false.
		/// </value>
		public bool IsSynchronized
		{
			get
			{
				return exceptions.IsSynchronized;
			}
		}

		/// <summary>Returns the number of <see cref="Exception"/> objects in the collection.</summary>
		/// <value>The number of <see cref="Exception"/> objects in the collection.</value>
		public int Count
		{
			get
			{
				return exceptions.Count;
			}
		}

		/// <summary>
		/// Copies the elements of the <see cref="Array"/>  to an <see cref="Exception"/> array,
		/// starting at the particular <see cref="Exception"/> array index.
		/// </summary>
		/// <param name="array">The one-dimensional <see cref="Array"/> that is the destination
		/// of the <see cref="Exception"/> elements copied from <see cref="Array"/>.
		/// The <see cref="Array"/> must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			exceptions.CopyTo(array, index);
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the <see cref="ICollection"/> object.
		/// </summary>
		/// <value>An object that can be used to synchronize access to the <see cref="ICollection"/> object.</value>
		/// <remarks>
		/// Returns a synchronization object taken from the Exception ArrayList.
		/// </remarks>
		public object SyncRoot
		{
			get
			{
				return exceptions.SyncRoot;
			}
		}

		/// <summary>Gets the enumerator for the exception collection.</summary>
		/// <remarks>Passes the call to the exception arraylist.</remarks>
		public IEnumerator GetEnumerator()
		{
			return exceptions.GetEnumerator();
		}
	}
}
