/*
 * Hosts the execution server's WCF service: one shared instance takes calls from agents and other
 * clients over the TCP, HTTP and REST contracts, keeps a registry of open sessions keyed by
 * session ID, and passes the real work to the IBPAExecutionServer set through ServerImplementor. A
 * session enters m_Sessions only when the implementor accepts an open-session request. Most later
 * calls look the session up by ID, mark it active with AcknowledgeMessage and forward to the
 * implementor, and give nothing back when the ID is unknown. Synchronous endpoints return the
 * implementor's response directly. The one-way Async endpoints do the work on a Task and put any
 * response in the session's AgentMessageQueue, which is also where requests the server starts for
 * an agent are placed. Every 15 seconds a timer closes sessions that had no acknowledged message
 * since the previous pass or whose channel closed or faulted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Threading.Tasks;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// One instance serves every client, and its operations may run on several threads at once. For
    /// that reason the session dictionary and each session's message queue are only touched here
    /// under a lock.
    /// </summary>
    [WorkerThreadPoolBehavior]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    [Guid("3AB37A0F-B8C9-4EAD-BCB1-AD0E651A6506")]

    public class BPAExecutionServerWCFServer : BPAWCFServiceBase, IBPAExecutionServerTCPServiceContract,
        IBPAExecutionServerHTTPServiceContract, IBPAExecutionServerRESTServiceContract
    {
        #region Private Constants

        private const string BPASEXEC_COMM_INPUTFILENAME = "BPASEXEC_Debug_Comm.xml";
        private const string BPASEXEC_COMM_OUTPUTFILENAME = "[BPASEXEC - Comm log]";
        private string CLASSNAME = "BPAExecutionServerWCFServer";

        private const int HEARTBEAT_PERIOD = 35000; // 35 seconds - reasonable somewhat arbitrary period
        private const int SESSIONCHECK_PERIOD = 15000; // 15 seconds - reasonable somewhat arbitrary period

        private const int FREQUENCY = 1;
        #endregion

        #region Private Fields

        /// <summary>
        /// Receives every request this class does not answer itself. It stays null until
        /// ServerImplementor is set, and the endpoints and CloseSession call it without a null
        /// check, so it must be set before the host accepts calls.
        /// </summary>
        private IBPAExecutionServer m_ServerImplementor = null;

        /// <summary>
        /// One-shot timer, since its period is Timeout.Infinite. HandleSessionMonitorTimer re-arms
        /// it after each scan, so a new scan cannot start while the previous one is still reading
        /// the dictionary.
        /// </summary>
        private Timer m_SessionMonitorTimer = null;

        /// <summary>
        /// Open sessions keyed by SessionID. Every read or write of it in this class holds
        /// lock(m_Sessions), because WCF operation threads, Tasks and the timer callback all reach
        /// it concurrently.
        /// </summary>
        private readonly Dictionary<string, BPAExecutionServerSession> m_Sessions;

        #endregion

        #region Public Properties

        /// <summary>
        /// Write-only hook for the request handler. Nothing else in this class assigns
        /// m_ServerImplementor.
        /// </summary>
        public IBPAExecutionServer ServerImplementor
        {
            set
            {
                m_ServerImplementor = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets the event log source that every log call in this class uses. It also arms the first
        /// session check for 15 seconds after construction; the registry starts empty and only
        /// OpenSessionRequest or OpenSessionRequestAsync add to it.
        /// </summary>
        public BPAExecutionServerWCFServer()
        {
            m_EventLogSourceName = "Belvenex Execution Server 2022";
            m_Sessions = new Dictionary<string, BPAExecutionServerSession>();

            m_SessionMonitorTimer = new Timer(HandleSessionMonitorTimer, null, SESSIONCHECK_PERIOD, Timeout.Infinite);
        }

        /// <summary>
        /// Stops the timer from firing before the registry is cleared, then releases the timer and
        /// drops every session entry.
        /// </summary>
        ~BPAExecutionServerWCFServer()
        {
            m_SessionMonitorTimer.Change(Timeout.Infinite, Timeout.Infinite);
            m_SessionMonitorTimer.Dispose();
            m_SessionMonitorTimer = null;

            lock (m_Sessions)
            {
                m_Sessions.Clear();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a new list under the lock, so callers can iterate it without holding m_Sessions.
        /// The list is a snapshot: it does not follow later opens or closes, and it is empty when
        /// no session has the requested client type.
        /// </summary>
        public List<BPAExecutionServerSession> GetSessionsFromClientType(ClientType theClientType)
        {
            var sessions = new List<BPAExecutionServerSession>();
            lock (m_Sessions)
            {
                foreach (var session in m_Sessions.Values)
                {
                    if (session.ClientType == theClientType)
                        sessions.Add(session);
                }
            }

            return sessions;
        }

        /// <summary>
        /// Exact, case-sensitive dictionary lookup. A null ID returns null without logging, and an
        /// empty or whitespace ID that is not found also returns null silently. Any other unknown
        /// ID writes an error to the event log before returning null, and almost every endpoint
        /// resolves its session through this method.
        /// </summary>
        public BPAExecutionServerSession GetSessionFromSessionID(string SessionID)
        {
            BPAExecutionServerSession theSession = null;

            if (SessionID != null)
            {
                lock (m_Sessions)
                {
                    m_Sessions.TryGetValue(SessionID, out theSession);
                }

                if ((theSession == null) && (!string.IsNullOrWhiteSpace(SessionID)))
                {
                    string errorMessage = string.Format("BPAExecutionServerWCFServer could not locate Session for SessionID {0}",
                                                         SessionID);
                    // The appended stack trace shows which endpoint asked for the missing session.
                    errorMessage += new StackTrace().ToString();
                    StringManager.GuardedWriteToEventLog(m_EventLogSourceName, errorMessage, EventLogEntryType.Error);

                }
            }

            return theSession;
        }

        /// <summary>
        /// Linear scan that compares agent IDs after ToLower on both sides, so "AGENT-7" finds a
        /// session whose Agent.ID is "agent-7". Sessions with no Agent are skipped. If several
        /// sessions carry the same agent ID, the first one in dictionary enumeration order wins,
        /// and a null AgentID returns null without scanning.
        /// </summary>
        public BPAExecutionServerSession GetSessionFromAgentID(string AgentID)
        {
            BPAExecutionServerSession theSession = null;

            if (AgentID != null)
            {
                lock (m_Sessions)
                {
                    foreach (BPAExecutionServerSession thisSession in m_Sessions.Values)
                    {
                        if (thisSession.Agent == null) continue;
                        if (thisSession.Agent.ID.ToLower() != AgentID.ToLower()) continue;

                        theSession = thisSession;
                        break;
                    }
                }
            }

            return theSession;
        }

        /// <summary>
        /// Used by the monitor for unresponsive sessions. The entry is removed first, so no
        /// concurrent call can find the session any more. Then the channel is aborted, with any
        /// error ignored, and last the implementor is told. CloseSessionRequest uses the opposite
        /// order: it tells the implementor before removing the entry.
        /// </summary>
        private void CloseSession(BPAExecutionServerSession theSession)
        {
            Debug.WriteLine(string.Format("[{0}] CloseSession() called", DateTime.Now));
            RemoveSession(theSession.SessionID);

            try
            {
                if (theSession.Channel != null)
                {
                    // Abort ends the channel at once without the handshake that Close would
                    // attempt, and it can be called in any channel state, including Faulted.
                    theSession.Channel.Abort();
                }
            }
            catch (Exception)
            {
            }

            m_ServerImplementor.CloseSessionRequest(theSession);
        }

        /// <summary>
        /// Removes the entry by ID under the lock. A null ID is skipped, and an unknown ID is a
        /// no-op because Dictionary.Remove returns false instead of throwing for a missing key.
        /// </summary>
        private void RemoveSession(string SessionID)
        {
            Debug.WriteLine(string.Format("[{0}] RemoveSession() called", DateTime.Now));
            if (SessionID != null)
            {
                lock (m_Sessions)
                {
                    m_Sessions.Remove(SessionID);
                }
            }
        }


        /// <summary>
        /// Returns false for a null or unknown ID; otherwise it returns the session's Authenticated
        /// flag. Unlike GetSessionFromSessionID, it writes nothing to the event log for a missing
        /// session.
        /// </summary>
        public bool IsSessionAuthenticated(string SessionID)
        {
            bool isAuthenticated = false;

            BPAExecutionServerSession theSession = null;
            if (SessionID != null)
            {
                lock (m_Sessions)
                {
                    m_Sessions.TryGetValue(SessionID, out theSession);
                }
            }

            if (theSession != null) isAuthenticated = theSession.Authenticated;
            return isAuthenticated;
        }

        /// <summary>
        /// Public check by session ID. A null ID counts as good. An unknown ID, which
        /// GetSessionFromSessionID also logs, counts as bad, and so does a session without a
        /// channel. Every other case is decided by the channel-state overload below.
        /// </summary>
        public bool CheckSessionState(String SessionID)
        {
            bool sessionStateGood = true;
            if (SessionID != null)
            {
                BPAExecutionServerSession theSession = null;
                theSession = GetSessionFromSessionID(SessionID);
                if (theSession == null || theSession.Channel == null)
                {
                    sessionStateGood = false;
                    return sessionStateGood;
                }

                sessionStateGood = this.CheckSessionState(theSession);
            }

            return sessionStateGood;
        }

        /// <summary>
        /// Only sessions whose client type is neither TrackerService nor BPAAgent have their
        /// channel state examined, so in the monitor those two types are judged by message activity
        /// alone. Closing, Closed and Faulted are logged and mean bad; any other state passes. An
        /// exception while the state is read is logged, and the session still counts as good.
        /// </summary>
        private bool CheckSessionState(BPAExecutionServerSession Session)
        {
            bool sessionStateGood = true;
            try
            {
                if ((Session.ClientType != ClientType.TrackerService) && (Session.ClientType != ClientType.BPAAgent))
                {
                    switch (Session.Channel.State)
                    {
                        case CommunicationState.Closing:
                        case CommunicationState.Closed:
                        case CommunicationState.Faulted:
                            string stateText = string.Format("CheckSessionState: Exec Server channel state: {0}", Session.Channel.State);
                            Debug.WriteLine(stateText);
                            StringManager.GuardedWriteToEventLog(this.m_EventLogSourceName, stateText, EventLogEntryType.Error);
                            sessionStateGood = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                StringManager.GuardedWriteToEventLog(this.m_EventLogSourceName, ex.ToString(), EventLogEntryType.Error);
            }

            return sessionStateGood;
        }

        /// <summary>
        /// Reads and then clears the activity flag that AcknowledgeMessage sets, so each monitor
        /// pass asks whether any acknowledged message arrived since the previous pass. Example:
        /// with passes at 0s, 15s and 30s, a session whose last message came at 1s passes at 15s
        /// (flag true, then cleared) and fails at 30s. A silent session is therefore closed 15 to
        /// 30 seconds after its last message, plus scan time.
        /// </summary>
        private bool CheckMessageTimeframe(BPAExecutionServerSession Session)
        {
            bool sessionStateGood = true;

            if (Session.MessageReceivedInTimeframe == false)
            {
                string stateText = string.Format("CheckSessionState: Exec Server message not received in timeframe");
                Debug.WriteLine(stateText);
                StringManager.GuardedWriteToEventLog(this.m_EventLogSourceName, stateText, EventLogEntryType.Error);
                sessionStateGood = false;
            }
            // The flag is cleared even on success. If it stayed set, one message would keep the
            // session alive at every later pass.
            Session.MessageReceivedInTimeframe = false;
            return sessionStateGood;
        }

        /// <summary>
        /// Sets only a due time with an infinite period, so each arming gives exactly one callback.
        /// </summary>
        private void StartSessionMonitorTimer()
        {
            m_SessionMonitorTimer.Change(SESSIONCHECK_PERIOD, Timeout.Infinite);
        }

        private void StopSessionMonitorTimer()
        {
            m_SessionMonitorTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// One monitor pass. The unresponsive sessions are gathered under the lock and closed only
        /// after the lock is released, because CloseSession removes entries from m_Sessions and
        /// changing a Dictionary while enumerating it throws. Exceptions go to ExceptionManager. If
        /// one is thrown before the timer is restarted, no further pass is scheduled.
        /// </summary>
        private void HandleSessionMonitorTimer(object parameters)
        {
            try
            {
                StopSessionMonitorTimer();

                List<BPAExecutionServerSession> sessionsUnresponsive = new List<BPAExecutionServerSession>();
                lock (m_Sessions)
                {
                    foreach (var session in m_Sessions.Values)
                    {
                        // CheckMessageTimeframe runs first for every session, so every flag is
                        // cleared on every pass. Because of ||, the channel-state check is skipped
                        // for a session that has already failed on activity.
                        if (!CheckMessageTimeframe(session) || !CheckSessionState(session))
                            sessionsUnresponsive.Add(session);
                    }
                }

                // Started again before the closes, so a close that throws does not stop the monitor.
                StartSessionMonitorTimer();

                foreach (var unresponsive in sessionsUnresponsive)
                    CloseSession(unresponsive);
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds one entry per authenticated session, with its address, host name and client type
        /// as an int, plus the agent ID and name when an agent is attached. The whole method runs
        /// under the session lock. IsSessionAuthenticated takes the same lock again, which Monitor
        /// allows on the thread that already holds it.
        /// </summary>
        public List<ConnectionInformation> GetConnectedAgentInformationList()
        {
            var connectedAgentInformationList = new List<ConnectionInformation>();
            lock (m_Sessions)
            {
                // version comparison
                string[] delimits = new string[] { "." };
                // Only the first three parts of this minimum are parsed and compared, so its
                // fourth part has no effect on the result.
                string[] minAgentVer = "22.1.0.64".Split(delimits, StringSplitOptions.RemoveEmptyEntries);
                int[] minVer = new int[] { int.Parse(minAgentVer[0]), int.Parse(minAgentVer[1]), int.Parse(minAgentVer[2]) };

                foreach (var session in m_Sessions.Values)
                {
                    if (IsSessionAuthenticated(session.SessionID))
                    {
                        var connectionInformation = new ConnectionInformation
                        {
                            IP = session.ClientIP,
                            SystemName = session.ClientHostname,
                            Type = (int)session.ClientType
                        };

                        if (session.ClientType == ClientType.BPAAgent)
                        {
                            string[] sessClientVer = session.ClientVersion.Split(delimits, StringSplitOptions.RemoveEmptyEntries);
                            int[] clientVer = new int[] { int.Parse(sessClientVer[0]), int.Parse(sessClientVer[1]), int.Parse(sessClientVer[2]) };
                            if (minVer[0] > clientVer[0])
                                connectionInformation.Version = session.ClientVersion;
                            else if (minVer[0] == clientVer[0] && minVer[1] > clientVer[1])
                                connectionInformation.Version = session.ClientVersion;
                            else if (minVer[0] == clientVer[0] && minVer[1] == clientVer[1] && minVer[2] > clientVer[2])
                                connectionInformation.Version = session.ClientVersion;

                        }

                        // Agent can be null for a session that has no agent attached; AgentID and
                        // Name then stay unset on the entry.
                        if (session.Agent != null)
                        {
                            connectionInformation.AgentID = session.Agent.ID;
                            AgentConstruct agent = session.Agent;
                            if (agent != null)
                                connectionInformation.Name = agent.Name;
                        }

                        connectedAgentInformationList.Add(connectionInformation);
                    }
                }
            }

            return connectedAgentInformationList;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Names the current thread for debugging. Any exception from the assignment is ignored, so
        /// naming can never fail a request.
        /// </summary>
        private void SetThreadName()
        {
            try
            {
                Thread.CurrentThread.Name = "WCF Execution Server Inbound Thread";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Marks the session as heard from. The next monitor pass reads this flag in
        /// CheckMessageTimeframe and clears it.
        /// </summary>
        private void AcknowledgeMessage(BPAExecutionServerSession theSession, [System.Runtime.CompilerServices.CallerMemberName] string memberName = "")
        {
            theSession.MessageReceivedInTimeframe = true;
        }

        /// <summary>
        /// Called at the start of most endpoints; all it does is name the thread.
        /// </summary>
        protected void WCFDebuggingFunnel()
        {
            SetThreadName();
        }

        /// <summary>
        /// Appends under a lock on the queue itself, because several Tasks and server-initiated
        /// calls can add to the same session's queue at the same time. A null Session throws before
        /// anything is added.
        /// </summary>
        private void AddToAgentQueue(MessageBase message, BPAExecutionServerSession Session)
        {
            lock (Session.AgentMessageQueue)
            {
                Session.AgentMessageQueue.Add(message);
            }
        }

        #region TCP-based endpoints/interfaces

        /// <summary>
        /// Liveness probe. It needs no session and does not touch any session's activity flag.
        /// </summary>
        public ResponseMessageBase Ping()
        {
            ResponseMessageBase responseMessage = new ResponseMessageBase();
            responseMessage.ResponseResult = true;
            return responseMessage;
        }

        /// <summary>
        /// Builds a blank session from the request and lets the implementor decide. The implementor
        /// receives the session by ref and may replace it, so every later line uses whatever object
        /// it left there. Only an AuthenticationOK result registers the session. Any other result,
        /// or a null response, closes the caller's channel, and the response, possibly null, is
        /// returned as it is.
        /// </summary>
        public OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request)
        {
            WCFDebuggingFunnel();

            var session = new BPAExecutionServerSession();
            session.ClientType = Request.ClientType;
            session.Isx64 = Request.Isx64;
            // A missing version is stored as an empty string, so ClientVersion is never null on a
            // session built here.
            session.ClientVersion = Request.ClientVersion ?? string.Empty;

            OpenSessionResponseMessage ResponseMessage = null;
            ResponseMessage = m_ServerImplementor.OpenSessionRequest(Request, ref session);

            if (ResponseMessage != null)
            {
                TransportHelper.SecureAgentPropertiesContruct(ResponseMessage.AgentProperties, false); //ensure no null references
            }

            if ((ResponseMessage != null) && (ResponseMessage.AuthenticationResultCode == AuthenticationResult.AuthenticationOK))
            {
                // The caller learns its session ID through ConnectionID and must pass that ID on
                // later calls for them to find the session.
                ResponseMessage.ConnectionID = session.SessionID;

                OperationContext operationContext = OperationContext.Current;
                MessageProperties messageProperties = operationContext.IncomingMessageProperties;
                // WCF carries the caller's address in RemoteEndpointMessageProperty. If the
                // property is missing, the dereference below is caught, and ClientIP and
                // ClientHostname stay unset.
                var messageProperty = messageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;

                try
                {
                    session.ClientIP = messageProperty.Address;
                    // Reverse DNS lookup of the caller's address. A failure is ignored, and by
                    // then ClientIP has already been stored. Example: "build01.localdomain" is
                    // kept as "build01".
                    IPHostEntry ipHost = Dns.GetHostEntry(messageProperty.Address);
                    session.ClientHostname = ipHost.HostName.Replace(".localdomain", ""); //strip the appending ".localdomain"
                }
                catch (Exception)
                {
                }

                try
                {
                    // Storing the channel lets the monitor check its state and lets CloseSession
                    // abort it. Acknowledging here means the first monitor pass does not close a
                    // session that has not yet sent a second message.
                    session.Channel = operationContext.Channel;
                    AcknowledgeMessage(session);
                }
                catch (Exception ex)
                {
                    ExceptionManager.HandleServerException(ex);
                }

                lock (m_Sessions)
                {
                    // Add throws if a session with the same ID is already registered. This happens
                    // outside the try blocks, so the exception reaches WCF.
                    m_Sessions.Add(session.SessionID, session);
                }
            }            
            else
            {
                // The close is queued to a pool thread while this method goes on and returns the
                // response to the client.
                object[] args = { OperationContext.Current.Channel };
                ThreadPool.QueueUserWorkItem(CloseChannel, args);
            }

            return ResponseMessage;
        }
        
        /// <summary>
        /// A null request or an unknown session gives a null response. Authenticated is read after
        /// the implementor returns, so a flag it set is seen here. An authenticated TrackerService
        /// session then gets a fresh AgentMetrics object.
        /// </summary>
        public AuthenticateResponseMessage AuthenticateRequest(AuthenticateRequestMessage Request, string SessionID)
        {

            WCFDebuggingFunnel();

            if (Request == null)
                return null;

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            AuthenticateResponseMessage ResponseMessage = null;
            ResponseMessage = m_ServerImplementor.AuthenticateRequest(Request, theSession);

            if (ResponseMessage != null)
            {
                TransportHelper.SecureAgentPropertiesContruct(ResponseMessage.AgentProperties, false); //ensure no null references
            }

            if (theSession.Authenticated)
                if (theSession.ClientType == ClientType.TrackerService)
                    theSession.LatestMetrics = new AgentMetrics();

            return ResponseMessage;
        }

        /// <summary>
        /// Takes the session ID from the request body instead of a separate argument. The
        /// implementor is told before the entry is removed, so the session is still registered
        /// while it handles the close. The channel is not aborted here.
        /// </summary>
        public CloseSessionResponseMessage CloseSessionRequest(CloseSessionRequestMessage Request)
        {
            WCFDebuggingFunnel();
            
            if (Request == null)
                return null;
            
            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(Request.SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            CloseSessionResponseMessage ResponseMessage = new CloseSessionResponseMessage();

            m_ServerImplementor.CloseSessionRequest(theSession);

            RemoveSession(theSession.SessionID);

            return ResponseMessage;
        }

        /// <summary>
        /// The synchronous endpoints from here on share one pattern: resolve the session, return
        /// null if it is unknown, acknowledge it so the monitor keeps it, and return the
        /// implementor's response unchanged.
        /// </summary>
        public GetTriggersForAgentResponseMessage GetTriggersForAgentRequest(GetTriggersForAgentRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            return m_ServerImplementor.GetTriggersForAgentRequest(Request, theSession);
        }

        /// <summary>
        /// Same pattern; the trigger notification goes straight to the implementor with the
        /// resolved session.
        /// </summary>
        public NotifyOfTriggerFiringResponseMessage NotifyOfTriggerFiringRequest(NotifyOfTriggerFiringRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            
            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            return m_ServerImplementor.NotifyOfTriggerFiringRequest(Request, theSession);
        }

        /// <summary>
        /// Same pattern; the resolved session goes to the implementor together with the completion
        /// report.
        /// </summary>
        public NotifyOfTaskRunCompletedResponseMessage NotifyOfTaskRunCompletedRequest(NotifyOfTaskRunCompletedRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            return m_ServerImplementor.NotifyOfTaskRunCompletedRequest(Request, theSession);
        }

        /// <summary>
        /// Same pattern, for process runs rather than task runs.
        /// </summary>
        public NotifyOfProcessRunCompletedResponseMessage NotifyOfProcessRunCompletedRequest(NotifyOfProcessRunCompletedRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            return m_ServerImplementor.NotifyOfProcessRunCompletedRequest(Request, theSession);
        }

        /// <summary>
        /// Same pattern; step logging events are passed on unchanged.
        /// </summary>
        public NotifyOfStepLoggingEventResponseMessage NotifyOfStepLoggingEventRequest(NotifyOfStepLoggingEventRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            return m_ServerImplementor.NotifyOfStepLoggingEventRequest(Request, theSession);
        }

        /// <summary>
        /// Same pattern. This class does not write the reported metrics into LatestMetrics itself.
        /// </summary>
        public NotifyOfMetricsReportedResponseMessage NotifyOfMetricsReportedRequest(NotifyOfMetricsReportedRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            return m_ServerImplementor.NotifyOfMetricsReportedRequest(Request, theSession);
        }

        /// <summary>
        /// Same pattern; instance status updates are passed on unchanged.
        /// </summary>
        public UpdateInstanceStatusResponseMessage UpdateInstanceStatusRequest(UpdateInstanceStatusRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            return m_ServerImplementor.UpdateInstanceStatusRequest(Request, theSession);
        }        

        /// <summary>
        /// Same pattern; the implementor answers from the session object passed in.
        /// </summary>
        public QueryAgentMessageQueueResponseMessage QueryAgentMessageQueueRequest(QueryAgentMessageQueueRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            
            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);
            
            if (theSession == null)
                return null;

            AcknowledgeMessage(theSession);

            return m_ServerImplementor.QueryAgentMessageQueueRequest(Request, theSession);
        }

        /// <summary>
        /// For clients that only hold a connection ID. It builds a queue request that carries just
        /// that ID and hands it to the implementor's QueryAgentMessagesRequest. A WebException or
        /// any other exception is logged as a warning with the class name and then rethrown to WCF.
        /// </summary>
        public QueryAgentMessagesResponseMessage QueryAgentMessagesRequest(string ConnectionID)
        {
            try
            {
                WCFDebuggingFunnel();

                BPAExecutionServerSession theSession = null;
                theSession = GetSessionFromSessionID(ConnectionID);

                if (theSession == null)
                    return null;

                AcknowledgeMessage(theSession);

                QueryAgentMessageQueueRequestMessage request = new QueryAgentMessageQueueRequestMessage();
                request.ConnectionID = ConnectionID;
                return m_ServerImplementor.QueryAgentMessagesRequest(request, theSession);
            }
            catch (WebException webex)
            {
                string errorMessage = string.Format("{0} Agent Message Request encounted web exception. Message: {1}", CLASSNAME, webex.Message);
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName, errorMessage, EventLogEntryType.Warning);
                throw webex;
            }
            catch (Exception ex)
            {
                string errorMessage = string.Format("{0} Agent Message Request encounted exception. Message: {1}", CLASSNAME, ex.Message);
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName, errorMessage, EventLogEntryType.Warning);
                throw ex;
            }
        }

        /// <summary>
        /// Answers without resolving the session or calling AcknowledgeMessage, so a heartbeat does
        /// not set the activity flag the monitor reads.
        /// </summary>
        public HeartbeatResponseMessage HeartbeatRequest(HeartbeatRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            Debug.WriteLine("HeartbeatRequest: " + DateTime.Now.ToLongTimeString());
            return new HeartbeatResponseMessage();
        }

        #endregion

        #region Async calls from endpoints/interfaces 

#pragma warning disable CS4014
        /// <summary>
        /// One-way open. The WCF thread only captures its OperationContext and returns. The session
        /// is built and registered on a Task, and the response goes into that session's
        /// AgentMessageQueue instead of back to the caller.
        /// </summary>
        public void OpenSessionRequestAsync(OpenSessionRequestMessage Request)
        {
            WCFDebuggingFunnel();
            // The context belongs to the calling thread; the task below reads this copy.
            OperationContext callerContext = OperationContext.Current;
            Task.Run(() =>
            {
                var session = new BPAExecutionServerSession();
                session.ClientType = Request.ClientType;
                session.Isx64 = Request.Isx64;
                session.ClientVersion = Request.ClientVersion ?? string.Empty;
                // A one-way call returns nothing, so the agent names the session in ConnectionID
                // and finds the reply in that session's queue.
                if (!string.IsNullOrWhiteSpace(Request.ConnectionID))
                    session.SessionID = Request.ConnectionID;

                OpenSessionResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.OpenSessionRequest(Request, ref session);

                // Unlike the synchronous path, SecureAgentPropertiesContruct runs here only on
                // success.
                if (ResponseMessage != null && ResponseMessage.AuthenticationResultCode == AuthenticationResult.AuthenticationOK)
                {
                    TransportHelper.SecureAgentPropertiesContruct(ResponseMessage.AgentProperties, false); //ensure no null references
                    ResponseMessage.ConnectionID = session.SessionID;

                    MessageProperties messageProperties = callerContext.IncomingMessageProperties;
                    var messageProperty = messageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;

                    try
                    {
                        session.ClientIP = messageProperty.Address;
                        IPHostEntry ipHost = Dns.GetHostEntry(messageProperty.Address);
                        session.ClientHostname = ipHost.HostName.Replace(".localdomain", ""); //strip the appending ".localdomain"
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        session.Channel = callerContext.Channel;
                    }
                    catch (Exception)
                    {
                    }

                    lock (m_Sessions)
                    {
                        // A duplicate ID makes Add throw inside the Task, which nothing awaits,
                        // and the response below is then never queued.
                        m_Sessions.Add(session.SessionID, session);
                    }
                }
                else
                {
                    // The caller's channel is read from the context captured before Task.Run,
                    // because OperationContext.Current is not available on the pool thread.
                    object[] args = { callerContext.Channel };
                    ThreadPool.QueueUserWorkItem(CloseChannel, args);
                }

                try
                {
                    // Runs for both outcomes, so a rejected open also puts its response on the
                    // session object it built.
                    AddToAgentQueue(ResponseMessage, session);
                }
                catch (Exception ex)
                {
                    ExceptionManager.HandleServerException(ex);
                }
            });
        }

        /// <summary>
        /// Unlike most async endpoints, the lookup and acknowledgement run inside the Task. An
        /// unknown ID is therefore found off the WCF thread, and the thread that gets named is a
        /// pool thread.
        /// </summary>
        public void AuthenticateRequestAsync(AuthenticateRequestMessage Request, string SessionID)
        {
            Task.Run(() =>
            {
                WCFDebuggingFunnel();

                BPAExecutionServerSession theSession = null;
                theSession = GetSessionFromSessionID(SessionID);

                if (theSession == null)
                    return;

                AcknowledgeMessage(theSession);

                AuthenticateResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.AuthenticateRequest(Request, theSession);

                if (ResponseMessage != null)
                {
                    TransportHelper.SecureAgentPropertiesContruct(ResponseMessage.AgentProperties, false); //ensure no null references
                }

                try
                {
                    AddToAgentQueue(ResponseMessage, theSession);
                }
                catch (Exception ex)
                {
                    ExceptionManager.HandleServerException(ex);
                }
            });
        }

        /// <summary>
        /// Lookup and acknowledgement run on the WCF thread. The Task then tells the implementor
        /// before removing the entry, in the same order as the synchronous CloseSessionRequest.
        /// </summary>
        public void CloseSessionRequestAsync(CloseSessionRequestMessage Request)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(Request.SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            { 
                m_ServerImplementor.CloseSessionRequest(theSession);

                RemoveSession(theSession.SessionID);
            });
        }

        /// <summary>
        /// The async endpoints from here on resolve and acknowledge on the calling thread, so an
        /// unknown ID returns at once without starting a Task. The implementor then runs on a Task,
        /// and any response is queued on the session.
        /// </summary>
        public void GetTriggersForAgentRequestAsync(GetTriggersForAgentRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            
            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null) return;
            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                GetTriggersForAgentResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.GetTriggersForAgentRequest(Request, theSession);

                try
                {
                    AddToAgentQueue(ResponseMessage, theSession);
                }
                catch (Exception ex)
                {
                    ExceptionManager.HandleServerException(ex);
                }
            });
        }

        /// <summary>
        /// Same pattern; the implementor's response to the trigger firing is queued on the session.
        /// </summary>
        public void NotifyOfTriggerFiringRequestAsync(NotifyOfTriggerFiringRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);
            
            Task.Run(() =>
            {
                NotifyOfTriggerFiringResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.NotifyOfTriggerFiringRequest(Request, theSession);
                AddToAgentQueue(ResponseMessage, theSession);
            });
        }

        /// <summary>
        /// An agent's reply to a request the server queued earlier. It is forwarded to the
        /// implementor on a Task, and nothing is queued back.
        /// </summary>
        public void UpdateTriggerOnAgentResponseAsync(UpdateTriggerOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.UpdateTriggerOnAgentResponse(Response, theSession);
            });
        }

        /// <summary>
        /// Reply to a queued properties update; handled like UpdateTriggerOnAgentResponseAsync.
        /// </summary>
        public void UpdateAgentPropertiesOnAgentResponseAsync(UpdateAgentPropertiesOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null) return;
            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.UpdateAgentPropertiesOnAgentResponse(Response, theSession);
            });
        }

        /// <summary>
        /// Reply to a queued run-task request; forwarded on a Task with nothing queued back.
        /// </summary>
        public void RunTaskOnAgentResponseAsync(RunTaskOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.RunTaskOnAgentResponse(Response, theSession);
            });
        }

        /// <summary>
        /// Reply to a queued stop-task request; forwarded the same way.
        /// </summary>
        public void StopTaskOnAgentResponseAsync(StopTaskOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.StopTaskOnAgentResponse(Response, theSession);
            });
        }

        /// <summary>
        /// Report from the agent; the implementor's answer is queued on the session.
        /// </summary>
        public void NotifyOfTaskRunCompletedRequestAsync(NotifyOfTaskRunCompletedRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                NotifyOfTaskRunCompletedResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.NotifyOfTaskRunCompletedRequest(Request, theSession);
                AddToAgentQueue(ResponseMessage, theSession);
            });
        }

        /// <summary>
        /// Reply to a queued pause-task request; forwarded on a Task.
        /// </summary>
        public void PauseTaskOnAgentResponseAsync(PauseTaskOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.PauseTaskOnAgentResponse(Response, theSession);
            });
        }
        /// <summary>
        /// Reply to a queued resume-task request; forwarded on a Task.
        /// </summary>
        public void ResumeTaskOnAgentResponseAsync(ResumeTaskOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.ResumeTaskOnAgentResponse(Response, theSession);
            });
        }

        /// <summary>
        /// Reply to a queued run-process request; forwarded on a Task.
        /// </summary>
        public void RunProcessOnAgentResponseAsync(RunProcessOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.RunProcessOnAgentResponse(Response, theSession);
            });
        }

        /// <summary>
        /// Reply to a queued stop-process request; forwarded on a Task.
        /// </summary>
        public void StopProcessOnAgentResponseAsync(StopProcessOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();
            
            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.StopProcessOnAgentResponse(Response, theSession);
            });
        }

        /// <summary>
        /// Report from the agent; the implementor's answer is queued on the session like the
        /// task-run version.
        /// </summary>
        public void NotifyOfProcessRunCompletedRequestAsync(NotifyOfProcessRunCompletedRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                NotifyOfProcessRunCompletedResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.NotifyOfProcessRunCompletedRequest(Request, theSession);
                AddToAgentQueue(ResponseMessage, theSession);
            });
        }

        /// <summary>
        /// Reply to a queued pause-process request; forwarded on a Task.
        /// </summary>
        public void PauseProcessOnAgentResponseAsync(PauseProcessOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.PauseProcessOnAgentResponse(Response, theSession);
            });
        }
        /// <summary>
        /// Reply to a queued resume-process request; forwarded on a Task.
        /// </summary>
        public void ResumeProcessOnAgentResponseAsync(ResumeProcessOnAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.ResumeProcessOnAgentResponse(Response, theSession);
            });
        }

        /// <summary>
        /// The implementor's answer to each step logging event is queued on the session.
        /// </summary>
        public void NotifyOfStepLoggingEventRequestAsync(NotifyOfStepLoggingEventRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                NotifyOfStepLoggingEventResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.NotifyOfStepLoggingEventRequest(Request, theSession);
                AddToAgentQueue(ResponseMessage, theSession);
            });
        }

        /// <summary>
        /// Unlike most notify calls, the metrics result is not queued back to the session.
        /// </summary>
        public void NotifyOfMetricsReportedRequestAsync(NotifyOfMetricsReportedRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.NotifyOfMetricsReportedRequest(Request, theSession);
            });
        }

        /// <summary>
        /// The implementor's answer to the status update is queued on the session.
        /// </summary>
        public void UpdateInstanceStatusRequestAsync(UpdateInstanceStatusRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                UpdateInstanceStatusResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.UpdateInstanceStatusRequest(Request, theSession);
                AddToAgentQueue(ResponseMessage, theSession);
            });
        }
        
        /// <summary>
        /// The queue-query response is itself placed on the session's queue.
        /// </summary>
        public void QueryAgentMessageQueueRequestAsync(QueryAgentMessageQueueRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                QueryAgentMessageQueueResponseMessage ResponseMessage = null;
                ResponseMessage = m_ServerImplementor.QueryAgentMessageQueueRequest(Request, theSession);
                AddToAgentQueue(ResponseMessage, theSession);
            });
        }

        public void HeartbeatRequestAsync(HeartbeatRequestMessage Request, string SessionID)
        {
        }

        /// <summary>
        /// Reply to a queued rename request; forwarded on a Task.
        /// </summary>
        public void RenameAgentResponseAsync(RenameAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.RenameAgentResponse(Response, theSession);
            });
        }

        public void QueryAgentMetricsResponseAsync(QueryAgentMetricsResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);
            
            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {

            });
        }

        public void SendFileFragmentResponseAsync(SendFileFragmentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {

            });
        }

        /// <summary>
        /// Reply to a queued upgrade request; forwarded on a Task.
        /// </summary>
        public void UpgradeAgentResponseAsync(UpgradeAgentResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);

            Task.Run(() =>
            {
                m_ServerImplementor.UpgradeAgentResponse(Response, theSession);
            });
        }

        public void NotifyOfLicenseChangedResponseAsync(NotifyOfLicenseChangedResponseMessage Response, string SessionID)
        {
            WCFDebuggingFunnel();

            BPAExecutionServerSession theSession = null;
            theSession = GetSessionFromSessionID(SessionID);

            if (theSession == null)
                return;

            AcknowledgeMessage(theSession);
        }

        #endregion

        #region Calls initiated by Master  
        /// <summary>
        /// Requests the server starts for an agent: each one only appends the request to the target
        /// session's AgentMessageQueue, and nothing is written to the channel here. Session must
        /// not be null, since AddToAgentQueue locks its queue.
        /// </summary>
        public void UpdateTriggerOnAgentRequestAsync(UpdateTriggerOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }


        /// <summary>
        /// Agent properties are secured before queueing, as is done for every response on this page
        /// that carries them.
        /// </summary>
        public void UpdateAgentPropertiesOnAgentRequestAsync(UpdateAgentPropertiesOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            if (Request != null)
            {
                TransportHelper.SecureAgentPropertiesContruct(Request.AgentProperties, false); //ensure no null references
            }

            AddToAgentQueue(Request, Session);
        }

        /// <summary>
        /// Secures the request's agent properties before queueing, the same as the properties
        /// update above.
        /// </summary>
        public void RunTaskOnAgentRequestAsync(RunTaskOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            if (Request != null)
            {
                TransportHelper.SecureAgentPropertiesContruct(Request.AgentProperties, false); //ensure no null references
            }

            AddToAgentQueue(Request, Session);
        }

        public void StopTaskOnAgentRequestAsync(StopTaskOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        public void PauseTaskOnAgentRequestAsync(PauseTaskOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }
        public void ResumeTaskOnAgentRequestAsync(ResumeTaskOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        public void RunProcessOnAgentRequestAsync(RunProcessOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        public void StopProcessOnAgentRequestAsync(StopProcessOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        public void PauseProcessOnAgentRequestAsync(PauseProcessOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }
        public void ResumeProcessOnAgentRequestAsync(ResumeProcessOnAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        public void QueryAgentMetricsRequestAsync(QueryAgentMetricsRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        public void RenameAgentRequestAsync(RenameAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        /// <summary>
        /// Queues the request the same way as the Async methods, despite the different name.
        /// </summary>
        public void SendFileFragmentRequest(SendFileFragmentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        /// <summary>
        /// Queues the request the same way as the methods above.
        /// </summary>
        public void UpgradeAgentRequest(UpgradeAgentRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        public void NotifyOfLicenseChangedRequestAsync(NotifyOfLicenseChangedRequestMessage Request, BPAExecutionServerSession Session)
        {
            AddToAgentQueue(Request, Session);
        }

        #endregion

        #endregion

        #region IBPAExecutionServerRESTServiceContract Members

        #region Correct for a REST endpoint interface implementation - do not modify!  These are not simple WCF NetTcp endpoints.

        /// <summary>
        /// The REST overloads take the session ID from the message's ConnectionID and call the
        /// matching two-argument overload. A null message throws when ConnectionID is read.
        /// </summary>
        public AuthenticateResponseMessage AuthenticateRequest(AuthenticateRequestMessage Request)
        {
            return AuthenticateRequest(Request, Request.ConnectionID);
        }

        public GetTriggersForAgentResponseMessage GetTriggersForAgentRequest(GetTriggersForAgentRequestMessage Request)
        {
            return GetTriggersForAgentRequest(Request, Request.ConnectionID);
        }

        public NotifyOfTriggerFiringResponseMessage NotifyOfTriggerFiringRequest(NotifyOfTriggerFiringRequestMessage Request)
        {
            return NotifyOfTriggerFiringRequest(Request, Request.ConnectionID);
        }

        public NotifyOfTaskRunCompletedResponseMessage NotifyOfTaskRunCompletedRequest(NotifyOfTaskRunCompletedRequestMessage Request)
        {
            return NotifyOfTaskRunCompletedRequest(Request, Request.ConnectionID);
        }

        public NotifyOfProcessRunCompletedResponseMessage NotifyOfProcessRunCompletedRequest(NotifyOfProcessRunCompletedRequestMessage Request)
        {
            return NotifyOfProcessRunCompletedRequest(Request, Request.ConnectionID);
        }

        public UpdateInstanceStatusResponseMessage UpdateInstanceStatusRequest(UpdateInstanceStatusRequestMessage Request)
        {
            return UpdateInstanceStatusRequest(Request, Request.ConnectionID);
        }

        #endregion

        #region Async calls - inits

#pragma warning disable CS4014
        /// <summary>
        /// The async REST forms forward the same way; any exception before the inner Task starts
        /// reaches the caller.
        /// </summary>
        public void AuthenticateRequestAsync(AuthenticateRequestMessage Request)
        {
            AuthenticateRequestAsync(Request, Request.ConnectionID);
        }

        public void GetTriggersForAgentRequestAsync(GetTriggersForAgentRequestMessage Request)
        {
            GetTriggersForAgentRequestAsync(Request, Request.ConnectionID);
        }

        public void NotifyOfTriggerFiringRequestAsync(NotifyOfTriggerFiringRequestMessage Request)
        {
            NotifyOfTriggerFiringRequestAsync(Request, Request.ConnectionID);
        }
        #endregion

        #region Async - callbacks

        /// <summary>
        /// Callback forms take the session ID from the response's ConnectionID.
        /// </summary>
        public void UpdateTriggerOnAgentResponseAsync(UpdateTriggerOnAgentResponseMessage Response)
        {
            UpdateTriggerOnAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void UpdateAgentPropertiesOnAgentResponseAsync(UpdateAgentPropertiesOnAgentResponseMessage Response)
        {
            UpdateAgentPropertiesOnAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void RunTaskOnAgentResponseAsync(RunTaskOnAgentResponseMessage Response)
        {
            RunTaskOnAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void StopTaskOnAgentResponseAsync(StopTaskOnAgentResponseMessage Response)
        {
            StopTaskOnAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void NotifyOfTaskRunCompletedRequestAsync(NotifyOfTaskRunCompletedRequestMessage Request)
        {
            NotifyOfTaskRunCompletedRequestAsync(Request, Request.ConnectionID);
        }

        public void PauseTaskOnAgentResponseAsync(PauseTaskOnAgentResponseMessage Response)
        {
            PauseTaskOnAgentResponseAsync(Response, Response.ConnectionID);
        }
        public void ResumeTaskOnAgentResponseAsync(ResumeTaskOnAgentResponseMessage Response)
        {
            ResumeTaskOnAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void RunProcessOnAgentResponseAsync(RunProcessOnAgentResponseMessage Response)
        {
            RunProcessOnAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void StopProcessOnAgentResponseAsync(StopProcessOnAgentResponseMessage Response)
        {
            StopProcessOnAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void NotifyOfProcessRunCompletedRequestAsync(NotifyOfProcessRunCompletedRequestMessage Request)
        {
            NotifyOfProcessRunCompletedRequestAsync(Request, Request.ConnectionID);
        }

        public void PauseProcessOnAgentResponseAsync(PauseProcessOnAgentResponseMessage Response)
        {
            PauseProcessOnAgentResponseAsync(Response, Response.ConnectionID);
        }
        public void ResumeProcessOnAgentResponseAsync(ResumeProcessOnAgentResponseMessage Response)
        {
            ResumeProcessOnAgentResponseAsync(Response, Response.ConnectionID);
        }

        /// <summary>
        /// Errors thrown before the Task starts, such as from a null message or the session lookup,
        /// are logged as a warning instead of reaching WCF. Failures inside the Task are not caught
        /// here.
        /// </summary>
        public void NotifyOfStepLoggingEventRequestAsync(NotifyOfStepLoggingEventRequestMessage Request)
        {
            try
            {
                NotifyOfStepLoggingEventRequestAsync(Request, Request.ConnectionID);
            }
            catch (Exception ex)
            {
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName,
                    string.Format("{0}.NotifyOfStepLoggingEventRequestAsync() encounted an error: {1}", CLASSNAME, ex.Message),
                    EventLogEntryType.Warning);
            }
        }

        /// <summary>
        /// Same guard as the step logging overload: early errors are logged as a warning and not
        /// rethrown.
        /// </summary>
        public void NotifyOfMetricsReportedRequestAsync(NotifyOfMetricsReportedRequestMessage Request)
        {
            try
            {
                NotifyOfMetricsReportedRequestAsync(Request, Request.ConnectionID);
            }
            catch (Exception ex)
            {
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName,
                    string.Format("{0}.NotifyOfMetricsReportedRequestAsync() encounted an error: {1}", CLASSNAME, ex.Message),
                    EventLogEntryType.Warning);
            }
        }

        /// <summary>
        /// Forwards with ConnectionID as the session ID and has no guard, unlike the two overloads
        /// above.
        /// </summary>
        public void UpdateInstanceStatusRequestAsync(UpdateInstanceStatusRequestMessage Request)
        {
            UpdateInstanceStatusRequestAsync(Request, Request.ConnectionID);
        }

        public void RenameAgentResponseAsync(RenameAgentResponseMessage Response)
        {
            RenameAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void UpgradeAgentResponseAsync(UpgradeAgentResponseMessage Response)
        {
            UpgradeAgentResponseAsync(Response, Response.ConnectionID);
        }

        public void SendFileFragmentResponseAsync(SendFileFragmentResponseMessage Response)
        {
            SendFileFragmentResponseAsync(Response, Response.ConnectionID);
        }
        public void NotifyOfLicenseChangedResponseAsync(NotifyOfLicenseChangedResponseMessage Response)
        {
            NotifyOfLicenseChangedResponseAsync(Response, Response.ConnectionID);
        }


        #endregion

        #endregion
    }
}
