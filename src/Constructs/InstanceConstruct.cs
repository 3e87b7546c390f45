using System;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    /// <summary>
    /// One run of a workflow, task or process on an agent.
    /// </summary>
    [DataContract]
    public class InstanceConstruct : AutomationConstruct
    {
        #region Public Properties

        /// <summary>ID of the workflow, task or process that runs.</summary>
        [DataMember] public string ConstructID { get; set; }
        [DataMember] public ConstructType ConstructType { get; set; }
        [DataMember] public string AgentID { get; set; }
        /// <summary>A <see cref="Status"/>/<see cref="InstanceStatus"/> value.</summary>
        [DataMember] public int Status { get; set; }

        #endregion

        public InstanceConstruct()
        {
            Type = ConstructType.Instance;
        }
    }
}
