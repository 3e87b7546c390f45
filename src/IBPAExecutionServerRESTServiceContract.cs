/*
 * Declares the HTTP/JSON surface of the server as a WCF web contract. WebInvoke binds each
 * operation to an HTTP method and URI template, and request and response bodies are serialized
 * bare as JSON. Several exchanges exist twice: a synchronous route returns the response message in
 * the HTTP reply, while a one-way route under an /async/ path accepts the same message and returns
 * no body. Unlike the TCP contract there is no callback and no separate SessionID argument. The
 * only value taken from the URL is the sessionid query parameter of the agent message route. The
 * interface has no access modifier, so it is internal to its assembly.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using BelveNex.Messages.WCF;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// With no CallbackContract the server cannot call the client over this contract, so every
    /// exchange is started by the client. Answers to requests such as run-task or rename are posted
    /// here as one-way calls.
    /// </summary>
    [ServiceContract]
    interface IBPAExecutionServerRESTServiceContract
    {
        #region Synchronous Methods

        /// <summary>
        /// This is a GET with no parameters and no RequestFormat, since a GET carries no body. It
        /// takes no message, so it can be called before any session exists, and it replies with the
        /// base response type as JSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET",
            UriTemplate = "/ping",
            BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        ResponseMessageBase Ping();

        /// <summary>
        /// Bare means the JSON body is the OpenSessionRequestMessage itself, not an object wrapping
        /// it under the parameter name; switching to Wrapped would change the JSON every client
        /// sends and receives. Bare allows at most one body parameter, which is why each operation
        /// takes a single message.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/session/open",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request);

        /// <summary>
        /// The synchronous authenticate returns AuthenticateResponseMessage in the HTTP reply.
        /// AuthenticateRequestAsync below takes the same message but gives the caller nothing back.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/session/authenticate",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        AuthenticateResponseMessage AuthenticateRequest(AuthenticateRequestMessage Request);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/session/close",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        CloseSessionResponseMessage CloseSessionRequest(CloseSessionRequestMessage Request);

        /// <summary>
        /// Routes are matched by HTTP method and UriTemplate, not by the C# method name. Renaming a
        /// method leaves its URL intact, but changing a template breaks existing clients, and two
        /// operations with the same method and template would clash when the host starts.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/trigger/get",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        GetTriggersForAgentResponseMessage GetTriggersForAgentRequest(GetTriggersForAgentRequestMessage Request);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/trigger/notifyoffiring",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        NotifyOfTriggerFiringResponseMessage NotifyOfTriggerFiringRequest(NotifyOfTriggerFiringRequestMessage Request);

        /// <summary>
        /// Task and process completion notices each have a synchronous route here and a one-way
        /// /async/ twin below that posts the same request message type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/task/runcompleted",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        NotifyOfTaskRunCompletedResponseMessage NotifyOfTaskRunCompletedRequest(NotifyOfTaskRunCompletedRequestMessage Request);

        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/process/runcompleted",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        NotifyOfProcessRunCompletedResponseMessage NotifyOfProcessRunCompletedRequest(NotifyOfProcessRunCompletedRequestMessage Request);

        /// <summary>
        /// The route text and the message type are independent. Clients post to this exact path
        /// with a body that must deserialize as UpdateInstanceStatusRequestMessage, and they get an
        /// UpdateInstanceStatusResponseMessage back.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/instance/responsetoupdatestatus",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        UpdateInstanceStatusResponseMessage UpdateInstanceStatusRequest(UpdateInstanceStatusRequestMessage Request);

        /// <summary>
        /// This is the only operation that takes a value from the URL. The {ConnectionID}
        /// placeholder binds the sessionid query-string value to the ConnectionID parameter by
        /// name, so renaming the parameter without also renaming the placeholder breaks that
        /// binding. It declares no body parameter.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/agent/messages/get?sessionid={ConnectionID}",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        QueryAgentMessagesResponseMessage QueryAgentMessagesRequest(string ConnectionID);

        #endregion

        #region Asynchronous Methods

        /// <summary>
        /// Every operation from here on is one-way, and IsOneWay requires a void return. WCF
        /// answers the HTTP request without a response body once the message is accepted, so
        /// ResponseFormat has nothing to format, and errors raised while processing are not
        /// reported to the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/session/async/open",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void OpenSessionRequestAsync(OpenSessionRequestMessage Request);

        /// <summary>
        /// This takes only the message, while its TCP counterpart also passes a SessionID. Over
        /// REST nothing but the message body reaches the server.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/session/async/authenticate",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void AuthenticateRequestAsync(AuthenticateRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/session/async/close",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void CloseSessionRequestAsync(CloseSessionRequestMessage Request);

        /// <summary>
        /// Response-type messages posted here answer requests that began on the server side. Each
        /// is one-way, so the server confirms none of them with a body.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/agentproperties/async/responsetoupdate",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void UpdateAgentPropertiesOnAgentResponseAsync(UpdateAgentPropertiesOnAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/agent/async/responsetoupgrade",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void UpgradeAgentResponseAsync(UpgradeAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/agent/async/responsetorename",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void RenameAgentResponseAsync(RenameAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/instance/async/responsetoupdatestatus",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void UpdateInstanceStatusRequestAsync(UpdateInstanceStatusRequestMessage Request);

        /// <summary>
        /// The trigger lookup and trigger-firing notices also have synchronous routes above
        /// (/trigger/get and /trigger/notifyoffiring). These async twins accept the same message
        /// types, so the same JSON body works on either URL; the only difference is whether a
        /// response comes back.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/trigger/async/get",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void GetTriggersForAgentRequestAsync(GetTriggersForAgentRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/trigger/async/notifyoffiring",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void NotifyOfTriggerFiringRequestAsync(NotifyOfTriggerFiringRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/trigger/async/responsetoupdate",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void UpdateTriggerOnAgentResponseAsync(UpdateTriggerOnAgentResponseMessage Response);

        /// <summary>
        /// Task answers for run, stop, pause and resume follow the
        /// /task/async/responseto&lt;action&gt; pattern. The process routes below mirror it,
        /// including runcompleted, under /process/async/.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/task/async/responsetorun",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void RunTaskOnAgentResponseAsync(RunTaskOnAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/task/async/runcompleted",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void NotifyOfTaskRunCompletedRequestAsync(NotifyOfTaskRunCompletedRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/task/async/responsetostop",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void StopTaskOnAgentResponseAsync(StopTaskOnAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/task/async/responsetopause",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void PauseTaskOnAgentResponseAsync(PauseTaskOnAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/task/async/responsetoresume",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void ResumeTaskOnAgentResponseAsync(ResumeTaskOnAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/process/async/responsetorun",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void RunProcessOnAgentResponseAsync(RunProcessOnAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/process/async/runcompleted",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void NotifyOfProcessRunCompletedRequestAsync(NotifyOfProcessRunCompletedRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/process/async/responsetostop",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void StopProcessOnAgentResponseAsync(StopProcessOnAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/process/async/responsetopause",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void PauseProcessOnAgentResponseAsync(PauseProcessOnAgentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/process/async/responsetoresume",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void ResumeProcessOnAgentResponseAsync(ResumeProcessOnAgentResponseMessage Response);

        /// <summary>
        /// File fragment answers arrive only through this one-way post; this contract has no
        /// synchronous file-fragment route.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/filefragments/async/responsetosend",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void SendFileFragmentResponseAsync(SendFileFragmentResponseMessage Response);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/license/async/responsetolicensechange",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void NotifyOfLicenseChangedResponseAsync(NotifyOfLicenseChangedResponseMessage Response);

        /// <summary>
        /// Step logging and metrics notices are accepted only one-way over REST, so the caller gets
        /// no reply confirming they were handled. The TCP contract pairs the same requests with
        /// response callbacks.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/logging/async/steploggingevent",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void NotifyOfStepLoggingEventRequestAsync(NotifyOfStepLoggingEventRequestMessage Request);

        [OperationContract(IsOneWay = true)]
        [WebInvoke(Method = "POST",
            UriTemplate = "/metrics/async/metricsreported",
            BodyStyle = WebMessageBodyStyle.Bare,
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        void NotifyOfMetricsReportedRequestAsync(NotifyOfMetricsReportedRequestMessage Request);

        #endregion

    }
}
