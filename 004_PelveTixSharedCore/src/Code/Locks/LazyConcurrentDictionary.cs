/*
 * Stores each value behind a Lazy wrapper in a ConcurrentDictionary, so concurrent GetOrAdd calls
 * for the same missing key run the factory only once. ConcurrentDictionary may call its add
 * delegate more than once, but it stores only one Lazy, and every caller reads that one's Value.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;
namespace PelveTix.Shared.Core.Code.Locks
{
    public class LazyConcurrentDictionary<TKey, TValue>
    {
        private readonly ConcurrentDictionary<TKey, Lazy<TValue>> _concurrentDictionary;
        public LazyConcurrentDictionary()
        {
            this._concurrentDictionary = new ConcurrentDictionary<TKey, Lazy<TValue>>();
        }
        public TValue GetOrAdd(TKey key, TValue value)
        {
            return this._concurrentDictionary.GetOrAdd(key, k => new Lazy<TValue>(() => value, LazyThreadSafetyMode.ExecutionAndPublication)).Value;
        }
        public TValue GetOrAdd(TKey key, Func<TKey, TValue> valueFactory)
        {
            // If valueFactory throws, the Lazy stays in the dictionary with the exception cached,
            // so later reads of that key rethrow it rather than retrying.
            return this._concurrentDictionary.GetOrAdd(key, k => new Lazy<TValue>(() => valueFactory(k), LazyThreadSafetyMode.ExecutionAndPublication)).Value;
        }
        public bool TryGetValue(TKey key, out TValue value)
        {
            var result = this._concurrentDictionary.TryGetValue(key, out Lazy<TValue> result2);
            value = !result ? default(TValue) : result2.Value;
            return result;
        }
        public bool TryRemove(TKey key, out TValue value)
        {
            var result = this._concurrentDictionary.TryRemove(key, out Lazy<TValue> result2);
            value = !result ? default(TValue) : result2.Value;
            return result;
        }
    }
}
