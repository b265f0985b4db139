using System.Net;

namespace Gardatra.Net
{
	/// <summary>
	/// Status code family, as defined by RFC 2068 - Hypertext Transfer Protocol -- HTTP/1.1.
	/// </summary>
	/// <seealso cref="Gardatra.Net.Http.GetStatusFamily(HttpStatusCode)"/>
	public enum HttpStatusFamily
	{
		/// <summary>
		/// Unknown status family.
		/// </summary>
		Unknown				= 0,
		/// <summary>
		/// Provisional information.
		/// </summary>
		Informational		= 1,
		/// <summary>
		/// The action was successfully received, understood, and accepted.
		/// </summary>
		Successful			= 2,
		/// <summary>
		/// The client MUST take additional action in order to fulfill the request.
		/// </summary>
		Redirection			= 3,
		/// <summary>
		/// The request contains bad syntax or cannot be fulfilled.
		/// </summary>
		ClientError			= 4,
		/// <summary>
		/// The server encountered an unexpected condition which prevented
		///  it from fulfilling the request.
		/// </summary>
		ServerError			= 5
	}

}
