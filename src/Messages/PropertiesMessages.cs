using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;

// Properties of the server, of workflows, tasks and agents, and of workflow items.
namespace BelveNex.Messages.WCF
{
    #region Server

    /// <summary>
    /// Reads or changes the server properties. DefaultHolidays may travel deflated (see BPAManagementServerWCFServer).
    /// </summary>
    [DataContract]
    public class ModifyServerPropertiesRequestMessage : MessageBase
    {
        [DataMember] public ServerPropertiesConstruct ServerProperties { get; set; }
    }

    /// <summary>
    /// Reply to a server properties request; carries the server properties.
    /// </summary>
    [DataContract]
    public class ModifyServerPropertiesResponseMessage : ResponseMessageBase
    {
        [DataMember] public ServerPropertiesConstruct ServerProperties { get; set; }
    }

    #endregion

    #region Workflows, tasks and agents

    /// <summary>
    /// Reads or changes the properties of a workflow.
    /// </summary>
    [DataContract]
    public class ModifyWorkflowPropertiesRequestMessage : MessageBase
    {
        /// <summary>What to do with the properties.</summary>
        [DataMember] public ActionType Action { get; set; }
        /// <summary>The workflow whose properties are read.</summary>
        [DataMember] public string WorkflowID { get; set; }
        [DataMember] public WorkflowPropertiesConstruct WorkflowProperties { get; set; }
    }

    /// <summary>
    /// Reply to a workflow properties request; carries the properties.
    /// </summary>
    [DataContract]
    public class ModifyWorkflowPropertiesResponseMessage : ResponseMessageBase
    {
        [DataMember] public WorkflowPropertiesConstruct WorkflowProperties { get; set; }
    }

    /// <summary>
    /// Reads or changes the properties of a task.
    /// </summary>
    [DataContract]
    public class ModifyTaskPropertiesRequestMessage : MessageBase
    {
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public string TaskID { get; set; }
        [DataMember] public TaskPropertiesConstruct TaskProperties { get; set; }
    }

    /// <summary>
    /// Reply to a task properties request.
    /// </summary>
    [DataContract]
    public class ModifyTaskPropertiesResponseMessage : ResponseMessageBase
    {
        [DataMember] public TaskPropertiesConstruct TaskProperties { get; set; }
    }

    /// <summary>
    /// Reads or changes the properties of an agent.
    /// </summary>
    [DataContract]
    public class ModifyAgentPropertiesRequestMessage : MessageBase
    {
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public string AgentID { get; set; }
        [DataMember] public AgentPropertiesConstruct AgentProperties { get; set; }
    }

    /// <summary>
    /// Reply to an agent properties request; carries the properties.
    /// </summary>
    [DataContract]
    public class ModifyAgentPropertiesResponseMessage : ResponseMessageBase
    {
        [DataMember] public AgentPropertiesConstruct AgentProperties { get; set; }
    }

    #endregion

    #region Workflow items

    /// <summary>
    /// Reads or changes the properties of an item of a workflow.
    /// </summary>
    [DataContract]
    public class ModifyWorkflowItemPropertiesRequestMessage : MessageBase
    {
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public string WorkflowID { get; set; }
        /// <summary>The item of the workflow whose properties are read or changed.</summary>
        [DataMember] public string WorkflowItemID { get; set; }
        [DataMember] public WorkflowPropertiesConstruct WorkflowProperties { get; set; }
    }

    /// <summary>
    /// Reply to a workflow item properties request.
    /// </summary>
    [DataContract]
    public class ModifyWorkflowItemPropertiesResponseMessage : ResponseMessageBase
    {
        [DataMember] public WorkflowPropertiesConstruct WorkflowProperties { get; set; }
    }

    #endregion
}
