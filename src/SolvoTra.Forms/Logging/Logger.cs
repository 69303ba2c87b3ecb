namespace SolvoTra.Forms.Logging
{
    using System;
    using System.Collections.Generic;
    using Microsoft.AppCenter.Analytics;
    using Microsoft.AppCenter.Crashes;
    using Refit;

    /// <summary>
    /// Provides a logging class the abstracts the actual logging provider
    /// </summary>
    public class Logger : ILogger
    {
        /// <summary>
        /// Sets a user property; this logger does not record it
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="value">Property value</param>
        public void SetUserProperty(string name, string value)
        {
        }

        /// <summary>
        /// Logs a message string
        /// </summary>
        /// <param name="message">The message string</param>
        /// <param name="properties">The optional metadata dictionary</param>
        public void Log(string message, Dictionary<string, string> properties = null)
        {
            Analytics.TrackEvent($"Message: {message}", properties);
        }

        /// <summary>
        /// Logs a message as an error
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="properties">The optional metadata dictionary</param>
        public void LogError(string message, Dictionary<string, string> properties = null)
        {
            Analytics.TrackEvent($"Error: {message}", properties);
        }

        /// <summary>
        /// Log an exception as an error
        /// </summary>
        /// <param name="e">The exception</param>
        /// <param name="properties">The optional metadata dictionary</param>
        public void LogException(Exception e, Dictionary<string, string> properties = null)
        {
            if (e is ApiException refitException)
            {
                if (properties == null)
                {
                    properties = new Dictionary<string, string>();
                }

                properties.Add("Content", refitException.Content);
                Crashes.TrackError(refitException, properties);
                return;
            }

            Crashes.TrackError(e, properties);
        }
    }
}
