/*
 * Synchronous string key-value store with get, store and delete operations.
 */
namespace SolvoTra.Forms.PlatformServices
{
    public interface IKeyValueStorageService
    {
        string GetByKey(string key);
        void Store(string key, string value);
        void Delete(string key);
    }
}
