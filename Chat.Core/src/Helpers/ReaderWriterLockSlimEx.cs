/*
 * Wraps a recursive ReaderWriterLockSlim so that a caller about to block leaves a diagnostic trace
 * naming its source file and method first. Callers pass their own name and file path for that
 * trace. Every Enter must be paired with the matching Exit on the same thread. UpgradeToWrite
 * expects the read lock to be held, and DowngradeToRead expects the write lock to be held.
 */
using System.Threading;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;

namespace Chat.Core.Helpers
{
    /// <summary>
    /// ReaderWriterLockSlim that traces callers who have to wait. Upgrading gives up the read lock
    /// before taking the write lock; downgrading keeps a read lock while leaving write.
    /// </summary>
    public class ReaderWriterLockSlimEx
    {
        /// <summary>
        /// SupportsRecursion lets a thread that holds the write lock also take a read lock, which
        /// DowngradeToRead depends on.
        /// </summary>
        private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        public void EnterReadLock(string callerName, string sourceFilePath)
        {
            // A zero timeout only tries the lock without waiting. The trace is written only when
            // the lock is busy, and then the call blocks as usual.
            if (!_lock.TryEnterReadLock(0))
            {
                TraceWait("read", callerName, sourceFilePath);
                _lock.EnterReadLock();
            }
        }

        public void EnterWriteLock(string callerName, string sourceFilePath)
        {
            if (!_lock.TryEnterWriteLock(0))
            {
                TraceWait("write", callerName, sourceFilePath);
                _lock.EnterWriteLock();
            }
        }

        public void ExitReadLock()
        {
            _lock.ExitReadLock();
        }

        public void ExitWriteLock()
        {
            _lock.ExitWriteLock();
        }

        public void UpgradeToWrite(string callerName, string sourceFilePath)
        {
            // Between leaving read and entering write, another writer can get in. Anything read
            // under the read lock may have changed by the time this returns.
            _lock.ExitReadLock();
            EnterWriteLock(callerName, sourceFilePath);
        }

        public void DowngradeToRead()
        {
            // The read lock is taken before the write lock is released, so no other writer can run
            // in between.
            _lock.EnterReadLock();
            _lock.ExitWriteLock();
        }

        private static void TraceWait(string kind, string callerName, string sourceFilePath)
        {
            Mvx.TaggedTrace(MvxTraceLevel.Diagnostic, "[RWL]", "{0}::{1} waits for the {2} lock", DebuggingHelper.GetFileNameFromPath(sourceFilePath), callerName, kind);
        }
    }
}
