/*
 * Declares the session-bound operations of the execution server. Request methods take an incoming
 * message and return a response message. Methods named with Response take an agent's reply to a
 * command the server issued and return nothing. Every member except OpenSessionRequest takes a
 * BPAExecutionServerSession by value. OpenSessionRequest alone takes it by ref, so it is the only
 * member that can hand a session object back to its caller. The interface has no ServiceContract
 * attribute, so WCF does not expose it directly as an endpoint.
 */
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using System.Xml.Serialization;
using BelveNex.Utilities;
using System.Security.Cryptography;
using System.ServiceModel;

namespace BelveNex.Communications.Server
{
    public interface IBPAExecutionServer
    {
        /// <summary>
        /// Because the parameter is ref, the implementation can replace the caller's session
        /// reference, for example by assigning a new session where the caller passed null.
        /// </summary>
        OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request, ref BPAExecutionServerSession theSession);
        AuthenticateResponseMessage AuthenticateRequest(AuthenticateRequestMessage Request, BPAExecutionServerSession theSession);
        /// <summary>
        /// Returns nothing and takes no message, unlike CloseSessionRequest in the HTTP contract,
        /// which exchanges request and response messages.
        /// </summary>
        void CloseSessionRequest(BPAExecutionServerSession theSession);
        GetTriggersForAgentResponseMessage GetTriggersForAgentRequest(GetTriggersForAgentRequestMessage Request, BPAExecutionServerSession theSession);
        NotifyOfTriggerFiringResponseMessage NotifyOfTriggerFiringRequest(NotifyOfTriggerFiringRequestMessage Request, BPAExecutionServerSession theSession);
        /// <summary>
        /// This member and the other void Response members receive an agent's result for a server
        /// command; any outcome has to be recorded through the session or elsewhere, since nothing
        /// is returned.
        /// </summary>
        void UpdateTriggerOnAgentResponse(UpdateTriggerOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        void UpdateAgentPropertiesOnAgentResponse(UpdateAgentPropertiesOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        void RunTaskOnAgentResponse(RunTaskOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        void StopTaskOnAgentResponse(StopTaskOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        NotifyOfTaskRunCompletedResponseMessage NotifyOfTaskRunCompletedRequest(NotifyOfTaskRunCompletedRequestMessage Request, BPAExecutionServerSession theSession);
        void PauseTaskOnAgentResponse(PauseTaskOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        void ResumeTaskOnAgentResponse(ResumeTaskOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        void RunProcessOnAgentResponse(RunProcessOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        void StopProcessOnAgentResponse(StopProcessOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        NotifyOfProcessRunCompletedResponseMessage NotifyOfProcessRunCompletedRequest(NotifyOfProcessRunCompletedRequestMessage Request, BPAExecutionServerSession theSession);
        void PauseProcessOnAgentResponse(PauseProcessOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        void ResumeProcessOnAgentResponse(ResumeProcessOnAgentResponseMessage Response, BPAExecutionServerSession theSession);
        UpdateInstanceStatusResponseMessage UpdateInstanceStatusRequest(UpdateInstanceStatusRequestMessage Request, BPAExecutionServerSession theSession);
        QueryAgentMessageQueueResponseMessage QueryAgentMessageQueueRequest(QueryAgentMessageQueueRequestMessage Request, BPAExecutionServerSession theSession);
        /// <summary>
        /// Takes the same request type as QueryAgentMessageQueueRequest but returns a
        /// QueryAgentMessagesResponseMessage instead.
        /// </summary>
        QueryAgentMessagesResponseMessage QueryAgentMessagesRequest(QueryAgentMessageQueueRequestMessage Request, BPAExecutionServerSession theSession);
        void RenameAgentResponse(RenameAgentResponseMessage Response, BPAExecutionServerSession theSession);
        void UpgradeAgentResponse(UpgradeAgentResponseMessage Response, BPAExecutionServerSession theSession);
        NotifyOfStepLoggingEventResponseMessage NotifyOfStepLoggingEventRequest(NotifyOfStepLoggingEventRequestMessage Request, BPAExecutionServerSession theSession);
        /// <summary>
        /// Metrics reported here arrive with the session, so the implementation can link them to
        /// the agent bound to that session.
        /// </summary>
        NotifyOfMetricsReportedResponseMessage NotifyOfMetricsReportedRequest(NotifyOfMetricsReportedRequestMessage Request, BPAExecutionServerSession theSession);
    }
}
