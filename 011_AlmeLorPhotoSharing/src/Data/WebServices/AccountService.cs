/*
 * Wraps the generated account SOAP client so that every HTTP request it sends gets the shared
 * settings from ServiceHelper. Because ConfigureRequest turns automatic redirects off, redirects
 * are followed by hand here. GetWebRequest configures each request. When a response call throws a
 * WebException that carries a redirect, the matching GetWebResponse override builds a request for
 * the Location target through GetWebRequest and recurses with a smaller redirect budget. If
 * anything in that redirect path fails, the first WebException is rethrown.
 */
using System;
using System.Net;

using AlmeLor.PhotoSharing.WebServices.Account3;
using AlmeLor.PhotoSharing.Data.WebServices;

namespace AlmeLor.PhotoSharing.Data.WebServices
{
	public class AccountService : Account3Wse
	{
		public AccountService()
		{
			// Set in the constructor so that the zero time-to-live applies to every call made
			// through this instance.
			this.RequestSoapContext.Timestamp.Ttl = 0;
		}

        /// <summary>
        /// Gets the web request.
        /// </summary>
        /// <param name="uri">The URI.</param>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);
            // Also runs for the redirect requests built below, so they carry the same user agent,
            // proxy and timeout as the first request.
            ServiceHelper.ConfigureRequest(request);
            return request;
        }

        /// <summary>
        /// Gets the web response.
        /// </summary>
        /// <param name="request">The request.</param>
        protected override WebResponse GetWebResponse(WebRequest request)
        {
            try
            {
                return base.GetWebResponse(request);
            }
            catch (WebException e)
            {
                try
                {
                    // A non-HTTP request makes the direct cast throw, and the catch below then
                    // rethrows the original error. A null response casts to null, and
                    // GetRemainingRedirections returns 0 for it.
                    int remainingRedirections = ServiceHelper.GetRemainingRedirections((HttpWebRequest)request, (HttpWebResponse)e.Response);
                    if (remainingRedirections > 0)
                    {
                        // Resolving against Url lets a relative Location header work, because the
                        // service address supplies the scheme and host the header leaves out.
                        Uri location = new Uri(new Uri(Url), e.Response.Headers["Location"]);
                        // Closes the redirect response before the new request is sent, so its
                        // connection is released.
                        e.Response.Close();
                        HttpWebRequest redirectRequest = (HttpWebRequest)GetWebRequest(location);
                        // Assigned after GetWebRequest, so the next GetRemainingRedirections call
                        // reads the reduced budget. Starting from 10, the chain stops after nine
                        // redirects.
                        redirectRequest.MaximumAutomaticRedirections = remainingRedirections;
                        // The empty catch also swallows any failure of this recursive call, so in
                        // that case the first WebException is what surfaces.
                        return GetWebResponse(redirectRequest);
                    }
                }
                catch
                {
                    // Ignore any exceptions raised by the redirection
                }
                // A bare rethrow keeps the original stack trace of the first WebException.
                throw;
            }
        }

        /// <summary>
        /// Gets the web response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="result">The result.</param>
        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            try
            {
                return base.GetWebResponse(request, result);
            }
            catch (WebException e)
            {
                try
                {
                    // Uses as-casts, so a non-HTTP request or response becomes null and yields 0
                    // instead of throwing.
                    int remainingRedirections = ServiceHelper.GetRemainingRedirections(request as HttpWebRequest, e.Response as HttpWebResponse);
                    if (remainingRedirections > 0)
                    {
                        Uri location = new Uri(new Uri(Url), e.Response.Headers["Location"]);
                        e.Response.Close();
                        HttpWebRequest redirectRequest = (HttpWebRequest)GetWebRequest(location);
                        redirectRequest.MaximumAutomaticRedirections = remainingRedirections;
                        // The redirect is followed with the synchronous overload, so the rest of
                        // an asynchronous call's redirect chain blocks the current thread.
                        return GetWebResponse(redirectRequest);
                    }
                }
                catch
                {
                    // Ignore any exceptions raised by the redirection
                }
                throw;
            }
        }
	}
}
