/*
 * Names the text entries for the wizards, with one enum per wizard area and each member naming a
 * title, description, action or outcome message. No member sets an explicit value, so each number
 * comes from its position, counting from zero within its enum.
 */
using System.Resources;

namespace AlmeLor.Client
{
	#region ResWizardMain
	internal enum ResWizardMain
	{
		/// <summary>
		/// The only member without a flow prefix; every member after it starts with the name of the
		/// wizard flow it belongs to.
		/// </summary>
		PleaseWait,

		/// <summary>
		/// PleaseWait is 0, so ChangeEmailWizard is 1 and ChangeEmailErrorDescription is 11;
		/// inserting a member here would move ChangePasswordWizard off 12 and renumber every later
		/// member.
		/// </summary>
		ChangeEmailWizard,
		ChangeEmailTitle,
		ChangeEmailAction,
		ChangeEmailOkTitle,
		ChangeEmailOkDescription,
		ChangeEmailNotOkTitle,
		ChangeEmailNotOkDescriptionAlreadyExists,
		ChangeEmailNotOkDescriptionInvalidEmail,
		ChangeEmailNotOkDescriptionInvalidPassword,
		ChangeEmailErrorTitle,
		ChangeEmailErrorDescription,

		ChangePasswordWizard,
		ChangePasswordTitle,
		ChangePasswordAction,
		ChangePasswordOkTitle,
		ChangePasswordOkDescription,
		ChangePasswordErrorTitle,
		ChangePasswordErrorDescription,

		/// <summary>
		/// Members ending in Existing are the variants for the path that uses an existing account
		/// instead of creating one.
		/// </summary>
		CreateAccountWizard,
		CreateAccountAction,
		CreateAccountTitle,
		CreateAccountFirstWelcomeTitle,
		CreateAccountFirstWelcomeDescription,
		CreateAccountWelcomeTitle,
		CreateAccountWelcomeDescription,
		CreateAccountWelcomeCreate,
		CreateAccountWelcomeExisting,
		CreateAccountOkTitle,
		CreateAccountOkTitleExisting,
		CreateAccountOkDescription,
		CreateAccountWarningTitle,
		CreateAccountWarningTitleExisting,
		CreateAccountWarningDescription,
		CreateAccountErrorTitle,
		CreateAccountErrorTitleExisting,
		CreateAccountErrorDescription,
		CreateAccountCreating,
		CreateAccountRetrieving,
		CreateAccountExistTitle,
		CreateAccountExistDescription,
		CreateAccountLogonFailedDescription,
		CreateAccountNotExistTitle,
		CreateAccountNotExistDescription,
		CreateAccountBannedUserTitle,
		CreateAccountBannedUserDescription,
		CreateAccountUnsupportedVersionTitle,
		CreateAccountUnsupportedVersionDescription,

		/// <summary>
		/// The Action members are declared as create, gather, create file, publish, finalize, then
		/// update source.
		/// </summary>
		AddEventWizard,
		AddEventTitle,
		AddEventGrantSourceTitle,
		AddEventGrantSourceDetails,
		AddEventGrantSourceText,
		AddEventOkTitle,
		AddEventOkDescription,
		AddEventOkNewPhotosDescription,
		AddEventOkShare,
		AddEventOkQuit,
		AddEventWarningTitle,
		AddEventWarningDescription,
		AddEventErrorTitle,
		AddEventErrorDescription,
		AddEventActionCreate,
		AddEventActionGather,
		AddEventActionCreateFile,
		AddEventActionPublish,
		AddEventActionFinalize,
		AddEventActionUpdateSource,
		AddEventCannotModifySource,

		EditEventWizard,
		EditEventLoading,
		EditEventTitle,
		EditEventOkTitle,
		EditEventOkDescription,
		EditEventWarningTitle,
		EditEventWarningDescription,
		EditEventErrorTitle,
		EditEventErrorDescription,
		EditEventActionModify,

		ModifyEventWizard,
		ModifyEventWizardDate,
		ModifyEventWizardName,
		ModifyEventTitle,
		ModifyEventDateDescription,
		ModifyEventNameDescription,
		ModifyEventOkTitle,
		ModifyEventOkDescription,
		ModifyEventErrorTitle,
		ModifyEventErrorDescription,
		ModifyEventApply,

		ChangeAuthorizationsWizard,
		ChangeAuthorizationsDescription,
		ChangeAuthorizationsOkTitle,
		ChangeAuthorizationsOkDescription,
		ChangeAuthorizationsErrorTitle,
		ChangeAuthorizationsErrorDescription,

		/// <summary>
		/// Each prefix after AddContact names one page of the contact flow: lookup, groups, send,
		/// not found and invite. The warning has two causes, an invalid address and too many
		/// requests.
		/// </summary>
		AddContactWizard,
		AddContactLookupAction,
		AddContactLookupDescription,
		AddContactLookupTitle,
		AddContactGroupsList,
		AddContactGroupsDescription,
		AddContactGroupsDescriptionInvite,
		AddContactGroupsEmpty,
		AddContactSendTitle,
		AddContactSendList,
		AddContactSendEmpty,
		AddContactSendDescription,
		AddContactSendClickNext,
		AddContactNotFoundTitle,
		AddContactNotFoundTitleNoMatch,
		AddContactNotFoundDescription,
		AddContactInviteTitle,
		AddContactInviteAction,
		AddContactOkTitle,
		AddContactOkDescription,
		AddContactOkAdd,
		AddContactOkQuit,
		AddContactWarningTitle,
		AddContactWarningDescriptionInvalidEmail,
		AddContactWarningDescriptionTooManyRequests,
		AddContactErrorTitle,
		AddContactErrorDescription,

		/// <summary>
		/// This group opens with its welcome members before its Wizard member, and it splits its Ok
		/// outcome into accept, refuse and later.
		/// </summary>
		ReplyRequestWelcomeTitle,
		ReplyRequestWelcomeDescription,
		ReplyRequestWelcomeNow,
		ReplyRequestWelcomeLater,
		ReplyRequestWizard,
		ReplyRequestOkAcceptTitle,
		ReplyRequestOkAcceptDescription,
		ReplyRequestOkRefuseTitle,
		ReplyRequestOkRefuseDescription,
		ReplyRequestOkLaterTitle,
		ReplyRequestOkLaterDescription,
		ReplyRequestNotOkTitle,
		ReplyRequestWarningDescriptionTooManyRequests,
		ReplyRequestErrorTitle,
		ReplyRequestErrorDescription,
		ReplyRequestGroupsDescription,

		/// <summary>
		/// RetrievePasswordError stands apart from the usual ErrorTitle and ErrorDescription pair.
		/// </summary>
		RetrievePasswordWizard,
		RetrievePasswordAction,
		RetrievePasswordTitle,
		RetrievePasswordOkTitle,
		RetrievePasswordOkDescription,
		RetrievePasswordNotFoundTitle,
		RetrievePasswordNotFoundDescription,
		RetrievePasswordUnsupportedVersionTitle,
		RetrievePasswordUnsupportedVersionDescription,
		RetrievePasswordError,
		RetrievePasswordErrorTitle,
		RetrievePasswordErrorDescription,

		ModifyProfileWizard,
		ModifyProfileAction,
		ModifyProfileTitle,
		ModifyProfileOkTitle,
		ModifyProfileOkDescription,
		ModifyProfileErrorTitle,
		ModifyProfileErrorDescription,
	}
	#endregion

	#region ResWizardManageGroup
	/// <summary>
	/// Title and info come in pairs for create, edit and delete. The last members name a missing or
	/// duplicate group name, the delete message and rejected inputs.
	/// </summary>
	internal enum ResWizardManageGroup
	{
		TitleCreate,
		InfoCreate,

		TitleEdit,
		InfoEdit,

		TitleDelete,
		InfoDelete,

		NoName,
		GroupAlreadyExist,

		DeleteMessage,
	
		InvalidAction,
		InvalidContactType,
	}
	#endregion

	#region ResWizardPassword
	/// <summary>
	/// Three password checks, for empty, too short and too long, come before the page title.
	/// </summary>
	internal enum ResWizardPassword
	{
		NoEmptyPassword,
		PasswordTooShort,
		PasswordTooLong,

		Title,
	}
	#endregion

	#region ResWizardPasswordRetrieval
	/// <summary>
	/// This enum and the next three each hold a single Title member, so each of those Title members
	/// equals 0.
	/// </summary>
	internal enum ResWizardPasswordRetrieval
	{
		Title,
	}
	#endregion

	#region ResWizardPostPhoto
	internal enum ResWizardPostPhoto
	{
		Title,
	}
	#endregion

	#region ResWizardProfile
	internal enum ResWizardProfile
	{
		Title,
	}
	#endregion

	#region ResWizardProfileOptions
	internal enum ResWizardProfileOptions
	{
		Title,
	}
	#endregion

	#region ResWizardStartup
	/// <summary>
	/// Startup members run from the request list through the action choice to the outcome messages.
	/// </summary>
	internal enum ResWizardStartup
	{
		Title,

		RequestsTitle,
		RequestsList,
		RequestsDescription,
		RequestsEmpty,
		RequestsClickNext,
		RequestsTooltip,
		RequestsMessageTooltip,

		ActionTitle,
		ActionDescription,
		ActionDetails,
		ActionContact,
		ActionPhotos,
		ActionQuit,

		NextStep,

		OkTitle,
		OkDescription,
		WarningTitle,
		WarningDescription,
		ErrorTitle,
		ErrorDescription,

		/// <summary>
		/// Each member pairs a finished flow with a follow-up: the contact flow with a contact or
		/// an event, and the event flow with an event or a contact.
		/// </summary>
		AddContactOkContact,
		AddContactOkEvent,
		AddEventOkEvent,
		AddEventOkContact,
	}
	#endregion
}
