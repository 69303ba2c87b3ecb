/*
 * Chooses the message shown for a biometric authentication help event. An app-supplied text from
 * AuthenticationHelpTexts is used when one is set for that kind of help, and otherwise the text
 * the platform reported is used.
 */
using System;
using SolvoTra.Droid.PlatformServices.Contract;
using SolvoTra.Forms.PlatformServices;

namespace SolvoTra.Droid.PlatformServices.Utils
{
    public static class AuthenticationHelpTextsExtension
    {
        public static string GetText(this AuthenticationHelpTexts texts, BiometricAuthenticationHelp help, String nativeText)
        {
            // Only five help kinds can be overridden, and any other value returns nativeText
            // without reading texts. A null or empty override falls through as well, so with help
            // = Dirty and texts.Dirty = "" the result is nativeText.
            switch (help)
            {
                case BiometricAuthenticationHelp.MovedTooFast:
                    if (!string.IsNullOrEmpty(texts.MovedTooFast))
                    {
                        return texts.MovedTooFast;
                    }
                    break;
                case BiometricAuthenticationHelp.MovedTooSlow:
                    if (!string.IsNullOrEmpty(texts.MovedTooSlow))
                    {
                        return texts.MovedTooSlow;
                    }
                    break;
                case BiometricAuthenticationHelp.Partial:
                    if (!string.IsNullOrEmpty(texts.Partial))
                    {
                        return texts.Partial;
                    }
                    break;
                case BiometricAuthenticationHelp.Insufficient:
                    if (!string.IsNullOrEmpty(texts.Insufficient))
                    {
                        return texts.Insufficient;
                    }
                    break;
                case BiometricAuthenticationHelp.Dirty:
                    if (!string.IsNullOrEmpty(texts.Dirty))
                    {
                        return texts.Dirty;
                    }
                    break;
            }
            return nativeText;
        }
    }
}
