/*
 * Declares nine internal enumerations, grouped by name, with no explicit values, so each member's
 * number is its position counted from zero. Reordering or inserting members renumbers every later
 * member of that enum.
 */
namespace AlmeLor.SetupWizard
{
	internal enum ResCredentials
	{
		Caption,
		Message
	}

	internal enum ResException
	{
		InsufficientPermissions,
		InstancesRunning,
		IncorrectVersion
	}

	internal enum ResInstallXml
	{
		ApplicationTitle,
		ApplicationDescription,
		HelpTitle,
		HelpDescription,
		UninstallTitle,
		UninstallDescription
	}

	internal enum ResInstaller
	{
		Name
	}

	internal enum ResMessage
	{
		InstallerAlreadyRunning,
		BugReport,
		TerminateOnFatalError,
		InsufficientRightsError,
		MoreRecentVersionError,
		FirewallConfigurationError,
		InstancesRunningError,
		UnknownIdentity,
		ShareActionDescription
	}

	internal enum ResWizardAcceptLicence
	{
		Title,
		LicenceAgreement
	}

	internal enum ResWizardChooseFolder
	{
		Title,
		Description
	}

	internal enum ResWizardConfigureFirewall
	{
		Title,
		Description
	}

	/// <summary>
	/// Its 27 members run from InitializingTitle at 0 to Copying at 26, so adding a member in the
	/// middle moves Copying and the members before it keep their values.
	/// </summary>
	internal enum ResWizardSteps
	{
		InitializingTitle,
		InitializingDescription,
		InitializingAction,
		ChooseTypeTitle,
		ChooseTypeDetails,
		ChooseTypeStandard,
		ChooseTypeAdvanced,
		ChooseTypeDescription,
		AutostartAtLogonTitle,
		AutostartAtLogonDetails,
		AutostartAtLogonText,
		CheckFirewallTitle,
		CheckFirewallDetails,
		CheckFirewallText,
		InstallTitle,
		InstallAction,
		InstallDescription,
		EndOkTitle,
		EndOkDescription,
		EndOkStart,
		EndNotOkTitle,
		EndNotOkDescription,
		EndNotOkInformation,
		EndErrorTitle,
		EndErrorDescription,
		EndErrorReport,
		Copying
	}
}
