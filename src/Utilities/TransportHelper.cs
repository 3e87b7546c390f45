using System.Collections.Generic;
using BelveNex.Constructs.v11;

namespace BelveNex.Utilities.v11
{
    /// <summary>
    /// Makes constructs safe to send: members that would travel as null get their empty value.
    /// </summary>
    public static class TransportHelper
    {
        /// <summary>
        /// Fills the null members of the agent properties, whichever way they travel (Incoming:
        /// from a client).
        /// </summary>
        public static void SecureAgentPropertiesContruct(AgentPropertiesConstruct Properties, bool Incoming)
        {
            if (Properties == null)
                return;

            if (Properties.AgentID == null) Properties.AgentID = string.Empty;
            if (Properties.Properties == null) Properties.Properties = new Dictionary<string, string>();
        }

        /// <summary>
        /// Fills the null members of the server properties, whichever way they travel (Incoming:
        /// from a client).
        /// </summary>
        public static void SecureServerPropertiesContruct(ServerPropertiesConstruct Properties, bool Incoming)
        {
            if (Properties == null)
                return;

            if (Properties.DefaultHolidays == null) Properties.DefaultHolidays = string.Empty;
        }
    }
}
