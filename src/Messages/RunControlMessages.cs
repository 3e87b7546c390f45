using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;

// Running, stopping, pausing, resuming and stepping tasks, processes and workflows.
namespace BelveNex.Messages.WCF
{
    #region Run

    /// <summary>
    /// Runs tasks.
    /// </summary>
    [DataContract]
    public class RunTasksRequestMessage : MessageBase
    {
        [DataMember] public List<string> TaskIDs { get; set; }
        [DataMember] public string AgentID { get; set; }
        [DataMember] public string AgentGroupID { get; set; }
        [DataMember] public Dictionary<string, string> Variables { get; set; }
    }

    /// <summary>
    /// Reply to a task run.
    /// </summary>
    [DataContract]
    public class RunTasksResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<string> InstanceIDs { get; set; }
    }

    /// <summary>
    /// Runs processes.
    /// </summary>
    [DataContract]
    public class RunProcessesRequestMessage : MessageBase
    {
        [DataMember] public List<string> ProcessIDs { get; set; }
        [DataMember] public string AgentID { get; set; }
        [DataMember] public string AgentGroupID { get; set; }
    }

    /// <summary>
    /// Reply to a process run.
    /// </summary>
    [DataContract]
    public class RunProcessesResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<string> InstanceIDs { get; set; }
    }

    /// <summary>
    /// Runs a workflow.
    /// </summary>
    [DataContract]
    public class RunWorkflowRequestMessage : MessageBase
    {
        /// <summary>The workflow to run.</summary>
        [DataMember] public string WorkFlowID { get; set; }
        /// <summary>Variable names and values the run starts with.</summary>
        [DataMember] public Dictionary<string, string> Variables { get; set; }
    }

    /// <summary>
    /// Reply to a workflow run; carries the IDs of the instances started.
    /// </summary>
    [DataContract]
    public class RunWorkflowResponseMessage : ResponseMessageBase
    {
        /// <summary>IDs of the instances started.</summary>
        [DataMember] public List<string> InstanceIDs { get; set; }
    }

    #endregion

    #region Stop

    /// <summary>
    /// Stops workflow instances.
    /// </summary>
    [DataContract]
    public class StopWorkflowsRequestMessage : MessageBase
    {
        /// <summary>The instances to stop. Starts empty.</summary>
        [DataMember] public List<string> WorkflowInstanceIDs { get; set; }

        public StopWorkflowsRequestMessage()
        {
            WorkflowInstanceIDs = new List<string>();
        }
    }

    /// <summary>
    /// Reply to a workflow stop.
    /// </summary>
    [DataContract]
    public class StopWorkflowsResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Stops every workflow instance.
    /// </summary>
    [DataContract]
    public class StopAllWorkflowsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a stop of all workflows.
    /// </summary>
    [DataContract]
    public class StopAllWorkflowsResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Stops workflow items.
    /// </summary>
    [DataContract]
    public class StopWorkflowItemsRequestMessage : MessageBase
    {
        [DataMember] public List<string> InstanceIDs { get; set; }
    }

    /// <summary>
    /// Reply to a workflow items stop.
    /// </summary>
    [DataContract]
    public class StopWorkflowItemsResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Pause and resume

    /// <summary>
    /// Pauses a workflow instance.
    /// </summary>
    [DataContract]
    public class PauseWorkflowRequestMessage : MessageBase
    {
        /// <summary>The instance to pause.</summary>
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Reply to a workflow pause.
    /// </summary>
    [DataContract]
    public class PauseWorkflowResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Pauses workflow items.
    /// </summary>
    [DataContract]
    public class PauseWorkflowItemsRequestMessage : MessageBase
    {
        [DataMember] public List<string> InstanceIDs { get; set; }
    }

    /// <summary>
    /// Reply to a workflow items pause.
    /// </summary>
    [DataContract]
    public class PauseWorkflowItemsResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Resumes a paused workflow instance.
    /// </summary>
    [DataContract]
    public class ResumeWorkflowRequestMessage : MessageBase
    {
        /// <summary>The instance to resume.</summary>
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Reply to a workflow resume.
    /// </summary>
    [DataContract]
    public class ResumeWorkflowResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Resumes workflow items.
    /// </summary>
    [DataContract]
    public class ResumeWorkflowItemsRequestMessage : MessageBase
    {
        [DataMember] public List<string> InstanceIDs { get; set; }
    }

    /// <summary>
    /// Reply to a workflow items resume.
    /// </summary>
    [DataContract]
    public class ResumeWorkflowItemsResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Resumes a workflow that failed.
    /// </summary>
    [DataContract]
    public class ResumeFailedWorkflowRequestMessage : MessageBase
    {
        /// <summary>The workflow to resume.</summary>
        [DataMember] public string WorkflowID { get; set; }
    }

    /// <summary>
    /// Reply to a failed workflow resume.
    /// </summary>
    [DataContract]
    public class ResumeFailedWorkflowResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Debugging

    /// <summary>
    /// Steps a workflow item.
    /// </summary>
    [DataContract]
    public class StepWorkflowItemRequestMessage : MessageBase
    {
        /// <summary>The item instance waiting at a breakpoint.</summary>
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Reply to a step.
    /// </summary>
    [DataContract]
    public class StepWorkflowItemResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Sets a breakpoint on a workflow item.
    /// </summary>
    [DataContract]
    public class AddWorkflowBreakpointRequestMessage : MessageBase
    {
        [DataMember] public string WorkflowID { get; set; }
        [DataMember] public string WorkflowItemID { get; set; }
    }

    /// <summary>
    /// Reply to a breakpoint set.
    /// </summary>
    [DataContract]
    public class AddWorkflowBreakpointResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Removes a breakpoint from a workflow item.
    /// </summary>
    [DataContract]
    public class RemoveWorkflowBreakpointRequestMessage : MessageBase
    {
        [DataMember] public string WorkflowID { get; set; }
        [DataMember] public string WorkflowItemID { get; set; }
    }

    /// <summary>
    /// Reply to a breakpoint removal.
    /// </summary>
    [DataContract]
    public class RemoveWorkflowBreakpointResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Running lists

    /// <summary>
    /// Asks for the running workflows.
    /// </summary>
    [DataContract]
    public class GetAllRunningWorkflowsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The running workflows.
    /// </summary>
    [DataContract]
    public class GetAllRunningWorkflowsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<InstanceConstruct> Instances { get; set; }
    }

    /// <summary>
    /// Asks for the running tasks.
    /// </summary>
    [DataContract]
    public class GetAllRunningTasksRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The running tasks.
    /// </summary>
    [DataContract]
    public class GetAllRunningTasksResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<InstanceConstruct> Instances { get; set; }
    }

    /// <summary>
    /// Asks for the running processes.
    /// </summary>
    [DataContract]
    public class GetAllRunningProcessesRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The running processes.
    /// </summary>
    [DataContract]
    public class GetAllRunningProcessesResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<InstanceConstruct> Instances { get; set; }
    }

    #endregion
}
