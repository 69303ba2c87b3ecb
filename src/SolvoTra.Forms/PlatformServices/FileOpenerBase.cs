/*
 * Reads text files and deserializes them from JSON, either from the app package through the
 * abstract OpenAppPackageFile or from embedded resources. A resource name is the assembly name, a
 * dot and the filename, so assembly App with config.json gives App.config.json. The resource
 * reader returns default on any failure, including a missing resource. The package readers let
 * exceptions propagate.
 */
using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace SolvoTra.Forms.PlatformServices
{
    public abstract class FileOpenerBase
    {
        #region Public API
        public abstract Stream OpenAppPackageFile(string filename);

        public T OpenTextFileFromResource<T>(Assembly assembly, string filename)
        {
            try
            {
                var resourceStream = assembly.GetManifestResourceStream(assembly.GetName().Name + "." + filename);

                string text;
                using (var reader = new StreamReader(resourceStream))
                {
                    text = reader.ReadToEnd();
                }

                return JsonConvert.DeserializeObject<T>(text);
            }
            catch (Exception)
            {
                return default;
            }
        }

        public string OpenAppPackageTextFile(string filename)
        {
            string data;
            using (var stream = OpenAppPackageFile(filename))
            using (var streamReader = new StreamReader(stream))
            {
                data = streamReader.ReadToEnd();
            }

            return data;
        }

        public T OpenAppPackageTextFile<T>(string filename)
        {
            return JsonConvert.DeserializeObject<T>(OpenAppPackageTextFile(filename));
        }
        #endregion
    }
}
