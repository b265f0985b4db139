/*
 * Client proxy for the account SOAP service. Each operation has a blocking method plus a Begin/End
 * pair, built on the base class's Invoke, BeginInvoke and EndInvoke. Arguments go out as an object
 * array in the same order as the method's parameters. Replies come back as an object array:
 * element 0 holds the return value, and the later elements hold the out parameters in declared
 * order. Every operation uses document/literal wrapped SOAP. AccountService derives from this
 * class to shape the HTTP traffic.
 */
namespace AlmeLor.PhotoSharing.WebServices.Account3
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// The binding attribute ties the methods to the service's SOAP binding. DebuggerStepThrough
    /// makes the debugger step over these calls.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "Account3Soap", Namespace = "http://www.almelor.com/Account")]
    [DebuggerStepThrough]
    public class Account3Wse : Microsoft.Web.Services.WebServicesClientProtocol
    {
        public Account3Wse()
        {
            // Default endpoint. AccountService also resolves relative redirect targets against
            // Url, so any change to it must be made before the first call.
            this.Url = "http://accounts.example/AlmeLor/Account3.asmx";
        }

        /// <summary>
        /// Each blocking method's attribute sets its SOAP action and wrapper namespaces. The Begin
        /// and End methods carry none, because the base class finds these settings through the
        /// operation name string.
        /// </summary>
        [SoapDocumentMethod("http://www.almelor.com/Account/GetConfiguration", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetConfiguration()
        {
            // An operation with no parameters still passes an empty array. The reply carries
            // nothing this proxy reads, and a service fault surfaces as an exception from Invoke.
            this.Invoke("GetConfiguration", new object[0]);
        }

        public IAsyncResult BeginGetConfiguration(AsyncCallback callback, object asyncState)
        {
            // Returns at once. The callback runs when the reply arrives, and asyncState comes back
            // through the IAsyncResult.
            return this.BeginInvoke("GetConfiguration", new object[0], callback, asyncState);
        }

        public void EndGetConfiguration(IAsyncResult asyncResult)
        {
            // Must receive the IAsyncResult from BeginGetConfiguration. It blocks until the reply
            // is in and throws any fault the call produced.
            this.EndInvoke(asyncResult);
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/RegisterUser", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Guid RegisterUser(string email, string firstname, string lastname, string nickname, string password, string country, int flags, out int userNumber, out Guid contactListId)
        {
            // The seven arguments go out in parameter order; flags is passed through unchanged.
            object[] results = this.Invoke("RegisterUser", new object[] { email, firstname, lastname, nickname, password, country, flags });
            // Indexes 1 and 2 follow the return value at index 0, in the order of the out
            // parameters.
            userNumber = (int)results[1];
            contactListId = (Guid)results[2];
            return (Guid)results[0];
        }

        public IAsyncResult BeginRegisterUser(string email, string firstname, string lastname, string nickname, string password, string country, int flags, AsyncCallback callback, object asyncState)
        {
            // The out values are not available here; they come only from EndRegisterUser.
            return this.BeginInvoke("RegisterUser", new object[] { email, firstname, lastname, nickname, password, country, flags }, callback, asyncState);
        }

        public Guid EndRegisterUser(IAsyncResult asyncResult, out int userNumber, out Guid contactListId)
        {
            // Same unpacking as RegisterUser: 0 is the returned Guid, 1 is userNumber and 2 is
            // contactListId.
            object[] results = this.EndInvoke(asyncResult);
            userNumber = (int)results[1];
            contactListId = (Guid)results[2];
            return (Guid)results[0];
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/Logon", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Logon(string email, string password)
        {
            // Nothing is returned, so success means only that Invoke did not throw.
            this.Invoke("Logon", new object[] { email, password });
        }

        public IAsyncResult BeginLogon(string email, string password, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Logon", new object[] { email, password }, callback, asyncState);
        }

        public void EndLogon(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/Logoff", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Logoff()
        {
            // Sends no arguments; no value comes back.
            this.Invoke("Logoff", new object[0]);
        }

        public IAsyncResult BeginLogoff(AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("Logoff", new object[0], callback, asyncState);
        }

        public void EndLogoff(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/ChangePassword", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool ChangePassword(string oldPassword, string newPassword)
        {
            // The old and new passwords are sent in that order.
            object[] results = this.Invoke("ChangePassword", new object[] { oldPassword, newPassword });
            // The single bool sits at index 0, and the proxy passes it on without interpreting it.
            return (bool)results[0];
        }

        public IAsyncResult BeginChangePassword(string oldPassword, string newPassword, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ChangePassword", new object[] { oldPassword, newPassword }, callback, asyncState);
        }

        public bool EndChangePassword(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            // Unpacked the same way as ChangePassword.
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/ChangeEmail", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ChangeEmail(string email, string password)
        {
            // Sends the new email together with the password; no value is returned.
            this.Invoke("ChangeEmail", new object[] { email, password });
        }

        public IAsyncResult BeginChangeEmail(string email, string password, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ChangeEmail", new object[] { email, password }, callback, asyncState);
        }

        public void EndChangeEmail(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/RetrievePassword", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool RetrievePassword(string email, string culture)
        {
            // culture is sent as a plain string, with no check here.
            object[] results = this.Invoke("RetrievePassword", new object[] { email, culture });
            return (bool)results[0];
        }

        public IAsyncResult BeginRetrievePassword(string email, string culture, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RetrievePassword", new object[] { email, culture }, callback, asyncState);
        }

        public bool EndRetrievePassword(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/RetrieveAccount", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Guid RetrieveAccount(string email, string password, out string firstName, out string lastName, out string nickname, out string country, out int userNumber, out Guid contactListId, out int flags)
        {
            // Only two arguments go out, but eight values come back.
            object[] results = this.Invoke("RetrieveAccount", new object[] { email, password });
            // Indexes 1 to 7 map to firstName, lastName, nickname, country, userNumber,
            // contactListId and flags, in that order. If the out parameters are reordered without
            // changing these indexes, the values are swapped.
            firstName = (string)results[1];
            lastName = (string)results[2];
            nickname = (string)results[3];
            country = (string)results[4];
            userNumber = (int)results[5];
            contactListId = (Guid)results[6];
            flags = (int)results[7];
            return (Guid)results[0];
        }

        public IAsyncResult BeginRetrieveAccount(string email, string password, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RetrieveAccount", new object[] { email, password }, callback, asyncState);
        }

        public Guid EndRetrieveAccount(IAsyncResult asyncResult, out string firstName, out string lastName, out string nickname, out string country, out int userNumber, out Guid contactListId, out int flags)
        {
            // Must stay in step with the indexes used in RetrieveAccount above.
            object[] results = this.EndInvoke(asyncResult);
            firstName = (string)results[1];
            lastName = (string)results[2];
            nickname = (string)results[3];
            country = (string)results[4];
            userNumber = (int)results[5];
            contactListId = (Guid)results[6];
            flags = (int)results[7];
            return (Guid)results[0];
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/LookupUser", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void LookupUser(string firstname, string lastname, string nickname, string country)
        {
            // Sends four search fields; the reply carries no data that this method returns.
            this.Invoke("LookupUser", new object[] { firstname, lastname, nickname, country });
        }

        public IAsyncResult BeginLookupUser(string firstname, string lastname, string nickname, string country, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("LookupUser", new object[] { firstname, lastname, nickname, country }, callback, asyncState);
        }

        public void EndLookupUser(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/LookupUserByEmail", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void LookupUserByEmail(string email)
        {
            // A single email argument; the result is not read.
            this.Invoke("LookupUserByEmail", new object[] { email });
        }

        public IAsyncResult BeginLookupUserByEmail(string email, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("LookupUserByEmail", new object[] { email }, callback, asyncState);
        }

        public void EndLookupUserByEmail(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        [SoapDocumentMethod("http://www.almelor.com/Account/LookupUserByNumber", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void LookupUserByNumber(int userNumber)
        {
            // userNumber is boxed into the argument array.
            this.Invoke("LookupUserByNumber", new object[] { userNumber });
        }

        public IAsyncResult BeginLookupUserByNumber(int userNumber, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("LookupUserByNumber", new object[] { userNumber }, callback, asyncState);
        }

        public void EndLookupUserByNumber(IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The return attribute names the response element invitedid, so the Guid at index 0 is
        /// read from that element instead of from the default result name.
        /// </summary>
        [SoapDocumentMethod("http://www.almelor.com/Account/InviteUserByMail", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("invitedid")]
        public Guid InviteUserByMail(string email, string text, bool resend, string culture, out Guid messageid)
        {
            // The four arguments go out in parameter order; resend is sent as a bool next to the
            // text and culture.
            object[] results = this.Invoke("InviteUserByMail", new object[] { email, text, resend, culture });
            // messageid is the second value, at index 1.
            messageid = (Guid)results[1];
            return (Guid)results[0];
        }

        public IAsyncResult BeginInviteUserByMail(string email, string text, bool resend, string culture, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("InviteUserByMail", new object[] { email, text, resend, culture }, callback, asyncState);
        }

        public Guid EndInviteUserByMail(IAsyncResult asyncResult, out Guid messageid)
        {
            object[] results = this.EndInvoke(asyncResult);
            messageid = (Guid)results[1];
            // Same layout as InviteUserByMail: the invited Guid is at 0 and messageid is at 1.
            return (Guid)results[0];
        }

        /// <summary>
        /// The XmlElement attributes send both byte arrays as base64 text. BeginAuthenticateUser
        /// shares this encoding because the base class reads it from this method by name.
        /// </summary>
        [SoapDocumentMethod("http://www.almelor.com/Account/AuthenticateUser", RequestNamespace = "http://www.almelor.com/Account", ResponseNamespace = "http://www.almelor.com/Account", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Guid AuthenticateUser([XmlElement(DataType = "base64Binary")] byte[] username, [XmlElement(DataType = "base64Binary")] byte[] password)
        {
            object[] results = this.Invoke("AuthenticateUser", new object[] { username, password });
            // Only a Guid comes back, at index 0.
            return (Guid)results[0];
        }

        public IAsyncResult BeginAuthenticateUser(byte[] username, byte[] password, AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("AuthenticateUser", new object[] { username, password }, callback, asyncState);
        }

        public Guid EndAuthenticateUser(IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            // Unpacked the same way as AuthenticateUser.
            return (Guid)results[0];
        }
    }
}
