/*
 * Wraps a SemaphoreSlim and counts callers that have entered any Wait or WaitAsync overload and
 * have not yet released or given up, so HasWaiters tells whether the lock is being waited for or
 * held. Every overload raises the count before waiting. The overloads with a timeout or a token
 * lower it again when no slot is obtained, and Release lowers it after returning the slot, so each
 * successful wait must be paired with one Release.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace PelveTix.Shared.Core.Code.Locks
{
    public class InnerSemaphore : IDisposable
    {
        private readonly SemaphoreSlim _semaphore;
        /// <summary>
        /// Changed only through Interlocked, so concurrent waiters and releasers never lose an
        /// update.
        /// </summary>
        private int _waiters;
        public InnerSemaphore(int initialCount, int maxCount)
        {
            _semaphore = new SemaphoreSlim(initialCount, maxCount);
            _waiters = 0;
        }
        public void Wait()
        {
            // Counted before blocking, so a caller that is still queued already shows in
            // HasWaiters.
            Interlocked.Increment(ref _waiters);
            _semaphore.Wait();
        }
        public bool Wait(int millisecondsTimeout)
        {
            Interlocked.Increment(ref _waiters);
            // On timeout no slot is held, so the increment is undone: with one holder the count
            // goes from 1 to 2 and back to 1.
            if (!_semaphore.Wait(millisecondsTimeout))
            {
                Interlocked.Decrement(ref _waiters);
                return false;
            }
            return true;
        }
        public void Wait(CancellationToken token)
        {
            Interlocked.Increment(ref _waiters);
            try
            {
                _semaphore.Wait(token);
            }
            catch
            {
                // Cancellation or any other failure throws without granting a slot, so the count
                // is lowered before the exception is rethrown.
                Interlocked.Decrement(ref _waiters);
                throw;
            }
        }
        public bool Wait(int millisecondsTimeout, CancellationToken token)
        {
            Interlocked.Increment(ref _waiters);
            try
            {
                if (!_semaphore.Wait(millisecondsTimeout, token))
                {
                    Interlocked.Decrement(ref _waiters);
                    return false;
                }
            }
            catch
            {
                Interlocked.Decrement(ref _waiters);
                throw;
            }
            return true;
        }
        public async Task WaitAsync()
        {
            Interlocked.Increment(ref _waiters);
            await _semaphore.WaitAsync();
        }
        public async Task<bool> WaitAsync(int millisecondsTimeout)
        {
            Interlocked.Increment(ref _waiters);
            if (!await _semaphore.WaitAsync(millisecondsTimeout))
            {
                Interlocked.Decrement(ref _waiters);
                return false;
            }
            return true;
        }
        public async Task WaitAsync(CancellationToken token)
        {
            Interlocked.Increment(ref _waiters);
            try
            {
                await _semaphore.WaitAsync(token);
            }
            catch
            {
                Interlocked.Decrement(ref _waiters);
                throw;
            }
        }
        public async Task<bool> WaitAsync(int millisecondsTimeout, CancellationToken token)
        {
            Interlocked.Increment(ref _waiters);
            try
            {
                if (!await _semaphore.WaitAsync(millisecondsTimeout, token))
                {
                    Interlocked.Decrement(ref _waiters);
                    return false;
                }
            }
            catch
            {
                Interlocked.Decrement(ref _waiters);
                throw;
            }
            return true;
        }
        public void Release()
        {
            // The slot is released first, so if SemaphoreSlim throws SemaphoreFullException the
            // count is left unchanged.
            _semaphore.Release();
            Interlocked.Decrement(ref _waiters);
        }
        public void Dispose()
        {
            _semaphore?.Dispose();
        }
        /// <summary>
        /// Also true while a slot is only held, since holders stay counted until Release.
        /// </summary>
        public bool HasWaiters => this._waiters > 0;
    }
}
