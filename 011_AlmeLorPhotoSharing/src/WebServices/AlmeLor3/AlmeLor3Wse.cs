/*
 * Client proxy for the photo service's SOAP operations, which ride on the WSE client protocol so
 * that AlmeLorService can attach a SOAP context and override request handling. Each operation
 * comes as three methods: a blocking call, a Begin method that starts it and returns an
 * IAsyncResult, and an End method that finishes it. All three hand Invoke, BeginInvoke or
 * EndInvoke the operation name and an object array of the inputs in declared order. Any reply
 * values come back in a results array. Index 0 holds the return value and index 1 holds the single
 * out or ref value, which exists only for AddSubmission and the two move operations.
 */
namespace AlmeLor.PhotoSharing.WebServices.AlmeLor3 {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using Microsoft.Web.Services;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these thin wrappers. The binding attribute
    /// names the SOAP binding and namespace that the method attributes below are tied to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AlmeLor3Soap", Namespace="http://www.photoservice.example/PhotoService")]
    public class AlmeLor3Wse : Microsoft.Web.Services.WebServicesClientProtocol {
        
        /// <summary>
        /// The default endpoint set here is the base Url for every call on the instance, and
        /// AlmeLorService also resolves relative redirect locations against it. Assigning Url after
        /// construction redirects all later calls.
        /// </summary>
        public AlmeLor3Wse() {
            this.Url = "http://devhost.example/PhotoService/PhotoService3.asmx";
        }
        
        /// <summary>
        /// Document/literal, wrapped style: the inputs are serialized as child elements of one
        /// element named after the operation, in the given namespace, and the quoted action string
        /// is sent as the SOAPAction header.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/TestService", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void TestService() {
            // Invoke finds this method's SOAP metadata by name, so the string must match the
            // method name exactly. An empty array is sent because the operation takes no inputs.
            this.Invoke("TestService", new object[0]);
        }
        
        /// <summary>
        /// The callback runs when the reply arrives, and asyncState is handed back unchanged
        /// through the IAsyncResult. Each Begin call must be paired with its End method to collect
        /// the outcome.
        /// </summary>
        public System.IAsyncResult BeginTestService(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("TestService", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke blocks if the call has not finished yet and rethrows any SOAP fault or
        /// transport error raised while it ran.
        /// </summary>
        public void EndTestService(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/KeepAlive", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void KeepAlive() {
            // Same shape as TestService: no inputs, and nothing from the results array is read.
            this.Invoke("KeepAlive", new object[0]);
        }
        
        public System.IAsyncResult BeginKeepAlive(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("KeepAlive", new object[0], callback, asyncState);
        }
        
        public void EndKeepAlive(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/RequestConnection", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RequestConnection(System.Guid peerId) {
            // The Guid is the only input, so the array holds one entry; the serializer writes it
            // as the single child element of the wrapper.
            this.Invoke("RequestConnection", new object[] {
                        peerId});
        }
        
        public System.IAsyncResult BeginRequestConnection(System.Guid peerId, System.AsyncCallback callback, object asyncState) {
            // The same argument array as the blocking call, so both paths put the same request on
            // the wire.
            return this.BeginInvoke("RequestConnection", new object[] {
                        peerId}, callback, asyncState);
        }
        
        public void EndRequestConnection(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/GetContactList", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetContactList(string key) {
            // The string key is the only input; nothing is read from the reply.
            this.Invoke("GetContactList", new object[] {
                        key});
        }
        
        public System.IAsyncResult BeginGetContactList(string key, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetContactList", new object[] {
                        key}, callback, asyncState);
        }
        
        public void EndGetContactList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/GetNewSubmissions", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetNewSubmissions() {
            // No inputs; the results of Invoke are not inspected.
            this.Invoke("GetNewSubmissions", new object[0]);
        }
        
        public System.IAsyncResult BeginGetNewSubmissions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNewSubmissions", new object[0], callback, asyncState);
        }
        
        public void EndGetNewSubmissions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/SetUserProfile", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetUserProfile(string firstname, string lastname, string nickname, string country, int flags) {
            // Entries are matched to the method's parameters by position, so they must keep the
            // declared order. Swapping firstname and lastname here would send each value under the
            // other's element name. The int flags value is passed through as is.
            this.Invoke("SetUserProfile", new object[] {
                        firstname,
                        lastname,
                        nickname,
                        country,
                        flags});
        }
        
        public System.IAsyncResult BeginSetUserProfile(string firstname, string lastname, string nickname, string country, int flags, System.AsyncCallback callback, object asyncState) {
            // Mirrors the blocking array exactly; any reordering must be done in both places.
            return this.BeginInvoke("SetUserProfile", new object[] {
                        firstname,
                        lastname,
                        nickname,
                        country,
                        flags}, callback, asyncState);
        }
        
        public void EndSetUserProfile(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/SetUserIcon", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetUserIcon() {
            // No inputs are sent and nothing is read from the results.
            this.Invoke("SetUserIcon", new object[0]);
        }
        
        public System.IAsyncResult BeginSetUserIcon(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserIcon", new object[0], callback, asyncState);
        }
        
        public void EndSetUserIcon(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/GetUserIcon", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetUserIcon(System.Guid userid) {
            // One Guid input; the results are not read.
            this.Invoke("GetUserIcon", new object[] {
                        userid});
        }
        
        public System.IAsyncResult BeginGetUserIcon(System.Guid userid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserIcon", new object[] {
                        userid}, callback, asyncState);
        }
        
        public void EndGetUserIcon(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/RemoveUserFromContactList", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveUserFromContactList(System.Guid contact) {
            // The contact Guid is the only input sent.
            this.Invoke("RemoveUserFromContactList", new object[] {
                        contact});
        }
        
        public System.IAsyncResult BeginRemoveUserFromContactList(System.Guid contact, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveUserFromContactList", new object[] {
                        contact}, callback, asyncState);
        }
        
        public void EndRemoveUserFromContactList(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/AddSubmission", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AddSubmission(System.Guid submissionid, bool newEvent, ref System.Guid eventid, string name, long dateTicks, int length) {
            // The ref eventid is sent as an input and also comes back in the reply, so it appears
            // both in this array and in the results.
            object[] results = this.Invoke("AddSubmission", new object[] {
                        submissionid,
                        newEvent,
                        eventid,
                        name,
                        dateTicks,
                        length});
            // The returned eventid overwrites the caller's variable. For example, if results holds
            // a long of 42 and a new Guid, the caller sees 42 returned and its eventid replaced by
            // that Guid.
            eventid = ((System.Guid)(results[1]));
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// A ref parameter cannot span an asynchronous call, so eventid is taken by value here. The
        /// value from the server comes out through the out parameter of EndAddSubmission instead.
        /// </summary>
        public System.IAsyncResult BeginAddSubmission(System.Guid submissionid, bool newEvent, System.Guid eventid, string name, long dateTicks, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddSubmission", new object[] {
                        submissionid,
                        newEvent,
                        eventid,
                        name,
                        dateTicks,
                        length}, callback, asyncState);
        }
        
        public long EndAddSubmission(System.IAsyncResult asyncResult, out System.Guid eventid) {
            // EndInvoke returns the same layout as Invoke: the long return value at index 0 and
            // the updated eventid at index 1.
            object[] results = this.EndInvoke(asyncResult);
            eventid = ((System.Guid)(results[1]));
            return ((long)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/ModifySubmission", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long ModifySubmission(System.Guid submissionid) {
            // Only the return value comes back, so only index 0 is read; the unboxing cast needs a
            // long in that slot.
            object[] results = this.Invoke("ModifySubmission", new object[] {
                        submissionid});
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginModifySubmission(System.Guid submissionid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifySubmission", new object[] {
                        submissionid}, callback, asyncState);
        }
        
        public long EndModifySubmission(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// The return value travels in an element named lastChangeTicks rather than the default
        /// name taken from the method, so the XmlElement attribute must stay in step with the
        /// service contract.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/MoveSubmissionAndAddEvent", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("lastChangeTicks")]
        public long MoveSubmissionAndAddEvent(System.Guid submissionid, System.Guid eventid, string name, long dateTicks, int length, out long lastAccessRightsChangeTicks) {
            // The out parameter is not an input, so only five values are sent;
            // lastAccessRightsChangeTicks exists only in the reply.
            object[] results = this.Invoke("MoveSubmissionAndAddEvent", new object[] {
                        submissionid,
                        eventid,
                        name,
                        dateTicks,
                        length});
            // Index 1 holds the out value and index 0 the lastChangeTicks return value, both
            // unboxed to long.
            lastAccessRightsChangeTicks = ((long)(results[1]));
            return ((long)(results[0]));
        }
        
        /// <summary>
        /// The Begin form drops the out parameter, which EndMoveSubmissionAndAddEvent supplies
        /// after completion.
        /// </summary>
        public System.IAsyncResult BeginMoveSubmissionAndAddEvent(System.Guid submissionid, System.Guid eventid, string name, long dateTicks, int length, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveSubmissionAndAddEvent", new object[] {
                        submissionid,
                        eventid,
                        name,
                        dateTicks,
                        length}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same two slots as the blocking call, so both paths yield identical values.
        /// </summary>
        public long EndMoveSubmissionAndAddEvent(System.IAsyncResult asyncResult, out long lastAccessRightsChangeTicks) {
            object[] results = this.EndInvoke(asyncResult);
            lastAccessRightsChangeTicks = ((long)(results[1]));
            return ((long)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/MoveSubmission", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("lastChangeTicks")]
        public long MoveSubmission(System.Guid submissionid, System.Guid eventid, out long lastAccessRightsChangeTicks) {
            // Like MoveSubmissionAndAddEvent but sends only the two Guids, without details for a
            // new event.
            object[] results = this.Invoke("MoveSubmission", new object[] {
                        submissionid,
                        eventid});
            // Same layout: the out ticks come from index 1 and the lastChangeTicks return value
            // from index 0.
            lastAccessRightsChangeTicks = ((long)(results[1]));
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginMoveSubmission(System.Guid submissionid, System.Guid eventid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("MoveSubmission", new object[] {
                        submissionid,
                        eventid}, callback, asyncState);
        }
        
        /// <summary>
        /// The out parameter is assigned from index 1 before the return value is unboxed from index
        /// 0.
        /// </summary>
        public long EndMoveSubmission(System.IAsyncResult asyncResult, out long lastAccessRightsChangeTicks) {
            object[] results = this.EndInvoke(asyncResult);
            lastAccessRightsChangeTicks = ((long)(results[1]));
            return ((long)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/RemoveSubmission", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveSubmission(System.Guid submission) {
            // The submission Guid is sent and no results are read.
            this.Invoke("RemoveSubmission", new object[] {
                        submission});
        }
        
        public System.IAsyncResult BeginRemoveSubmission(System.Guid submission, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSubmission", new object[] {
                        submission}, callback, asyncState);
        }
        
        public void EndRemoveSubmission(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/GetSubmissionsThumbnails", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetSubmissionsThumbnails(System.Guid submission) {
            // Only the Guid is sent; any reply content is not read by this wrapper.
            this.Invoke("GetSubmissionsThumbnails", new object[] {
                        submission});
        }
        
        public System.IAsyncResult BeginGetSubmissionsThumbnails(System.Guid submission, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubmissionsThumbnails", new object[] {
                        submission}, callback, asyncState);
        }
        
        public void EndGetSubmissionsThumbnails(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/ModifyAccessRights", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long ModifyAccessRights(System.Guid submissionId) {
            // The long return value comes from index 0 of the results.
            object[] results = this.Invoke("ModifyAccessRights", new object[] {
                        submissionId});
            return ((long)(results[0]));
        }
        
        public System.IAsyncResult BeginModifyAccessRights(System.Guid submissionId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyAccessRights", new object[] {
                        submissionId}, callback, asyncState);
        }
        
        public long EndModifyAccessRights(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/GetNewAccessRights", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetNewAccessRights() {
            // No inputs; the reply is not read.
            this.Invoke("GetNewAccessRights", new object[0]);
        }
        
        public System.IAsyncResult BeginGetNewAccessRights(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNewAccessRights", new object[0], callback, asyncState);
        }
        
        public void EndGetNewAccessRights(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/InviteUser", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid InviteUser(System.Guid userid, string text) {
            // Inputs go in the order userid then text; the reply's single value is unboxed as a
            // Guid from index 0.
            object[] results = this.Invoke("InviteUser", new object[] {
                        userid,
                        text});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginInviteUser(System.Guid userid, string text, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InviteUser", new object[] {
                        userid,
                        text}, callback, asyncState);
        }
        
        /// <summary>
        /// Same unboxing as InviteUser, so the reply must carry a Guid in its first slot.
        /// </summary>
        public System.Guid EndInviteUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/AcceptInvitation", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AcceptInvitation(System.Guid messageid) {
            // The message Guid is the only input for accepting.
            this.Invoke("AcceptInvitation", new object[] {
                        messageid});
        }
        
        public System.IAsyncResult BeginAcceptInvitation(System.Guid messageid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AcceptInvitation", new object[] {
                        messageid}, callback, asyncState);
        }
        
        public void EndAcceptInvitation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/RefuseInvitation", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RefuseInvitation(System.Guid messageid) {
            // The refusing call sends the same single message Guid as AcceptInvitation, differing
            // only in operation name.
            this.Invoke("RefuseInvitation", new object[] {
                        messageid});
        }
        
        public System.IAsyncResult BeginRefuseInvitation(System.Guid messageid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RefuseInvitation", new object[] {
                        messageid}, callback, asyncState);
        }
        
        public void EndRefuseInvitation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/CancelInvitation", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CancelInvitation(System.Guid messageid) {
            // Same single Guid input, sent under the cancel operation name.
            this.Invoke("CancelInvitation", new object[] {
                        messageid});
        }
        
        public System.IAsyncResult BeginCancelInvitation(System.Guid messageid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CancelInvitation", new object[] {
                        messageid}, callback, asyncState);
        }
        
        public void EndCancelInvitation(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/CreateGroup", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid CreateGroup(string name) {
            // The group name is sent and the new group's Guid comes back at index 0.
            object[] results = this.Invoke("CreateGroup", new object[] {
                        name});
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginCreateGroup(string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateGroup", new object[] {
                        name}, callback, asyncState);
        }
        
        public System.Guid EndCreateGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/RemoveGroup", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveGroup(System.Guid group) {
            // Only the group Guid is sent.
            this.Invoke("RemoveGroup", new object[] {
                        group});
        }
        
        public System.IAsyncResult BeginRemoveGroup(System.Guid group, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveGroup", new object[] {
                        group}, callback, asyncState);
        }
        
        public void EndRemoveGroup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/ModifyGroup", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ModifyGroup(System.Guid groupId, string name) {
            // Inputs follow declared order: the group Guid first, then the new name.
            this.Invoke("ModifyGroup", new object[] {
                        groupId,
                        name});
        }
        
        public System.IAsyncResult BeginModifyGroup(System.Guid groupId, string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyGroup", new object[] {
                        groupId,
                        name}, callback, asyncState);
        }
        
        public void EndModifyGroup(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/AddCameras", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void AddCameras() {
            // No inputs, and the results are ignored.
            this.Invoke("AddCameras", new object[0]);
        }
        
        public System.IAsyncResult BeginAddCameras(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddCameras", new object[0], callback, asyncState);
        }
        
        public void EndAddCameras(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/RemoveCameras", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void RemoveCameras() {
            // No inputs are sent for removal, and nothing is read back.
            this.Invoke("RemoveCameras", new object[0]);
        }
        
        public System.IAsyncResult BeginRemoveCameras(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveCameras", new object[0], callback, asyncState);
        }
        
        public void EndRemoveCameras(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.photoservice.example/PhotoService/GetCameraDescriptions", RequestNamespace="http://www.photoservice.example/PhotoService", ResponseNamespace="http://www.photoservice.example/PhotoService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetCameraDescriptions() {
            // No inputs are sent, and the results array is not read by this wrapper.
            this.Invoke("GetCameraDescriptions", new object[0]);
        }
        
        public System.IAsyncResult BeginGetCameraDescriptions(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCameraDescriptions", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Completes the asynchronous call and surfaces any fault; no values are returned.
        /// </summary>
        public void EndGetCameraDescriptions(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }
}
