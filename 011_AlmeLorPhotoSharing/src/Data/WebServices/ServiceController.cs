/*
 * Puts the client's calls to the server's account service and main service behind blocking methods
 * that share one session. LoadConfiguration has to run before any proxy is built: it fetches the
 * server configuration and sets serverUrl, cookieJar, serverConfig and the token that the proxy
 * factories, Secure and Encrypt read. List arguments are written into a binary structured stream
 * sent as a DIME attachment named "request", and results come back in one named "response". A
 * successful call pushes back the keep-alive timer. A failure goes to HandleError, which reports
 * it and, unless told not to, asks the session to disconnect, before it is rethrown as a guard
 * exception or a ServerConnectionException.
 */
using System;
using System.Text;
using System.Collections;
using System.Globalization;
using System.Security.Cryptography;
using System.Net;
using System.IO;
using System.Threading;
using System.Runtime.Remoting.Messaging;

using Microsoft.Web.Services;
using Microsoft.Web.Services.Dime;
using Microsoft.Web.Services.Security;

using Gardatra;
using Gardatra.Data;
using Gardatra.Drawing;
using Gardatra.IO;
using Gardatra.Net;
using Gardatra.AlmeLor;
using Gardatra.AlmeLor.P2P;
using Gardatra.AlmeLor.Security;
using Gardatra.Windows.Forms;

using AlmeLor.PhotoSharing.Configuration;
using AlmeLor.PhotoSharing.Data;
using AlmeLor.PhotoSharing.Data.Helpers;
using AlmeLor.PhotoSharing.Data.WebServices;


namespace AlmeLor.PhotoSharing.Data.WebServices
{
	/// <summary>
	/// Controls the front-end web service communication and
	/// peer to peer connection establishing.
	/// </summary>
  internal class ServiceController
  {
		#region Fields

    /// <summary>
    /// Security token built in LoadConfiguration from the key in the server configuration. Secure
    /// attaches it to account requests and Encrypt uses it. Disconnect sets it to null, after which
    /// Encrypt returns null.
    /// </summary>
    private AlmeLorToken				token;
    /// <summary>
    /// Given to every proxy built by CreateUnsecuredAccount and CreateService, so the session
    /// cookie set by the server is sent with later calls. Each configuration load replaces it with
    /// an empty container, and Disconnect sets it to null.
    /// </summary>
    private CookieContainer				cookieJar;
    
    /// <summary>
    /// Account proxies that are still alive. CreateUnsecuredAccount adds them and
    /// AccountService_Disposed removes them, always under SyncRoot. Abort and Disconnect walk this
    /// list. Proxies from CreateService are not added.
    /// </summary>
    private ArrayList							services			        = new ArrayList();
    
    /// <summary>
    /// Configuration read from the server. It supplies the service address, the keep-alive interval
    /// in seconds, the maintenance flag and the token key.
    /// </summary>
    private ServerConfiguration		serverConfig;
    /// <summary>
    /// Also marks whether the controller is configured. LoadConfiguration does its work only while
    /// this is null, BeginLogoff contacts the server only when it is set, and the ServerUrl
    /// property throws while it is null or empty.
    /// </summary>
    private string								serverUrl;
 
    /// <summary>
    /// Handle of the background proxy preload started by the constructor. CreateSecuredAccount
    /// blocks on it once and then clears it.
    /// </summary>
    private IAsyncResult					preloadResult;
    
    /// <summary>
    /// Periodic keep-alive timer. It is null before a session starts and after logoff, Reset or
    /// Disconnect.
    /// </summary>
    private Timer									keepAlive;
    /// <summary>
    /// Guards creating, changing and disposing the timer, so those steps never overlap across
    /// threads.
    /// </summary>
    private object								keepAliveLock				    = new object();
    /// <summary>
    /// Used only through Monitor.TryEnter in KeepAlive, so at most one keep-alive request is in
    /// flight at a time and an overlapping tick is dropped instead of queued.
    /// </summary>
    private object								keepAliveTimerLock		  = new object();
    
    #endregion		


    #region Constructors

    /// <summary>
    /// Starts PreloadWebService on a thread-pool thread through the delegate's BeginInvoke and
    /// returns at once. The completion callback ends the call and then loads the RSA key.
    /// </summary>
    public ServiceController()
    {
      // use async pre-load for app startup speed sake
      ThreadStart	call		  = new ThreadStart(PreloadWebService);
      // The delegate is not stored in a field. PreloadWebServiceCallback gets it back from the
      // AsyncResult so it can call EndInvoke.
      preloadResult					= call.BeginInvoke(new AsyncCallback(PreloadWebServiceCallback), null);
    }


    #endregion


    
		#region Properties

		
    // the cookies that contain the cookies for sessionization
 		// and this web application need to retrieve

    internal CookieContainer		CookieJar
		{ 
			// Null until the first configuration load and again after Disconnect.
			get { return cookieJar; } 
		}

		internal ServerConfiguration    ServerConfiguration 
		{ 
			// Null until LoadConfiguration succeeds and again after Disconnect.
			get { return serverConfig;	}
		}	

   
		#endregion



		#region Public Methods


    /// <summary>
    /// Loads the configuration if needed, then sends the credentials over an encrypted account
    /// proxy. On success it starts the keep-alive timer. Each failure path calls HandleError first,
    /// which asks the session to disconnect, and then rethrows in a mapped form.
    /// </summary>
    public void Logon(string email, string password) 
		{
			// the web service url needs to be known
			// otherwise we load the configuration from the central service

			LoadConfiguration();

			// perform operation

			DateTime startTime			= DateTime.Now;

			// startTime is taken before the try and passed to HandleError together with the
			// failure time, so the error report covers the whole call.
			try
			{
				// Disposing the proxy raises its Disposed event, and AccountService_Disposed then
				// removes it from services.
				using (AccountService request = CreateSecuredAccount())
				{				
          request.Logon(email, password);
				}

				// set up the keep alive for the session

				InitializeKeepAlive();
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
				// Reports the fault and asks the session to disconnect, because avoidDisconnect
				// defaults to false.
				HandleError(ex, startTime, DateTime.Now);
				
				// ThrowFromSoapException throws the mapped guard exception itself when there is
				// one. The original fault is rethrown only when it returns false.
				if(!ThrowFromSoapException(ex))
				{
					throw;
				}
			}
			catch(WebException ex)
			{
				HandleError(ex, startTime, DateTime.Now);		

				// Transport failures reach callers as ServerConnectionException, with the
				// WebException kept as the inner exception.
				throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
				HandleError(ex, startTime, DateTime.Now);
	
				throw;
			}
			catch
			{
				// The parameterless catch also sees throws that are not Exception objects. The
				// exception that ExceptionUtility.GetUnmanagedException returns is the one
				// reported.
				HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);
			
				ExceptionUtility.ThrowUnmanagedException();
			}	
		}


    /// <summary>
    /// Stops the keep-alive timer first, so no tick runs during logoff. If a server URL is known,
    /// it starts an asynchronous logoff and returns its handle. Otherwise it only tears down local
    /// state and returns null. Failures are reported without a disconnect and are not rethrown, so
    /// null also means starting the logoff failed.
    /// </summary>
    public IAsyncResult BeginLogoff()
    {
      // perform operation

      DateTime startTime			= DateTime.Now;

      try
      {
        // The timer is cleared before the request goes out, so a tick cannot renew the session
        // that is being ended.
        UnitializeKeepAlive();

        // With no server URL there is no server session to end, so only the local teardown runs.
        if(serverUrl != null)
        {
          AccountService request = CreateUnsecuredAccount();

          // The proxy travels as AsyncState and is not disposed here, because the request is still
          // running. EndLogoff gets it back and disposes it.
          return request.BeginLogoff(null, request);
        }
        else
        {
          // Clears the token, the tracked proxies, the timer and the cached configuration.
          Disconnect();
        }
      }
      catch(Exception ex)
      {
        // avoidDisconnect is true because the session is being closed anyway.
        HandleError(ex, startTime, DateTime.Now, true);
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now, true);
      }	

      // Reached after the local Disconnect branch or after a failure was reported.
      return null;
    }

    /// <summary>
    /// Finishes the logoff started by BeginLogoff. The proxy comes from result.AsyncState, and
    /// disposing it removes it from services. Failures are reported without a disconnect and are
    /// swallowed, so this method does not throw.
    /// </summary>
    public void EndLogoff(IAsyncResult result)
    {
      // perform operation
      DateTime	startTime			= DateTime.Now;

      try
      {
        using (AccountService request = (AccountService) result.AsyncState)
        {
          request.EndLogoff(result);
        }
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now, true);
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now, true);
      }	
    }


    /// <summary>
    /// Ends the session locally without contacting the server. It stops the timer and then clears
    /// all cached connection state, so the next call that loads the configuration starts from
    /// scratch. Errors are reported without a disconnect and are not rethrown.
    /// </summary>
    public void Reset()
    {
      DateTime startTime = DateTime.Now;

      try
      {
        UnitializeKeepAlive();
        Disconnect();
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now, true);
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now, true);
      }	
    }


    /// <summary>
    /// Runs one keep-alive on the caller's thread. KeepAlive swallows its own failures after
    /// reporting them, so the caller never gets an exception. A broken connection shows up only
    /// through HandleError's report and the disconnect it requests.
    /// </summary>
    public void CheckConnection()
    {
      KeepAlive();
    }


    /// <summary>
    /// Asks each tracked account proxy to abort its request. A failure on one proxy is ignored so
    /// the rest are still aborted. Main-service proxies are not tracked and are not reached here.
    /// Other errors are reported with a disconnect but are not rethrown.
    /// </summary>
    public void Abort()
    {
      DateTime	startTime			= DateTime.Now;

      try
      {
        AccountService[]	currentServices;

        lock(services.SyncRoot)
        {      
          // The loop runs over a fixed array copy of the list, taken while SyncRoot is held.
          currentServices = new AccountService[services.Count];
          services.CopyTo(currentServices);         

          foreach(AccountService service in currentServices)
          {
            try
            {
              service.Abort();	
            }
            catch{}
          }
        }
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);
      }	
    }



    #region Account Services


    /// <summary>
    /// Creates an account on the AlmeLor server with the given properties.
    /// </summary>
    /// <param name="email">Email address.</param>
    /// <param name="firstName">First name.</param>
    /// <param name="lastName">Last name.</param>
    /// <param name="nickname">Nickname.</param>
    /// <param name="password">Password.</param>
    /// <param name="country">Country.</param>
    /// <param name="flags">Flags.</param>
    /// <param name="userNumber">User number.</param>
    /// <param name="contactListId">Contact list id.</param>
    /// <returns>The new user id.</returns>
    public Guid CreateAccount(string email, string firstName, string lastName, string nickname, string password, string country, UserFlags flags, out int userNumber, out Guid contactListId) 
		{
      // the web service url needs to be known
      // otherwise we load the configuration from the central service

      LoadConfiguration();

      // start request

      DateTime startTime			= DateTime.Now;

      // perform operation

			try
			{
        // Declared outside the using so the id can be returned after the proxy is disposed.
        Guid userId;

        using (AccountService request = CreateSecuredAccount())
        {	
          // The flags travel as int. userNumber and contactListId are filled directly from the
          // server's out values.
          userId = request.RegisterUser(email, firstName, lastName, nickname, password, country, (int)flags, out userNumber, out contactListId);
        }

        // Registering starts a session just as Logon does, so the keep-alive timer is started.
        InitializeKeepAlive();
        
        return userId;
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
        // Reports the fault and requests a disconnect before the exception is translated.
        HandleError(ex, startTime, DateTime.Now);  

        // Either throws the mapped guard exception or returns false. In the second case the throw
        // below rethrows the SOAP fault unchanged.
        ThrowFromSoapException(ex);
        
        throw;
			}
			catch(System.Net.WebException ex)
			{
				HandleError(ex, startTime, DateTime.Now);

				// Transport failures become ServerConnectionException here too, with the original
				// as the inner exception.
				throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        // The value from GetUnmanagedException is what gets reported for a throw that is not an
        // Exception.
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }


    /// <summary>
    /// Loads the configuration if needed and checks email and password over an encrypted account
    /// proxy. It returns the user id and fills every profile output from the server's reply. On
    /// success it starts the keep-alive timer, like Logon.
    /// </summary>
    public Guid RetrieveAccount(string email, string password, out string firstName, out string lastName, out string nickname, out string country, out int userNumber, out Guid contactListId, out UserFlags flags) 
		{
      // the web service url needs to be known
      // otherwise we load the configuration from the central service

      LoadConfiguration();

      // start request

      DateTime startTime			= DateTime.Now;

      // perform operation

			try
			{
        Guid	userId;
        // The proxy hands back the flags as a plain int. They are converted after the call.
        int flagsParameter;

        using (AccountService request = CreateSecuredAccount())
        {

          userId = request.RetrieveAccount(email, password, out firstName, out lastName, out nickname, out country, out userNumber, out contactListId, out flagsParameter);
          // The cast accepts any integer, so bits the enum does not name pass through unchanged.
          flags = (UserFlags) flagsParameter;
        }

        // Starts the timer, or replaces one left from an earlier session.
        InitializeKeepAlive();

        return userId;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);  

        ThrowFromSoapException(ex);
        
        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
        throw;
      }
    }


    /// <summary>
    /// Does not call LoadConfiguration, so it needs an existing configuration. Without one, the
    /// ServerUrl property throws ServerConnectionException inside the try, and that exception is
    /// reported and rethrown like any other.
    /// </summary>
    public void ChangeEmail(string email, string password)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        // Encrypted through Secure, like the other credential-carrying account calls.
        using (AccountService request = CreateSecuredAccount())
        {  
          request.ChangeEmail(email, password);
        }

        // A successful call counts as activity, so the next keep-alive tick is pushed a full
        // interval away.
        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);  

        ThrowFromSoapException(ex);	

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
        throw;
      }
    }


    /// <summary>
    /// Sends the old and new passwords over an encrypted account proxy. Like ChangeEmail, it needs
    /// a configuration loaded by an earlier call.
    /// </summary>
    public void ChangePassword(string oldPassword, string newPassword)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AccountService request = CreateSecuredAccount())
        {  
          request.ChangePassword(oldPassword, newPassword);
        }

        // Does nothing when no timer is running.
        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);  

        ThrowFromSoapException(ex);	

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
        throw;
      }
    }


    /// <summary>
    /// Loads the configuration itself, so it works before any logon. It also sends the current
    /// culture name, such as "en-US", and returns the server's boolean reply.
    /// </summary>
    public bool RetrievePassword(string email)
    {
      // the web service url needs to be known
      // otherwise we load the configuration from the central service

      LoadConfiguration();

      DateTime startTime			= DateTime.Now;

      try
      {
        bool success;

        using (AccountService request = CreateSecuredAccount())
        {  
          // CultureInfo.CurrentCulture.Name is read on the calling thread, so it follows that
          // thread's culture.
          success = request.RetrievePassword(email, CultureInfo.CurrentCulture.Name);
        }

        // Before a logon no timer exists and this call has no effect.
        SlideKeepAlive();

        return success;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);  
        
        ThrowFromSoapException(ex);	

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
        throw;
      }
    }



    #endregion



    #region User Services



    /// <summary>
    /// Goes through the main service proxy, which Secure does not encrypt. country must not be
    /// null, because its Name, for example "US", is read unconditionally. The flags are sent as
    /// int.
    /// </summary>
    public void SetUserProfile(string firstName, string lastName, string nickname, RegionInfo country, UserFlags flags)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        // The main-service proxy is not tracked in services, so Abort and Disconnect do not reach
        // it.
        using (AlmeLorService request = CreateService())
        {  
          request.SetUserProfile
            (
            firstName, 
            lastName, 
            nickname, 
            country.Name,
            (int) flags
            );
        }

        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);  

        ThrowFromSoapException(ex);	

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
        throw;
      }
    }




    /// <summary>
    /// Uploads the icon as a DIME attachment named "UserIcon" with the JPEG MIME type. A null
    /// stream sends the call with no attachment. The attachment gets the stream returned by
    /// StreamUtility.Clone, not the caller's stream object.
    /// </summary>
    public void SetUserIcon(Stream stream)
		{
      DateTime	startTime		= DateTime.Now;

			try
			{
        using (AlmeLorService request = CreateService())
        {  
          // Skipping the attachment when the stream is null still makes the call, so the server
          // gets a request that has no icon in it.
          if(stream != null)
          {
            DimeAttachment attachment = new DimeAttachment
              (
              "UserIcon", 
              ImageFormat.Jpeg.MimeType, 
              TypeFormatEnum.MediaType, 
              StreamUtility.Clone(stream)
              );

            // The attachment name is the key the server reads, and GetUserIcon looks up the same
            // name in the reply.
            request.RequestSoapContext.Attachments.Add(attachment);
          }

          request.SetUserIcon();

          // The request attachments are cleared once the call returns.
          request.RequestSoapContext.Attachments.Clear();        
        }

        SlideKeepAlive();
      }
			catch(System.Web.Services.Protocols.SoapException ex)
			{
        HandleError(ex, startTime, DateTime.Now);  

        ThrowFromSoapException(ex);	

        throw;
			}
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);
                
        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);
       
				ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
		}


		/// <summary>
		/// Asks for a user's icon and takes it from the reply attachment named "UserIcon". The
		/// result is null when the server sent no such attachment.
		/// </summary>
		public Stream GetUserIcon(Guid userId)
		{
      DateTime	startTime		= DateTime.Now;

			try
			{
        Stream image;

        using (AlmeLorService request = CreateService())
        {  
          request.GetUserIcon(userId);

          // Looking up a name that is not there gives null rather than an exception, which is the
          // case the check below handles.
          DimeAttachment attachment = request.ResponseSoapContext.Attachments["UserIcon"];

          if(attachment != null)
          {
            image = attachment.Stream;

            // The attachment is removed from the reply context before the proxy is disposed. Its
            // stream is handed to the caller, who must dispose it.
            request.ResponseSoapContext.Attachments.Remove(attachment);
          }
          else
          {
            image									= null;
          }
        }

        SlideKeepAlive();

        return image;
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
        HandleError(ex,  startTime, DateTime.Now);
				
        ThrowFromSoapException(ex);	
        
        throw;
			}
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
		}


    /// <summary>
    /// Searches users by name parts and country over an unsecured account proxy. A null country is
    /// sent as an empty string, and any other is sent as its two-letter ISO code, such as "DE". The
    /// reply is parsed by LoadUntrustedIdentities.
    /// </summary>
    public UntrustedIdentityCollection LookupUser(string firstName, string lastName, string nickname, RegionInfo country)
    {			
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AccountService request = CreateUnsecuredAccount())
        {  
          // The empty string here is what the server receives when no country filter is given.
          string twoLetterCountry					= "";

          if(country != null)
          {
            twoLetterCountry							= country.TwoLetterISORegionName;
          }

          request.LookupUser(firstName, lastName, nickname, twoLetterCountry);

          UntrustedIdentityCollection identities;

          // The reader is disposed as soon as the identities have been copied out of it.
          using (StructuredStreamReader response = CreateResponseReader(request))
          {
            identities								= LoadUntrustedIdentities(response);
          }

          // Pushes the timer back before the proxy is disposed. The order does not matter because
          // nothing here depends on the proxy.
          SlideKeepAlive();

          return identities;
        }
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);
				
        ThrowFromSoapException(ex);	

        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }

    
    /// <summary>
    /// Looks up users by user number over an unsecured account proxy and parses the reply the same
    /// way as LookupUser.
    /// </summary>
    public UntrustedIdentityCollection LookupUserByNumber(int number)
    {			
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AccountService request = CreateUnsecuredAccount())
        {  
          request.LookupUserByNumber(number);

          UntrustedIdentityCollection identities;

          using (StructuredStreamReader response = CreateResponseReader(request))
          {
            identities								= LoadUntrustedIdentities(response);
          }

          SlideKeepAlive();

          return identities;
        }
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);
				
        ThrowFromSoapException(ex);	

        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }


    /// <summary>
    /// Like the other lookups, but over a secured account proxy, so the email in the request is
    /// encrypted.
    /// </summary>
    public UntrustedIdentityCollection LookupUserByEmail(string email)
    {			
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AccountService request = CreateSecuredAccount())
        {  
          request.LookupUserByEmail(email);

          UntrustedIdentityCollection identities;

          using (StructuredStreamReader response = CreateResponseReader(request))
          {
            identities								= LoadUntrustedIdentities(response);
          }


          SlideKeepAlive();

          return identities;
        }
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);	
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }

    
    /// <summary>
    /// Sends an invitation to a user, optionally tied to groups and contacts. groups and contacts
    /// must not be null. When both are empty, no stream is attached. Otherwise root element 1 holds
    /// element 20 with one 21 per group and element 12 with one 13 per contact, each carrying the
    /// id as attribute 1. For two groups and no contacts the stream is 1{20{21,21}}.
    /// </summary>
    public Guid InviteUser(Guid userId, string text, GroupCollection groups, ContactCollection contacts)
    {			
      DateTime startTime			= DateTime.Now;
      Guid invitationId;

      try
      {
        // store groups and contacts in a stream

        MemoryStream stream;
        
        // A wrapper element is written only for a non-empty collection. With both collections
        // empty, the stream is null and SetRequestStream adds nothing.
        if(groups.Count != 0 || contacts.Count != 0)
        {
          stream = new MemoryStream();
          StructuredStreamWriter writer = new StructuredStreamWriter(stream);
                
          writer.WriteStartElement(1);

          if(groups.Count != 0)
          {
            writer.WriteStartElement(20);

            foreach(Group group in groups)
            {
              writer.WriteStartElement(21);
              // Attribute 1 holds the group's GroupId.
              writer.WriteAttribute(1, group.GroupId);
              writer.WriteEndElement();
            }

            writer.WriteEndElement();
          }

          if(contacts.Count != 0)
          {
            writer.WriteStartElement(12);

            foreach(Contact contact in contacts)
            {
              writer.WriteStartElement(13);
              // Attribute 1 holds the contact's UserId.
              writer.WriteAttribute(1, contact.UserId);
              writer.WriteEndElement();
            }

            writer.WriteEndElement();
          }

          // Closes root element 1. The stream is left positioned at its end, and SetRequestStream
          // rewinds it.
          writer.WriteEndElement();
        }
        else
        {
          stream = null;
        }
        
        // perform the actual invitation

        using (AlmeLorService request = CreateService())
        {  
          SetRequestStream(request, stream);
          
          invitationId = request.InviteUser(userId, text);
        }

        SlideKeepAlive();

        return invitationId;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        // Maps the fault to a guard exception first, so a TooManyRequestsException can be singled
        // out.
        Exception guardException = AlmeLorServiceException.FromSoapException(ex);
        
        if(guardException is TooManyRequestsException)
        {
          // Thrown straight away without HandleError, so a rate limit is neither reported nor
          // followed by a disconnect.
          throw guardException;
        }

        HandleError(ex, startTime, DateTime.Now);
				
        ThrowFromSoapException(ex);

        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }


    
    /// <summary>
    /// Invites someone by email over a secured account proxy. The optional group and contact stream
    /// has the same layout as in InviteUser. It also sends the resend flag and the current culture
    /// name, and returns the invitation id with the message id as an out value. There is no
    /// rate-limit shortcut here: every SOAP fault goes through HandleError.
    /// </summary>
    public Guid InviteUserByEmail(string email, string message, bool resend, GroupCollection groups, ContactCollection contacts, out Guid messageId)
    {			
      DateTime startTime			= DateTime.Now;
      Guid invitationId;

      try
      {
        // store groups and contacts in a stream

        MemoryStream stream;
        
        if(groups.Count != 0 || contacts.Count != 0)
        {
          stream = new MemoryStream();
          StructuredStreamWriter writer = new StructuredStreamWriter(stream);
                
          writer.WriteStartElement(1);

          if(groups.Count != 0)
          {
            writer.WriteStartElement(20);

            foreach(Group group in groups)
            {
              writer.WriteStartElement(21);
              writer.WriteAttribute(1, group.GroupId);
              writer.WriteEndElement();
            }

            writer.WriteEndElement();
          }

          if(contacts.Count != 0)
          {
            writer.WriteStartElement(12);

            foreach(Contact contact in contacts)
            {
              writer.WriteStartElement(13);
              writer.WriteAttribute(1, contact.UserId);
              writer.WriteEndElement();
            }

            writer.WriteEndElement();
          }

          writer.WriteEndElement();
        }
        else
        {
          stream = null;
        }
        
        // perform the actual invitation

        using (AccountService request = CreateSecuredAccount())
        {  
          SetRequestStream(request, stream);
          
          // messageId is assigned by the proxy call's out parameter.
          invitationId = request.InviteUserByMail(email, message, resend, CultureInfo.CurrentCulture.Name, out messageId);
        }

        SlideKeepAlive();

        return invitationId;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);
				
        ThrowFromSoapException(ex);

        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }


    /// <summary>
    /// Withdraws an invitation this user sent, identified by its id, through the main service.
    /// </summary>
    public void CancelInvitation(Guid invitationId)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AlmeLorService request = CreateService())
        {  
          request.CancelInvitation(invitationId);
        }

        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
        throw;
      }
    }

    
    /// <summary>
    /// Declines an invitation sent to this user through the main service's RefuseInvitation.
    /// </summary>
    public void RefuseIncomingInvitation(Guid invitationId)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AlmeLorService request = CreateService())
        {  
          request.RefuseInvitation(invitationId);
        }
        
        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
        throw;
      }
    }



		/// <summary>
		/// Accepts an invitation and may attach groups. When groups is non-empty, the stream is
		/// 1{20{21 per group}}. The server's reply comes back as an open reader that the caller
		/// must dispose. groups must not be null.
		/// </summary>
		public StructuredStreamReader AcceptInvitation(Guid invitationId, GroupCollection groups)
		{
      DateTime startTime			= DateTime.Now;

			try
			{
				// store groups in a stream

				MemoryStream							stream;
				
				// An empty collection sends the call with no request attachment at all, not an
				// empty root.
				if(groups.Count != 0)
				{
					stream										= new MemoryStream();
					StructuredStreamWriter		writer						= new StructuredStreamWriter(stream);
							
					writer.WriteStartElement(1);

					// groups

					writer.WriteStartElement(20);

					foreach(Group group in groups)
					{
						writer.WriteStartElement(21);
						writer.WriteAttribute(1, group.GroupId);
						writer.WriteEndElement();
					}

					writer.WriteEndElement();
					// The first call closes element 20 and this one closes root element 1.
					writer.WriteEndElement();
				}
				else
				{
					stream										= null;
				}
				
				// perform the actual acceptation

        StructuredStreamReader reader;

        using (AlmeLorService request = CreateService())
        {  
          SetRequestStream(request, stream);
          
          request.AcceptInvitation(invitationId);
        
          // The reader is created while the proxy is still alive, then returned after the proxy
          // has been disposed.
          reader                      = CreateResponseReader(request);
        }

        SlideKeepAlive();

        return reader;
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(System.Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
       
        throw;
			}
		}


		/// <summary>
		/// Sends the public half of the client RSA key as XML with ToXmlString(false), which leaves
		/// out the private parameters. The reply comes back as an open reader. Its Decryptor is set
		/// to the same RSA instance so content encrypted to that public key can be read with the
		/// private key.
		/// </summary>
		public StructuredStreamReader LoadContactList()
    {
      DateTime startTime			= DateTime.Now;

			try
			{
				// convert the RSA instance to xml

				string							rsaXml								= RSALoader.RSA.ToXmlString(false);

				// do the actual request

        StructuredStreamReader reader;

        using (AlmeLorService request = CreateService())
        {  
          // The server receives only the public key exported above.
          request.GetContactList(rsaXml);

          reader                      = CreateResponseReader(request);
        }

        SlideKeepAlive();

				// Assigned after the proxy is disposed. That works because the reader already
				// holds the reply stream.
				reader.Decryptor							= RSALoader.RSA;
				
				return reader;
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex,	 startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
		}


    /// <summary>
    /// Requests new submissions. It always sends a stream: root 1 with one element 41 per
    /// submission, carrying SubmissionId as attribute 1. An empty collection still sends a bare
    /// root element.
    /// </summary>
    public StructuredStreamReader GetNewSubmissions(SubmissionInfoCollection submissions)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        // store submission ids in a stream

        StructuredStreamReader reader;
        MemoryStream stream					= new MemoryStream();
				StructuredStreamWriter writer						= new StructuredStreamWriter(stream);
					
				// Unlike the invitation methods, there is no empty-collection shortcut, so the
				// root is always written.
				writer.WriteStartElement(1);

				foreach(SubmissionInfo submission in submissions)
				{
					// One element per known submission. The server gets the ids that the client
					// already has.
					writer.WriteStartElement(41);
					writer.WriteAttribute(1, submission.SubmissionId);
					writer.WriteEndElement();
				}

				writer.WriteEndElement();

				// perform the actual request

        using (AlmeLorService request = CreateService())
        {  
          SetRequestStream(request, stream);
          
          request.GetNewSubmissions();

          reader                      = CreateResponseReader(request);
        }

        SlideKeepAlive();

        return reader;
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }


    /// <summary>
    /// Same request layout as GetNewSubmissions. The parameter is a plain ICollection, and each
    /// item is cast to SubmissionInfo in the foreach, so any item of another type throws
    /// InvalidCastException.
    /// </summary>
    public StructuredStreamReader GetNewAccessRights(ICollection submissions)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        // store submission ids in a stream

        StructuredStreamReader reader;

 				MemoryStream stream					= new MemoryStream();
				StructuredStreamWriter writer						= new StructuredStreamWriter(stream);
					
				writer.WriteStartElement(1);

				// The foreach performs the cast to SubmissionInfo.
				foreach(SubmissionInfo submission in submissions)
				{
					writer.WriteStartElement(41);
					writer.WriteAttribute(1, submission.SubmissionId);
					writer.WriteEndElement();
				}

				writer.WriteEndElement();

				// perform the actual request

        using (AlmeLorService request = CreateService())
        {  
          SetRequestStream(request, stream);
          
          request.GetNewAccessRights();

          reader                      = CreateResponseReader(request);
        }

        SlideKeepAlive();

        return reader;
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
			}
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }


    /// <summary>
    /// Replaces a submission's access rights. The flags go as attribute 106 on root 1, with one
    /// element 46 per granted entity and one 47 per denied entity, each holding the entity id as
    /// attribute 1. The server returns ticks, which become the returned DateTime. Both collections
    /// must not be null.
    /// </summary>
    public DateTime SetAccessRights(Guid submissionId, TrustedEntityCollection grantedEntities, TrustedEntityCollection deniedEntities, SubmissionFlags flags)
		{
      DateTime startTime			= DateTime.Now;

			try
			{
				// store flags and entities in a stream

				MemoryStream							stream;
				
				stream										= new MemoryStream();
				StructuredStreamWriter		writer						= new StructuredStreamWriter(stream);
					
				// The root is written even when both entity lists are empty, because the flags
				// always have to be sent.
				writer.WriteStartElement(1);

				// store flags

				writer.WriteAttribute(106, (int) flags);

				// granted entities
				
				foreach(ITrustedEntity grantedEntity in grantedEntities)
				{
					writer.WriteStartElement(46);
					writer.WriteAttribute(1, grantedEntity.Id);
					writer.WriteEndElement();
				}

				// denied entities
				
				foreach(ITrustedEntity deniedEntity in deniedEntities)
				{
					writer.WriteStartElement(47);
					writer.WriteAttribute(1, deniedEntity.Id);
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
				
				// perform modification

				DateTime		date;

        using (AlmeLorService request = CreateService())
        {  
          SetRequestStream(request, stream);

          // The long return value is treated as DateTime ticks. Zero would give DateTime.MinValue.
          date						= new DateTime(request.ModifyAccessRights(submissionId));
        }

        SlideKeepAlive();

        return date;
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(System.Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
        throw;
			}
		}


    /// <summary>
    /// Asks the server to set up a connection with a peer. Every failure is reported with
    /// avoidDisconnect true, so a failed peer request leaves the session alone. A SOAP fault
    /// without a guard mapping is rethrown unchanged.
    /// </summary>
    public void RequestConnection(Guid peerId)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AlmeLorService request = CreateService())
        {  
          request.RequestConnection(peerId);
        }

        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        // true keeps the session up: only the report is made.
        HandleError(ex, startTime, DateTime.Now, true);

        if(!ThrowFromSoapException(ex))
        {
          throw;
        }
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now, true);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now, true);
                        
        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now, true);

        ExceptionUtility.ThrowUnmanagedException();
      }
    }

    
    /// <summary>
    /// Has the server check a username and password given as raw byte arrays, over an unsecured
    /// account proxy. It returns the user id from the reply.
    /// </summary>
    public Guid AuthenticateUser(byte[] username, byte[] password)
		{
			DateTime			startTime			= DateTime.Now;

			try
			{
        // The keep-alive is pushed back inside the using block, before the proxy is disposed.
        using (AccountService request = CreateUnsecuredAccount())
        {  
          // perform operation

          Guid userId						= request.AuthenticateUser(username, password);

          // keep session alive

          SlideKeepAlive();

          return userId;
        }
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
				HandleError(ex, startTime, DateTime.Now);

				ThrowFromSoapException(ex);				

        throw;
			}
			catch(System.Net.WebException ex)
			{
				HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
				HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
				HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();

        throw;
			}
		}



    /// <summary>
    /// Removes a contact from the list by id through the main service.
    /// </summary>
    public void RemoveContact(Guid contactId)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AlmeLorService request = CreateService())
        {
          request.RemoveUserFromContactList(contactId);
        }

        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);				

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();

        throw;
      }
    }


    /// <summary>
    /// Creates a group and returns its id. A null or empty member collection means no stream is
    /// sent. Otherwise root 1 holds one element 22 per member with its id as attribute 1, and that
    /// stream is attached before the call.
    /// </summary>
    public Guid CreateGroup(string name, TrustedIdentityCollection members)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        Guid groupId;

        // store members in a stream

        if(members != null && members.Count != 0)
        {
          // Built only on the branch that has members.
          MemoryStream stream							= new MemoryStream();
          StructuredStreamWriter writer		= new StructuredStreamWriter(stream);
         					
          writer.WriteStartElement(1);
					
          foreach(ITrustedIdentity member in members)
          {
            // The same element number 22 is used for members in ModifyGroup.
            writer.WriteStartElement(22);
            writer.WriteAttribute(1, member.Id);
            writer.WriteEndElement();
          }

          writer.WriteEndElement();

          // perform request

          using (AlmeLorService request = CreateService())
          {
            SetRequestStream(request, stream);

            groupId									    = request.CreateGroup(name);
          }
        }
        else
        {
          // perform request without stream

          using (AlmeLorService request = CreateService())
          {
            // This branch builds no stream, so the request goes out without an attachment.
            groupId									    = request.CreateGroup(name);
          }
        }

        // keep session alive

        SlideKeepAlive();

        return groupId;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);
                
        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();

        throw;
			}
    }


    /// <summary>
    /// Renames a group and changes its members. Added members go in element 23 and removed ones in
    /// element 24, each as 22 elements with the id as attribute 1. Either collection may be null or
    /// empty. With one added member and none removed, the stream is 1{23{22}}. With neither, no
    /// stream is sent.
    /// </summary>
    public void ModifyGroup(Guid groupId, string name, TrustedIdentityCollection addedMembers, TrustedIdentityCollection removedMembers)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        // store members in a stream

        MemoryStream stream;
				
        // Builds a stream only if at least one of the two collections has entries.
        if((addedMembers != null && addedMembers.Count != 0) || (removedMembers != null && removedMembers.Count != 0))
        {
          stream = new MemoryStream();
          StructuredStreamWriter writer = new StructuredStreamWriter(stream);
							
          writer.WriteStartElement(1);

          // added members

          if(addedMembers != null && addedMembers.Count != 0)
          {					
            // The parent element, 23 or 24, is what tells apart the otherwise identical 22
            // entries.
            writer.WriteStartElement(23);

            foreach(ITrustedIdentity member in addedMembers)
            {
              writer.WriteStartElement(22);
              writer.WriteAttribute(1, member.Id);
              writer.WriteEndElement();
            }

            writer.WriteEndElement();
          }

          // removed members

          if(removedMembers != null && removedMembers.Count != 0)
          {					
            // Written after the added members. An empty or null removal list leaves it out.
            writer.WriteStartElement(24);

            foreach(ITrustedIdentity member in removedMembers)
            {
              writer.WriteStartElement(22);
              writer.WriteAttribute(1, member.Id);
              writer.WriteEndElement();
            }

            writer.WriteEndElement();
          }

          writer.WriteEndElement();
        }
        else
        {
          stream = null;
        }

        // perform modification

        using (AlmeLorService request = CreateService())
        {
          SetRequestStream(request, stream);

          request.ModifyGroup(groupId, name);
        }

        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);
                
        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();

        throw;
			}
    }


    /// <summary>
    /// Deletes a group through the main service's RemoveGroup.
    /// </summary>
    public void DeleteGroup(Guid groupId)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AlmeLorService request = CreateService())
        {
          request.RemoveGroup(groupId);
        }

        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);				

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();

        throw;
      }
    }


    /// <summary>
    /// Adds a submission with its photos and thumbnails. The stream holds element 44 with one 45
    /// per added photo, carrying the id as attribute 1 and the date as attribute 2, and element 48
    /// with one 45 per removed photo carrying the id only. Both photo collections must not be null
    /// here. Each added photo also sends its thumbnail as its own attachment.
    /// </summary>
    public DateTime CreateSubmission(ref Guid eventId, string name, TimeRange range, bool isNewEvent, Guid submissionId, EditablePhotoInfoCollection addedPhotos, PhotoCollection removedPhotos, ThumbnailStorage thumbnails)
    {
      DateTime		startTime		= DateTime.Now;

      try
      {
        // store photo ids in a stream

        MemoryStream stream							  = new MemoryStream();
        StructuredStreamWriter writer		  = new StructuredStreamWriter(stream);

        // The root is written even when no photos change.
        writer.WriteStartElement(1);

        // added photos

        if(addedPhotos.Count != 0)
        {
          // Written only when photos were added. Each entry also carries the photo date.
          writer.WriteStartElement(44);

          foreach(EditablePhotoInfo addedPhoto in addedPhotos)
          {
            writer.WriteStartElement(45);
            writer.WriteAttribute(1, addedPhoto.PhotoId);
            writer.WriteAttribute(2, addedPhoto.Date);
            writer.WriteEndElement();
          }

          writer.WriteEndElement();
        }

        // removed photos

        if(removedPhotos.Count != 0)
        {
          // Removed photos reuse element 45, but inside 48 and without a date.
          writer.WriteStartElement(48);

          foreach(Photo removedPhoto in removedPhotos)
          {
            writer.WriteStartElement(45);
            writer.WriteAttribute(1, removedPhoto.PhotoId);
            writer.WriteEndElement();
          }

          writer.WriteEndElement();
        }

        writer.WriteEndElement();

        DateTime date;

        using (AlmeLorService request = CreateService())
        {
          // add all thumbnails

          foreach(EditablePhotoInfo addedPhoto in addedPhotos)
          {
            // Named with PhotoId.ToString("N"), which is 32 hex digits without hyphens, so the
            // server can match each thumbnail to its 45 entry.
            DimeAttachment thumbnailAttachment = new DimeAttachment
              (
              addedPhoto.PhotoId.ToString("N"),
              ImageFormat.Jpeg.MimeType, 
              TypeFormatEnum.MediaType,
              thumbnails.GetThumbnailStream(addedPhoto.PhotoId)
              );

            request.RequestSoapContext.Attachments.Add(thumbnailAttachment);
          }
          
          // The request stream is added after all the thumbnail attachments.
          SetRequestStream(request, stream);
          
          // The day count includes both ends: a range from the 3rd to the 5th sends 3, and one day
          // sends 1. eventId is passed by ref, so the caller's variable takes whatever value the
          // server returns.
          date = new DateTime(request.AddSubmission(submissionId, isNewEvent, ref eventId, name, range.Begin.Ticks, (range.End.Date - range.Begin.Date).Days + 1));
          
          // The request attachments are cleared after the call.
          request.RequestSoapContext.Attachments.Clear();
        }

        SlideKeepAlive();

        return date;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();

        throw;
			}
    }


    /// <summary>
    /// Same as CreateSubmission for an existing submission, but both photo collections may be null.
    /// A null collection writes no element and, for added photos, attaches no thumbnails.
    /// </summary>
    public DateTime ModifySubmission(Guid submissionId, EditablePhotoInfoCollection addedPhotos, PhotoCollection removedPhotos, ThumbnailStorage thumbnails)
    {
      DateTime		startTime		= DateTime.Now;

      try
      {
        // store photo ids in a stream

        MemoryStream stream							  = new MemoryStream();
        StructuredStreamWriter writer		  = new StructuredStreamWriter(stream);
					
        // An empty root is still sent when no changes are given.
        writer.WriteStartElement(1);

        // added photos

        if(addedPhotos != null && addedPhotos.Count != 0)
        {
          writer.WriteStartElement(44);

          foreach(EditablePhotoInfo addedPhoto in addedPhotos)
          {
            writer.WriteStartElement(45);
            writer.WriteAttribute(1, addedPhoto.PhotoId);
            writer.WriteAttribute(2, addedPhoto.Date);
            writer.WriteEndElement();
          }

          writer.WriteEndElement();
        }

        // removed photos

        if(removedPhotos != null && removedPhotos.Count != 0)
        {
          writer.WriteStartElement(48);

          foreach(Photo removedPhoto in removedPhotos)
          {
            writer.WriteStartElement(45);
            writer.WriteAttribute(1, removedPhoto.PhotoId);
            writer.WriteEndElement();
          }

          writer.WriteEndElement();
        }

        writer.WriteEndElement();

        DateTime date;

        using (AlmeLorService request = CreateService())
        {
          // add all thumbnails
          if(addedPhotos != null)
          {
            // Skipped when addedPhotos is null. thumbnails must then hold a stream for every added
            // photo id.
            foreach(EditablePhotoInfo addedPhoto in addedPhotos)
            {
              DimeAttachment thumbnailAttachment = new DimeAttachment
                (
                addedPhoto.PhotoId.ToString("N"),
                ImageFormat.Jpeg.MimeType, 
                TypeFormatEnum.MediaType,
                thumbnails.GetThumbnailStream(addedPhoto.PhotoId)
                );

              request.RequestSoapContext.Attachments.Add(thumbnailAttachment);
            }
          }
          
          SetRequestStream(request, stream);
          
          // The returned ticks become the modification date.
          date = new DateTime(request.ModifySubmission(submissionId));
          
          request.RequestSoapContext.Attachments.Clear();
        }

        SlideKeepAlive();

        return date;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);
				
        throw;
      }
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
        
        throw;
			}
    }

    
    /// <summary>
    /// Deletes a submission through the main service's RemoveSubmission.
    /// </summary>
    public void DeleteSubmission(Guid submissionId)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        using (AlmeLorService request = CreateService())
        {
          request.RemoveSubmission(submissionId);
        }

        SlideKeepAlive();
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);				

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();

        throw;
      }
    }

    
    /// <summary>
    /// Moves a submission into another event. The server returns two tick values: the returned date
    /// and, through accessRightsChange, the time the access rights changed. Unlike most methods
    /// here, there is no parameterless catch.
    /// </summary>
    public DateTime MoveSubmission(Guid submissionId, Guid eventId, out DateTime accessRightsChange)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        long accessRightsTicks;
        DateTime date;

        using (AlmeLorService request = CreateService())
        {
          // accessRightsTicks is set by the proxy's out parameter before it is converted below.
          date = new DateTime(request.MoveSubmission(submissionId, eventId, out accessRightsTicks));
        }

        accessRightsChange = new DateTime(accessRightsTicks);

        SlideKeepAlive();

        return date;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
    }


    /// <summary>
    /// Moves a submission into a new event described by the SubmissionInfo's event id, name and
    /// date range. The day count includes both ends, as in CreateSubmission: the same start and end
    /// day sends 1. It returns the server date and the access-rights change time.
    /// </summary>
    public DateTime MoveSubmissionAndAddEvent(SubmissionInfo submissionInfo, out DateTime accessRightsChange)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        long accessRightsTicks;
        DateTime date;
        // EventDate supplies both the start ticks and the inclusive day count.
        TimeRange range = submissionInfo.EventDate;

        using (AlmeLorService request = CreateService())
        {
          date = new DateTime(request.MoveSubmissionAndAddEvent(submissionInfo.SubmissionId, submissionInfo.EventId, submissionInfo.EventName, range.Begin.Ticks, (range.End.Date - range.Begin.Date).Days + 1, out accessRightsTicks));
        }

        accessRightsChange = new DateTime(accessRightsTicks);

        SlideKeepAlive();

        return date;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        ThrowFromSoapException(ex);

        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now);

        throw;
      }
    }

    
    /// <summary>
    /// Downloads the thumbnails of a submission. Every reply attachment whose id parses as a Guid,
    /// including the 32-digit "N" form used for uploads, becomes a ThumbnailInfo. Attachments that
    /// fail to parse or copy are skipped without notice. All failures are reported without a
    /// disconnect.
    /// </summary>
    public ThumbnailInfoCollection GetSubmissionThumbnails(Guid submissionId)
    {
      DateTime startTime			= DateTime.Now;

      try
      {
        ThumbnailInfoCollection thumbnails = new ThumbnailInfoCollection();

        using (AlmeLorService request = CreateService())
        {
          request.GetSubmissionsThumbnails(submissionId);

          // loop through attachments and make new streams

          foreach(DimeAttachment attachment in request.ResponseSoapContext.Attachments)
          {
            try
            {
              // The Guid constructor throws FormatException on ids of another shape, and the empty
              // catch below skips that attachment.
              Guid idAttachment			= new Guid(attachment.Id);

              // The ThumbnailInfo holds the stream returned by StreamUtility.Clone, not the
              // attachment's own stream object.
              thumbnails.Add(new ThumbnailInfo(idAttachment, StreamUtility.Clone(attachment.Stream)));
            }
            catch{}
          }

          // Clears the reply attachments before the proxy is disposed.
          request.ResponseSoapContext.Attachments.Clear();
        }

        SlideKeepAlive();

        return thumbnails;
      }
      catch(ThreadAbortException) // ignore WinForms cancelation
      {
        // A thread abort is rethrown here, ahead of the handlers below, so it is never passed to
        // HandleError.
        throw;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        // true here and in the handlers below: a failed thumbnail fetch is reported but leaves the
        // session connected.
        HandleError(ex, startTime, DateTime.Now, true);

        ThrowFromSoapException(ex);
				
        throw;
      }
      catch(System.Net.WebException ex)
      {
        HandleError(ex, startTime, DateTime.Now, true);
                
        throw new ServerConnectionException(ex.Message, ex);
      }
      catch(Exception ex)
      {
        HandleError(ex, startTime, DateTime.Now, true);
        
        throw;
      }
      catch
      {
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now, true);

				ExceptionUtility.ThrowUnmanagedException();
        
        throw;
      }
    }


    /// <summary>
    /// Requests descriptions for cameras by id. The stream is root 1 with one element 101 per id as
    /// attribute 1. The reply comes back as an open reader that the caller must dispose.
    /// </summary>
    public Gardatra.IO.StructuredStreamReader GetCameraDescriptions(Gardatra.Collections.GuidCollection cameraIds)
    {
      // start request

      DateTime startTime			= DateTime.Now;

      // perform operation

      try
      {
        Gardatra.IO.StructuredStreamReader reader;

        // store the request id's in a stream

        MemoryStream stream = new MemoryStream();
        StructuredStreamWriter writer = new StructuredStreamWriter(stream);

        writer.WriteStartElement(1);

        foreach(Guid cameraId in cameraIds)
        {
          // Camera elements use number 101 here, in AddCameras and in RemoveCameras.
          writer.WriteStartElement(101);
          writer.WriteAttribute(1, cameraId);
          writer.WriteEndElement();
        }

        writer.WriteEndElement();

        using (AlmeLorService request = CreateService())
        {  
				
          SetRequestStream(request, stream);
          
          // request the camera descriptions
          request.GetCameraDescriptions();
				
          reader = CreateResponseReader(request);
        }

        SlideKeepAlive();

        return reader;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);  

        ThrowFromSoapException(ex);
        throw;
			}
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

				throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }


    /// <summary>
    /// Registers cameras. Each new camera goes as a 101 element with the model as attribute 500 and
    /// the manufacturer as attribute 501, followed by a 101 element for each camera in
    /// newAuthorCameras with its id as attribute 1. Reply elements are matched by position to
    /// cameraInfos, so the server must answer with at most one element per new camera, in the same
    /// order.
    /// </summary>
    public CameraCollection AddCameras(AlmeLor.PhotoSharing.Data.Helpers.CameraInfo[] cameraInfos, CameraCollection newAuthorCameras)
    {
      // start request

      DateTime startTime			= DateTime.Now;

      // perform operation

      try
      {
        // store all requested cameras on the stream

        MemoryStream stream = new MemoryStream();
        StructuredStreamWriter writer = new StructuredStreamWriter(stream);

        writer.WriteStartElement(1);

        foreach(AlmeLor.PhotoSharing.Data.Helpers.CameraInfo cameraInfo in cameraInfos)
        {
          writer.WriteStartElement(101);
          // New cameras are sent by model and manufacturer only, because they have no id yet.
          writer.WriteAttribute(500, cameraInfo.Model);
          writer.WriteAttribute(501, cameraInfo.Manufacturer);
          writer.WriteEndElement();
        }

        // Existing cameras are sent by id alone and come after every new camera in the stream.
        foreach(Camera camera in newAuthorCameras)
        {
          writer.WriteStartElement(101);
          writer.WriteAttribute(1, camera.CameraId);
          writer.WriteEndElement();
        }

        writer.WriteEndElement();

        // send the request

        StructuredStreamReader reader;
      
        using (AlmeLorService request = CreateService())
        {
          SetRequestStream(request, stream);

          // add the cameras on the server

          request.AddCameras();

          reader = CreateResponseReader(request);
        }

        SlideKeepAlive();

        // process the received reply and return the results
        CameraCollection result = new CameraCollection();

        // Disposes the reader after parsing. The keep-alive has already been pushed back at this
        // point.
        using(reader)
        {          
          reader.ReadStartElement(1);

          // Position in cameraInfos. With two infos, the first reply id goes to cameraInfos[0] and
          // the second to cameraInfos[1].
          int index = 0;

          while(reader.IsStartElement())
          {
            reader.ReadStartElement(101);
           
            Guid id = reader.GetAttributeGuid(1);

            // The id comes from the server, while manufacturer and model come from the local input
            // at the same index. An extra reply element would index past the array.
            Camera camera = new Camera(id, cameraInfos[index].Manufacturer, cameraInfos[index].Model);

            result.Add(camera);

            index++;

            // empty element
            reader.SkipContent();
            // SkipContent discards anything inside the element so ReadEndElement finds the closing
            // tag.
            reader.ReadEndElement();
          }
        }

        return result;
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);  

        ThrowFromSoapException(ex);
        throw;
			}
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

				throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }


    /// <summary>
    /// Removes cameras on the server. The stream is root 1 with one 101 element per camera id as
    /// attribute 1. An empty collection still sends a bare root.
    /// </summary>
    public void RemoveCameras(CameraCollection cameras)
    {
      // start request

      DateTime startTime			= DateTime.Now;

      // perform operation

      try
      {
        // store all requested cameras on the stream

        MemoryStream stream = new MemoryStream();
        StructuredStreamWriter writer = new StructuredStreamWriter(stream);

        writer.WriteStartElement(1);

        foreach(Camera camera in cameras)
        {
          writer.WriteStartElement(101);
          writer.WriteAttribute(1, camera.CameraId);
          writer.WriteEndElement();
        }

        writer.WriteEndElement();

        // send the request

        using (AlmeLorService request = CreateService())
        {
          SetRequestStream(request, stream);

          // remove the cameras on the server

          request.RemoveCameras();
        }

        SlideKeepAlive();
                
      }
      catch(System.Web.Services.Protocols.SoapException ex)
      {
        HandleError(ex, startTime, DateTime.Now);  

        ThrowFromSoapException(ex);
        throw;
			}
			catch(System.Net.WebException ex)
			{
        HandleError(ex, startTime, DateTime.Now);

				throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
        HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
        HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
    }



           
		#endregion


   
    #endregion


    #region Private Methods


    /// <summary>
    /// Runs on a pool thread after the preload finishes. EndInvoke rethrows any exception from
    /// PreloadWebService, in which case RSALoader.Load is never reached.
    /// </summary>
    private void PreloadWebServiceCallback(IAsyncResult result)
    {
      AsyncResult callResult = (AsyncResult) result;
      // The delegate is taken from the AsyncResult because only it can end the call.
      ThreadStart call = (ThreadStart) callResult.AsyncDelegate;
      
      call.EndInvoke(result);

      // load RSA generator in important background thread
      RSALoader.Load();
    }



    /// <summary>
    /// Handler attached to each tracked account proxy. It unsubscribes and removes the proxy from
    /// services under SyncRoot. It runs on whichever thread disposed the proxy, including
    /// Disconnect while that method already holds the same lock. Monitor locks are re-entrant, so
    /// it does not block.
    /// </summary>
    private void AccountService_Disposed(object sender, EventArgs e)
    {
      AccountService service = (AccountService) sender;
      service.Disposed -= new EventHandler(AccountService_Disposed);

      lock(services.SyncRoot)
      {
        services.Remove(service);
      }
    }

    
    /// <summary>
    /// Timer callback on a pool thread. KeepAlive swallows its own failures, so nothing escapes to
    /// the timer.
    /// </summary>
    private void KeepAlive_Elapsed(object state)
    {
      KeepAlive();
    }


    /// <summary>
    /// Builds and disposes one proxy of each type without making any call. Doing this on a
    /// background thread at startup moves the first construction of each proxy type off the first
    /// real request. These proxies never get a Disposed handler.
    /// </summary>
    private void PreloadWebService()
    {
      using(AccountService dummyAccountService = new AccountService())
      {
      }

      using(AlmeLorService dummyAlmeLorService = new AlmeLorService())
      {        
      }
    }


    /// <summary>
    /// Used by every proxy factory. It throws ServerConnectionException without a message when no
    /// configuration is loaded, for example after Disconnect.
    /// </summary>
    private string ServerUrl
    {
      get
      {
        if(serverUrl == null || serverUrl.Length == 0)
        {
          throw new ServerConnectionException();
        }

        return serverUrl;
      }
    }


		/// <summary>
		/// Does its work only while serverUrl is null, so repeated calls are cheap until Disconnect
		/// clears it. It first resolves the host through DNS, then fetches the configuration from
		/// the configured address. After that it switches to the service address the configuration
		/// names and builds the token from its key. Failures that are not cancellations mark the
		/// web service as unreachable.
		/// </summary>
		private void LoadConfiguration()
		{
      DateTime startTime			= DateTime.Now;

			try
			{
				if(serverUrl == null)
				{
					Settings currentSettings				= Context.Current.Settings;

					// server

					string serverAddress						= currentSettings.ServerAddress;

					// check connection

					try
					{
            string dnsName;

            // The host is the part before the first slash or backslash. "host/path" resolves
            // "host", and an address with neither character is used whole.
            if(serverAddress.IndexOf('/') >= 0)
            {
              dnsName = serverAddress.Substring(0, serverAddress.IndexOf('/'));
            }
            else if(serverAddress.IndexOf('\\') >= 0)
            {
              dnsName = serverAddress.Substring(0, serverAddress.IndexOf('\\'));
            }
            else
            {
              dnsName = serverAddress;
            }

						// The settings flag decides whether the DNS cache is flushed. A resolve
						// failure is ignored by the empty catch and does not stop the
						// configuration request.
						Gardatra.Net.Dns.Resolve(dnsName, (currentSettings.Flags & SettingsFlags.AutoFlushDnsCache) == SettingsFlags.AutoFlushDnsCache);
					}
					catch{}

					// retrieve configuration

					string							url						= string.Format(CultureInfo.InvariantCulture, "http://{0}/{1}/{2}", 
                                                                        serverAddress, 
                                                                        currentSettings.ServiceName, 
                                                                        currentSettings.AccountServiceEntry);

          // Replaced on every configuration load, so cookies from an earlier server session are
          // not carried into later calls.
          cookieJar													= new CookieContainer();

          // This proxy is created directly, not through the factories. Its URL is built from the
          // configured address and service name, it is not added to services, and it is not
          // secured, because no token exists yet.
          using(AccountService request = new AccountService())
          {
            request.Url								= url;

	 					request.GetConfiguration();

            using(StructuredStreamReader reader = CreateResponseReader(request))
            {
              // ServerConfiguration is built from the reply read through the "response"
              // attachment.
              serverConfig              = new ServerConfiguration(reader);
            }

            // use service location from configuration

            serverUrl									= serverConfig.ServiceAddress;
          }

          // check if we are in maintenance mode

          if(serverConfig.Maintenance == true)
          {
            // Raised after serverUrl and serverConfig are assigned. It is caught below, ahead of
            // the general handler.
            throw new ServerMaintenanceException();
          }

					// set up security stuff

          token											= new AlmeLorToken("AlmeLor", null, false);
          // The token is given the configuration's key as an XML string and then used by Secure
          // and Encrypt.
          token.LoadXmlString(serverConfig.Key);

          // Clears the no-web-service state once the configuration has loaded.
          Context.Current.UpdateConnectivity(Connectivity.NoWebService, false);
				}
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
				HandleError(ex, startTime, DateTime.Now);

        // A cancellation does not mark the web service as unreachable.
        if(ExceptionUtility.IsCanceled(ex) == false)
        {
          Context.Current.UpdateConnectivity(Connectivity.NoWebService, true);
        }
        
        // let a guard exception be thrown

        if(!ThrowFromSoapException(ex))
				{
					throw;
				}
			}
			catch(System.Net.WebException ex)
			{
				HandleError(ex, startTime, DateTime.Now);

        if(ExceptionUtility.IsCanceled(ex) == false)
        {
          Context.Current.UpdateConnectivity(Connectivity.NoWebService, true);
        }

				throw new ServerConnectionException(ex.Message, ex);
			}
      catch(ServerMaintenanceException ex)
      {
        // Maintenance is reported without a disconnect and is recorded as its own connectivity
        // state.
        HandleError(ex, startTime, DateTime.Now, true);

        Context.Current.UpdateConnectivity(Connectivity.Maintenance, true);
        throw;
      }
			catch(Exception ex)
			{
				HandleError(ex, startTime, DateTime.Now);

        if(ExceptionUtility.IsCanceled(ex) == false)
        {
          Context.Current.UpdateConnectivity(Connectivity.NoWebService, true);
        }

				throw;
			}
			catch
			{
				HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

        ExceptionUtility.ThrowUnmanagedException();
				throw;
			}
		}


    /// <summary>
    /// Starts the periodic keep-alive, using serverConfig.KeepAlive in seconds as both the first
    /// delay and the period. A value of 300 gives a first tick after five minutes and then one
    /// every five minutes. It does nothing while no configuration is loaded.
    /// </summary>
    private void InitializeKeepAlive()
    {
      if(serverConfig != null)
      {
        // The interval is read from serverConfig outside the lock.
        TimeSpan	keepAliveInterval		= TimeSpan.FromSeconds(serverConfig.KeepAlive);

        lock(keepAliveLock)
        {
          // A session begun again, as a logon after the account was retrieved, replaces the
          // timer of the one before.
          if(keepAlive != null)
            keepAlive.Dispose();
          // The timer starts running as soon as it is created, and KeepAlive_Elapsed runs on pool
          // threads.
          keepAlive		 						= new Timer(new TimerCallback(KeepAlive_Elapsed), null, keepAliveInterval, keepAliveInterval);
        }
      }
    }


    /// <summary>
    /// Stops the timer and drops it, so SlideKeepAlive does nothing until a new session starts one.
    /// </summary>
    private void UnitializeKeepAlive()
    {
      lock(keepAliveLock)
			{
        if(keepAlive != null)
				{
					keepAlive.Dispose();
					keepAlive							            = null;
				}
			}
    }


    /// <summary>
    /// Pushes the next tick a full interval away from now. With a 60-second interval and a
    /// successful call 45 seconds after the last tick, the next tick comes at 105 seconds. A
    /// keep-alive is therefore sent only after a full idle interval.
    /// </summary>
    private void SlideKeepAlive()
    {
      lock(keepAliveLock)
      {
        if(keepAlive != null)
        {
          // serverConfig is set whenever a timer exists: InitializeKeepAlive checks it before
          // creating one, and Disconnect disposes the timer before clearing the configuration.
          TimeSpan keepAliveInterval		  = TimeSpan.FromSeconds(serverConfig.KeepAlive);
            
          // Change resets both the due time and the period.
          keepAlive.Change(keepAliveInterval, keepAliveInterval);
        }
      }
    }


    private void KeepAlive()
		{ 
      // If another keep-alive is already running, from a tick or from CheckConnection, this call
      // returns without sending a request.
      if(Monitor.TryEnter(keepAliveTimerLock) == false)
      {
        return;
      }

      try
      {
        // Taken inside the outer try, like in the other methods, for the error report.
        DateTime startTime			= DateTime.Now;

        try
        {
          using (AlmeLorService request = CreateService())
          {            
            request.KeepAlive();
          }
        }
        catch(System.Web.Services.Protocols.SoapException ex)
        {
          // A failed keep-alive is reported and asks the session to disconnect, which is how a
          // lost connection is noticed between user actions.
          HandleError(ex, startTime, DateTime.Now);

          ThrowFromSoapException(ex);

          throw;
        }
        catch(System.Net.WebException ex)
        {
          HandleError(ex, startTime, DateTime.Now);

          throw new ServerConnectionException(ex.Message, ex);
        }
        catch(Exception ex)
        {
          HandleError(ex, startTime, DateTime.Now);

          throw;
        }
        catch
        {
          HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

          ExceptionUtility.ThrowUnmanagedException();

          throw;
        }
			} // last best effort

			catch{}

      // Releases the lock taken by TryEnter once the request and any reporting are done.
      Monitor.Exit(keepAliveTimerLock);
		}



    /// <summary>
    /// Builds an account proxy for the service address with the shared cookie jar. It registers the
    /// proxy in services so Abort and Disconnect can reach it, and attaches the Disposed handler
    /// that removes it. The caller owns the proxy and must dispose it.
    /// </summary>
    private AccountService CreateUnsecuredAccount()
    {
      AccountService service = new AccountService();
     
      // ServerUrl throws when no configuration is loaded, so this fails before any proxy is
      // registered.
      service.Url = string.Format("http://{0}/{1}", ServerUrl, Context.Current.Settings.AccountServiceEntry);
      service.CookieContainer = cookieJar;

      // Subscribed before the proxy is added to services, so any later dispose also removes it
      // from the list.
      service.Disposed += new EventHandler(AccountService_Disposed);

      lock(services.SyncRoot)
      {
        services.Add(service);
      }

      return service;
    }


		/// <summary>
		/// Account proxy whose requests are encrypted with the token. The first call blocks until
		/// the background preload has finished. After that, later calls skip the wait.
		/// </summary>
		private AccountService CreateSecuredAccount()
		{
      // check if the service is preloaded

      if(preloadResult != null)
      {
        // Blocks the caller until PreloadWebService has returned.
        preloadResult.AsyncWaitHandle.WaitOne();
        // Cleared so every later call skips the wait.
        preloadResult = null;
      }
      
      AccountService service		  = CreateUnsecuredAccount();
			
      Secure(service);
			
      return service;
		}


    /// <summary>
    /// Main-service proxy with the service address and the shared cookie jar, so it runs in the
    /// same session as the account calls. It is neither tracked nor encrypted, and the caller
    /// disposes it.
    /// </summary>
    private AlmeLorService CreateService()
    {
      AlmeLorService service   = new AlmeLorService();

      service.Url                 = string.Format(CultureInfo.InvariantCulture, "http://{0}/{1}", 
                                                  ServerUrl, 
                                                  Context.Current.Settings.AlmeLorServiceEntry);

      service.CookieContainer     = cookieJar;

      return service;
    }


		/// <summary>
		/// Adds the token and an EncryptedData element bound to it to the request's security
		/// header. WSE then encrypts the SOAP body with that token.
		/// </summary>
		private void Secure(AccountService accountService)
		{
      DateTime startTime			= DateTime.Now;

			try
			{                              
				// Only a proxy whose security header has no elements yet gets the token and the
				// encryption element, so running this twice on the same proxy adds nothing the
				// second time.
				if(accountService.RequestSoapContext.Security.Elements.Count == 0)
				{
					accountService.RequestSoapContext.Security.Tokens.Add(token);

					// encrypt the request with the token
					EncryptedData encrypted	            = new EncryptedData((SecurityToken) token);
					
					// The encryption element is bound to the token added just before it.
					accountService.RequestSoapContext.Security.Elements.Add(encrypted);					
				}
			}
			catch(System.Web.Services.Protocols.SoapException ex)
			{
				HandleError(ex, startTime, DateTime.Now);

				if(!ThrowFromSoapException(ex))
				{
					throw;
				}
			}
			catch(System.Net.WebException ex)
			{
				HandleError(ex, startTime, DateTime.Now);
                
        throw new ServerConnectionException(ex.Message, ex);
			}
			catch(Exception ex)
			{
				HandleError(ex, startTime, DateTime.Now);
        
        throw;
			}
			catch
			{
				HandleError(ExceptionUtility.GetUnmanagedException(), startTime, DateTime.Now);

				ExceptionUtility.ThrowUnmanagedException();                
				throw;
			}
		}


		/// <summary>
		/// Reads root 1 and collects one UntrustedIdentity per child element 13, from attributes 1
		/// (user id), 102 (email), 100, 101, 103 (first name, last name, nickname) and 104
		/// (country, as an int). Child elements of any other number are skipped. An empty root
		/// gives an empty collection.
		/// </summary>
		private static UntrustedIdentityCollection LoadUntrustedIdentities(StructuredStreamReader reader)
		{
			UntrustedIdentityCollection identities	= new UntrustedIdentityCollection();

			reader.ReadStartElement(1);

			while(reader.IsStartElement())
			{
				// Accepts any element number. The check below decides whether the element is used.
				reader.ReadStartElement();

				// Elements other than 13 fall through to the skip below.
				if(reader.Element == 13)
				{
					Guid userId							= reader.GetAttributeGuid(1);
					string email					  = reader.GetAttributeString(102);					
					string	firstName				= reader.GetAttributeString(100);
					string lastName				  = reader.GetAttributeString(101);
					string nickname				  = reader.GetAttributeString(103);
					int		country					  = reader.GetAttributeInt32(104);

					UntrustedIdentity identity		= new UntrustedIdentity(userId, email, firstName, lastName, nickname, country);
					
          identities.Add(identity);
				}

				// empty element

				reader.SkipContent();
				// Each child is consumed completely, so the next IsStartElement looks at the next
				// sibling.
				reader.ReadEndElement();
			}

			return identities;
		}


		private static void SetRequestStream(WebServicesClientProtocol serviceWse, Stream stream)
    {
      if(stream == null)
      {
        return;
      }

      // The writer leaves the stream at its end. Without rewinding, the attachment would be read
      // from the end and carry no data.
      stream.Position													= 0;

      // "request" is the name, and "application/structured-binary" the type, under which the
      // request stream is sent.
      serviceWse.RequestSoapContext.Attachments.Add(new DimeAttachment("request", "application/structured-binary", TypeFormatEnum.MediaType, stream));
    }


		private static StructuredStreamReader CreateResponseReader(WebServicesClientProtocol serviceWse)
    {
      DimeAttachment attachment;

      // The reply is expected to carry an attachment named "response".
      attachment = serviceWse.ResponseSoapContext.Attachments["response"];

      StructuredStreamReader reader = new StructuredStreamReader(attachment.Stream);

      // The attachment is removed from the reply context after the reader wraps its stream.
      // Callers create the reader while the proxy is alive and use it after the proxy is disposed.
      serviceWse.ResponseSoapContext.Attachments.Remove(attachment);

      return reader;
    }


    /// <summary>
    /// Reports the error and requests a disconnect.
    /// </summary>
    private void HandleError(Exception ex, DateTime begin, DateTime end)
    {
      HandleError(ex, begin, end, false);
    }


    /// <summary>
    /// Ignores cancellations completely. Otherwise it reports the error with its time span on the
    /// context's thread. Unless avoidDisconnect is true, it then asks the session to disconnect,
    /// with a server reason derived from the fault.
    /// </summary>
    private void HandleError(Exception ex, DateTime begin, DateTime end, bool avoidDisconnect)
    {
      // only handle the error when the cause is not a cancelation by the user

      if(ExceptionUtility.IsCanceled(ex) == false)
      {
				// make sure we are on our own thread

        if(Context.Current.InvokeRequired)
        {
          // Invoke waits until the notification has run on the context's thread.
          Context.Current.Invoke(new ExceptionDelegate(Context.Current.NotifyErrorOccurred), new object[] {ex, begin, end});
        }
        else
        {
          Context.Current.NotifyErrorOccurred(ex, begin, end);
        }
     
				// disconnect client when possible

				if(avoidDisconnect == false)
				{
          // The `as` cast gives null for any exception that is not a SOAP fault, and
          // FromSoapException is passed that null.
          Exception guardException   = AlmeLorServiceException.FromSoapException(ex as System.Web.Services.Protocols.SoapException);
          // Disconnects the session with reason Error. This overload does not clear the
          // controller's own fields.
          Disconnect(ChangeReason.Error, Session.GetServerDisconnectReason(guardException));
        }
      }
    }


		private static bool ThrowFromSoapException(System.Web.Services.Protocols.SoapException ex)
		{
			// Returns false or throws: true is never returned.
			Exception guardException				= AlmeLorServiceException.FromSoapException(ex);

			if(guardException != null)
			{
				throw guardException;
			}
			else
			{
				return false;
			}
		}


    #endregion




    #region Internal Methods


    
    /// <summary>
    /// Reads the ASP.NET session cookie that the cookie jar holds for the account service URI, and
    /// base64-decodes its value. It needs a loaded configuration and a session cookie.
    /// </summary>
    internal byte[] GetSessionId()
    {
      // get proxy end point

      CookieCollection cookies    = cookieJar.GetCookies(new Uri(string.Format("http://{0}/{1}", ServerUrl, Context.Current.Settings.AccountServiceEntry)));

      // find session cookie

      Cookie cookie               = cookies["ASP.NET_SessionId"];
      // The lookup by name returns null when no session cookie was set, and reading Value from it
      // then throws.
      string cookieValue          = cookie.Value;
      
      // convert the cookie value into a byte array

      byte[] sessionId            = Convert.FromBase64String(cookieValue);

      return sessionId;
    }


		internal void Disconnect(ChangeReason reason, ServerDisconnectReason serverDisconnectReason)
		{
      Context current					      = Context.Current;

      if(current == null)
      {
        return;
      }

      // make sure the disconnection is executed on the main thread
      if(current.InvokeRequired)
			{
        // Calls itself again through the context's Invoke so the session disconnect runs on the
        // context's thread. It returns right after, so the session is not disconnected twice.
        current.Invoke(new ChangeReasonDelegate(this.Disconnect), new object[] {reason, serverDisconnectReason});
				return;
			}

      // disconnect from activesession object
      
      Session currentSession          = current.Session;

      if(currentSession != null)
          {
            // If there is no active session, nothing else happens.
            currentSession.Disconnect(reason, serverDisconnectReason);
          }
		}


		internal void Disconnect()
		{
      // Cleared first, so Encrypt returns null for the rest of the teardown.
      token							            = null;

      // dispose and destroy all account services

      lock(services.SyncRoot)
			{
				// A copy is needed because each Dispose raises AccountService_Disposed, which
				// removes that proxy from services while the loop is running.
				AccountService[] currentServices = new AccountService[services.Count];
				services.CopyTo(currentServices);
				
				foreach(AccountService service in currentServices)
				{
					try
					{
						// A failure while disposing one proxy is ignored so the rest are still
						// disposed.
						service.Dispose();
					}
					catch{}
				}

        // Empties the list even if a proxy stayed in it.
        services.Clear();
			}

			lock(keepAliveLock)
			{
				if(keepAlive != null)
				{
					keepAlive.Dispose();
					keepAlive				  			  = null;
				}
			}

      // Clearing serverUrl makes the next LoadConfiguration fetch everything again, and makes the
      // proxy factories throw until it does.
      serverUrl                       = null;
      cookieJar                       = null;
			serverConfig					          = null;
		}


    internal byte[] Encrypt(string value)
    {
      // Encoding.Unicode is UTF-16 little-endian, so "ab" becomes 4 bytes.
      byte[] binValue               = Encoding.Unicode.GetBytes(value);

      return Encrypt(binValue);
    }


    internal byte[] Encrypt(byte[] binValue)
    {
      // (may be null during disconnection)

      if(token == null)
      {
        // A null token, before configuration or after Disconnect, gives a null result rather than
        // an exception.
        return null;
      }

      // encrypt value

      return token.Encrypt(binValue, false);
    }


    #endregion



    #region Delegates


    /// <summary>
    /// Same signature as Disconnect(ChangeReason, ServerDisconnectReason), so that overload can be
    /// passed to Invoke.
    /// </summary>
    private delegate void ChangeReasonDelegate(ChangeReason reason, ServerDisconnectReason serverDisconnectReason);


    #endregion
			
  }
}
