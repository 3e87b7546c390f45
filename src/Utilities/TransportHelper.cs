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
        /// Fills the null members of the agent properties; with ReplaceAll every member is reset.
        /// </summary>
        public static void SecureAgentPropertiesContruct(AgentPropertiesConstruct Properties, bool ReplaceAll)
        {
            if (Properties == null)
                return;

            if (ReplaceAll || Properties.AgentID == null) Properties.AgentID = string.Empty;
            if (ReplaceAll || Properties.Properties == null) Properties.Properties = new Dictionary<string, string>();
        }
    }
}
