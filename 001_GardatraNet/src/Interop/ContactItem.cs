/*
 * Declares a COM-imported dual interface for reading, writing and acting on a contact-like item
 * that lives in a COM server. No class implements it in managed code. Instead, a COM object
 * obtained elsewhere is wrapped in a runtime callable wrapper, and a cast of that wrapper to this
 * type asks the object for the interface. Every accessor and method is an InternalCall stub that
 * the runtime forwards to the COM object. Strings cross as BSTRs, dates as automation DATEs, bools
 * as VARIANT_BOOLs and optional arguments as VARIANTs. Navigation members return further COM
 * objects, so callers reach related objects through this item.
 */
namespace Gardatra.Net.Interop
{
    using Gardatra.Net;
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ComImport together with this Guid makes a cast of a COM wrapper to ContactItem call
	/// QueryInterface for that IID. If the object does not answer, the cast throws
	/// InvalidCastException. There is no InterfaceType attribute, so the runtime treats the
	/// interface as dual and makes early-bound calls through the vtable. Declaration order is
	/// therefore the slot order: the first member below takes the slot right after the three
	/// IUnknown and four IDispatch slots. Inserting, removing or reordering a member shifts every
	/// later call onto the wrong native function.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("00063021-0000-0000-C000-000000000046")]
	internal interface ContactItem
	{
		/// <summary>
		/// The Interface return marshaling wraps the returned pointer in a runtime callable wrapper
		/// typed as OutlookApplication. That wrapper holds a COM reference until it is collected or
		/// released with Marshal.ReleaseComObject. The same holds for every interface-typed return
		/// in this type.
		/// </summary>
		[DispId(61440)]
		OutlookApplication OutlookApplication {[MethodImpl(MethodImplOptions.InternalCall), DispId(61440)][return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Exposed as a raw int with no managed enum. Callers compare it against the server's own
		/// numeric codes.
		/// </summary>
		[DispId(61450)]
		int Class {[MethodImpl(MethodImplOptions.InternalCall), DispId(61450)] get; }
		/// <summary>
		/// Each read is a call across the COM boundary that returns a wrapped NameSpace. It is not
		/// a cached field.
		/// </summary>
		[DispId(61451)]
		NameSpace Session {[MethodImpl(MethodImplOptions.InternalCall), DispId(61451)][return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// IDispatch marshaling gives back an object of no fixed static type. Callers must cast it
		/// to a known ComImport interface, which triggers QueryInterface, or drive it late-bound.
		/// </summary>
		[DispId(61441)]
		object Parent {[MethodImpl(MethodImplOptions.InternalCall), DispId(61441)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
		/// <summary>
		/// Returned as a plain object. Using it needs a cast to an interface the object supports,
		/// or late binding.
		/// </summary>
		[DispId(63511)]
		object Actions {[MethodImpl(MethodImplOptions.InternalCall), DispId(63511)][return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Like Actions, it arrives as an untyped object wrapper that must be cast before its
		/// members can be called early-bound.
		/// </summary>
		[DispId(63509)]
		object Attachments {[MethodImpl(MethodImplOptions.InternalCall), DispId(63509)][return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Getter and setter share one DispId because IDispatch tells property get from property
		/// put by the invoke flags, not by the ID. On the vtable path, the getter and setter take
		/// two consecutive slots. On the getter, the marshaler turns the returned BSTR into a
		/// managed string. The setter hands a BSTR to the call. Every string property below follows
		/// this pattern.
		/// </summary>
		[DispId(34101)]
		string BillingInformation {[MethodImpl(MethodImplOptions.InternalCall), DispId(34101)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(34101)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Every read or write is a round trip to the server. Reading the same property twice costs
		/// two calls and may give different values if the item changed in between.
		/// </summary>
		[DispId(37120)]
		string Body {[MethodImpl(MethodImplOptions.InternalCall), DispId(37120)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(37120)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Read and written as one BSTR. The interface does no splitting or joining, so any inner
		/// structure is up to the caller.
		/// </summary>
		[DispId(36865)]
		string Categories {[MethodImpl(MethodImplOptions.InternalCall), DispId(36865)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(36865)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string, marshaled the same way as BillingInformation.
		/// </summary>
		[DispId(34107)]
		string Companies {[MethodImpl(MethodImplOptions.InternalCall), DispId(34107)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(34107)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// No setter is declared, so assigning this property does not compile. Any change has to
		/// come from the server side.
		/// </summary>
		[DispId(113)]
		string ConversationIndex {[MethodImpl(MethodImplOptions.InternalCall), DispId(113)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Read-only like ConversationIndex.
		/// </summary>
		[DispId(112)]
		string ConversationTopic {[MethodImpl(MethodImplOptions.InternalCall), DispId(112)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Marshaled from an automation DATE, a double that counts days from 30 December 1899. For
		/// example, 1.5 arrives as 31 December 1899 at 12:00. No time zone travels with the value.
		/// </summary>
		[DispId(12295)]
		DateTime CreationTime {[MethodImpl(MethodImplOptions.InternalCall), DispId(12295)] get; }
		/// <summary>
		/// Read-only string. The interface gives no way to set it.
		/// </summary>
		[DispId(61470)]
		string EntryID {[MethodImpl(MethodImplOptions.InternalCall), DispId(61470)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Untyped interface return; cast before use.
		/// </summary>
		[DispId(61589)]
		object FormDescription {[MethodImpl(MethodImplOptions.InternalCall), DispId(61589)][return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// Declared as a property, so reading it is a call to the server rather than a field read.
		/// It yields an untyped object.
		/// </summary>
		[DispId(61502)]
		object GetInspector {[MethodImpl(MethodImplOptions.InternalCall), DispId(61502)][return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// A raw int setter with no range check on the managed side. If the server rejects a value,
		/// the failed HRESULT comes back as an exception, usually COMException, from the
		/// assignment.
		/// </summary>
		[DispId(23)]
		int Importance {[MethodImpl(MethodImplOptions.InternalCall), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(23)][param: In] set; }
		/// <summary>
		/// Same DATE marshaling as CreationTime, read-only.
		/// </summary>
		[DispId(12296)]
		DateTime LastModificationTime {[MethodImpl(MethodImplOptions.InternalCall), DispId(12296)] get; }
		/// <summary>
		/// Marshaled as a bare IUnknown. The caller gets an opaque wrapper with no dispatch or
		/// typed members until it is cast to some interface the object supports.
		/// </summary>
		[DispId(61696)]
		object MAPIOBJECT {[MethodImpl(MethodImplOptions.InternalCall), DispId(61696), TypeLibFunc((short) 64)][return: MarshalAs(UnmanagedType.IUnknown)] get; }
		/// <summary>
		/// Settable string. Whether the server accepts a given value is decided by the server, and
		/// a refusal surfaces as an exception.
		/// </summary>
		[DispId(26)]
		string MessageClass {[MethodImpl(MethodImplOptions.InternalCall), DispId(26)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(26)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string with no format checks here.
		/// </summary>
		[DispId(34100)]
		string Mileage {[MethodImpl(MethodImplOptions.InternalCall), DispId(34100)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(34100)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Crosses as a VARIANT_BOOL. The server writes -1 for true and 0 for false, and on the way
		/// in the marshaler reads any nonzero value as true.
		/// </summary>
		[DispId(34062)]
		bool NoAging {[MethodImpl(MethodImplOptions.InternalCall), DispId(34062)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(34062)][param: In] set; }
		/// <summary>
		/// Read-only int version value from the server.
		/// </summary>
		[DispId(34130)]
		int OutlookInternalVersion {[MethodImpl(MethodImplOptions.InternalCall), DispId(34130)] get; }
		/// <summary>
		/// Read-only string form, with no parsing done here.
		/// </summary>
		[DispId(34132)]
		string OutlookVersion {[MethodImpl(MethodImplOptions.InternalCall), DispId(34132)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Read-only flag read live from the server on each access. Checking it right before Close
		/// or Save reflects the state at that moment only.
		/// </summary>
		[DispId(61603)]
		bool Saved {[MethodImpl(MethodImplOptions.InternalCall), DispId(61603)] get; }
		/// <summary>
		/// Raw int setter like Importance, with the same lack of managed validation.
		/// </summary>
		[DispId(54)]
		int Sensitivity {[MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(54)][param: In] set; }
		/// <summary>
		/// A 32-bit int, so the server's value must fit in Int32 to arrive unchanged.
		/// </summary>
		[DispId(3592)]
		int Size {[MethodImpl(MethodImplOptions.InternalCall), DispId(3592)] get; }
		/// <summary>
		/// Settable string, marshaled as a BSTR.
		/// </summary>
		[DispId(55)]
		string Subject {[MethodImpl(MethodImplOptions.InternalCall), DispId(55)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(55)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable VARIANT_BOOL. Writing false sends 0 and writing true sends -1.
		/// </summary>
		[DispId(61468)]
		bool UnRead {[MethodImpl(MethodImplOptions.InternalCall), DispId(61468)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(61468)][param: In] set; }
		/// <summary>
		/// Untyped interface return, to be cast before its members are called.
		/// </summary>
		[DispId(63510)]
		object UserProperties {[MethodImpl(MethodImplOptions.InternalCall), DispId(63510)][return: MarshalAs(UnmanagedType.Interface)] get; }
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61475)]
		void Close([In] int SaveMode);
		/// <summary>
		/// Returns the new object as IDispatch-typed object. The caller gets a second wrapper with
		/// its own COM reference, separate from this one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61490)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Copy();
		/// <summary>
		/// A vtable call with no arguments. Any failure HRESULT is raised as an exception, so no
		/// status value needs checking.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61514)]
		void Delete();
		/// <summary>
		/// Modal is Optional and marshaled as a VARIANT. A C# caller that omits it passes
		/// Type.Missing, which crosses as the automation "parameter not found" VARIANT. Passing
		/// true or false sends a VT_BOOL instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61606)]
		void Display([In, Optional, MarshalAs(UnmanagedType.Struct)] object Modal);
		/// <summary>
		/// The destination travels as an interface pointer taken from the MAPIFolder wrapper. The
		/// return is an untyped IDispatch object that must be cast to be used.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61492)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object Move([In, MarshalAs(UnmanagedType.Interface)] MAPIFolder DestFldr);
		/// <summary>
		/// Parameterless call; errors surface as exceptions from the HRESULT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61491)]
		void PrintOut();
		/// <summary>
		/// Parameterless call; a refusal by the server throws instead of returning a status.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61512)]
		void Save();
		/// <summary>
		/// Path crosses as a BSTR. Type works like Display's Modal: if it is left out, Type.Missing
		/// is sent as the "not found" VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(61521)]
		void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Type);
		/// <summary>
		/// Properties resume after the methods. These slots sit after SaveAs in the vtable, and
		/// only declaration order puts them there, so keep the methods exactly where they are.
		/// </summary>
		[DispId(14848)]
		string Account {[MethodImpl(MethodImplOptions.InternalCall), DispId(14848)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14848)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable date, sent as an automation DATE. The value carries no zone, so the caller's
		/// interpretation must match the server's.
		/// </summary>
		[DispId(14913)]
		DateTime Anniversary {[MethodImpl(MethodImplOptions.InternalCall), DispId(14913)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14913)][param: In] set; }
		/// <summary>
		/// Settable string, marshaled as a BSTR.
		/// </summary>
		[DispId(14896)]
		string AssistantName {[MethodImpl(MethodImplOptions.InternalCall), DispId(14896)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14896)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Telephone strings here and below go through unchecked. Any format rules belong to the
		/// server.
		/// </summary>
		[DispId(14894)]
		string AssistantTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14894)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14894)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable date with the same DATE marshaling as Anniversary.
		/// </summary>
		[DispId(14914)]
		DateTime Birthday {[MethodImpl(MethodImplOptions.InternalCall), DispId(14914)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14914)][param: In] set; }
		/// <summary>
		/// Settable string with no validation in this interface.
		/// </summary>
		[DispId(14875)]
		string Business2TelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14875)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14875)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// The whole-address string and the part properties after it have separate dispatch IDs and
		/// separate setters. This interface does nothing to keep them in step, so any link between
		/// them is the server's behaviour.
		/// </summary>
		[DispId(32795)]
		string BusinessAddress {[MethodImpl(MethodImplOptions.InternalCall), DispId(32795)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32795)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// One of the settable address parts that sit beside BusinessAddress.
		/// </summary>
		[DispId(32838)]
		string BusinessAddressCity {[MethodImpl(MethodImplOptions.InternalCall), DispId(32838)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32838)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part with no country-code check on the managed side.
		/// </summary>
		[DispId(32841)]
		string BusinessAddressCountry {[MethodImpl(MethodImplOptions.InternalCall), DispId(32841)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32841)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string. Postal codes are not validated here.
		/// </summary>
		[DispId(32840)]
		string BusinessAddressPostalCode {[MethodImpl(MethodImplOptions.InternalCall), DispId(32840)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32840)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part, marshaled as a BSTR.
		/// </summary>
		[DispId(32842)]
		string BusinessAddressPostOfficeBox {[MethodImpl(MethodImplOptions.InternalCall), DispId(32842)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32842)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part with no validation here.
		/// </summary>
		[DispId(32839)]
		string BusinessAddressState {[MethodImpl(MethodImplOptions.InternalCall), DispId(32839)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32839)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part, marshaled as a BSTR.
		/// </summary>
		[DispId(32837)]
		string BusinessAddressStreet {[MethodImpl(MethodImplOptions.InternalCall), DispId(32837)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32837)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable fax string, unchecked.
		/// </summary>
		[DispId(14884)]
		string BusinessFaxNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14884)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14884)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string with no URL validation in this interface.
		/// </summary>
		[DispId(14929)]
		string BusinessHomePage {[MethodImpl(MethodImplOptions.InternalCall), DispId(14929)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14929)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string, marshaled as a BSTR.
		/// </summary>
		[DispId(14856)]
		string BusinessTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14856)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14856)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14850)]
		string CallbackTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14850)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14850)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14878)]
		string CarTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14878)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14878)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Held as one string. The interface does not split it into entries.
		/// </summary>
		[DispId(32780)]
		string Children {[MethodImpl(MethodImplOptions.InternalCall), DispId(32780)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32780)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// This and the two properties after it are get-only combined name forms. Assigning them
		/// does not compile, and their content is whatever the server returns.
		/// </summary>
		[DispId(32792)]
		string CompanyAndFullName {[MethodImpl(MethodImplOptions.InternalCall), DispId(32792)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(32818)]
		string CompanyLastFirstNoSpace {[MethodImpl(MethodImplOptions.InternalCall), DispId(32818)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(32819)]
		string CompanyLastFirstSpaceOnly {[MethodImpl(MethodImplOptions.InternalCall), DispId(32819)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14935)]
		string CompanyMainTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14935)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14935)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string, separate from the read-only combined forms above.
		/// </summary>
		[DispId(14870)]
		string CompanyName {[MethodImpl(MethodImplOptions.InternalCall), DispId(14870)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14870)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string with no validation here.
		/// </summary>
		[DispId(14921)]
		string ComputerNetworkName {[MethodImpl(MethodImplOptions.InternalCall), DispId(14921)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14921)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string with no validation here.
		/// </summary>
		[DispId(14922)]
		string CustomerID {[MethodImpl(MethodImplOptions.InternalCall), DispId(14922)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14922)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string, marshaled as a BSTR.
		/// </summary>
		[DispId(14872)]
		string Department {[MethodImpl(MethodImplOptions.InternalCall), DispId(14872)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14872)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// The Email1, Email2 and Email3 groups share one shape. Address and AddressType are
		/// settable, while DisplayName and EntryID have getters only. Setting an address does not
		/// compile against those two.
		/// </summary>
		[DispId(32899)]
		string Email1Address {[MethodImpl(MethodImplOptions.InternalCall), DispId(32899)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32899)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable type string for the first address, with no validation here.
		/// </summary>
		[DispId(32898)]
		string Email1AddressType {[MethodImpl(MethodImplOptions.InternalCall), DispId(32898)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32898)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Read-only. Only the server can change it.
		/// </summary>
		[DispId(32896)]
		string Email1DisplayName {[MethodImpl(MethodImplOptions.InternalCall), DispId(32896)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Read-only string of the first address group.
		/// </summary>
		[DispId(32901)]
		string Email1EntryID {[MethodImpl(MethodImplOptions.InternalCall), DispId(32901)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Same shape as the Email1 group, with distinct dispatch IDs.
		/// </summary>
		[DispId(32915)]
		string Email2Address {[MethodImpl(MethodImplOptions.InternalCall), DispId(32915)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32915)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable type string for the second address.
		/// </summary>
		[DispId(32914)]
		string Email2AddressType {[MethodImpl(MethodImplOptions.InternalCall), DispId(32914)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32914)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Read-only, like Email1DisplayName.
		/// </summary>
		[DispId(32912)]
		string Email2DisplayName {[MethodImpl(MethodImplOptions.InternalCall), DispId(32912)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Read-only string of the second address group.
		/// </summary>
		[DispId(32917)]
		string Email2EntryID {[MethodImpl(MethodImplOptions.InternalCall), DispId(32917)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// The third group, same shape again.
		/// </summary>
		[DispId(32931)]
		string Email3Address {[MethodImpl(MethodImplOptions.InternalCall), DispId(32931)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32931)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable type string for the third address.
		/// </summary>
		[DispId(32930)]
		string Email3AddressType {[MethodImpl(MethodImplOptions.InternalCall), DispId(32930)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32930)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Read-only, like the other display names.
		/// </summary>
		[DispId(32928)]
		string Email3DisplayName {[MethodImpl(MethodImplOptions.InternalCall), DispId(32928)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Read-only string of the third address group.
		/// </summary>
		[DispId(32933)]
		string Email3EntryID {[MethodImpl(MethodImplOptions.InternalCall), DispId(32933)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Settable string. Any rule the server applies to it shows up only as its returned value
		/// or an exception.
		/// </summary>
		[DispId(32773)]
		string FileAs {[MethodImpl(MethodImplOptions.InternalCall), DispId(32773)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32773)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable name part, marshaled as a BSTR.
		/// </summary>
		[DispId(14854)]
		string FirstName {[MethodImpl(MethodImplOptions.InternalCall), DispId(14854)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14854)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string with no validation here.
		/// </summary>
		[DispId(14924)]
		string FTPSite {[MethodImpl(MethodImplOptions.InternalCall), DispId(14924)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14924)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable, unlike the combined name forms. A value the server refuses raises an exception
		/// from the setter.
		/// </summary>
		[DispId(12289)]
		string FullName {[MethodImpl(MethodImplOptions.InternalCall), DispId(12289)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(12289)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Get-only combined form.
		/// </summary>
		[DispId(32793)]
		string FullNameAndCompany {[MethodImpl(MethodImplOptions.InternalCall), DispId(32793)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// A raw int like Importance. Any int compiles and is passed through unchecked.
		/// </summary>
		[DispId(14925)]
		int Gender {[MethodImpl(MethodImplOptions.InternalCall), DispId(14925)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14925)][param: In] set; }
		/// <summary>
		/// Settable string, marshaled as a BSTR.
		/// </summary>
		[DispId(14855)]
		string GovernmentIDNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14855)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14855)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string, marshaled as a BSTR.
		/// </summary>
		[DispId(14915)]
		string Hobby {[MethodImpl(MethodImplOptions.InternalCall), DispId(14915)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14915)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14895)]
		string Home2TelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14895)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14895)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Whole-address string next to the separate HomeAddress part properties. As with
		/// BusinessAddress, this interface links none of them.
		/// </summary>
		[DispId(32794)]
		string HomeAddress {[MethodImpl(MethodImplOptions.InternalCall), DispId(32794)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32794)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14937)]
		string HomeAddressCity {[MethodImpl(MethodImplOptions.InternalCall), DispId(14937)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14937)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14938)]
		string HomeAddressCountry {[MethodImpl(MethodImplOptions.InternalCall), DispId(14938)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14938)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14939)]
		string HomeAddressPostalCode {[MethodImpl(MethodImplOptions.InternalCall), DispId(14939)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14939)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14942)]
		string HomeAddressPostOfficeBox {[MethodImpl(MethodImplOptions.InternalCall), DispId(14942)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14942)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14940)]
		string HomeAddressState {[MethodImpl(MethodImplOptions.InternalCall), DispId(14940)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14940)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14941)]
		string HomeAddressStreet {[MethodImpl(MethodImplOptions.InternalCall), DispId(14941)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14941)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable fax string.
		/// </summary>
		[DispId(14885)]
		string HomeFaxNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14885)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14885)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14857)]
		string HomeTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14857)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14857)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string, not derived here from the name parts.
		/// </summary>
		[DispId(14858)]
		string Initials {[MethodImpl(MethodImplOptions.InternalCall), DispId(14858)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14858)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string with no format check in this interface.
		/// </summary>
		[DispId(32984)]
		string InternetFreeBusyAddress {[MethodImpl(MethodImplOptions.InternalCall), DispId(32984)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32984)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable number string.
		/// </summary>
		[DispId(14893)]
		string ISDNNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14893)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14893)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string, marshaled as a BSTR.
		/// </summary>
		[DispId(14871)]
		string JobTitle {[MethodImpl(MethodImplOptions.InternalCall), DispId(14871)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14871)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable VARIANT_BOOL, with the same -1/0 mapping as NoAging.
		/// </summary>
		[DispId(32805)]
		bool Journal {[MethodImpl(MethodImplOptions.InternalCall), DispId(32805)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32805)][param: In] set; }
		/// <summary>
		/// Settable string with no validation here.
		/// </summary>
		[DispId(14860)]
		string Language {[MethodImpl(MethodImplOptions.InternalCall), DispId(14860)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14860)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// This and the next four properties are get-only name forms whose text the server
		/// supplies.
		/// </summary>
		[DispId(32822)]
		string LastFirstAndSuffix {[MethodImpl(MethodImplOptions.InternalCall), DispId(32822)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(32816)]
		string LastFirstNoSpace {[MethodImpl(MethodImplOptions.InternalCall), DispId(32816)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(32820)]
		string LastFirstNoSpaceCompany {[MethodImpl(MethodImplOptions.InternalCall), DispId(32820)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(32817)]
		string LastFirstSpaceOnly {[MethodImpl(MethodImplOptions.InternalCall), DispId(32817)][return: MarshalAs(UnmanagedType.BStr)] get; }
		[DispId(32821)]
		string LastFirstSpaceOnlyCompany {[MethodImpl(MethodImplOptions.InternalCall), DispId(32821)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Settable name part.
		/// </summary>
		[DispId(14865)]
		string LastName {[MethodImpl(MethodImplOptions.InternalCall), DispId(14865)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14865)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Get-only combined form.
		/// </summary>
		[DispId(32791)]
		string LastNameAndFirstName {[MethodImpl(MethodImplOptions.InternalCall), DispId(32791)][return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Whole-address string plus separate MailingAddress parts. SelectedMailingAddress further
		/// down is a separate int property.
		/// </summary>
		[DispId(14869)]
		string MailingAddress {[MethodImpl(MethodImplOptions.InternalCall), DispId(14869)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14869)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14887)]
		string MailingAddressCity {[MethodImpl(MethodImplOptions.InternalCall), DispId(14887)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14887)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14886)]
		string MailingAddressCountry {[MethodImpl(MethodImplOptions.InternalCall), DispId(14886)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14886)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14890)]
		string MailingAddressPostalCode {[MethodImpl(MethodImplOptions.InternalCall), DispId(14890)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14890)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14891)]
		string MailingAddressPostOfficeBox {[MethodImpl(MethodImplOptions.InternalCall), DispId(14891)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14891)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14888)]
		string MailingAddressState {[MethodImpl(MethodImplOptions.InternalCall), DispId(14888)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14888)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14889)]
		string MailingAddressStreet {[MethodImpl(MethodImplOptions.InternalCall), DispId(14889)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14889)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string, marshaled as a BSTR.
		/// </summary>
		[DispId(14926)]
		string ManagerName {[MethodImpl(MethodImplOptions.InternalCall), DispId(14926)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14926)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable name part.
		/// </summary>
		[DispId(14916)]
		string MiddleName {[MethodImpl(MethodImplOptions.InternalCall), DispId(14916)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14916)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14876)]
		string MobileTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14876)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14876)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(32863)]
		string NetMeetingAlias {[MethodImpl(MethodImplOptions.InternalCall), DispId(32863)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32863)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(32864)]
		string NetMeetingServer {[MethodImpl(MethodImplOptions.InternalCall), DispId(32864)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32864)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(14927)]
		string NickName {[MethodImpl(MethodImplOptions.InternalCall), DispId(14927)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14927)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(14873)]
		string OfficeLocation {[MethodImpl(MethodImplOptions.InternalCall), DispId(14873)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14873)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(14864)]
		string OrganizationalIDNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14864)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14864)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Whole-address string beside the OtherAddress parts, with no link enforced here.
		/// </summary>
		[DispId(32796)]
		string OtherAddress {[MethodImpl(MethodImplOptions.InternalCall), DispId(32796)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32796)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14943)]
		string OtherAddressCity {[MethodImpl(MethodImplOptions.InternalCall), DispId(14943)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14943)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14944)]
		string OtherAddressCountry {[MethodImpl(MethodImplOptions.InternalCall), DispId(14944)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14944)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14945)]
		string OtherAddressPostalCode {[MethodImpl(MethodImplOptions.InternalCall), DispId(14945)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14945)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14948)]
		string OtherAddressPostOfficeBox {[MethodImpl(MethodImplOptions.InternalCall), DispId(14948)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14948)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14946)]
		string OtherAddressState {[MethodImpl(MethodImplOptions.InternalCall), DispId(14946)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14946)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable address part.
		/// </summary>
		[DispId(14947)]
		string OtherAddressStreet {[MethodImpl(MethodImplOptions.InternalCall), DispId(14947)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14947)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable fax string.
		/// </summary>
		[DispId(14883)]
		string OtherFaxNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14883)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14883)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14879)]
		string OtherTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14879)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14879)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable number string.
		/// </summary>
		[DispId(14881)]
		string PagerNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14881)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14881)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string with no URL check here.
		/// </summary>
		[DispId(14928)]
		string PersonalHomePage {[MethodImpl(MethodImplOptions.InternalCall), DispId(14928)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14928)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14874)]
		string PrimaryTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14874)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14874)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(14918)]
		string Profession {[MethodImpl(MethodImplOptions.InternalCall), DispId(14918)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14918)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14877)]
		string RadioTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14877)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14877)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(14919)]
		string ReferredBy {[MethodImpl(MethodImplOptions.InternalCall), DispId(14919)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14919)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// A raw int setter. Which values the server accepts is not expressed in this type, and a
		/// rejected value throws on assignment.
		/// </summary>
		[DispId(32802)]
		int SelectedMailingAddress {[MethodImpl(MethodImplOptions.InternalCall), DispId(32802)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32802)][param: In] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(14920)]
		string Spouse {[MethodImpl(MethodImplOptions.InternalCall), DispId(14920)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14920)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable name part.
		/// </summary>
		[DispId(14853)]
		string Suffix {[MethodImpl(MethodImplOptions.InternalCall), DispId(14853)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14853)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable number string.
		/// </summary>
		[DispId(14892)]
		string TelexNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14892)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14892)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable name part.
		/// </summary>
		[DispId(14917)]
		string Title {[MethodImpl(MethodImplOptions.InternalCall), DispId(14917)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14917)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable telephone string.
		/// </summary>
		[DispId(14923)]
		string TTYTDDTelephoneNumber {[MethodImpl(MethodImplOptions.InternalCall), DispId(14923)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14923)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// User1 through User4 are four independent settable strings, each with its own dispatch
		/// ID.
		/// </summary>
		[DispId(32847)]
		string User1 {[MethodImpl(MethodImplOptions.InternalCall), DispId(32847)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32847)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Second of the four independent User strings.
		/// </summary>
		[DispId(32848)]
		string User2 {[MethodImpl(MethodImplOptions.InternalCall), DispId(32848)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32848)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Third of the four independent User strings.
		/// </summary>
		[DispId(32849)]
		string User3 {[MethodImpl(MethodImplOptions.InternalCall), DispId(32849)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32849)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Fourth of the four independent User strings.
		/// </summary>
		[DispId(32850)]
		string User4 {[MethodImpl(MethodImplOptions.InternalCall), DispId(32850)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32850)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Passed as a plain BSTR. Any encoding inside the text is left to the caller and the
		/// server.
		/// </summary>
		[DispId(32790)]
		string UserCertificate {[MethodImpl(MethodImplOptions.InternalCall), DispId(32790)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32790)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable string.
		/// </summary>
		[DispId(32811)]
		string WebPage {[MethodImpl(MethodImplOptions.InternalCall), DispId(32811)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32811)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// This and the next two properties are settable strings, independent of CompanyName,
		/// FirstName and LastName as far as this interface is concerned.
		/// </summary>
		[DispId(32814)]
		string YomiCompanyName {[MethodImpl(MethodImplOptions.InternalCall), DispId(32814)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32814)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable name string.
		/// </summary>
		[DispId(32812)]
		string YomiFirstName {[MethodImpl(MethodImplOptions.InternalCall), DispId(32812)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32812)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Settable name string.
		/// </summary>
		[DispId(32813)]
		string YomiLastName {[MethodImpl(MethodImplOptions.InternalCall), DispId(32813)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(32813)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Returns a new untyped interface object wrapped in its own runtime callable wrapper. It
		/// must be cast, and it holds a COM reference until released.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(63649)]
		[return: MarshalAs(UnmanagedType.Interface)]
		object ForwardAsVcard();
		/// <summary>
		/// Last vtable slot. A new member can be appended after it without moving any earlier slot,
		/// but only if the server's interface has a slot at that position.
		/// </summary>
		[DispId(62469)]
		object Links {[MethodImpl(MethodImplOptions.InternalCall), DispId(62469)][return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
