// STAND-IN: the execution side of the in-memory stand-in engine (see StandInEngine.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;

namespace BelveNex.Communications.Server.StandIn
{
    public partial class StandInEngine : IBPAExecutionServer
    {
        #region Sessions

        public OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request, ref BPAExecutionServerSession theSession)
        {
            return new OpenSessionResponseMessage
            {
                ResponseResult = true,
                AuthenticationResultCode = AuthenticationResult.AuthenticationOK,
                AgentProperties = new AgentPropertiesConstruct()
            };
        }

        /// <summary>
        /// The agent is known by the host name its session records; an unknown host is registered
        /// as a new agent.
        /// </summary>
        public AuthenticateResponseMessage AuthenticateRequest(AuthenticateRequestMessage Request, BPAExecutionServerSession theSession)
        {
            AgentConstruct theAgent;
            lock (m_Lock)
            {
                theAgent = All<AgentConstruct>().FirstOrDefault(a => string.Equals(a.MachineNameWhenLastConnected, theSession.ClientHostname, StringComparison.OrdinalIgnoreCase));
                if (theAgent == null)
                {
                    theAgent = new AgentConstruct { Name = theSession.ClientHostname, MachineNameWhenLastConnected = theSession.ClientHostname, ParentID = TaskAgentsRootID };
                    Store(theAgent);
                }
                theAgent.IDWhenLastConnected = theSession.ClientIP;
                theAgent.VersionWhenLastConnected = theSession.ClientVersion;
            }

            theSession.Agent = theAgent;
            theSession.Authenticated = true;

            return new AuthenticateResponseMessage
            {
                ResponseResult = true,
                AuthenticationResultCode = AuthenticationResult.AuthenticationOK,
                AgentID = theAgent.ID,
                AgentProperties = new AgentPropertiesConstruct { AgentID = theAgent.ID }
            };
        }

        public void CloseSessionRequest(BPAExecutionServerSession theSession)
        {
            if (theSession.Agent == null)
                return;

            lock (m_Lock)
            {
                m_Metrics.Remove(theSession.Agent.ID);
            }
        }

        #endregion

        #region Triggers

        public GetTriggersForAgentResponseMessage GetTriggersForAgentRequest(GetTriggersForAgentRequestMessage Request, BPAExecutionServerSession theSession)
        {
            var theResponse = new GetTriggersForAgentResponseMessage { Triggers = new List<TriggerConstruct>() };
            if (theSession.Agent == null)
                return theResponse;

            theResponse.Triggers = All<TriggerConstruct>().Where(t => t.Enabled && string.Equals(t.AgentID, theSession.Agent.ID, StringComparison.OrdinalIgnoreCase)).ToList();
            theResponse.ResponseResult = true;
            return theResponse;
        }

        public NotifyOfTriggerFiringResponseMessage NotifyOfTriggerFiringRequest(NotifyOfTriggerFiringRequestMessage Request, BPAExecutionServerSession theSession)
        {
            var theTrigger = Find<TriggerConstruct>(Request.TriggerID);
            if (theTrigger != null)
                Record(theTrigger.ID, null, "Trigger fired");

            return new NotifyOfTriggerFiringResponseMessage { TriggerID = Request.TriggerID, ResponseResult = theTrigger != null };
        }

        public void UpdateTriggerOnAgentResponse(UpdateTriggerOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            Record(Response.TriggerID, null, Response.ResponseResult ? "Trigger updated on agent" : "Trigger update refused by agent");
        }

        #endregion

        #region Agent

        public void UpdateAgentPropertiesOnAgentResponse(UpdateAgentPropertiesOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            Record(theSession.Agent?.ID, null, Response.ResponseResult ? "Agent properties updated" : "Agent properties update refused");
        }

        public void RenameAgentResponse(RenameAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            if (Response.ResponseResult && theSession.Agent != null && !string.IsNullOrEmpty(Response.NewName))
                theSession.Agent.Name = Response.NewName;
        }

        public void UpgradeAgentResponse(UpgradeAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            if (Response.ResponseResult && theSession.Agent != null && !string.IsNullOrEmpty(Response.Version))
                theSession.Agent.VersionWhenLastConnected = Response.Version;
        }

        public NotifyOfMetricsReportedResponseMessage NotifyOfMetricsReportedRequest(NotifyOfMetricsReportedRequestMessage Request, BPAExecutionServerSession theSession)
        {
            if (theSession.Agent == null || Request.Metrics == null)
                return new NotifyOfMetricsReportedResponseMessage();

            Request.Metrics.AgentID = theSession.Agent.ID;
            Request.Metrics.ReportedOn = DateTime.UtcNow;
            theSession.LatestMetrics = Request.Metrics;
            lock (m_Lock)
            {
                m_Metrics[theSession.Agent.ID] = Request.Metrics;
            }
            return new NotifyOfMetricsReportedResponseMessage { ResponseResult = true };
        }

        #endregion

        #region Instances

        public void RunTaskOnAgentResponse(RunTaskOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            SetInstanceStatus(Response.InstanceID, Response.ResponseResult ? Status.Running : Status.Failed);
        }

        public void StopTaskOnAgentResponse(StopTaskOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            if (Response.ResponseResult) SetInstanceStatus(Response.InstanceID, Status.Stopped);
        }

        public void PauseTaskOnAgentResponse(PauseTaskOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            if (Response.ResponseResult) SetInstanceStatus(Response.InstanceID, Status.Paused);
        }

        public void ResumeTaskOnAgentResponse(ResumeTaskOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            if (Response.ResponseResult) SetInstanceStatus(Response.InstanceID, Status.Running);
        }

        public void RunProcessOnAgentResponse(RunProcessOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            SetInstanceStatus(Response.InstanceID, Response.ResponseResult ? Status.Running : Status.Failed);
        }

        public void StopProcessOnAgentResponse(StopProcessOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            if (Response.ResponseResult) SetInstanceStatus(Response.InstanceID, Status.Stopped);
        }

        public void PauseProcessOnAgentResponse(PauseProcessOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            if (Response.ResponseResult) SetInstanceStatus(Response.InstanceID, Status.Paused);
        }

        public void ResumeProcessOnAgentResponse(ResumeProcessOnAgentResponseMessage Response, BPAExecutionServerSession theSession)
        {
            if (Response.ResponseResult) SetInstanceStatus(Response.InstanceID, Status.Running);
        }

        public NotifyOfTaskRunCompletedResponseMessage NotifyOfTaskRunCompletedRequest(NotifyOfTaskRunCompletedRequestMessage Request, BPAExecutionServerSession theSession)
        {
            bool found = CompleteInstance(Request.InstanceID, Request.ResultCode, Request.ResultText);
            return new NotifyOfTaskRunCompletedResponseMessage { InstanceID = Request.InstanceID, ResponseResult = found };
        }

        public NotifyOfProcessRunCompletedResponseMessage NotifyOfProcessRunCompletedRequest(NotifyOfProcessRunCompletedRequestMessage Request, BPAExecutionServerSession theSession)
        {
            bool found = CompleteInstance(Request.InstanceID, Request.ResultCode, Request.ResultText);
            return new NotifyOfProcessRunCompletedResponseMessage { InstanceID = Request.InstanceID, ResponseResult = found };
        }

        public UpdateInstanceStatusResponseMessage UpdateInstanceStatusRequest(UpdateInstanceStatusRequestMessage Request, BPAExecutionServerSession theSession)
        {
            bool found = SetInstanceStatus(Request.InstanceID, (Status)Request.Status);
            return new UpdateInstanceStatusResponseMessage { InstanceID = Request.InstanceID, ResponseResult = found };
        }

        public NotifyOfStepLoggingEventResponseMessage NotifyOfStepLoggingEventRequest(NotifyOfStepLoggingEventRequestMessage Request, BPAExecutionServerSession theSession)
        {
            var theInstance = FindInstance(Request.InstanceID);
            if (theInstance != null)
                Record(theInstance.ConstructID, theInstance.ID, string.Format("Step {0}: {1}", Request.StepNumber, Request.Text));

            return new NotifyOfStepLoggingEventResponseMessage { ResponseResult = theInstance != null };
        }

        /// <summary>
        /// Sets the run state of an instance; false when the engine holds no such instance. It
        /// starts when it first runs and ends with the result code given, or the one of its state.
        /// </summary>
        private bool SetInstanceStatus(string InstanceID, Status theStatus, int? ResultCode = null)
        {
            var theInstance = FindInstance(InstanceID);
            if (theInstance == null)
                return false;

            lock (m_Lock)
            {
                theInstance.Status = (int)theStatus;
                switch (theStatus)
                {
                    case Status.Completed: theInstance.CompletionState = CompletionState.Complete; break;
                    case Status.Failed: theInstance.CompletionState = CompletionState.Failed; break;
                    case Status.Stopped: theInstance.CompletionState = CompletionState.Stopped; break;
                    default: theInstance.CompletionState = CompletionState.Running; break;
                }
                bool starts = theStatus == Status.Running && theInstance.StartedOn <= InfoManager.GetMinDateTime();
                if (starts)
                    theInstance.StartedOn = DateTime.UtcNow;
                if (theInstance.CompletionState != CompletionState.Running)
                {
                    theInstance.EndedOn = DateTime.UtcNow;
                    theInstance.ResultCode = ResultCode ?? (int)ResultCodeOf(theInstance.CompletionState);
                }
                if (starts || theInstance.CompletionState != CompletionState.Running)
                    ShowRunState(theInstance);
            }
            return true;
        }

        private static ResultCodeType ResultCodeOf(CompletionState theState)
        {
            return theState == CompletionState.Complete ? ResultCodeType.Completed : theState == CompletionState.Stopped ? ResultCodeType.Terminated : ResultCodeType.Failed;
        }

        /// <summary>
        /// Shows the run state of an instance that starts or ends on the construct it runs. Called under the lock.
        /// </summary>
        private void ShowRunState(InstanceConstruct theInstance)
        {
            AutomationConstruct theConstruct;
            if (theInstance.ConstructID == null || !m_Constructs.TryGetValue(theInstance.ConstructID, out theConstruct))
                return;
            theConstruct.StartedOn = theInstance.StartedOn;
            theConstruct.EndedOn = theInstance.EndedOn;
            theConstruct.ResultCode = theInstance.ResultCode;
            theConstruct.CompletionState = theInstance.CompletionState;
        }

        private bool CompleteInstance(string InstanceID, int ResultCode, string ResultText)
        {
            Status theStatus = ResultCode == (int)ResultCodeType.Completed ? Status.Completed
                : ResultCode == (int)ResultCodeType.Terminated ? Status.Stopped : Status.Failed;
            if (!SetInstanceStatus(InstanceID, theStatus, ResultCode))
                return false;

            var theInstance = FindInstance(InstanceID);
            lock (m_Lock)
            {
                theInstance.ResultText = ResultText ?? string.Empty;
            }
            Record(theInstance.ConstructID, theInstance.ID, "Run ended: " + theStatus, theStatus == Status.Failed);
            return true;
        }

        #endregion

        #region Message queue

        public QueryAgentMessageQueueResponseMessage QueryAgentMessageQueueRequest(QueryAgentMessageQueueRequestMessage Request, BPAExecutionServerSession theSession)
        {
            return new QueryAgentMessageQueueResponseMessage { Messages = TakeQueue(theSession), ResponseResult = true };
        }

        public QueryAgentMessagesResponseMessage QueryAgentMessagesRequest(QueryAgentMessageQueueRequestMessage Request, BPAExecutionServerSession theSession)
        {
            return new QueryAgentMessagesResponseMessage { Messages = TakeQueue(theSession), ResponseResult = true };
        }

        /// <summary>
        /// Hands out the queued messages oldest first and empties the queue.
        /// </summary>
        private static List<MessageBase> TakeQueue(BPAExecutionServerSession theSession)
        {
            lock (theSession.AgentMessageQueue)
            {
                var theMessages = theSession.AgentMessageQueue.Where(m => m != null).ToList();
                theSession.AgentMessageQueue.Clear();
                return theMessages;
            }
        }

        #endregion
    }
}
