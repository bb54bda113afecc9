/*
 * Selects a passcode action: Verify, Configure or Disable.
 */
namespace Chat.Core.Model
{
	public enum PasscodeMode
	{
		Verify,
		Configure,
		Disable
	}
}
