/*
 * Defines the WCF service contract that clients call over HTTP. It carries no session object;
 * every operation except OpenSessionRequest and CloseSessionRequest identifies its session by a
 * string ID passed next to the message. Most operations match IBPAExecutionServer by name.
 * RunProcessOnAgentResponseAsync is one-way, and HeartbeatRequest has no counterpart in that
 * interface.
 */
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using System.Xml.Serialization;
using BelveNex.Utilities;
using System.Security.Cryptography;
using System.ServiceModel;

namespace BelveNex.Communications.Server
{
    [ServiceContract]
    public interface IBPAExecutionServerHTTPServiceContract
        {
        [OperationContract]
        OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request);

        [OperationContract]
        AuthenticateResponseMessage AuthenticateRequest(AuthenticateRequestMessage Request, string SessionID);

        /// <summary>
        /// Takes only a request message, so any session identity must come from inside
        /// CloseSessionRequestMessage.
        /// </summary>
        [OperationContract]
        CloseSessionResponseMessage CloseSessionRequest(CloseSessionRequestMessage Request);

        [OperationContract]
        GetTriggersForAgentResponseMessage GetTriggersForAgentRequest(GetTriggersForAgentRequestMessage Request, string SessionID);

        [OperationContract]
        NotifyOfTriggerFiringResponseMessage NotifyOfTriggerFiringRequest(NotifyOfTriggerFiringRequestMessage Request, string SessionID);     

        [OperationContract]
        NotifyOfTaskRunCompletedResponseMessage NotifyOfTaskRunCompletedRequest(NotifyOfTaskRunCompletedRequestMessage Request, string SessionID);
        
        [OperationContract]
        NotifyOfProcessRunCompletedResponseMessage NotifyOfProcessRunCompletedRequest(NotifyOfProcessRunCompletedRequestMessage Request, string SessionID);
        
        /// <summary>
        /// With IsOneWay the client returns once the message is sent. It gets no reply and no fault
        /// from the service, which is why WCF requires a one-way operation to return void.
        /// </summary>
        [OperationContract (IsOneWay=true)]
        void RunProcessOnAgentResponseAsync(RunProcessOnAgentResponseMessage Response, string SessionID);
        
        [OperationContract]
        NotifyOfStepLoggingEventResponseMessage NotifyOfStepLoggingEventRequest(NotifyOfStepLoggingEventRequestMessage Request, string SessionID);        
        
        [OperationContract]
        NotifyOfMetricsReportedResponseMessage NotifyOfMetricsReportedRequest(NotifyOfMetricsReportedRequestMessage Request, string SessionID);
        
        [OperationContract]
        UpdateInstanceStatusResponseMessage UpdateInstanceStatusRequest(UpdateInstanceStatusRequestMessage Request, string SessionID);
        
        [OperationContract]
        QueryAgentMessageQueueResponseMessage QueryAgentMessageQueueRequest(QueryAgentMessageQueueRequestMessage Request, string SessionID);
       
        /// <summary>
        /// Has no counterpart in IBPAExecutionServer.
        /// </summary>
        [OperationContract]
        HeartbeatResponseMessage HeartbeatRequest(HeartbeatRequestMessage Request, string SessionID);
    }
}
