/*
 * Passcode provider with no passcode: both queries return false, the two properties just store
 * values, and every method does nothing.
 */
using Chat.Core.Interfaces;
using Chat.Core.Model;
using System;


namespace Chat.Core.Services
{
    public class DefaultPasscodeProvider : IPasscodeProvider
    {
        public bool PasscodeEnforced { get; set; }

        public int PasscodeTimeout { get; set; }

        /// <summary>
        /// AuthenticationService calls this on deactivation, and here it has no effect.
        /// </summary>
        public void SaveDeactivationState()
        {
        }
      
        public bool IsPasscodeEnabled()
        {
            return false;
        }

        public void DeletePasscode()
        {
        }

        public void ShowPasscodeUI(PasscodeMode mode)
        {

        }

        public void PasscodeEnteringAborted()
        {
        }

        /// <summary>
        /// Returns false for any type, so no screen is ever locked by this provider.
        /// </summary>
        public bool ShouldLockScreen(Type fromType)
        {
            return false;
        }

        public void SetPasscodeEntered()
        {

        }

        public void SetPasscode(string passcode)
        {
        }

        public void Reset()
        {
        }
    }
}
