/*
 * Applies shared HTTP settings to outgoing web service requests and decides how many manual
 * redirects may still be followed. AccountService calls ConfigureRequest on every request it
 * creates, and calls GetRemainingRedirections when a response fails. The redirect budget travels
 * on each request's MaximumAutomaticRedirections: it starts at 10 here and drops by one per hop.
 */
using System;
using System.Net;
using System.Reflection;

namespace AlmeLor.PhotoSharing.Data.WebServices
{
    /// <summary>
    /// Helper methods for configuring web service requests
    /// </summary>
    internal class ServiceHelper
    {
        private ServiceHelper()
        {
        }

        /// <summary>
        /// Filled from the type of the first request passed to ConfigureRequest and reused for
        /// every later call, so all requests must be of that same type.
        /// </summary>
        private static PropertyInfo requestPropertyInfo;

        /// <summary>
        /// Configures the request.
        /// </summary>
        /// <param name="request">The request.</param>
        public static void ConfigureRequest(WebRequest request)
        {
            if (requestPropertyInfo == null)
                requestPropertyInfo = request.GetType().GetProperty("Request");

            // Reads the Request property by reflection. When its value is not an HttpWebRequest,
            // nothing is configured.
            HttpWebRequest http = requestPropertyInfo.GetValue(request, null) as HttpWebRequest;

            if (http != null)
            {
                http.UserAgent = Context.Current.Settings.UserAgent;
                http.Proxy = Configuration.WebProxy.GetProxy(http.RequestUri);
                // Credentials are sent up front only when a proxy is set and that proxy has
                // credentials.
                http.PreAuthenticate = http.Proxy != null && http.Proxy.Credentials != null;
                http.ProtocolVersion = HttpVersion.Version10;
                // AccountService follows redirects itself and counts down from the 10 set below.
                http.AllowAutoRedirect = false;
                http.MaximumAutomaticRedirections = 10;
                http.KeepAlive = false;
                // Ten minutes, which is 600000 milliseconds.
                http.Timeout = (int)new TimeSpan(0, 10, 0).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Gets the remaining redirections.
        /// </summary>
        /// <param name="previousRequest">The previous request.</param>
        /// <param name="previousResponse">The previous response.</param>
        public static int GetRemainingRedirections(HttpWebRequest previousRequest, HttpWebResponse previousResponse)
        {
            // Each hop spends one: a previous request with 3 gives 2, and a null request gives 0.
            int maxRedirections = previousRequest != null ? previousRequest.MaximumAutomaticRedirections - 1 : 0;
            
            if (previousResponse == null || maxRedirections <= 0)
                return 0;

            string location = previousResponse.Headers["Location"];

            // A redirect with no target cannot be followed, so a missing or empty Location ends
            // the chain.
            if (location == null || location.Length == 0)
                return 0;

            switch (previousResponse.StatusCode)
            {
                // Statuses 300, 301, 302, 303 and 307 are followed. Statuses 304 and 306, and
                // every other status, return 0.
                case HttpStatusCode.Ambiguous:
                case HttpStatusCode.Moved:
                case HttpStatusCode.Found:
                case HttpStatusCode.SeeOther:
                case HttpStatusCode.RedirectKeepVerb:
                    return maxRedirections;

                case HttpStatusCode.NotModified:
                case HttpStatusCode.Unused:
                default:
                    return 0;
            }
        }
    }
}
