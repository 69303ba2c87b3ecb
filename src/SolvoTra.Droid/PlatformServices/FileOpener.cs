/*
 * Gives shared code Android file locations, namely the application context's cache and files
 * directories. It also opens read streams over files bundled in the app's assets, reporting
 * missing assets as the .NET exception type.
 */
using System;
using System.IO;
using SolvoTra.Forms.PlatformServices;

namespace SolvoTra.Droid.PlatformServices
{
    public class FileOpener : FileOpenerBase, IFileOpener
    {
	    private Android.Content.Context AppContext => Android.App.Application.Context;

        public string CacheDirectory => AppContext.CacheDir.AbsolutePath;
        public string AppDataDirectory => AppContext.FilesDir.AbsolutePath;

        public override Stream OpenAppPackageFile(string filename)
        {
            // Android asset files use UNIX separators, even on Windows.
            var androidFilename = filename?.Replace('\\', Path.DirectorySeparatorChar);

            // The null-conditional Replace lets a null argument reach this check, so the exception
            // still names the caller's parameter.
            if (androidFilename == null)
            {
                throw new ArgumentNullException(nameof(filename));
            }

            filename = androidFilename;

            try
            {
                return AppContext.Assets.Open(filename);
            }
            catch (Java.IO.FileNotFoundException ex)
            {
                // Wraps the Java exception with the normalised path and keeps it as the inner
                // exception, so callers can catch the standard System.IO type.
                throw new FileNotFoundException(ex.Message, filename, ex);
            }
        }
    }
}
