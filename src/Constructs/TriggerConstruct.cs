using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    /// <summary>
    /// A condition that an agent watches for and reports when it fires.
    /// </summary>
    [DataContract]
    public class TriggerConstruct : AutomationConstruct
    {
        #region Public Properties

        /// <summary>The agent that watches the trigger.</summary>
        [DataMember] public string AgentID { get; set; }

        #endregion

        public TriggerConstruct()
        {
            Type = ConstructType.Trigger;
        }
    }
}
