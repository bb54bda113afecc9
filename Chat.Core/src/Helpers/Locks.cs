/*
 * A static front for ReaderWriterLockSlimEx in which each method forwards one lock operation to
 * the instance it is given. The compiler fills callerName and sourceFilePath from the call site.
 * Only the enter and upgrade calls pass them on; the release and downgrade methods accept them but
 * ignore them. GetLockInstance creates a new, unshared lock on every call.
 */
using System.Runtime.CompilerServices;

namespace Chat.Core.Helpers
{
    public static class Locks
    {
        #region ReaderWriterLockSlim Read Methods
        public static void GetReadLock(ReaderWriterLockSlimEx locks, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
        {
            locks.EnterReadLock(callerName, sourceFilePath);
        }

        public static void GetWriteLock(ReaderWriterLockSlimEx locks, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
        {
            locks.EnterWriteLock(callerName, sourceFilePath);
        }

        public static void ReleaseReadLock(ReaderWriterLockSlimEx locks, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
        {
            locks.ExitReadLock();
        }

        public static void ReleaseWriteLock(ReaderWriterLockSlimEx locks, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
        {
            locks.ExitWriteLock();
        }

        /// <summary>
        /// Exits the write lock first and then the read lock on the same instance; unlike the other
        /// methods, it takes no caller information.
        /// </summary>
        public static void ReleaseLock(ReaderWriterLockSlimEx locks)
        {
            Locks.ReleaseWriteLock(locks);
            Locks.ReleaseReadLock(locks);
        }

        public static void UpgradeToWriteLock(ReaderWriterLockSlimEx locks, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
        {
            locks.UpgradeToWrite(callerName, sourceFilePath);
        }
        public static void DowngradeToRead(ReaderWriterLockSlimEx locks, [CallerMemberName] string callerName = "", [CallerFilePath] string sourceFilePath = "")
        {
            locks.DowngradeToRead();
        }
        public static ReaderWriterLockSlimEx GetLockInstance()
        {
            return new ReaderWriterLockSlimEx();
        }
        #endregion
    }
}
