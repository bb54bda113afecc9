/*
 * Gives subclasses a shared ReaderWriterLockSlimEx through the constructor and leaves Dispose, the
 * end of a using block, for each subclass to implement.
 */
using System;

namespace Chat.Core.Helpers
{
    public abstract class BaseLock : IDisposable
    {
        protected ReaderWriterLockSlimEx ControlLock;

        protected BaseLock(ReaderWriterLockSlimEx controlLock)
        {
            ControlLock = controlLock;
        }

        public abstract void Dispose();
    }
}
