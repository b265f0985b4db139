/*
 * Chooses the System.Net.WebProxy for HTTP requests from the configured mode: a custom address
 * with optional credentials, no proxy, or the system proxy. The cached GetProxy overload reads
 * these settings from the current context and checks any proxy it gets by requesting a URL through
 * it. It stores the outcome per absolute URI in a static table until ResetProxies clears it. The
 * returned WebProxy is never null; one whose Address is null means direct access.
 */
using System;
using System.Net;
using System.Collections;

using Gardatra.IO;

namespace AlmeLor.PhotoSharing.Configuration
{
	/// <summary>
	/// Encapsulates the web proxy settings.
	/// </summary>
	public sealed class WebProxy
	{
		private static Hashtable proxies = new Hashtable();

		private WebProxy()
		{
		}

		public static void ResetProxies()
		{
			lock ( proxies )
			{
				proxies.Clear();
			}
		}

		/// <summary>
		/// Custom needs a non-null address and adds credentials only for a non-empty user name. Any
		/// mode other than Custom and None asks the system proxy selection, which leaves direct
		/// access for a URI on its bypass list. Exceptions are swallowed and also give direct
		/// access.
		/// </summary>
		public static System.Net.WebProxy GetProxy( Uri uri, WebProxyMode mode, Uri address, string userName, string password )
		{
			System.Net.WebProxy webProxy = null;
			try
			{
				switch ( mode )
				{
					case WebProxyMode.Custom:				
						if ( address != null )
						{
							webProxy = new System.Net.WebProxy();
							webProxy.Address = address;

							if ( userName != null && userName.Length > 0 )
								webProxy.Credentials = new NetworkCredential( userName, password );
						}
						break;
						
					case WebProxyMode.None:
						break;

					default:
						if ( uri != null )
						{
							System.Net.IWebProxy defaultProxy = System.Net.GlobalProxySelection.Select;
							if ( defaultProxy.IsBypassed( uri ) == false )
								webProxy = new System.Net.WebProxy( defaultProxy.GetProxy( uri ) );
						}
						else
							webProxy = System.Net.WebProxy.GetDefaultProxy();

						break;
				}
			}
			catch {}

			if ( webProxy == null )
				webProxy = new System.Net.WebProxy();

			return webProxy;
		}

		/// <summary>
		/// A proxy whose test request returns a 4xx status is replaced by direct access before
		/// caching. Without a URI the test goes to the URL built from ServerAddress, ServiceName
		/// and AccountServiceEntry, but the result is still stored under the empty key. With no
		/// current context, direct access is returned and not cached.
		/// </summary>
		public static System.Net.WebProxy GetProxy( Uri uri )
		{
			string hashKey;
			if ( uri != null )
				hashKey = uri.AbsoluteUri;
			else
				hashKey = string.Empty;

			if ( proxies.Contains( hashKey ) == false )
			{
				lock ( proxies )
				{
					if ( proxies.Contains( hashKey ) == false )
					{
						Data.Context context = Data.Context.Current;
						if ( context == null )
							return new System.Net.WebProxy();

						Settings settings = context.Settings;

						Uri webProxyAddress = null;
						try
						{
							string webProxyAddressString = settings.WebProxyAddress;
							if( (webProxyAddressString != null) && (webProxyAddressString.Length > 0) )
								webProxyAddress = new Uri( webProxyAddressString );
						}
						catch {}

						System.Net.WebProxy webProxy =
							GetProxy( uri, settings.WebProxyMode, webProxyAddress, settings.WebProxyUserName, settings.WebProxyPassword );

						if ( webProxy.Address != null )
						{
							if ( uri == null )
								uri = new Uri( string.Format( "http://{0}/{1}/{2}", settings.ServerAddress, settings.ServiceName, settings.AccountServiceEntry ) );

							HttpStatusCode statusCode = Gardatra.Net.HttpUtility.GetStatusCode( uri, webProxy );
							if ( Gardatra.Net.HttpUtility.GetStatusFamily( statusCode ) == Gardatra.Net.HttpStatusFamily.ClientError )
								webProxy = new System.Net.WebProxy();
						}

						proxies.Add( hashKey, webProxy );

						return webProxy;
					}
				}
			}

			return (System.Net.WebProxy)proxies[ hashKey ];
		}
	}
}
