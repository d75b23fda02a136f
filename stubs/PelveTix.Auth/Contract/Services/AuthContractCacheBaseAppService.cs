// Part of the replacement for the maker's auth libraries (PelveTix.Auth.*), which no registry serves.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Contract.Services
{
    /// <summary>
    /// Cache settings: on or off, how long an entry lives, and whether hits and misses are logged.
    /// </summary>
    public class AuthContractCacheSettings
    {
        public bool Enabled { get; set; }
        public int ExpireTimeInSeconds { get; set; }
        public bool CacheDebugLog { get; set; }
    }

    /// <summary>
    /// Caches method results keyed by the method name and its named arguments. Entries live for
    /// ExpireTimeInSeconds and are shared by every instance of the same derived class, so the cache
    /// outlives a transient service. With the cache disabled nothing is stored and nothing is found.
    /// </summary>
    public abstract class AuthContractCacheBaseAppService
    {
        private static readonly ConcurrentDictionary<string, CacheEntry> Entries = new ConcurrentDictionary<string, CacheEntry>();

        private readonly IAuthContractLogger _logger;
        private readonly AuthContractCacheSettings _cacheSettings;
        private readonly IAuthContractDateTimeProvider _dateTimeProvider;

        protected AuthContractCacheBaseAppService(IAuthContractLogger logger, AuthContractCacheSettings cacheSettings, IAuthContractDateTimeProvider dateTimeProvider)
        {
            _logger = logger;
            _cacheSettings = cacheSettings;
            _dateTimeProvider = dateTimeProvider;
        }

        protected void Add(string methodName, IEnumerable<Tuple<string, string>> args, object value)
        {
            if (_cacheSettings == null || !_cacheSettings.Enabled)
            {
                return;
            }

            var key = CreateKey(methodName, args);
            Entries[key] = new CacheEntry(value, _dateTimeProvider.UtcNow.AddSeconds(_cacheSettings.ExpireTimeInSeconds));
            LogDebug($"Cache add: {key}");
        }

        /// <summary>
        /// The cached value, or default when there is none, it has expired or is of another type.
        /// </summary>
        protected T TryGet<T>(string methodName, IEnumerable<Tuple<string, string>> args)
        {
            if (_cacheSettings == null || !_cacheSettings.Enabled)
            {
                return default;
            }

            var key = CreateKey(methodName, args);
            if (Entries.TryGetValue(key, out var entry))
            {
                if (entry.ExpiresUtc > _dateTimeProvider.UtcNow && entry.Value is T value)
                {
                    LogDebug($"Cache hit: {key}");
                    return value;
                }

                Entries.TryRemove(key, out _);
            }

            LogDebug($"Cache miss: {key}");
            return default;
        }

        private string CreateKey(string methodName, IEnumerable<Tuple<string, string>> args)
        {
            var argsPart = args == null ? string.Empty : string.Join("&", args.Select(x => x.Item1 + "=" + x.Item2));
            return GetType().FullName + ":" + methodName + "?" + argsPart;
        }

        private void LogDebug(string message)
        {
            if (_cacheSettings.CacheDebugLog)
            {
                _logger?.LogDebug(message);
            }
        }

        private sealed class CacheEntry
        {
            public CacheEntry(object value, DateTime expiresUtc)
            {
                Value = value;
                ExpiresUtc = expiresUtc;
            }

            public object Value { get; }
            public DateTime ExpiresUtc { get; }
        }
    }
}
