using System.Threading;

namespace Chat.Core
{
    /// <summary>
    /// Counting semaphore with count free slots; a slot may be released on another thread.
    /// </summary>
    public class Semaphore
    {
        private readonly SemaphoreSlim _semaphore;

        public Semaphore(int count)
        {
            _semaphore = new SemaphoreSlim(count, count);
        }

        public void WaitOne()
        {
            _semaphore.Wait();
        }

        public void Release()
        {
            _semaphore.Release();
        }
    }
}
