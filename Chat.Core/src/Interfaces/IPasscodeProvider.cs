/*
 * Declares passcode handling: an enforcement flag and timeout, showing the passcode UI in a given
 * mode, setting, deleting and resetting the passcode, and deciding from a type whether the screen
 * should lock.
 */
using Chat.Core.Model;
using System;
namespace Chat.Core.Interfaces
{
    public interface IPasscodeProvider
    {
        bool PasscodeEnforced { get; set; }

        int PasscodeTimeout { get; set; }

        void ShowPasscodeUI(PasscodeMode mode);

        void PasscodeEnteringAborted();

        bool IsPasscodeEnabled();

        void DeletePasscode();

        bool ShouldLockScreen(Type fromType);

        void SetPasscodeEntered();

        void SaveDeactivationState();

        void SetPasscode(string passcode);

        void Reset();
    }
}
