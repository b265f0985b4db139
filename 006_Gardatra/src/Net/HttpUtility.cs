/*
 * Checks URLs over HTTP and classifies status codes, keeping no state between calls. GetStatusCode
 * sends a request through HttpWebRequest and returns the response's code, or the code carried by a
 * protocol error. Exists and the IsSuccess and IsFailure overloads reduce a code to a family
 * through GetStatusFamily, and then to a yes or no. GetStatusCodeName maps each listed code to its
 * reason phrase.
 */
namespace Gardatra.Net
{
	using System;
	using System.Net;
	
	
	public sealed class HttpUtility
	{
        #region Constructors

        /// <summary>
        /// The private constructor keeps the class from being instantiated; every member is static.
        /// </summary>
        private HttpUtility()
        {
        }

        #endregion
        
        #region Methods

        #region Invoker

        /// <summary>
        /// Returns true for any 1xx, 2xx or 3xx result. Because GetStatusCode reports other
        /// failures as NotFound, an unreachable host gives false rather than an exception.
        /// </summary>
        public static bool Exists(Uri url)
        {
            return IsSuccess(GetStatusCode(url));
        }
        
        public static bool Exists(Uri url, WebProxy proxy)
        {
            return IsSuccess(GetStatusCode(url, proxy));
        }
        
        public static HttpStatusCode GetStatusCode(Uri url)
        {
            // A newly constructed WebProxy is assigned as the request's proxy in place of the
            // default setting.
            return GetStatusCode(url, new WebProxy());
        }
                
        public static HttpStatusCode GetStatusCode(Uri url, WebProxy proxy)
        {
            try
            {
                HttpWebRequest req = WebRequest.Create(url) as HttpWebRequest;
                req.Proxy = proxy;
                // PreAuthenticate is turned on only when a proxy with credentials is given; a null
                // proxy leaves it off and is assigned as is.
                req.PreAuthenticate = proxy != null && proxy.Credentials != null;
                using (HttpWebResponse res = req.GetResponse() as HttpWebResponse)
                {
                    return res.StatusCode;
                }
            }
            catch (WebException e)
            {
	            // A protocol error carries the server's reply, so a 404 or 500 comes back as that
	            // code. The using block disposes the response either way.
	            using (HttpWebResponse res = e.Response as HttpWebResponse)
	            {
	                if (e.Status == WebExceptionStatus.ProtocolError && res != null)
		               return res.StatusCode;
	            }
            }
            catch
            {
            }
            // Every other failure reaches this line and is reported as NotFound. That includes a
            // timeout, a name that does not resolve, or a URL that does not yield an
            // HttpWebRequest.
            return HttpStatusCode.NotFound;
        }
        
        /// <summary>
        /// Returns the standard reason phrase. Enum aliases that share a numeric value, such as
        /// Redirect and Found, hit the same case.
        /// </summary>
        public static string GetStatusCodeName(HttpStatusCode statusCode)
        {
        	switch (statusCode)
        	{
                case HttpStatusCode.Continue:
                    return "Continue";
                case HttpStatusCode.SwitchingProtocols:
                    return "Switching Protocols";
                case HttpStatusCode.OK:
                    return "OK";
                case HttpStatusCode.Created:
                    return "Created";
                case HttpStatusCode.Accepted:
                    return "Accepted";
                case HttpStatusCode.NonAuthoritativeInformation:
                    return "Non-Authoritative Information";
                case HttpStatusCode.NoContent:
                    return "No Content";
                case HttpStatusCode.ResetContent:
                    return "Reset Content";
                case HttpStatusCode.PartialContent:
                    return "Partial Content";
                case HttpStatusCode.MultipleChoices:
                    return "Multiple Choices";
                case HttpStatusCode.MovedPermanently:
                    return "Moved Permanently";
                case HttpStatusCode.Found:
                    return "Found";
                case HttpStatusCode.SeeOther:
                    return "See Other";
                case HttpStatusCode.NotModified:
                    return "Not Modified";
                case HttpStatusCode.UseProxy:
                    return "Use Proxy";
                case HttpStatusCode.Unused:
                    return "Unused";
                case HttpStatusCode.TemporaryRedirect:
                    return "Temporary Redirect";
                case HttpStatusCode.BadRequest:
                    return "Bad Request";
                case HttpStatusCode.Unauthorized:
                    return "Unauthorized";
                case HttpStatusCode.PaymentRequired:
                    return "Payment Required";
                case HttpStatusCode.Forbidden:
                    return "Forbidden";
                case HttpStatusCode.NotFound:
                    return "Not Found";
                case HttpStatusCode.MethodNotAllowed:
                    return "Method Not Allowed";
                case HttpStatusCode.NotAcceptable:
                    return "Not Acceptable";
                case HttpStatusCode.ProxyAuthenticationRequired:
                    return "Proxy Authentication Required";
                case HttpStatusCode.RequestTimeout:
                    return "Request Time-out";
                case HttpStatusCode.Conflict:
                    return "Conflict";
                case HttpStatusCode.Gone:
                    return "Gone";
                case HttpStatusCode.LengthRequired:
                    return "Length Required";
                case HttpStatusCode.PreconditionFailed:
                    return "Precondition Failed";
                case HttpStatusCode.RequestEntityTooLarge:
                    return "Request Entity Too Large";
                case HttpStatusCode.RequestUriTooLong:
                    return "Request-URI Too Large";
                case HttpStatusCode.UnsupportedMediaType:
                    return "Unsupported Media Type";
                case HttpStatusCode.RequestedRangeNotSatisfiable:
                    return "Requested range not satisfiable";
                case HttpStatusCode.ExpectationFailed:
                    return "Expectation Failed";
                case HttpStatusCode.InternalServerError:
                    return "Internal Server Error";
                case HttpStatusCode.NotImplemented:
                    return "Not Implemented";
                case HttpStatusCode.BadGateway:
                    return "Bad Gateway";
                case HttpStatusCode.ServiceUnavailable:
                    return "Service Unavailable";
                case HttpStatusCode.GatewayTimeout:
                    return "Gateway Time-out";
                case HttpStatusCode.HttpVersionNotSupported:
                    return "HTTP Version not supported";
                // Any code without a case, for example (HttpStatusCode)299, throws
                // NotSupportedException rather than returning a generic name.
                default:
                    throw new NotSupportedException();

            }
                
        }
        
        public static HttpStatusFamily GetStatusFamily(HttpStatusCode statusCode)
        {
            // The family follows the hundreds digit: 404 gives ClientError and 503 gives
            // ServerError. Values below 100, or from 600 up, give Unknown.
            int code = (int)statusCode;
            if (code >= 100 && code < 200)
                return HttpStatusFamily.Informational;
            if (code >= 200 && code < 300)
                return HttpStatusFamily.Successful;
            if (code >= 300 && code < 400)
                return HttpStatusFamily.Redirection;
            if (code >= 400 && code < 500)
                return HttpStatusFamily.ClientError;
            if (code >= 500 && code < 600)
                return HttpStatusFamily.ServerError;
            return HttpStatusFamily.Unknown;
        }
        
        public static bool IsSuccess(HttpStatusFamily statusFamily)
        {
        	switch (statusFamily)
        	{
        		// Redirection counts as success alongside informational and successful codes;
        		// Unknown, ClientError and ServerError count as failure.
        		case HttpStatusFamily.Informational:
        		case HttpStatusFamily.Successful:
        		case HttpStatusFamily.Redirection:
        			return true;
        		default:
        			return false;
        	}
        }
        
        public static bool IsFailure(HttpStatusFamily statusFamily)
        {
        	// This is the exact complement of IsSuccess, so Unknown counts as a failure.
        	return !IsSuccess(statusFamily);        	
        }
        
        public static bool IsSuccess(HttpStatusCode statusCode)
        {
        	return IsSuccess(GetStatusFamily(statusCode));
        }
        
        public static bool IsFailure(HttpStatusCode statusCode)
        {
        	return !IsSuccess(GetStatusFamily(statusCode));
        }

        #endregion

        #endregion
	}
}
