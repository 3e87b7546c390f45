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
        /// <summary>Shared by the instances of one run and the runs it started.</summary>
        [DataMember] public string TransactionID { get; set; }
        /// <summary>The instance's own ID, under the name the instance lists use.</summary>
        [DataMember] public string InstanceID { get { return ID; } set { ID = value; } }
        /// <summary>When the instance started, under the name the instance lists sort on.</summary>
        [DataMember] public DateTime StartDateTime { get { return StartedOn; } set { StartedOn = value; } }

        #endregion

        public InstanceConstruct()
        {
            Type = ConstructType.Instance;
            TransactionID = string.Empty;
        }
    }
}
