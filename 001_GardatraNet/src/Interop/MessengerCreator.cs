/*
 * Implements IMessenger by forwarding every property, indexer and method to the messenger's
 * automation object. The ProgID and interface type go to the ComCreator base, and each member
 * casts Instance to IMessenger and calls the same member with its arguments unchanged. No state is
 * kept here. Values such as MyStatus are read and written on the COM object at each access, and
 * any COM error reaches the caller without being caught.
 */
using System;

namespace Gardatra.Net.Interop
{
	/// <summary>
	/// Creates the running instant messenger (Messenger.UIAutomation.1) and passes every member on
	/// to it.
	/// </summary>
	internal class MessengerCreator : ComCreator, IMessenger
	{
		public MessengerCreator() : base("Messenger.UIAutomation.1", typeof(IMessenger)) {}

		/// <summary>
		/// Cast on every access instead of stored, so each member works on whatever object the base
		/// holds in Instance at that moment.
		/// </summary>
		private IMessenger Messenger
		{
			get { return (IMessenger) Instance; }
		}

		public object Window { get { return Messenger.Window; } }
		public void ViewProfile(object vContact) { Messenger.ViewProfile(vContact); }
		public string ReceiveFileDirectory { get { return Messenger.ReceiveFileDirectory; } }
		public object StartVoice(object vContact) { return Messenger.StartVoice(vContact); }
		public object InviteApp(object vContact, string bstrAppID) { return Messenger.InviteApp(vContact, bstrAppID); }
		public void SendMail(object vContact) { Messenger.SendMail(vContact); }
		public void OpenInbox() { Messenger.OpenInbox(); }
		public object SendFile(object vContact, string bstrFileName) { return Messenger.SendFile(vContact, bstrFileName); }
		public void Signout() { Messenger.Signout(); }
		/// <summary>
		/// The sign-in name and password go to the COM object exactly as given; nothing here checks
		/// or keeps them.
		/// </summary>
		public void Signin(int hwndParent, string bstrSigninName, string bstrPassword) { Messenger.Signin(hwndParent, bstrSigninName, bstrPassword); }
		public object GetContact(string bstrSigninName, string bstrServiceId) { return Messenger.GetContact(bstrSigninName, bstrServiceId); }
		public void OptionsPages(int hwndParent, MOPTIONPAGE MOPTIONPAGE) { Messenger.OptionsPages(hwndParent, MOPTIONPAGE); }
		public void AddContact(int hwndParent, string bstrEMail) { Messenger.AddContact(hwndParent, bstrEMail); }
		public void FindContact(int hwndParent, string bstrFirstName, string bstrLastName, object vbstrCity, object vbstrState, object vbstrCountry) { Messenger.FindContact(hwndParent, bstrFirstName, bstrLastName, vbstrCity, vbstrState, vbstrCountry); }
		public object InstantMessage(object vContact) { return Messenger.InstantMessage(vContact); }
		public object Phone(object vContact, MPHONE_TYPE ePhoneNumber, string bstrNumber) { return Messenger.Phone(vContact, ePhoneNumber, bstrNumber); }
		public void MediaWizard(int hwndParent) { Messenger.MediaWizard(hwndParent); }
		public object Page(object vContact) { return Messenger.Page(vContact); }
		public void AutoSignin() { Messenger.AutoSignin(); }
		public object MyContacts { get { return Messenger.MyContacts; } }
		public string MySigninName { get { return Messenger.MySigninName; } }
		public string MyFriendlyName { get { return Messenger.MyFriendlyName; } }
		public MISTATUS MyStatus { get { return Messenger.MyStatus; } set { Messenger.MyStatus = value; } }
		/// <summary>
		/// The three indexers differ only in the enum type of their argument. MUAFOLDER returns an
		/// int, MPHONE_TYPE returns a string, and MCONTACTPROPERTY returns an object that can also
		/// be set.
		/// </summary>
		public int this[MUAFOLDER mFolder] { get { return Messenger[mFolder]; } }
		public string MyServiceName { get { return Messenger.MyServiceName; } }
		public string this[MPHONE_TYPE PhoneType] { get { return Messenger[PhoneType]; } }
		public object this[MCONTACTPROPERTY ePropType] { get { return Messenger[ePropType]; } set { Messenger[ePropType] = value; } }
		public string MyServiceId { get { return Messenger.MyServiceId; } }
		public object Services { get { return Messenger.Services; } }
	}
}
