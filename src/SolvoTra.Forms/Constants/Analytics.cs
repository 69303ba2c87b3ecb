/*
 * Groups string constants for analytics event names and property keys under the nested types
 * Analytics.Event and Analytics.Property, so callers write, for example, Analytics.Event.ApiError;
 * the structs only act as containers.
 */
namespace SolvoTra.Forms.Constants
{
    public struct Analytics
    {
        /// <summary>
        /// Event names; each constant's value is exactly its own identifier.
        /// </summary>
        public struct Event
        {
            public const string ApiError = "ApiError";
            public const string Exception = "Exception";
            public const string Navigation = "Navigation";
            public const string ConnectivityError = "ConnectivityError";
            public const string Metadata = "Metadata";
            public const string Messaging = "Messaging";
        }

        /// <summary>
        /// Property keys; most values match their identifiers, but PageName holds "Pagename" with a
        /// lowercase n, so anything that matches on keys must use that exact spelling.
        /// </summary>
        public struct Property
        {
            public const string Methodname = "Methodname";
            public const string Response = "Response";
            public const string Statuscode = "Statuscode";
            public const string ExceptionMessage = "ExceptionMessage";
            public const string PageName = "Pagename";
            public const string Parameters = "Parameters";
            public const string Errors = "Errors";
            public const string Email = "Email";
            public const string Username = "Username";
            public const string UserId = "UserId";
            public const string UserType = "UserType";
            public const string UsingBiometric = "UsingBiometric";
            public const string Device = "Device";
            public const string Version = "Version";
            public const string MessageSent = "MessageSent";
            public const string MessageReceived = "MessageReceived";
            public const string ObjectType = "ObjectType";
        }
    }
}
