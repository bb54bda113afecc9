/*
 * Constructing it upgrades ControlLock to write access, and disposing it downgrades the lock back
 * to read, so a using block bounds the write section.
 */
using System.Runtime.CompilerServices;

namespace Chat.Core.Helpers
{
	public class UpgradeToWriteLock : BaseLock
	{
		public UpgradeToWriteLock (ReaderWriterLockSlimEx controlLock) : base (controlLock)
		{
			Locks.UpgradeToWriteLock (this.ControlLock);
		}

		#region implemented abstract members of BaseLock

		public override void Dispose ()
		{
			Locks.DowngradeToRead (this.ControlLock);
		}

		#endregion
	}
}
