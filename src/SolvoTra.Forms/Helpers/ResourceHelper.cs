namespace SolvoTra.Forms.Helpers
{
    using Xamarin.Forms;

    /// <summary>
    /// Resource helper
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// Gets a resource
        /// </summary>
        /// <param name="resource">Resource to retrieve</param>
        /// <typeparam name="T">Type to return</typeparam>
        /// <returns>Found resource</returns>
        public static T Get<T>(string resource)
        {
            Application.Current.Resources.TryGetValue(resource, out var obj);
            return (T)obj;
        }
    }
}
