/*
 * Declares an asynchronous keyed cache with typed reads, inserts with an optional expiration,
 * existence checks and deletes.
 */
using System;
using System.Threading.Tasks;

namespace SolvoTra.Forms.Cache
{
    public interface ICache
    {
        Task<T> Get<T>(string key);

        Task Insert(string key, object @object, TimeSpan expiration = default(TimeSpan));

        Task<bool> CheckKeyExist(string key);

        Task Delete(string key);
    }
}
