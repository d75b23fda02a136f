namespace PelveTix.Shared.Core.Code.Locks
{
    /// <summary>
    /// One lock per key: Wait blocks while another caller holds the same key, and Release frees it.
    /// The semaphore of a key is dropped once no caller waits on it or holds it.
    /// </summary>
    public class LockProvider<T>
    {
        private readonly LazyConcurrentDictionary<T, InnerSemaphore> _lockDictionary = new LazyConcurrentDictionary<T, InnerSemaphore>();

        public void Wait(T idToLock)
        {
            _lockDictionary.GetOrAdd(idToLock, _ => new InnerSemaphore(1, 1)).Wait();
        }

        public void Release(T idToLock)
        {
            if (_lockDictionary.TryGetValue(idToLock, out var semaphore))
            {
                semaphore.Release();
                if (!semaphore.HasWaiters && _lockDictionary.TryRemove(idToLock, out semaphore))
                {
                    semaphore.Dispose();
                }
            }
        }
    }
}
