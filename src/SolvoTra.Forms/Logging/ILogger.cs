/*
 * Declares logging for plain messages, errors and exceptions, each with an optional string
 * property dictionary, plus setting per-user properties.
 */
using System;
using System.Collections.Generic;

namespace SolvoTra.Forms.Logging
{
    public interface ILogger
    {
        void Log(string message, Dictionary<string, string> properties = null);
        void LogError(string message, Dictionary<string, string> properties = null);
        void LogException(Exception e, Dictionary<string, string> properties = null);
        void SetUserProperty(string name, string value);
    }
}
