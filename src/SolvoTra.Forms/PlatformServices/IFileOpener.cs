/*
 * Gives the cache and app-data directory paths, raw package file streams, and typed text files
 * read from the package or from an assembly's resources.
 */
using System.IO;
using System.Reflection;

namespace SolvoTra.Forms.PlatformServices
{
    public interface IFileOpener
    {
        string CacheDirectory { get; }
        string AppDataDirectory { get; }
        Stream OpenAppPackageFile(string filename);
        T OpenAppPackageTextFile<T>(string filename);
        T OpenTextFileFromResource<T>(Assembly assembly, string filename);
    }
}
