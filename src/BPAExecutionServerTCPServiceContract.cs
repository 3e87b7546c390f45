/*
 * Declares the duplex WCF contract for the TCP endpoint. Clients call the one-way operations of
 * IBPAExecutionServerTCPServiceContract, and the server calls back into that same client through
 * IBPAExecutionServerTCPCallbackContract. Most message names come in request/response pairs split
 * across the two interfaces. A request the server pushes through the callback, such as
 * RunTaskOnAgentRequestMessage, is answered by the client through the service method that takes
 * the matching response type. Requests the client starts are answered through callback methods.
 * Because nearly every operation is one-way, a reply never comes back on the call that caused it;
 * it arrives as a separate call going the other way.
 */
using System.ServiceModel;
using BelveNex.Messages.WCF;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// The server invokes these operations on the channel of the client that connected, so a client
    /// on this endpoint must host an implementation of every member.
    /// </summary>
    public interface IBPAExecutionServerTCPCallbackContract
    {
        #region Asynchronous Methods (Server To Client)

        /// <summary>
        /// One-way: the server sends the message and goes on without waiting for the client to
        /// handle it, so an exception thrown in the client's handler is not reported back to the
        /// server through this call.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OpenSessionResponseAsync(OpenSessionResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void AuthenticateResponseAsync(AuthenticateResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void CloseSessionResponseAsync(CloseSessionResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void GetTriggersForAgentResponseAsync(GetTriggersForAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void NotifyOfTriggerFiringResponseAsync(NotifyOfTriggerFiringResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void UpdateTriggerOnAgentRequestAsync(UpdateTriggerOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void UpdateAgentPropertiesOnAgentRequestAsync(UpdateAgentPropertiesOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void RunTaskOnAgentRequestAsync(RunTaskOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void StopTaskOnAgentRequestAsync(StopTaskOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void NotifyOfTaskRunCompletedResponseAsync(NotifyOfTaskRunCompletedResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void PauseTaskOnAgentRequestAsync(PauseTaskOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void ResumeTaskOnAgentRequestAsync(ResumeTaskOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void RunProcessOnAgentRequestAsync(RunProcessOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void StopProcessOnAgentRequestAsync(StopProcessOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void NotifyOfProcessRunCompletedResponseAsync(NotifyOfProcessRunCompletedResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void PauseProcessOnAgentRequestAsync(PauseProcessOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void ResumeProcessOnAgentRequestAsync(ResumeProcessOnAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void NotifyOfStepLoggingEventResponseAsync(NotifyOfStepLoggingEventResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void NotifyOfMetricsReportedResponseAsync(NotifyOfMetricsReportedResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void QueryAgentMetricsRequestAsync(QueryAgentMetricsRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void UpdateInstanceStatusResponseAsync(UpdateInstanceStatusResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void QueryAgentMessageQueueResponseAsync(QueryAgentMessageQueueResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void HeartbeatResponseAsync(HeartbeatResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        void RenameAgentRequestAsync(RenameAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void SendFileFragmentRequestAsync(SendFileFragmentRequestMessage Request);

        /// <summary>
        /// This is the only two-way operation in the callback contract and the only one that
        /// carries a SessionID. The server blocks until the client returns a
        /// SendFileFragmentResponseMessage. By contrast, the one-way SendFileFragmentRequestAsync
        /// above gets its answer later through SendFileFragmentResponseAsync.
        /// </summary>
        [OperationContract]
        SendFileFragmentResponseMessage SendFileFragmentRequest(SendFileFragmentRequestMessage Request, string SessionID);

        /// <summary>
        /// This is one-way like its neighbours even without the Async suffix; its answer comes back
        /// through UpgradeAgentResponseAsync on the service contract.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpgradeAgentRequest(UpgradeAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void NotifyOfLicenseChangedRequestAsync(NotifyOfLicenseChangedRequestMessage Request);

        #endregion
    }

    /// <summary>
    /// CallbackContract ties this service to IBPAExecutionServerTCPCallbackContract, so the
    /// endpoint hosting it needs a binding that supports duplex communication, such as
    /// NetTcpBinding; a plain request/response HTTP binding cannot carry the callbacks.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IBPAExecutionServerTCPCallbackContract))]
    public interface IBPAExecutionServerTCPServiceContract : IBPAExecutionServerHTTPServiceContract
    {
        #region Asynchronous Methods (Client To Server)

        /// <summary>
        /// This call and CloseSessionRequestAsync are the only operations here without a separate
        /// SessionID argument; every other client-to-server call passes one alongside its message.
        /// The result of opening reaches the client through the OpenSessionResponseAsync callback.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void OpenSessionRequestAsync(OpenSessionRequestMessage Request);

        /// <summary>
        /// Even authentication takes a SessionID, so the caller must already hold a session
        /// identifier before it can authenticate.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AuthenticateRequestAsync(AuthenticateRequestMessage Request, string SessionID);

        [OperationContract(IsOneWay = true)]
        void CloseSessionRequestAsync(CloseSessionRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        void GetTriggersForAgentRequestAsync(GetTriggersForAgentRequestMessage Request, string SessionID);

        [OperationContract(IsOneWay = true)]
        void NotifyOfTriggerFiringRequestAsync(NotifyOfTriggerFiringRequestMessage Request, string SessionID);

        /// <summary>
        /// This answers the UpdateTriggerOnAgentRequestAsync that the server sent through the
        /// callback, so here the client is the side sending a response message.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateTriggerOnAgentResponseAsync(UpdateTriggerOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void UpdateAgentPropertiesOnAgentResponseAsync(UpdateAgentPropertiesOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void RunTaskOnAgentResponseAsync(RunTaskOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void StopTaskOnAgentResponseAsync(StopTaskOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void NotifyOfTaskRunCompletedRequestAsync(NotifyOfTaskRunCompletedRequestMessage Request, string SessionID);

        [OperationContract(IsOneWay = true)]
        void PauseTaskOnAgentResponseAsync(PauseTaskOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void ResumeTaskOnAgentResponseAsync(ResumeTaskOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void StopProcessOnAgentResponseAsync(StopProcessOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void NotifyOfProcessRunCompletedRequestAsync(NotifyOfProcessRunCompletedRequestMessage Request, string SessionID);

        [OperationContract(IsOneWay = true)]
        void PauseProcessOnAgentResponseAsync(PauseProcessOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void ResumeProcessOnAgentResponseAsync(ResumeProcessOnAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void NotifyOfStepLoggingEventRequestAsync(NotifyOfStepLoggingEventRequestMessage Request, string SessionID);

        [OperationContract(IsOneWay = true)]
        void NotifyOfMetricsReportedRequestAsync(NotifyOfMetricsReportedRequestMessage Request, string SessionID);

        [OperationContract(IsOneWay = true)]
        void QueryAgentMetricsResponseAsync(QueryAgentMetricsResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void UpdateInstanceStatusRequestAsync(UpdateInstanceStatusRequestMessage Request, string SessionID);

        [OperationContract(IsOneWay = true)]
        void QueryAgentMessageQueueRequestAsync(QueryAgentMessageQueueRequestMessage Request, string SessionID);

        /// <summary>
        /// HeartbeatRequestAsync returns nothing. The server's answer comes back only through the
        /// HeartbeatResponseAsync callback, so liveness has to be judged by whether that callback
        /// arrives.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void HeartbeatRequestAsync(HeartbeatRequestMessage Request, string SessionID);

        [OperationContract(IsOneWay = true)]
        void RenameAgentResponseAsync(RenameAgentResponseMessage Response, string SessionID);

        /// <summary>
        /// This answers the one-way SendFileFragmentRequestAsync callback. The two-way
        /// SendFileFragmentRequest callback returns its response directly and needs no call here.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendFileFragmentResponseAsync(SendFileFragmentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void UpgradeAgentResponseAsync(UpgradeAgentResponseMessage Response, string SessionID);

        [OperationContract(IsOneWay = true)]
        void NotifyOfLicenseChangedResponseAsync(NotifyOfLicenseChangedResponseMessage Response, string SessionID);

        #endregion
    }
}
