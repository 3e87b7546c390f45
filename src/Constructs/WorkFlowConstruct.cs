using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    #region Workflows

    /// <summary>
    /// A workflow: triggers and items (tasks, processes, other workflows) joined by links.
    /// The ID maps index the same items, triggers and links by their IDs.
    /// </summary>
    [DataContract]
    public class WorkFlowConstruct : AutomationConstruct
    {
        #region Public Properties

        [DataMember] public List<WorkFlowTriggerConstruct> Triggers { get; set; }
        [DataMember] public List<WorkFlowItemConstruct> Items { get; set; }
        [DataMember] public List<WorkFlowLinkConstruct> Links { get; set; }
        [DataMember] public Dictionary<string, WorkFlowItemConstruct> ItemIDToItem { get; set; }
        [DataMember] public Dictionary<string, List<WorkFlowLinkConstruct>> ItemIDToInboundLinks { get; set; }
        [DataMember] public Dictionary<string, List<WorkFlowLinkConstruct>> ItemIDToOutboundLinks { get; set; }
        [DataMember] public Dictionary<string, WorkFlowTriggerConstruct> TriggerItemIDToTriggerItem { get; set; }
        [DataMember] public Dictionary<string, List<WorkFlowLinkConstruct>> TriggerItemIDToInboundLinks { get; set; }
        [DataMember] public Dictionary<string, List<WorkFlowLinkConstruct>> TriggerItemIDToOutboundLinks { get; set; }
        [DataMember] public Dictionary<string, WorkFlowLinkConstruct> LinkIDToLink { get; set; }
        [DataMember] public string LinkType { get; set; }
        /// <summary>Workflow variables, name to value, as a run request passes them.</summary>
        [DataMember] public Dictionary<string, string> Variables { get; set; }
        [DataMember] public string ZoomFactor { get; set; }

        #endregion

        public WorkFlowConstruct()
        {
            Type = ConstructType.Workflow;
            Triggers = new List<WorkFlowTriggerConstruct>();
            Items = new List<WorkFlowItemConstruct>();
            Links = new List<WorkFlowLinkConstruct>();
            ItemIDToItem = new Dictionary<string, WorkFlowItemConstruct>();
            ItemIDToInboundLinks = new Dictionary<string, List<WorkFlowLinkConstruct>>();
            ItemIDToOutboundLinks = new Dictionary<string, List<WorkFlowLinkConstruct>>();
            TriggerItemIDToTriggerItem = new Dictionary<string, WorkFlowTriggerConstruct>();
            TriggerItemIDToInboundLinks = new Dictionary<string, List<WorkFlowLinkConstruct>>();
            TriggerItemIDToOutboundLinks = new Dictionary<string, List<WorkFlowLinkConstruct>>();
            LinkIDToLink = new Dictionary<string, WorkFlowLinkConstruct>();
            LinkType = ZoomFactor = string.Empty;
            Variables = new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// One item of a workflow: the construct it runs and the agent it runs on.
    /// </summary>
    [DataContract]
    public class WorkFlowItemConstruct
    {
        [DataMember] public string ID { get; set; }
        [DataMember] public string ConstructID { get; set; }
        [DataMember] public string AgentID { get; set; }

        public WorkFlowItemConstruct()
        {
            ID = "{" + Guid.NewGuid().ToString() + "}";
            ConstructID = AgentID = string.Empty;
        }
    }

    /// <summary>
    /// One trigger of a workflow: the trigger (condition) it uses, its kind and the agent that
    /// watches it.
    /// </summary>
    [DataContract]
    public class WorkFlowTriggerConstruct
    {
        [DataMember] public string ID { get; set; }
        [DataMember] public string ConstructID { get; set; }
        [DataMember] public string AgentID { get; set; }
        [DataMember] public TriggerType TriggerType { get; set; }

        public WorkFlowTriggerConstruct()
        {
            ID = "{" + Guid.NewGuid().ToString() + "}";
            ConstructID = AgentID = string.Empty;
        }
    }

    /// <summary>
    /// One link between two items or triggers of a workflow.
    /// </summary>
    [DataContract]
    public class WorkFlowLinkConstruct
    {
        [DataMember] public string ID { get; set; }

        public WorkFlowLinkConstruct()
        {
            ID = "{" + Guid.NewGuid().ToString() + "}";
        }
    }

    /// <summary>
    /// The settings a workflow runs with, kept and changed apart from the workflow itself.
    /// </summary>
    [DataContract]
    public class WorkflowPropertiesConstruct
    {
        [DataMember] public string WorkflowID { get; set; }
        [DataMember] public Dictionary<string, string> Properties { get; set; }

        public WorkflowPropertiesConstruct()
        {
            Properties = new Dictionary<string, string>();
        }
    }

    #endregion
}
