/*
 * Wraps the service's SOAP operations for the client. Each call puts its arguments in a wrapped
 * document/literal request, sends it over HTTP to the address held in Url, and unpacks the
 * response into an object array. The blocking methods and the Begin/End pairs share one instance's
 * settings, such as Url, credentials, proxy and timeout. Each End call must receive the
 * IAsyncResult returned by the matching Begin call on the same proxy. In the result array, slot 0
 * holds the return value when there is one, and any ref or out parameters follow in declaration
 * order. SOAP faults and transport errors come back as exceptions from Invoke or EndInvoke, not as
 * return values.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.ComponentModel;

namespace AlmeLor.PhotoSharing.WebServices.AlmeLor3
{
    /// <summary>
    /// Client proxy for the AlmeLor3 SOAP service. Each operation comes as a blocking method plus
    /// a Begin/End pair. The pair reuses the blocking method's SOAP metadata, because BeginInvoke
    /// looks that method up by the name string it is given. The debugger attribute keeps these
    /// stubs out of step-by-step debugging, and the designer category opens the file as code.
    /// </summary>
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name = "AlmeLor3Soap", Namespace = "http://www.almelor.com/AlmeLor")]
    public class AlmeLor3 : SoapHttpClientProtocol
    {
        /// <summary>
        /// Only sets the default endpoint. Every other protocol setting keeps the base class
        /// default, so callers configure credentials, proxy or timeout on the instance after
        /// construction.
        /// </summary>
        public AlmeLor3()
        {
            // Url is read each time a call is made, so a caller can assign another address after
            // construction and before any call to redirect it.
            this.Url = "http://webservice.example/AlmeLor/AlmeLor3.asmx";
        }

        /// <summary>
        /// Sends an empty wrapped request and reads no value from the reply. Success shows only as
        /// the call returning without an exception.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/TestService", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void TestService()
        {
            // The empty array matches the method's zero parameters. The result array is discarded
            // because the operation declares no return value.
            this.Invoke("TestService", new object[0]);
        }

        /// <summary>
        /// Starts the same exchange without blocking. The callback runs when the reply or a failure
        /// arrives, and asyncState comes back to the caller through the IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginTestService(System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("TestService", new object[0], callback, asyncState);
        }

        public void EndTestService(System.IAsyncResult asyncResult)
        {
            // If the call has not finished, EndInvoke blocks until it does. It rethrows any fault
            // or transport error raised during the asynchronous exchange.
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Carries no data in either direction, like TestService. Callers learn only whether the
        /// round trip completed.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/KeepAlive", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void KeepAlive()
        {
            this.Invoke("KeepAlive", new object[0]);
        }

        public System.IAsyncResult BeginKeepAlive(System.AsyncCallback callback, object asyncState)
        {
            // Uses the same operation name string as the blocking method, so the request shape and
            // SOAP action come from that method's attribute.
            return this.BeginInvoke("KeepAlive", new object[0], callback, asyncState);
        }

        public void EndKeepAlive(System.IAsyncResult asyncResult)
        {
            // A failed KeepAlive surfaces here as an exception, not in BeginKeepAlive, when the
            // failure happens after the request was started.
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The peer id is serialized as the only child of the wrapped request element. Nothing is
        /// read back except a possible fault.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/RequestConnection", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RequestConnection(System.Guid peerId)
        {
            this.Invoke("RequestConnection", new object[] {
                        peerId});
        }

        /// <summary>
        /// Sends the same one-element argument array as the blocking call. Keep the returned
        /// IAsyncResult to pass to EndRequestConnection.
        /// </summary>
        public System.IAsyncResult BeginRequestConnection(System.Guid peerId, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RequestConnection", new object[] {
                        peerId}, callback, asyncState);
        }

        public void EndRequestConnection(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Sends the key as the only argument. No value from the response reaches the caller; the
        /// reply is checked only for a fault.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/GetContactList", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetContactList(string key)
        {
            this.Invoke("GetContactList", new object[] {
                        key});
        }

        public System.IAsyncResult BeginGetContactList(string key, System.AsyncCallback callback, object asyncState)
        {
            // The argument array must list values in the same order as the blocking method's
            // parameters, because both are serialized against that method's parameter list.
            return this.BeginInvoke("GetContactList", new object[] {
                        key}, callback, asyncState);
        }

        public void EndGetContactList(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Takes no arguments and returns nothing to the caller. Only the completion of the
        /// exchange, or an exception, is observable.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/GetNewSubmissions", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetNewSubmissions()
        {
            this.Invoke("GetNewSubmissions", new object[0]);
        }

        public System.IAsyncResult BeginGetNewSubmissions(System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetNewSubmissions", new object[0], callback, asyncState);
        }

        public void EndGetNewSubmissions(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The five values are sent in this order. The serializer pairs array entries with the
        /// method's parameters by position, so reordering either side sends values under the wrong
        /// element names.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/SetUserProfile", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SetUserProfile(string firstname, string lastname, string nickname, string country, int flags)
        {
            // flags is sent as a plain int. Any bit meaning is decided by whoever builds the
            // value, not by this proxy.
            this.Invoke("SetUserProfile", new object[] {
                        firstname,
                        lastname,
                        nickname,
                        country,
                        flags});
        }

        /// <summary>
        /// Its argument array repeats the blocking method's order exactly. A mismatch here would
        /// serialize values against the wrong parameters of SetUserProfile.
        /// </summary>
        public System.IAsyncResult BeginSetUserProfile(string firstname, string lastname, string nickname, string country, int flags, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("SetUserProfile", new object[] {
                        firstname,
                        lastname,
                        nickname,
                        country,
                        flags}, callback, asyncState);
        }

        public void EndSetUserProfile(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Takes no arguments and reads no reply value, so the call carries only the operation
        /// name.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/SetUserIcon", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void SetUserIcon()
        {
            this.Invoke("SetUserIcon", new object[0]);
        }

        public System.IAsyncResult BeginSetUserIcon(System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("SetUserIcon", new object[0], callback, asyncState);
        }

        public void EndSetUserIcon(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Sends the user id and reads nothing from the reply except a fault.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/GetUserIcon", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetUserIcon(System.Guid userid)
        {
            this.Invoke("GetUserIcon", new object[] {
                        userid});
        }

        public System.IAsyncResult BeginGetUserIcon(System.Guid userid, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetUserIcon", new object[] {
                        userid}, callback, asyncState);
        }

        public void EndGetUserIcon(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The contact id is the only request value, and completion without an exception is the
        /// only result.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/RemoveUserFromContactList", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RemoveUserFromContactList(System.Guid contact)
        {
            this.Invoke("RemoveUserFromContactList", new object[] {
                        contact});
        }

        public System.IAsyncResult BeginRemoveUserFromContactList(System.Guid contact, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RemoveUserFromContactList", new object[] {
                        contact}, callback, asyncState);
        }

        public void EndRemoveUserFromContactList(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// eventid travels both ways: its current value goes out in the request, and the server's
        /// value replaces it on return. For example, a reply carrying ticks 42 and a new event id
        /// gives results {42, id}; 42 is returned and id overwrites the caller's variable.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/AddSubmission", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public long AddSubmission(System.Guid submissionid, bool newEvent, ref System.Guid eventid, string name, long dateTicks, int length)
        {
            // The array receives a boxed copy of eventid, so the ref parameter changes only
            // through the explicit assignment after the call.
            object[] results = this.Invoke("AddSubmission", new object[] {
                        submissionid,
                        newEvent,
                        eventid,
                        name,
                        dateTicks,
                        length});
            // Ref and out values follow the return value in the result array, which puts eventid
            // in slot 1.
            eventid = ((System.Guid)(results[1]));
            return ((long)(results[0]));
        }

        /// <summary>
        /// Here eventid is taken by value because the caller's variable cannot be updated once this
        /// method has returned. The server's value is delivered later by EndAddSubmission.
        /// </summary>
        public System.IAsyncResult BeginAddSubmission(System.Guid submissionid, bool newEvent, System.Guid eventid, string name, long dateTicks, int length, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("AddSubmission", new object[] {
                        submissionid,
                        newEvent,
                        eventid,
                        name,
                        dateTicks,
                        length}, callback, asyncState);
        }

        /// <summary>
        /// Must be given the IAsyncResult from BeginAddSubmission. It unpacks the same two-slot
        /// array as the blocking call, returning slot 0 and writing slot 1 to eventid.
        /// </summary>
        public long EndAddSubmission(System.IAsyncResult asyncResult, out System.Guid eventid)
        {
            object[] results = this.EndInvoke(asyncResult);
            eventid = ((System.Guid)(results[1]));
            return ((long)(results[0]));
        }

        /// <summary>
        /// Returns the single long from the reply. With no ref or out parameters, the result array
        /// holds only that value in slot 0.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/ModifySubmission", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public long ModifySubmission(System.Guid submissionid)
        {
            object[] results = this.Invoke("ModifySubmission", new object[] {
                        submissionid});
            return ((long)(results[0]));
        }

        public System.IAsyncResult BeginModifySubmission(System.Guid submissionid, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ModifySubmission", new object[] {
                        submissionid}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure of the asynchronous call before the cast. Otherwise it returns slot
        /// 0 just as the blocking form does.
        /// </summary>
        public long EndModifySubmission(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }

        /// <summary>
        /// The return attribute makes the serializer read the return value from a response element
        /// named lastChangeTicks, not from the default name derived from the method. A second long
        /// comes back as an out parameter.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/MoveSubmissionAndAddEvent", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("lastChangeTicks")]
        public long MoveSubmissionAndAddEvent(System.Guid submissionid, System.Guid eventid, string name, long dateTicks, int length, out long lastAccessRightsChangeTicks)
        {
            // Out parameters are not part of the request array, so only the five inputs are sent.
            object[] results = this.Invoke("MoveSubmissionAndAddEvent", new object[] {
                        submissionid,
                        eventid,
                        name,
                        dateTicks,
                        length});
            // The out value must be assigned before returning. It sits in slot 1 after the return
            // value; a reply of {500, 300} returns 500 and writes 300 here.
            lastAccessRightsChangeTicks = ((long)(results[1]));
            return ((long)(results[0]));
        }

        public System.IAsyncResult BeginMoveSubmissionAndAddEvent(System.Guid submissionid, System.Guid eventid, string name, long dateTicks, int length, System.AsyncCallback callback, object asyncState)
        {
            // The Begin form takes no out parameter. Both longs wait in the result array until
            // EndMoveSubmissionAndAddEvent reads them.
            return this.BeginInvoke("MoveSubmissionAndAddEvent", new object[] {
                        submissionid,
                        eventid,
                        name,
                        dateTicks,
                        length}, callback, asyncState);
        }

        /// <summary>
        /// Reads the same two slots as the blocking method. The lastChangeTicks element mapping
        /// applies here too, because EndInvoke uses that method's metadata.
        /// </summary>
        public long EndMoveSubmissionAndAddEvent(System.IAsyncResult asyncResult, out long lastAccessRightsChangeTicks)
        {
            object[] results = this.EndInvoke(asyncResult);
            lastAccessRightsChangeTicks = ((long)(results[1]));
            return ((long)(results[0]));
        }

        /// <summary>
        /// Has the same return and out layout as MoveSubmissionAndAddEvent, but sends only the
        /// submission id and the target event id.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/MoveSubmission", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("lastChangeTicks")]
        public long MoveSubmission(System.Guid submissionid, System.Guid eventid, out long lastAccessRightsChangeTicks)
        {
            object[] results = this.Invoke("MoveSubmission", new object[] {
                        submissionid,
                        eventid});
            // Slot 1 holds the out value and slot 0 the return value, matching the element order
            // the attribute mapping produces.
            lastAccessRightsChangeTicks = ((long)(results[1]));
            return ((long)(results[0]));
        }

        public System.IAsyncResult BeginMoveSubmission(System.Guid submissionid, System.Guid eventid, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("MoveSubmission", new object[] {
                        submissionid,
                        eventid}, callback, asyncState);
        }

        /// <summary>
        /// Must receive the IAsyncResult from BeginMoveSubmission. It fills the out parameter and
        /// returns the first long in the same way as the blocking call.
        /// </summary>
        public long EndMoveSubmission(System.IAsyncResult asyncResult, out long lastAccessRightsChangeTicks)
        {
            object[] results = this.EndInvoke(asyncResult);
            lastAccessRightsChangeTicks = ((long)(results[1]));
            return ((long)(results[0]));
        }

        /// <summary>
        /// Sends the submission id and reads nothing back except a fault.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/RemoveSubmission", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RemoveSubmission(System.Guid submission)
        {
            this.Invoke("RemoveSubmission", new object[] {
                        submission});
        }

        public System.IAsyncResult BeginRemoveSubmission(System.Guid submission, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RemoveSubmission", new object[] {
                        submission}, callback, asyncState);
        }

        public void EndRemoveSubmission(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Sends one submission id and reads no value from the reply.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/GetSubmissionsThumbnails", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetSubmissionsThumbnails(System.Guid submission)
        {
            this.Invoke("GetSubmissionsThumbnails", new object[] {
                        submission});
        }

        public System.IAsyncResult BeginGetSubmissionsThumbnails(System.Guid submission, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetSubmissionsThumbnails", new object[] {
                        submission}, callback, asyncState);
        }

        public void EndGetSubmissionsThumbnails(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Returns the single long from the reply, found in slot 0 of the result array.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/ModifyAccessRights", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public long ModifyAccessRights(System.Guid submissionId)
        {
            object[] results = this.Invoke("ModifyAccessRights", new object[] {
                        submissionId});
            return ((long)(results[0]));
        }

        public System.IAsyncResult BeginModifyAccessRights(System.Guid submissionId, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("ModifyAccessRights", new object[] {
                        submissionId}, callback, asyncState);
        }

        /// <summary>
        /// Unboxes slot 0 as a long. The serializer produces that type because the blocking method
        /// declares it as its return type.
        /// </summary>
        public long EndModifyAccessRights(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((long)(results[0]));
        }

        /// <summary>
        /// Has no arguments and no result; the exchange either completes or throws.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/GetNewAccessRights", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetNewAccessRights()
        {
            this.Invoke("GetNewAccessRights", new object[0]);
        }

        public System.IAsyncResult BeginGetNewAccessRights(System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("GetNewAccessRights", new object[0], callback, asyncState);
        }

        public void EndGetNewAccessRights(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Sends the user id and text and returns the Guid the server puts in the reply.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/InviteUser", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public System.Guid InviteUser(System.Guid userid, string text)
        {
            object[] results = this.Invoke("InviteUser", new object[] {
                        userid,
                        text});
            // The Guid is unboxed from slot 0. With no out parameters, the array holds only this
            // value.
            return ((System.Guid)(results[0]));
        }

        public System.IAsyncResult BeginInviteUser(System.Guid userid, string text, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("InviteUser", new object[] {
                        userid,
                        text}, callback, asyncState);
        }

        /// <summary>
        /// Returns the same Guid as the blocking form once the asynchronous call has completed.
        /// </summary>
        public System.Guid EndInviteUser(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }

        /// <summary>
        /// Accepting, refusing and cancelling all share this shape: a message id goes out and
        /// nothing comes back, so callers detect failure only through exceptions.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/AcceptInvitation", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void AcceptInvitation(System.Guid messageid)
        {
            this.Invoke("AcceptInvitation", new object[] {
                        messageid});
        }

        public System.IAsyncResult BeginAcceptInvitation(System.Guid messageid, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("AcceptInvitation", new object[] {
                        messageid}, callback, asyncState);
        }

        public void EndAcceptInvitation(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Same request shape as AcceptInvitation; only the operation name and SOAP action differ.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/RefuseInvitation", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RefuseInvitation(System.Guid messageid)
        {
            this.Invoke("RefuseInvitation", new object[] {
                        messageid});
        }

        public System.IAsyncResult BeginRefuseInvitation(System.Guid messageid, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RefuseInvitation", new object[] {
                        messageid}, callback, asyncState);
        }

        public void EndRefuseInvitation(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Also sends only the message id. The caller gets no value confirming the cancellation.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/CancelInvitation", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void CancelInvitation(System.Guid messageid)
        {
            this.Invoke("CancelInvitation", new object[] {
                        messageid});
        }

        public System.IAsyncResult BeginCancelInvitation(System.Guid messageid, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("CancelInvitation", new object[] {
                        messageid}, callback, asyncState);
        }

        public void EndCancelInvitation(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Sends the name and returns the Guid read from slot 0 of the reply.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/CreateGroup", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public System.Guid CreateGroup(string name)
        {
            object[] results = this.Invoke("CreateGroup", new object[] {
                        name});
            return ((System.Guid)(results[0]));
        }

        public System.IAsyncResult BeginCreateGroup(string name, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("CreateGroup", new object[] {
                        name}, callback, asyncState);
        }

        /// <summary>
        /// Unpacks the Guid the same way as CreateGroup once the asynchronous call finishes.
        /// </summary>
        public System.Guid EndCreateGroup(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }

        /// <summary>
        /// Sends only the group id and reads no value back.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/RemoveGroup", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RemoveGroup(System.Guid group)
        {
            this.Invoke("RemoveGroup", new object[] {
                        group});
        }

        public System.IAsyncResult BeginRemoveGroup(System.Guid group, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RemoveGroup", new object[] {
                        group}, callback, asyncState);
        }

        public void EndRemoveGroup(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// The id and the new name are sent in this order, matching the parameter order the
        /// serializer pairs by position.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/ModifyGroup", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void ModifyGroup(System.Guid groupId, string name)
        {
            this.Invoke("ModifyGroup", new object[] {
                        groupId,
                        name});
        }

        public System.IAsyncResult BeginModifyGroup(System.Guid groupId, string name, System.AsyncCallback callback, object asyncState)
        {
            // Its argument order must match ModifyGroup's parameters for the same reason as the
            // blocking call.
            return this.BeginInvoke("ModifyGroup", new object[] {
                        groupId,
                        name}, callback, asyncState);
        }

        public void EndModifyGroup(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so only success or an exception is observable.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/AddCameras", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void AddCameras()
        {
            this.Invoke("AddCameras", new object[0]);
        }

        public System.IAsyncResult BeginAddCameras(System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("AddCameras", new object[0], callback, asyncState);
        }

        public void EndAddCameras(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Mirrors AddCameras: an empty request and no value read from the reply.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/RemoveCameras", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void RemoveCameras()
        {
            this.Invoke("RemoveCameras", new object[0]);
        }

        public System.IAsyncResult BeginRemoveCameras(System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("RemoveCameras", new object[0], callback, asyncState);
        }

        public void EndRemoveCameras(System.IAsyncResult asyncResult)
        {
            this.EndInvoke(asyncResult);
        }

        /// <summary>
        /// No value from the reply is returned to the caller; completion or an exception is the
        /// only result.
        /// </summary>
        [SoapDocumentMethodAttribute("http://www.almelor.com/AlmeLor/GetCameraDescriptions", RequestNamespace = "http://www.almelor.com/AlmeLor", ResponseNamespace = "http://www.almelor.com/AlmeLor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void GetCameraDescriptions()
        {
            this.Invoke("GetCameraDescriptions", new object[0]);
        }

        public System.IAsyncResult BeginGetCameraDescriptions(System.AsyncCallback callback, object asyncState)
        {
            // Uses the same operation name as the blocking method, so it is sent with that
            // method's SOAP action and namespaces.
            return this.BeginInvoke("GetCameraDescriptions", new object[0], callback, asyncState);
        }

        public void EndGetCameraDescriptions(System.IAsyncResult asyncResult)
        {
            // Completes the asynchronous call and rethrows any failure. There is no value to
            // return.
            this.EndInvoke(asyncResult);
        }
    }
}
