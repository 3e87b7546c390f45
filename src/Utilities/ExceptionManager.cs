/*
 * Turns a caught exception into one Error entry: its ToString text (type, message and stack trace)
 * goes to StringManager's guarded trace logger under a general or a server source name, and a
 * failure to log never reaches the caller.
 */
using System;
using System.Diagnostics;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// Logs exceptions that are caught and not handed on.
    /// </summary>
    public static class ExceptionManager
    {
        private const string EVENTLOGSOURCE = "Belvenex";
        private const string SERVEREVENTLOGSOURCE = "Belvenex Server";

        public static void HandleException(Exception ex)
        {
            StringManager.GuardedWriteToEventLog(EVENTLOGSOURCE, ex.ToString(), EventLogEntryType.Error);
        }

        public static void HandleServerException(Exception ex)
        {
            StringManager.GuardedWriteToEventLog(SERVEREVENTLOGSOURCE, ex.ToString(), EventLogEntryType.Error);
        }
    }
}
