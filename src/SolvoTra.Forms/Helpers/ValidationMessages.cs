namespace SolvoTra.Forms.Helpers
{
    /// <summary>
    /// Common validation messages
    /// </summary>
    public static class ValidationMessages
    {
        /// <summary>
        /// Message to display when email is invalid.
        /// </summary>
        public static string EmailInvalid
        {
            get
            {
                return "Email is invalid";
            }
        }

        /// <summary>
        /// Message to display when passwords do not match.
        /// </summary>
        public static string PasswordMatching
        {
            get
            {
                return "Passwords do not match";
            }
        }

        /// <summary>
        /// Message to display when password is not complex enough.
        /// </summary>
        public static string PasswordComplexity
        {
            get
            {
                return "At least eight (8) characters and at least one (1): Upper and lowercase letter, digit, and special character";
            }
        }
    }
}
