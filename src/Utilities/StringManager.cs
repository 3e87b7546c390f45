using System;
using System.Diagnostics;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// String and logging helpers shared by the services.
    /// </summary>
    public static class StringManager
    {
        #region Logging

        /// <summary>
        /// Writes one entry to the trace log. Logging never throws into its caller.
        /// </summary>
        public static void GuardedWriteToEventLog(string Source, string Message, EventLogEntryType EntryType)
        {
            try
            {
                Trace.WriteLine(string.Format("{0:u} [{1}] {2}: {3}", DateTime.UtcNow, EntryType, Source, Message));
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
