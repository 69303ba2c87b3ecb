/*
 * Reads a JSON file into an object of type T by trying up to three sources in turn: a file at that
 * path, then the file opener's app-package reader, then the file opener's resource reader against
 * the assembly that the resolver returns as NativeAssembly. The first source that does not throw
 * supplies the result. Failures are swallowed so that the next source can run. LoadAllContent uses
 * this to check that appsettings.json can be loaded as AppSettings.
 */
namespace SolvoTra.Forms.Helpers
{
    using System;
    using System.IO;
    using Newtonsoft.Json;
    using SolvoTra.Forms.Configuration;
    using SolvoTra.Forms.PlatformServices;

    /// <inheritdoc cref="IContentLoader"/>
    public class ContentLoader : IContentLoader
    {
        private readonly IFileOpener fileOpener;
        private readonly IResolver resolver;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContentLoader"/> class.
        /// </summary>
        /// <param name="fileOpener">File helper for reading EmbeddedResources</param>
        /// <param name="resolver">Dependency resolve to retrieve native assembly</param>
        public ContentLoader(IFileOpener fileOpener, IResolver resolver)
        {
            this.fileOpener = fileOpener;
            this.resolver = resolver;
        }

        /// <inheritdoc/>
        public bool LoadAllContent()
        {
            try
            {
                // True only when appsettings.json yields a non-null AppSettings; any exception
                // that reaches here gives false.
                return this.LoadContent<AppSettings>("appsettings.json") != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public T LoadContent<T>(string jsonFileName)
        {
            // A blank or whitespace name returns default(T) at once, e.g. null for a class type.
            var deserializedJson = default(T);

            if (string.IsNullOrWhiteSpace(jsonFileName))
            {
                return deserializedJson;
            }

            // A file that exists but fails to read or parse falls through to the next source
            // instead of failing.
            if (File.Exists(jsonFileName))
            {
                try
                {
                    deserializedJson = JsonConvert.DeserializeObject<T>(File.ReadAllText(jsonFileName));
                    return deserializedJson;
                }
                catch (Exception)
                {
                    // Do nothing, continue through the cycle
                }
            }

            // This result is returned whenever the call does not throw, even if it is null, so the
            // resource fallback below runs only after an exception.
            try
            {
                deserializedJson = this.fileOpener.OpenAppPackageTextFile<T>(jsonFileName);
                return deserializedJson;
            }
            catch (Exception)
            {
                // Do nothing, continue through the cycle
            }

            try
            {
                var nativeAssembly = this.resolver.Resolve<NativeAssembly>();
                deserializedJson = this.fileOpener.OpenTextFileFromResource<T>(nativeAssembly.Assembly, jsonFileName);
                return deserializedJson;
            }
            catch (Exception)
            {
                // Do nothing, continue through the cycle
            }

            // Reached only when every attempted source threw, so this is default(T).
            return deserializedJson;
        }
    }
}
