/*
 * Holds one Assembly reference, fixed at construction and exposed read-only.
 */
using System.Reflection;

namespace SolvoTra.Forms.PlatformServices
{
    public class NativeAssembly
    {
        #region Public Properties
        public Assembly Assembly { get; }
        #endregion

        #region Constructors
        public NativeAssembly(Assembly assembly)
        {
            Assembly = assembly;
        }
        #endregion
    }
}
