/*
 * Holds message-name constants; RefreshPage's value equals its identifier.
 */
namespace SolvoTra.Forms.Constants
{
    public struct Messages
    {
        public const string RefreshPage = "RefreshPage";
    }
}
