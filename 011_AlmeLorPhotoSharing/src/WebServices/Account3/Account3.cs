/*
 * SOAP client for the account service, built on SoapHttpClientProtocol. Every operation comes as
 * three members: a blocking method that passes its arguments, in declared order, to Invoke, and a
 * Begin/End pair that does the same through BeginInvoke and EndInvoke under the same method name.
 * The attribute on each blocking method fixes the SOAP action, the request and response namespaces
 * and the literal, wrapped document style. Replies come back as an object array: element 0 holds
 * the return value, and out parameters follow in the order they are declared.
 */
namespace AlmeLor.PhotoSharing.WebServices.Account3 {
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these members, and the designer category
    /// opens the class in code view. The binding attribute names the SOAP binding this client
    /// speaks.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Account3Soap", Namespace="http://www.almelor.com/Account")]
    public class Account3 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        public Account3() {
            // Sets the default endpoint. Callers may assign Url afterwards, and each call uses
            // whatever value is current when it is made.
            this.Url = "http://accounts.example/AlmeLor/Account3.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/GetConfiguration", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetConfiguration() {
            // Sends an empty argument list and reads no result. A SOAP fault surfaces as a
            // SoapException and a transport failure as a WebException.
            this.Invoke("GetConfiguration", new object[0]);
        }
        
        public System.IAsyncResult BeginGetConfiguration(System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking; callback and asyncState are passed through
            // unchanged. The returned IAsyncResult must go to EndGetConfiguration.
            return this.BeginInvoke("GetConfiguration", new object[0], callback, asyncState);
        }
        
        public void EndGetConfiguration(System.IAsyncResult asyncResult) {
            // Waits, if the request is still running, for the call started by
            // BeginGetConfiguration, and rethrows any failure it met.
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/RegisterUser", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid RegisterUser(string email, string firstname, string lastname, string nickname, string password, string country, int flags, out int userNumber, out System.Guid contactListId) {
            // The seven arguments become request elements in this order; flags is sent unchanged
            // as an int.
            object[] results = this.Invoke("RegisterUser", new object[] {
                        email,
                        firstname,
                        lastname,
                        nickname,
                        password,
                        country,
                        flags});
            // Index 0 holds the returned Guid, followed by userNumber and contactListId. The out
            // values are set only after Invoke returns, so a failed call assigns neither.
            userNumber = ((int)(results[1]));
            contactListId = ((System.Guid)(results[2]));
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginRegisterUser(string email, string firstname, string lastname, string nickname, string password, string country, int flags, System.AsyncCallback callback, object asyncState) {
            // Sends the same request as RegisterUser; its out values are read by EndRegisterUser.
            return this.BeginInvoke("RegisterUser", new object[] {
                        email,
                        firstname,
                        lastname,
                        nickname,
                        password,
                        country,
                        flags}, callback, asyncState);
        }
        
        public System.Guid EndRegisterUser(System.IAsyncResult asyncResult, out int userNumber, out System.Guid contactListId) {
            // Unpacks the array exactly as RegisterUser does. A reply whose elements have other
            // types throws InvalidCastException at the cast.
            object[] results = this.EndInvoke(asyncResult);
            userNumber = ((int)(results[1]));
            contactListId = ((System.Guid)(results[2]));
            return ((System.Guid)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/Logon", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logon(string email, string password) {
            // Logon has no result, so success means only that no exception was thrown.
            this.Invoke("Logon", new object[] {
                        email,
                        password});
        }
        
        public System.IAsyncResult BeginLogon(string email, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logon", new object[] {
                        email,
                        password}, callback, asyncState);
        }
        
        public void EndLogon(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/Logoff", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logoff() {
            // No arguments are sent, so the request is an empty array.
            this.Invoke("Logoff", new object[0]);
        }
        
        public System.IAsyncResult BeginLogoff(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logoff", new object[0], callback, asyncState);
        }
        
        public void EndLogoff(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/ChangePassword", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangePassword(string oldPassword, string newPassword) {
            // The old password is sent before the new one, and the single result is the boolean at
            // index 0.
            object[] results = this.Invoke("ChangePassword", new object[] {
                        oldPassword,
                        newPassword});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginChangePassword(string oldPassword, string newPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangePassword", new object[] {
                        oldPassword,
                        newPassword}, callback, asyncState);
        }
        
        public bool EndChangePassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/ChangeEmail", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ChangeEmail(string email, string password) {
            // The email comes before the password in the request, the same order as the
            // parameters; nothing is returned.
            this.Invoke("ChangeEmail", new object[] {
                        email,
                        password});
        }
        
        public System.IAsyncResult BeginChangeEmail(string email, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangeEmail", new object[] {
                        email,
                        password}, callback, asyncState);
        }
        
        public void EndChangeEmail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/RetrievePassword", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RetrievePassword(string email, string culture) {
            // The culture is sent as a plain string; the single boolean result is at index 0.
            object[] results = this.Invoke("RetrievePassword", new object[] {
                        email,
                        culture});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrievePassword(string email, string culture, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrievePassword", new object[] {
                        email,
                        culture}, callback, asyncState);
        }
        
        public bool EndRetrievePassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/RetrieveAccount", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid RetrieveAccount(string email, string password, out string firstName, out string lastName, out string nickname, out string country, out int userNumber, out System.Guid contactListId, out int flags) {
            object[] results = this.Invoke("RetrieveAccount", new object[] {
                        email,
                        password});
            // The reply carries eight values: the Guid at index 0, then first name, last name,
            // nickname, country, user number, contact list id and flags at indexes 1 to 7. Each
            // value is cast to its out parameter's type.
            firstName = ((string)(results[1]));
            lastName = ((string)(results[2]));
            nickname = ((string)(results[3]));
            country = ((string)(results[4]));
            userNumber = ((int)(results[5]));
            contactListId = ((System.Guid)(results[6]));
            flags = ((int)(results[7]));
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginRetrieveAccount(string email, string password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RetrieveAccount", new object[] {
                        email,
                        password}, callback, asyncState);
        }
        
        public System.Guid EndRetrieveAccount(System.IAsyncResult asyncResult, out string firstName, out string lastName, out string nickname, out string country, out int userNumber, out System.Guid contactListId, out int flags) {
            // Reads the same eight positions as RetrieveAccount, so the two must change together
            // if the reply's shape changes.
            object[] results = this.EndInvoke(asyncResult);
            firstName = ((string)(results[1]));
            lastName = ((string)(results[2]));
            nickname = ((string)(results[3]));
            country = ((string)(results[4]));
            userNumber = ((int)(results[5]));
            contactListId = ((System.Guid)(results[6]));
            flags = ((int)(results[7]));
            return ((System.Guid)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/LookupUser", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LookupUser(string firstname, string lastname, string nickname, string country) {
            // Sends four search strings and reads nothing back from the reply.
            this.Invoke("LookupUser", new object[] {
                        firstname,
                        lastname,
                        nickname,
                        country});
        }
        
        public System.IAsyncResult BeginLookupUser(string firstname, string lastname, string nickname, string country, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LookupUser", new object[] {
                        firstname,
                        lastname,
                        nickname,
                        country}, callback, asyncState);
        }
        
        public void EndLookupUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/LookupUserByEmail", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LookupUserByEmail(string email) {
            // Sends a single email element and reads no result.
            this.Invoke("LookupUserByEmail", new object[] {
                        email});
        }
        
        public System.IAsyncResult BeginLookupUserByEmail(string email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LookupUserByEmail", new object[] {
                        email}, callback, asyncState);
        }
        
        public void EndLookupUserByEmail(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/LookupUserByNumber", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void LookupUserByNumber(int userNumber) {
            // The number is sent as an int element, and no result is read.
            this.Invoke("LookupUserByNumber", new object[] {
                        userNumber});
        }
        
        public System.IAsyncResult BeginLookupUserByNumber(int userNumber, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LookupUserByNumber", new object[] {
                        userNumber}, callback, asyncState);
        }
        
        public void EndLookupUserByNumber(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// The return attribute names the reply element invitedid, which is read as results[0];
        /// messageid follows at index 1.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/InviteUserByMail", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("invitedid")]
        public System.Guid InviteUserByMail(string email, string text, bool resend, string culture, out System.Guid messageid) {
            // resend and culture are sent after the address and text, in declared order.
            object[] results = this.Invoke("InviteUserByMail", new object[] {
                        email,
                        text,
                        resend,
                        culture});
            messageid = ((System.Guid)(results[1]));
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginInviteUserByMail(string email, string text, bool resend, string culture, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InviteUserByMail", new object[] {
                        email,
                        text,
                        resend,
                        culture}, callback, asyncState);
        }
        
        public System.Guid EndInviteUserByMail(System.IAsyncResult asyncResult, out System.Guid messageid) {
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks invitedid and messageid from the same positions as InviteUserByMail.
            messageid = ((System.Guid)(results[1]));
            return ((System.Guid)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.almelor.com/Account/AuthenticateUser", RequestNamespace="http://www.almelor.com/Account", ResponseNamespace="http://www.almelor.com/Account", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AuthenticateUser([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] username, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] password) {
            // Both byte arrays are declared base64Binary, so they travel as base64 text; the only
            // result is the Guid at index 0.
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        username,
                        password});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginAuthenticateUser(byte[] username, byte[] password, System.AsyncCallback callback, object asyncState) {
            // The Begin form shares the AuthenticateUser method name, so the same base64 encoding
            // applies to its arrays.
            return this.BeginInvoke("AuthenticateUser", new object[] {
                        username,
                        password}, callback, asyncState);
        }
        
        public System.Guid EndAuthenticateUser(System.IAsyncResult asyncResult) {
            // Returns the Guid at index 0 once the request started by BeginAuthenticateUser has
            // finished.
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
    }
}
