namespace AlmeLor.Client
{
    /// <summary>
    /// Declares an internal enum of thirty-one values numbered 0 to 30 in declared order, so
    /// inserting or reordering members changes the numbers of every later one.
    /// </summary>
    internal enum ResPreferences
    {
        CurrentCacheSize,
        FirewallError,
        NoAccount,
        AddPhotosWizardResetMessage,
        DialogBoxesResetMessage,
        WindowsResetMessage,
        FileActionsResetMessage,
        ChatDateTimeFormats,
        BandwidthProfiles,
        BandwidthTooltip,
        DateTimeNotDisplayed,
        UnknownDateTime,
        ViewsStateResetMessage,
        LanguageCategory,
        NoLanguagePack,
        P2PProxies,
        RemoveAccountMessage,
        NoOperation,
        ResetDone,
        CheckResult,
        /// <summary>
        /// The HTTP proxy outcomes take the consecutive values 20 to 23 and the P2P proxy outcomes
        /// that follow take 24 to 30, so a member added inside either run shifts the rest.
        /// </summary>
        HTTPProxyAuthenticationFailure,
        HTTPProxyConnectFailure,
        HTTPProxyFailure,
        HTTPProxySuccess,
        P2PProxyAuthenticationFailure,
        P2PProxyRequestFailure,
        P2PProxyConnectFailure,
        P2PProxyFailure,
        P2PProxyUnknownFailure,
        P2PProxySuccess,
        P2PProxyFailureTimeOut
    }
}
