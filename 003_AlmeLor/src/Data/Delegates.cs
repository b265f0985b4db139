/*
 * Shared callback signatures. Most are single-argument void delegates named after the type they
 * carry; a few take two arguments, return a value or use the sender and event-args shape.
 */
using System;
using System.Windows.Forms;

using AlmeLor.PhotoSharing.Data;

namespace AlmeLor.Data
{
	#region Delegates

	public delegate void AccountSessionDelegate(AccountInfo accountInfo, bool isOnline);
	public delegate void BoolDelegate(bool parameter);
	public delegate void ContactDelegate(Contact contact);
	public delegate void EditableSubmissionDelegate(EditableSubmission sub);
	public delegate void EventCollectionDelegate(EventCollection eventCollection);
	public delegate void EventDelegate(Event evnt);
	public delegate void EventSubmissionDelegate(Event evnt, Submission submission);
	public delegate void FloatDelegate(float parameter);
	public delegate void GuidDelegate(Guid parameter);
	public delegate void IncomingInvitationDelegate(IncomingInvitation incomingInvitation);
	/// <summary>
	/// The only delegate here in the standard sender plus event-args form.
	/// </summary>
	public delegate void IncomingInvitationReplyEventHandler(object sender, IncomingInvitationReplyEventArgs e);
	public delegate void IntDelegate(int parameter);
	public delegate void MailInvitationDelegate(MailInvitation mailInvitation);
	/// <summary>
	/// Pairs a text with a Delegate and an object array. Calling that delegate through
	/// Delegate.DynamicInvoke needs the array's count and types to match the target, or the call
	/// throws.
	/// </summary>
	public delegate void NotifyDelegate(string parameter, Delegate action, object[] arguments);
	public delegate void ObjectDelegate(object parameter);
	public delegate void PendingInvitationDelegate(PendingInvitation pendingInvitation);
	public delegate void PhotoContainerDelegate(IPhotoContainer container);
	public delegate void PhotoContainerPhotoDelegate(IPhotoContainer container, Photo photo);
	public delegate void PhotoDelegate(Photo photo);
	/// <summary>
	/// These three are the only delegates here that return a value; ReturnDialogResultVoidDelegate
	/// returns a WinForms DialogResult.
	/// </summary>
	public delegate bool ReturnBoolContactDelegate(Contact contact);
	public delegate bool ReturnBoolVoidDelegate();
	public delegate DialogResult ReturnDialogResultVoidDelegate();
	public delegate void StringArrayDelegate(string[] parameter);
	public delegate void StringDelegate(string parameter);
	public delegate void SubmissionCollectionDelegate(SubmissionCollection submissionCollection);
	public delegate void SubmissionDelegate(Submission sub);
	public delegate void TreeNodeDelegate(TreeNode node);
	/// <summary>
	/// Fits any parameterless void method, such as one passed to Control.Invoke.
	/// </summary>
	public delegate void VoidDelegate();

	#endregion
}
