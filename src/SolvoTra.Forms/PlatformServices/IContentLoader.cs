/*
 * Loads all content with a success flag, or one JSON file as T.
 */
namespace SolvoTra.Forms.PlatformServices
{
    public interface IContentLoader
    {
        bool LoadAllContent();
        T LoadContent<T>(string jsonFileName);
    }
}
