/*
 * Flags enum of login screens, each a single bit, plus helper values that combine several bits
 * into one set.
 */
using System;

namespace Chat.Core.Model
{
    [Flags]
    public enum LoginScreenType
    {
        None = 0x0,
        EBLogin = 0x1,
        SSOLogin = 0x2,
        OrgSearch = 0x4,
        ResetPassword = 0x8,
        SSOFromQuickRegisterLogin = 0x10,
        Unknown = 0x20,
        JustPassword = 0x40,
        Open = 0x80,
        NoSSO = 0x100,

        // helpers
        AllLoginPages = EBLogin | SSOLogin,
        NotSSOLogin = EBLogin,
        /// <summary>
        /// Cancellable and WithContinue have the same value (0xC), so they compare equal and
        /// ToString may print either name.
        /// </summary>
        Cancellable = OrgSearch | ResetPassword,
        NotOrgSearch = EBLogin | SSOLogin | ResetPassword,
        WithContinue = OrgSearch | ResetPassword,
        NotPasswordReset = EBLogin | SSOLogin | OrgSearch,
        SSOLoginPages = SSOFromQuickRegisterLogin | SSOLogin
    }
}
