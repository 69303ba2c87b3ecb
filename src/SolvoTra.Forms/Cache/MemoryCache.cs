/*
 * Stores values in a thread-safe dictionary keyed by string, each with an optional UTC expiry.
 * Every read goes through TryGet, which drops an entry found expired. Expiry is therefore checked
 * lazily, and expired entries stay in memory until read or deleted. All methods complete
 * synchronously and return finished tasks.
 */
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace SolvoTra.Forms.Cache
{
    /// <summary>
    /// Keeps objects in memory; an entry inserted with an expiration is gone once it has passed.
    /// </summary>
    public class MemoryCache : ICache
    {
        private readonly ConcurrentDictionary<string, (object Value, DateTime? ExpiresUtc)> entries =
            new ConcurrentDictionary<string, (object Value, DateTime? ExpiresUtc)>();

        public Task<T> Get<T>(string key)
        {
            // A missing or expired key, or a value of another type, gives default(T).
            return Task.FromResult(TryGet(key, out var value) && value is T item ? item : default(T));
        }

        public Task Insert(string key, object @object, TimeSpan expiration = default(TimeSpan))
        {
            // A zero expiration stores no expiry, so the entry never expires; inserting an
            // existing key replaces its value and expiry.
            entries[key] = (@object, expiration == default(TimeSpan) ? (DateTime?)null : DateTime.UtcNow + expiration);
            return Task.CompletedTask;
        }

        public Task<bool> CheckKeyExist(string key)
        {
            return Task.FromResult(TryGet(key, out _));
        }

        public Task Delete(string key)
        {
            entries.TryRemove(key, out _);
            return Task.CompletedTask;
        }

        private bool TryGet(string key, out object value)
        {
            value = null;

            if (!entries.TryGetValue(key, out var entry))
            {
                return false;
            }

            // A null expiry compares false here, so entries stored without one are never treated
            // as expired.
            if (entry.ExpiresUtc <= DateTime.UtcNow)
            {
                entries.TryRemove(key, out _);
                return false;
            }

            value = entry.Value;
            return true;
        }
    }
}
