using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;

namespace BelveNex.Messages.WCF
{
    #region Session

    /// <summary>
    /// Opens an agent session; the reply carries the session ID in ConnectionID.
    /// </summary>
    [DataContract]
    public class OpenSessionRequestMessage : MessageBase
    {
        [DataMember] public ClientType ClientType { get; set; }
        [DataMember] public bool Isx64 { get; set; }
        [DataMember] public string ClientVersion { get; set; }
        /// <summary>The management user's name; agents leave it empty.</summary>
        [DataMember] public string UserName { get; set; }
        /// <summary>The management user's password as the client encrypted it; the management server decrypts it on arrival.</summary>
        [DataMember] public string Password { get; set; }
    }

    /// <summary>
    /// Reply to a session open.
    /// </summary>
    [DataContract]
    public class OpenSessionResponseMessage : ResponseMessageBase
    {
        [DataMember] public AuthenticationResult AuthenticationResultCode { get; set; }
        [DataMember] public AgentPropertiesConstruct AgentProperties { get; set; }
    }

    /// <summary>
    /// Asks the server to authenticate the agent of the session.
    /// </summary>
    [DataContract]
    public class AuthenticateRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to an authentication.
    /// </summary>
    [DataContract]
    public class AuthenticateResponseMessage : ResponseMessageBase
    {
        [DataMember] public AuthenticationResult AuthenticationResultCode { get; set; }
        [DataMember] public string AgentID { get; set; }
        [DataMember] public AgentPropertiesConstruct AgentProperties { get; set; }
    }

    /// <summary>
    /// Closes the session named in SessionID.
    /// </summary>
    [DataContract]
    public class CloseSessionRequestMessage : MessageBase
    {
        [DataMember] public string SessionID { get; set; }
    }

    /// <summary>
    /// Reply to a session close.
    /// </summary>
    [DataContract]
    public class CloseSessionResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Tells the server the client is alive.
    /// </summary>
    [DataContract]
    public class HeartbeatRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a heartbeat.
    /// </summary>
    [DataContract]
    public class HeartbeatResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Triggers

    /// <summary>
    /// Asks for the triggers the agent watches.
    /// </summary>
    [DataContract]
    public class GetTriggersForAgentRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The triggers the agent watches.
    /// </summary>
    [DataContract]
    public class GetTriggersForAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<TriggerConstruct> Triggers { get; set; }
    }

    /// <summary>
    /// Reports that a trigger fired.
    /// </summary>
    [DataContract]
    public class NotifyOfTriggerFiringRequestMessage : MessageBase
    {
        [DataMember] public string TriggerID { get; set; }
        [DataMember] public DateTime FiredOn { get; set; }
    }

    /// <summary>
    /// Reply to a trigger firing.
    /// </summary>
    [DataContract]
    public class NotifyOfTriggerFiringResponseMessage : ResponseMessageBase
    {
        [DataMember] public string TriggerID { get; set; }
    }

    /// <summary>
    /// Hands the agent a new or changed trigger.
    /// </summary>
    [DataContract]
    public class UpdateTriggerOnAgentRequestMessage : MessageBase
    {
        [DataMember] public TriggerConstruct Trigger { get; set; }
    }

    /// <summary>
    /// The agent's answer to a trigger update.
    /// </summary>
    [DataContract]
    public class UpdateTriggerOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string TriggerID { get; set; }
    }

    #endregion

    #region Agent

    /// <summary>
    /// Hands the agent its changed properties.
    /// </summary>
    [DataContract]
    public class UpdateAgentPropertiesOnAgentRequestMessage : MessageBase
    {
        [DataMember] public AgentPropertiesConstruct AgentProperties { get; set; }
    }

    /// <summary>
    /// The agent's answer to a properties update.
    /// </summary>
    [DataContract]
    public class UpdateAgentPropertiesOnAgentResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Tells the agent its new name.
    /// </summary>
    [DataContract]
    public class RenameAgentRequestMessage : MessageBase
    {
        [DataMember] public string NewName { get; set; }
    }

    /// <summary>
    /// The agent's answer to a rename.
    /// </summary>
    [DataContract]
    public class RenameAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string NewName { get; set; }
    }

    /// <summary>
    /// Tells the agent to upgrade to a version.
    /// </summary>
    [DataContract]
    public class UpgradeAgentRequestMessage : MessageBase
    {
        [DataMember] public string Version { get; set; }
    }

    /// <summary>
    /// The agent's answer to an upgrade.
    /// </summary>
    [DataContract]
    public class UpgradeAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string Version { get; set; }
    }

    /// <summary>
    /// One fragment of a file sent to the agent.
    /// </summary>
    [DataContract]
    public class SendFileFragmentRequestMessage : MessageBase
    {
        [DataMember] public string FileName { get; set; }
        [DataMember] public int FragmentIndex { get; set; }
        [DataMember] public bool LastFragment { get; set; }
        [DataMember] public byte[] Data { get; set; }
    }

    /// <summary>
    /// The agent's receipt of a file fragment.
    /// </summary>
    [DataContract]
    public class SendFileFragmentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string FileName { get; set; }
        [DataMember] public int FragmentIndex { get; set; }
    }

    /// <summary>
    /// Tells the agent that the server's licence changed.
    /// </summary>
    [DataContract]
    public class NotifyOfLicenseChangedRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The agent's answer to a licence change.
    /// </summary>
    [DataContract]
    public class NotifyOfLicenseChangedResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Asks for the messages queued for the agent.
    /// </summary>
    [DataContract]
    public class QueryAgentMessageQueueRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The messages queued for the agent, oldest first.
    /// </summary>
    [DataContract]
    public class QueryAgentMessageQueueResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<MessageBase> Messages { get; set; }
    }

    /// <summary>
    /// The messages queued for the agent, oldest first.
    /// </summary>
    [DataContract]
    public class QueryAgentMessagesResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<MessageBase> Messages { get; set; }
    }

    #endregion

    #region Tasks

    /// <summary>
    /// Tells the agent to run a task as an instance.
    /// </summary>
    [DataContract]
    public class RunTaskOnAgentRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
        [DataMember] public string TaskID { get; set; }
        [DataMember] public AgentPropertiesConstruct AgentProperties { get; set; }
        [DataMember] public Dictionary<string, string> Variables { get; set; }
    }

    /// <summary>
    /// The agent's answer to a task run.
    /// </summary>
    [DataContract]
    public class RunTaskOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Tells the agent to stop a task instance.
    /// </summary>
    [DataContract]
    public class StopTaskOnAgentRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// The agent's answer to a task stop.
    /// </summary>
    [DataContract]
    public class StopTaskOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Tells the agent to pause a task instance.
    /// </summary>
    [DataContract]
    public class PauseTaskOnAgentRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// The agent's answer to a task pause.
    /// </summary>
    [DataContract]
    public class PauseTaskOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Tells the agent to resume a task instance.
    /// </summary>
    [DataContract]
    public class ResumeTaskOnAgentRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// The agent's answer to a task resume.
    /// </summary>
    [DataContract]
    public class ResumeTaskOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Reports that a task instance ended.
    /// </summary>
    [DataContract]
    public class NotifyOfTaskRunCompletedRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
        [DataMember] public int ResultCode { get; set; }
        [DataMember] public string ResultText { get; set; }
    }

    /// <summary>
    /// Reply to a task run report.
    /// </summary>
    [DataContract]
    public class NotifyOfTaskRunCompletedResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    #endregion

    #region Processes

    /// <summary>
    /// Tells the agent to run a process as an instance.
    /// </summary>
    [DataContract]
    public class RunProcessOnAgentRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
        [DataMember] public string ProcessID { get; set; }
    }

    /// <summary>
    /// The agent's answer to a process run.
    /// </summary>
    [DataContract]
    public class RunProcessOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Tells the agent to stop a process instance.
    /// </summary>
    [DataContract]
    public class StopProcessOnAgentRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// The agent's answer to a process stop.
    /// </summary>
    [DataContract]
    public class StopProcessOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Tells the agent to pause a process instance.
    /// </summary>
    [DataContract]
    public class PauseProcessOnAgentRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// The agent's answer to a process pause.
    /// </summary>
    [DataContract]
    public class PauseProcessOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Tells the agent to resume a process instance.
    /// </summary>
    [DataContract]
    public class ResumeProcessOnAgentRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// The agent's answer to a process resume.
    /// </summary>
    [DataContract]
    public class ResumeProcessOnAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Reports that a process instance ended.
    /// </summary>
    [DataContract]
    public class NotifyOfProcessRunCompletedRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
        [DataMember] public int ResultCode { get; set; }
        [DataMember] public string ResultText { get; set; }
    }

    /// <summary>
    /// Reply to a process run report.
    /// </summary>
    [DataContract]
    public class NotifyOfProcessRunCompletedResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    #endregion

    #region Instances, logging and metrics

    /// <summary>
    /// Reports an instance's new status.
    /// </summary>
    [DataContract]
    public class UpdateInstanceStatusRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
        [DataMember] public int Status { get; set; }
    }

    /// <summary>
    /// Reply to a status report.
    /// </summary>
    [DataContract]
    public class UpdateInstanceStatusResponseMessage : ResponseMessageBase
    {
        [DataMember] public string InstanceID { get; set; }
    }

    /// <summary>
    /// Reports one logged step of an instance.
    /// </summary>
    [DataContract]
    public class NotifyOfStepLoggingEventRequestMessage : MessageBase
    {
        [DataMember] public string InstanceID { get; set; }
        [DataMember] public int StepNumber { get; set; }
        [DataMember] public string Text { get; set; }
        [DataMember] public DateTime LoggedOn { get; set; }
    }

    /// <summary>
    /// Reply to a step logging report.
    /// </summary>
    [DataContract]
    public class NotifyOfStepLoggingEventResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Reports the agent's load figures.
    /// </summary>
    [DataContract]
    public class NotifyOfMetricsReportedRequestMessage : MessageBase
    {
        [DataMember] public AgentMetrics Metrics { get; set; }
    }

    /// <summary>
    /// Reply to a metrics report.
    /// </summary>
    [DataContract]
    public class NotifyOfMetricsReportedResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Asks the agent for its load figures.
    /// </summary>
    [DataContract]
    public class QueryAgentMetricsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The agent's load figures.
    /// </summary>
    [DataContract]
    public class QueryAgentMetricsResponseMessage : ResponseMessageBase
    {
        [DataMember] public AgentMetrics Metrics { get; set; }
    }

    #endregion

}
