using System;
using System.IO;
using System.Reflection;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// Facts about the running program and the date conventions of the constructs.
    /// </summary>
    public static class InfoManager
    {
        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string GetExePath()
        {
            Assembly theAssembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return Path.GetDirectoryName(theAssembly.Location);
        }

        /// <summary>
        /// The date that stands for "never": a construct that has not started has this StartedOn.
        /// </summary>
        public static DateTime GetMinDateTime()
        {
            return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
        }

        /// <summary>
        /// The same moment in UTC; a time of unknown kind is taken as UTC already.
        /// </summary>
        public static DateTime NormalizeDateTimeToUTC(DateTime theDateTime)
        {
            if (theDateTime.Kind == DateTimeKind.Local)
                return theDateTime.ToUniversalTime();
            return DateTime.SpecifyKind(theDateTime, DateTimeKind.Utc);
        }
    }
}
