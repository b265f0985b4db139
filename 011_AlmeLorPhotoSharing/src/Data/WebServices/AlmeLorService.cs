/*
 * Follows HTTP redirects by hand for the photo service proxy, because they arrive as a
 * WebException rather than a response. GetWebRequest passes every outgoing request through
 * ServiceHelper.ConfigureRequest. When fetching a response throws, ServiceHelper says how many
 * redirections remain, and a new request for the Location header is built and its response
 * returned. If none remain, or the follow-up fails in any way, the original exception propagates
 * unchanged.
 */
using System;
using System.Net;
using System.Web;
using System.Web.Services;
using AlmeLor.PhotoSharing.WebServices.AlmeLor3;
using System.Web.Services.Protocols;
using Microsoft.Web.Services;


namespace AlmeLor.PhotoSharing.Data.WebServices
{
    public class AlmeLorService : AlmeLor.PhotoSharing.WebServices.AlmeLor3.AlmeLor3Wse
    {
        public AlmeLorService() : base()
        {
            // No timeout
            RequestSoapContext.Timestamp.Ttl = 0;
        }

        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest request = base.GetWebRequest(uri);

            ServiceHelper.ConfigureRequest(request);

            return request;
        }

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            try
            {
                return base.GetWebResponse(request);
            }
            catch (WebException ex)
            {
                try
                {
                    // The casts assume an HTTP request with a response attached to the exception;
                    // if either cast or the lookup fails, the empty catch below absorbs it.
                    int maxRedirections = ServiceHelper.GetRemainingRedirections((HttpWebRequest)request,
                                                                                 (HttpWebResponse)ex.Response);
                    if (maxRedirections > 0)
                    {
                        string redirectedUrl = ex.Response.Headers["Location"];

                        // A relative Location, such as a bare path, keeps the scheme and host of
                        // Url, while an absolute Location replaces Url entirely.
                        HttpWebRequest redirectedRequest =
                            (HttpWebRequest)GetWebRequest(new Uri(new Uri(Url), redirectedUrl));

                        // The remaining count travels with the new request, bounding the chain
                        // when the recursive call meets yet another redirect.
                        redirectedRequest.MaximumAutomaticRedirections = maxRedirections;

                        WebResponse redirectedResponse = GetWebResponse(redirectedRequest);
                        ex.Response.Close();
                        return redirectedResponse;
                    }
                }
                catch
                {
                }
                // A bare throw rethrows the original WebException, never an error raised while
                // trying the redirect.
                throw;
            }
        }

        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            try
            {
                return base.GetWebResponse(request, result);
            }
            catch (WebException ex)
            {
                try
                {
                    int maxRedirections = ServiceHelper.GetRemainingRedirections((HttpWebRequest)request,
                                                                                 (HttpWebResponse)ex.Response);
                    if (maxRedirections > 0)
                    {
                        string redirectedUrl = ex.Response.Headers["Location"];

                        HttpWebRequest redirectedRequest =
                            (HttpWebRequest)GetWebRequest(new Uri(new Uri(Url), redirectedUrl));

                        ServiceHelper.ConfigureRequest(redirectedRequest);

                        redirectedRequest.MaximumAutomaticRedirections = maxRedirections;

                        // Even in the asynchronous path, the follow-up is fetched through the
                        // blocking single-argument overload.
                        WebResponse redirectedResponse = GetWebResponse(redirectedRequest);
                        ex.Response.Close();
                        return redirectedResponse;
                    }
                }
                catch
                {
                }
                throw;
            }
        }
    }
}
