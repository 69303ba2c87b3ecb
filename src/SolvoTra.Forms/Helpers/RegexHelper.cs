namespace SolvoTra.Forms.Helpers
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// Patterns for validating user input
    /// </summary>
    public static class RegexHelper
    {
        /// <summary>
        /// An email address: a name, an @ and a domain with a dot
        /// </summary>
        public const string Email = @"^[^@\s]+@[^@\s]+\.[^@\s]+$";

        /// <summary>
        /// Digits only
        /// </summary>
        public const string Numeric = @"^[0-9]+$";

        /// <summary>
        /// Determines whether the input matches the pattern; a null input does not
        /// </summary>
        /// <param name="pattern">Pattern to match</param>
        /// <param name="input">Input to check</param>
        /// <returns>Bool</returns>
        public static bool IsMatch(string pattern, string input)
        {
            return input != null && Regex.IsMatch(input, pattern);
        }
    }
}
