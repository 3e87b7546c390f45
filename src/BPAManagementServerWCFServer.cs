/*
 * Serves management clients over WCF: each call resolves its SessionID in m_Sessions, stamps the
 * session's LastReceivedMessage in most cases, and forwards the request and session to the
 * IBPAManagementServer set through ServerImplementor. OpenSessionRequest alone creates sessions;
 * after a successful authentication it stores the session and, for Windows-app and web clients,
 * starts a 15-second heartbeat timer kept in m_SessionTimeoutTimers. Sessions end through
 * CloseSessionRequest, a heartbeat tick that finds Used false, or a validity check that finds no
 * message for over an hour. One instance serves all calls concurrently, so request and timer
 * threads share both tables and lock them for changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Text;
using System.ServiceModel;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;
using BelveNex.Constructs.v11;
using System.Diagnostics;
using System.IO;
using System.ServiceModel.Channels;
using System.Threading;
using System.Net;
using System.IO.Compression;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// <para>Title: BPAManagementServerWCFServer</para>
    /// <para>Description: This class implements the IBPAManagementServerTCPServiceContract and IBPAManagementServerHTTPServiceContract interfaces for
    /// wcf communications.</para>
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,ConcurrencyMode=ConcurrencyMode.Multiple)]
    public class BPAManagementServerWCFServer : BPAWCFServiceBase, IBPAManagementServerTCPServiceContract, IBPAManagementServerHTTPServiceContract
    {
        #region constants
        /// <summary>
        /// Heartbeat interval of 15 * 1000 = 15000 ms, used as both the first delay and the repeat
        /// period of each session timer. A tick closes a session only if the previous tick already
        /// cleared Used and nothing set it again, so a session whose Used flag was last set to true
        /// is closed at the second tick after that, between 15 and 30 seconds later.
        /// </summary>
        private const int HEARTBEAT_PERIOD = 15 * 1000; //In milliseconds
        #endregion

        #region properties
        /// <summary>
        /// The IManagementServer for the server.
        /// </summary>
        public IBPAManagementServer ServerImplementor { set { this.m_ServerImplementor = value; } }
        /// <summary>
        /// The IManagementServer for the server.
        /// </summary>
        private IBPAManagementServer m_ServerImplementor = null;
        /// <summary>
        /// A Dictionary of IManagementSession objects that represents the minimum currently connected clients, to be connected to the server.
        /// Calls read it without a lock while sessions open and close, so it is a concurrent one.
        /// </summary>
        protected ConcurrentDictionary<string, BPAManagementServerSession> m_Sessions = null;
        /// <summary>
        /// Session Timeout timers.
        /// </summary>
        private Dictionary<string, Timer> m_SessionTimeoutTimers = null;
        #endregion
        #region constructor
        /// <summary>
        /// Both tables start empty, so no session lookup can succeed on a new instance until
        /// OpenSessionRequest has authenticated a client; with the single-instance service behavior
        /// this one object then holds every session for the host.
        /// </summary>
        public BPAManagementServerWCFServer()
        {
            // m_EventLogSourceName is a base-class field; it is set here before any request is
            // served, so anything in the base that logs already sees this source name.
            this.m_EventLogSourceName = "Belvenex Management Server 2022";
            this.m_Sessions = new ConcurrentDictionary<string, BPAManagementServerSession>();
            this.m_SessionTimeoutTimers = new Dictionary<string, Timer>();
            // DoWorkaround runs on every construction, before the instance can serve its first
            // call.
            ThreadPoolTimeoutWorkaround.DoWorkaround();
        }
        #endregion

        #region private methods

        /// <summary>
        /// Check the validity of the passed session.
        /// </summary>
        /// <param name="Session"></param>
        /// <returns></returns>
        private bool CheckSessionValidity(BPAManagementServerSession Session)
        {
            // A session is stale when its last recorded message is more than one hour before now,
            // both in UTC. Example: last message at 08:00, check at 09:00:01, cutoff 08:00:01,
            // 08:00 is earlier, so the session is closed; a check at 08:59 keeps it. Stale
            // sessions are closed right here, so every caller that checks validity also removes
            // the session and its timer as a side effect, without notifying the implementor.
            if (Session.LastReceivedMessage < DateTime.UtcNow.AddHours(-1))
            {
                this.CloseSession(Session);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Get the session associated with the passed SessionID.
        /// </summary>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public BPAManagementServerSession GetSessionFromSessionID(string SessionID)
        {
            BPAManagementServerSession theSession = null;
            // Returns null both for an unknown ID and for a stale session, which it also closes,
            // so callers cannot tell the two cases apart. ConcurrentDictionary rejects a null key,
            // so a null SessionID throws ArgumentNullException here instead of returning null.
            if (this.m_Sessions.ContainsKey(SessionID))
            {
                theSession = this.m_Sessions[SessionID];
                if (!this.CheckSessionValidity(theSession))
                {
                    theSession = null;
                }
            }
            return theSession;
        }

        /// <summary>
        /// Collects the live sessions of one client type. Matching sessions idle for over an hour
        /// are closed during the scan and left out of the result, while stale sessions of other
        /// client types are left untouched.
        /// </summary>
        public List<BPAManagementServerSession> GetSessionsFromClientType(ClientType theClientType)
        {
            List<BPAManagementServerSession> theSessions = new List<BPAManagementServerSession>();
            // The values are first copied into a new list, so closing sessions inside the loop
            // removes them from m_Sessions without affecting which sessions this loop visits.
            foreach (BPAManagementServerSession bpas in new List<BPAManagementServerSession>(m_Sessions.Values))
            {
                if (bpas.ClientType == theClientType)
                {
                    if (CheckSessionValidity(bpas))
                    {
                        theSessions.Add(bpas);
                    }
                }
            }
            return theSessions;
        }



        /// <summary>
        /// Add the session.
        /// </summary>
        /// <param name="Session"></param>
        private void AddSession(BPAManagementServerSession Session)
        {
            // A null session is ignored. TryAdd keeps whichever entry already holds the key and
            // returns false, which is discarded, so a second session with an existing SessionID is
            // silently not stored.
            if (Session != null)
            {
                // ConcurrentDictionary is atomic per call on its own; the lock on the dictionary
                // object orders adds against RemoveSession, and OpenSessionRequest already holds
                // this same lock when it calls here, which works because Monitor locks are
                // re-entrant on one thread.
                lock (this.m_Sessions)
                {
                    this.m_Sessions.TryAdd(Session.SessionID, Session);
                }
            }
        }
        /// <summary>
        /// Remove the session with the specified SessionID.
        /// </summary>
        /// <param name="SessionID"></param>
        private void RemoveSession(string SessionID)
        {
            // Null is filtered because the dictionary cannot take a null key. Removing an absent
            // ID just returns false, so the several close paths can each call this without
            // checking first.
            if (SessionID != null)
            {
                lock (this.m_Sessions)
                {
                    this.m_Sessions.TryRemove(SessionID, out _);
                }
            }
        }
        /// <summary>
        /// Add a Session Timeout timer.
        /// </summary>
        /// <param name="SessionID"></param>
        /// <param name="theTimer"></param>
        private void AddSessionTimer(string SessionID, Timer theTimer)
        {
            lock (this.m_SessionTimeoutTimers)
            {
                // Dictionary.Add throws ArgumentException if the ID already has a timer, so each
                // SessionID can hold only one timer until RemoveSessionTimer drops it. The lock is
                // required because this plain Dictionary is touched by request threads and by
                // timer callback threads.
                this.m_SessionTimeoutTimers.Add(SessionID, theTimer);
            }
        }
        /// <summary>
        /// Remove a Session Timeout timer.
        /// </summary>
        /// <param name="SessionID"></param>
        private void RemoveSessionTimer(string SessionID)
        {
            lock (this.m_SessionTimeoutTimers)
            {
                // Unknown IDs are ignored, so removing the timer twice, once from the timeout path
                // and once from CloseSession, is allowed.
                if (m_SessionTimeoutTimers.ContainsKey(SessionID))
                {
                    Timer theTimer = this.m_SessionTimeoutTimers[SessionID];
                    // The timer is stopped before it is removed and disposed, so no further ticks
                    // are scheduled; a callback already running on another thread can still
                    // finish.
                    theTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    this.m_SessionTimeoutTimers.Remove(SessionID);
                    theTimer.Dispose();
                }
            }
        }
        /// <summary>
        /// This method gets invoked once a timeout event has occurred.
        /// </summary>
        /// <param name="theSession"></param>
        private void HandleSessionTimeout(BPAManagementServerSession theSession)
        {
            // Tear-down order: stop the heartbeat timer so no new tick arrives, abort the channel,
            // tell the implementor, then drop the session from the table. Unlike CloseSession,
            // MessagesToClient is not cleared on this path.
            if (theSession == null) return;
            try
            {
                Debug.WriteLine(string.Format("[{0}] HandleSessionTimeout: SessionID = {1}", DateTime.Now, theSession.SessionID));
                // This normally runs inside the timer's own callback; disposing a
                // System.Threading.Timer from its callback is permitted and the running callback
                // simply completes.
                RemoveSessionTimer(theSession.SessionID);
                try
                {
                    // Any exception from Abort is discarded so that the implementor is still told
                    // and the session is still removed from m_Sessions.
                    theSession.Channel.Abort();
                }
                catch (Exception) { }
                this.m_ServerImplementor.CloseSessionRequest(theSession);
                this.RemoveSession(theSession.SessionID);
            }
            catch (Exception ex)
            {
                // Errors from the implementor call or the removal are reported to ExceptionManager
                // instead of escaping, because an unhandled exception on a timer callback thread
                // would end the process.
                ExceptionManager.HandleException(ex);
            }
        }
        /// <summary>
        /// This method gets invoked when the heartbeat timer of a session fires.
        /// </summary>
        /// <param name="parameters">0: string SessionID</param>
        void HandleTimeoutTimerFired(object parameters)
        {
            // The state object is the one-element array built in OpenSessionRequest, holding only
            // the SessionID string, so this cast and index must match that layout.
            object[] parms = (object[])parameters;
            string SessionID = (string)parms[0];
            try
            {
                // The lookup goes through GetSessionFromSessionID, so a session idle for over an
                // hour is closed at this tick even when its Used flag is still true.
                BPAManagementServerSession theSession = GetSessionFromSessionID(SessionID);
                Debug.WriteLine(string.Format("[{0}] HandleTimeoutTimerFired: {1}", DateTime.Now, theSession.SessionID));
                // Locking the session object makes the test and clear of Used atomic with respect
                // to any other code that locks the same session while it sets Used.
                lock (theSession)
                {
                    // Two-strike rule: a tick that finds Used false closes the session, and a tick
                    // that finds it true clears it, leaving the client one period to set it again.
                    // Example: Used set at 10 s, tick at 15 s clears it, nothing happens until the
                    // tick at 30 s, which closes the session.
                    if (theSession.Used == false)
                    {
                        HandleSessionTimeout(theSession);
                        return;
                    }
                    theSession.Used = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException(ex);
            }
        }
        /// <summary>
        /// Close a session.
        /// </summary>
        /// <param name="SessionID"></param>
        public void CloseSession(string SessionID)
        {
            // An unknown ID leaves theSession null, which the private overload treats as a no-op.
            // The lookup skips the validity check, so this also reaches sessions that are already
            // stale.
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            this.CloseSession(theSession);
        }
        /// <summary>
        /// Close a session.
        /// </summary>
        /// <param name="theSession"></param>
        private void CloseSession(BPAManagementServerSession theSession)
        {
            // Local tear-down only: queued outbound messages are dropped, the table entry removed,
            // and both timers stopped. The implementor is not notified here; CloseSessionRequest
            // and HandleSessionTimeout call it themselves, while the stale-session path through
            // CheckSessionValidity does not.
            if (theSession != null)
            {
                // Clear runs without a null check, so any session reaching here needs a
                // MessagesToClient list; OpenSessionRequest sets one on each session it builds
                // before the implementor sees it.
                theSession.MessagesToClient.Clear();
                this.RemoveSession(theSession.SessionID);
                this.RemoveSessionTimer(theSession.SessionID);
                // Session.TimeoutTimer is a slot separate from m_SessionTimeoutTimers, which is
                // where this class registers heartbeat timers. Nulling it after Dispose makes a
                // repeated close skip this branch.
                if (theSession.TimeoutTimer != null)
                {
                    theSession.TimeoutTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    theSession.TimeoutTimer.Dispose();
                    theSession.TimeoutTimer = null;
                }
            }
        }
        /// <summary>
        /// Prepare the request thread.
        /// </summary>
        private void SetThreadName()
        {
            // Thread.Name can be assigned only once per thread on .NET Framework, so on a pool
            // thread that already carries a name the assignment throws InvalidOperationException,
            // which is discarded.
            try { Thread.CurrentThread.Name = "WCF Management Server Inbound Thread"; }
            catch (Exception) { }
        }
        /// <summary>
        /// A generic WCF debugging funnel for your debugging use pleasure.
        /// </summary>
        protected void WCFDebuggingFunnel()
        {
            // Every service method calls this first, so it is the single per-call hook; all it
            // does is name the inbound thread.
            SetThreadName();
        }
        #endregion
        #region internal service methods
        /// <summary>
        /// OpenSessionRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request)
        {
            // Open flow: build a session keyed by the client's ConnectionID, record the caller's
            // address, decrypt the password, let the implementor authenticate, and on success
            // register the session and possibly a heartbeat timer; on any other outcome the
            // inbound channel is scheduled to close.
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = new BPAManagementServerSession();
            // The client chooses the session key: ConnectionID becomes SessionID, and every later
            // call must send exactly this string to be found in m_Sessions.
            theSession.SessionID = Request.ConnectionID;
            theSession.ClientType = Request.ClientType;
            theSession.MessagesToClient = new List<MessageBase>();

            //Get client IP
            try
            {
                // Address capture is best effort: a missing endpoint property leaves property null
                // and its use throws, and a failed reverse DNS lookup throws too; either way the
                // catch leaves ClientIP or ClientHostname unset and the open continues.
                OperationContext ctx = OperationContext.Current;
                MessageProperties m = ctx.IncomingMessageProperties;
                RemoteEndpointMessageProperty property = m[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                theSession.ClientIP = property.Address;
                // GetHostEntry performs a blocking DNS lookup on the request thread, so slow name
                // resolution delays the session open by that much.
                IPHostEntry entry = Dns.GetHostEntry(property.Address);
                // Replace removes every occurrence, not only a trailing one: "pc1.localdomain"
                // becomes "pc1", and "a.localdomain.net" becomes "a.net".
                theSession.ClientHostname = entry.HostName.Replace(".localdomain", "");
            }
            catch (Exception) { }
            // The password is overwritten on the request object itself, so the implementor sees
            // only the output of DecryptWithMostAdvanced and never the value as it arrived.
            Request.Password = StringManager.DecryptWithMostAdvanced(Request.Password);
            OpenSessionResponseMessage Response = null;
            // theSession is passed by ref, so the implementor may substitute a different session
            // object; every step after this line, including the stored key and the timer, uses
            // whatever object it left in the variable.
            Response = this.m_ServerImplementor.OpenSessionRequest(Request, ref theSession);

            if (Response != null)
            {
                // Outgoing agent properties get the false flag, here and in
                // ModifyAgentPropertiesRequest, while incoming ones get true.
                TransportHelper.SecureAgentPropertiesContruct(Response.AgentProperties, false);
            }


            if (Response != null)
                Response.ConnectionID = theSession.SessionID;
            // Only AuthenticationResult.Success opens a session; a null Response or any other
            // result code goes to the else branch.
            if (Response != null && Response.AuthenticationResultCode == AuthenticationResult.Success)
            {
                lock (this.m_Sessions)
                {
                    this.AddSession(theSession);
                }
                // Only WindowsApp and WebClient sessions get a heartbeat; sessions of other client
                // types stay until an explicit close or until a validity check finds them idle for
                // over an hour.
                if (theSession.ClientType == ClientType.WindowsApp || theSession.ClientType == ClientType.WebClient)
                {
                    object[] parms = new object[1];
                    parms[0] = theSession.SessionID;
                    // The first tick and every later one come HEARTBEAT_PERIOD apart, so the first
                    // liveness check runs 15 s after the open. The dictionary entry holds the only
                    // reference to this Timer, which keeps it from being garbage-collected while
                    // the session lives.
                    Timer theTimer = new Timer(new TimerCallback(HandleTimeoutTimerFired), parms, HEARTBEAT_PERIOD, HEARTBEAT_PERIOD);
                    // If the SessionID already had a timer, Dictionary.Add inside AddSessionTimer
                    // throws ArgumentException here, after the session table was updated, and the
                    // exception leaves the service method.
                    this.AddSessionTimer(theSession.SessionID, theTimer);
                }
            }
            else
            {
                object[] parms = new object[1];
                // The channel is read here on the request thread, because OperationContext.Current
                // is bound to this thread and is not available on the pool thread that will close
                // it.
                parms[0] = OperationContext.Current.Channel;
                // Queued to the thread pool, the close runs apart from this call, which goes on to
                // return Response, either null or carrying its failing result code.
                ThreadPool.QueueUserWorkItem(new WaitCallback(CloseChannel), parms);
            }
            return Response;
        }
        /// <summary>
        /// CloseSessionRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public CloseSessionResponseMessage CloseSessionRequest(CloseSessionRequestMessage Request)
        {
            WCFDebuggingFunnel();
            // A null request or empty SessionID returns null without contacting the implementor.
            if (Request == null || string.IsNullOrEmpty(Request.SessionID)) return null;
            // GetSessionFromSessionID closes a stale session itself and returns null, so the
            // implementor can receive a null session here, both for unknown IDs and for sessions
            // idle for over an hour.
            BPAManagementServerSession theSession = this.GetSessionFromSessionID(Request.SessionID);
            CloseSessionResponseMessage Response = new CloseSessionResponseMessage();
            // The implementor is told before local tear-down, while the session is still in
            // m_Sessions. The returned message is a fresh empty one whether or not a session was
            // found.
            this.m_ServerImplementor.CloseSessionRequest(theSession);
            this.CloseSession(theSession);
            return Response;
        }
        /// <summary>
        /// ModifyCredentialsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ModifyCredentialsResponseMessage ModifyCredentialsRequest(ModifyCredentialsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // The session is read straight from m_Sessions without the one-hour validity check,
            // and LastReceivedMessage is not refreshed, so this call neither closes a stale
            // session nor extends a live one.
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            // AddSession skips null sessions, so a found entry is non-null unless it was put
            // directly into the protected m_Sessions.
            if (theSession == null) return null;
            return this.m_ServerImplementor.ModifyCredentialsRequest(Request, theSession);
        }
        public ModifyVaultConnectionsResponseMessage ModifyVaultConnectionsRequest(ModifyVaultConnectionsRequestMessage Request, string SessionID)
        {
            // Same lookup as ModifyCredentialsRequest, again without a stamp. Request itself is
            // not checked, so a null Request reaches the implementor as null.
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            return this.m_ServerImplementor.ModifyVaultConnectionsRequest(Request, theSession);
        }


        /// <summary>
        /// ModifyFolderRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ModifyFolderResponseMessage ModifyFolderRequest(ModifyFolderRequestMessage Request, string SessionID)
        {
            // A third handler that leaves LastReceivedMessage alone; a client issuing only
            // credential, vault-connection and folder changes is treated as silent by
            // CheckSessionValidity once an hour has passed.
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            return this.m_ServerImplementor.ModifyFolderRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyTaskRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ModifyTaskResponseMessage ModifyTaskRequest(ModifyTaskRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // An unknown SessionID returns null rather than throwing, so the caller receives a
            // null reply for a session that was never opened or has been closed.
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // From here on most handlers follow one pattern: look up the session without the
            // validity check, stamp LastReceivedMessage with UTC now, and forward request and
            // session to the matching implementor method, returning its response unchanged. The
            // stamp is what keeps CheckSessionValidity from expiring an active client.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyTaskRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyTriggerRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ModifyTriggerResponseMessage ModifyTriggerRequest(ModifyTriggerRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // The stamp is written before the implementor runs, so even a request that the
            // implementor rejects or that throws still counts as activity for the one-hour window.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyTriggerRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyWorkflowRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ModifyWorkflowResponseMessage ModifyWorkflowRequest(ModifyWorkflowRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // LastReceivedMessage is written without taking the session lock, so concurrent
            // requests on one session simply race to store nearly equal UTC times.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyWorkflowRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyAgentRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyAgentResponseMessage ModifyAgentRequest(ModifyAgentRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // The Used flag read by the heartbeat is not touched here; this stamp affects only the
            // one-hour check, not the 15-second heartbeat.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyAgentRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyAgentGroupRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyAgentGroupResponseMessage ModifyAgentGroupRequest(ModifyAgentGroupRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            // Exceptions from the implementor are not caught, so they leave the service method and
            // are handled by WCF as faults.
            return this.m_ServerImplementor.ModifyAgentGroupRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyProcessRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyProcessResponseMessage ModifyProcessRequest(ModifyProcessRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            // The implementor receives the same session object that is stored in m_Sessions, so
            // changes it makes to the session are seen by later calls and by the heartbeat.
            return this.m_ServerImplementor.ModifyProcessRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyUserRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyUserResponseMessage ModifyUserRequest(ModifyUserRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Because the stamp is written before any validity check, a session idle for over an
            // hour that is still in m_Sessions becomes current again with this call instead of
            // being closed.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyUserRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyUserGroupRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyUserGroupResponseMessage ModifyUserGroupRequest(ModifyUserGroupRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Example: a client stamped at t calls again at t + 50 minutes; a check at t + 70
            // minutes uses cutoff t + 10 minutes, finds t + 50 later than that, and keeps the
            // session.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyUserGroupRequest(Request, theSession);
        }

        /// <summary>
        /// ModifyServerPropertiesRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyServerPropertiesResponseMessage ModifyServerPropertiesRequest(ModifyServerPropertiesRequestMessage Request, string SessionID)
        {
            // Unlike the plain forwarders, this one rewrites ServerProperties in both directions:
            // an incoming DefaultHolidays may arrive compressed and is inflated before the
            // implementor sees it, and the outgoing DefaultHolidays is deflated and tagged before
            // it is returned.
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            if (Request != null)
            {
                // Incoming properties pass through SecureServerPropertiesContruct with true before
                // decompression; outgoing ones get false after the implementor and before
                // compression.
                TransportHelper.SecureServerPropertiesContruct(Request.ServerProperties, true);
            }
            // Marker prefix that tags a DefaultHolidays string as compressed; the same literal is
            // tested on input and prepended on output, so both ends must use it exactly.
            string Compressed = "***Compressed***";
            if (Request != null && Request.ServerProperties != null)
            {
                // Only values starting with the marker are inflated; any other non-empty value
                // goes to the implementor as plain text, so a client may send either form.
                if (!String.IsNullOrEmpty(Request.ServerProperties.DefaultHolidays) && Request.ServerProperties.DefaultHolidays.StartsWith(Compressed))
                {
                    // Wire format: marker followed by Base64 of Deflate of the UTF-16LE bytes of
                    // the text. Remove strips the 16-character marker before Base64 decoding;
                    // malformed Base64 throws FormatException, which is not caught and ends the
                    // call.
                    byte[] compressedData = Convert.FromBase64String(Request.ServerProperties.DefaultHolidays.Remove(0, Compressed.Length));
                    MemoryStream memoryStream1 = new MemoryStream(compressedData);
                    MemoryStream memoryStream2 = new MemoryStream();
                    // DeflateStream reads raw Deflate data without a zlib or gzip header, the same
                    // form the compression branch below writes.
                    DeflateStream deflateStream = new DeflateStream(memoryStream1, CompressionMode.Decompress, leaveOpen: true);
                    deflateStream.CopyTo(memoryStream2);
                    deflateStream.Close();
                    byte[] decompressedData = memoryStream2.ToArray();
                    // Encoding.Unicode is UTF-16 little-endian, two bytes per character for common
                    // text: a 100-character holiday list inflates to 200 bytes before it is
                    // decoded back to a string.
                    Request.ServerProperties.DefaultHolidays = Encoding.Unicode.GetString(decompressedData);
                }
            }
            ModifyServerPropertiesResponseMessage Response = null;
            // The implementor therefore receives the plain holiday text, never the marker form.
            Response = this.m_ServerImplementor.ModifyServerPropertiesRequest(Request, theSession);
            if (Response != null)
            {
                TransportHelper.SecureServerPropertiesContruct(Response.ServerProperties, false);
            }
            // compress
            if (Response != null && Response.ServerProperties != null)
            {
                // Every non-empty outgoing DefaultHolidays is compressed, however the request
                // arrived, so the client must always be ready to strip the marker and inflate.
                if (!String.IsNullOrEmpty(Response.ServerProperties.DefaultHolidays))
                {
                    // Example: a 10-character string becomes 20 UTF-16 bytes, which are deflated
                    // and Base64-encoded; the reply is the 16 marker characters followed by 4
                    // Base64 characters for every started group of 3 compressed bytes.
                    byte[] bytes = Encoding.Unicode.GetBytes(Response.ServerProperties.DefaultHolidays);
                    MemoryStream memoryStream1 = new MemoryStream(bytes);
                    MemoryStream memoryStream2 = new MemoryStream();
                    DeflateStream deflateStream = new DeflateStream(memoryStream2, CompressionMode.Compress, leaveOpen: true);
                    // Copy the bytes from the source stream to the DeflateStream
                    memoryStream1.CopyTo(deflateStream);

                    // Close the DeflateStream to flush any remaining data
                    deflateStream.Close();

                    // Get the byte array representing the compressed data
                    byte[] compressedData = memoryStream2.ToArray();
                    Response.ServerProperties.DefaultHolidays = Compressed + Convert.ToBase64String(compressedData);
                }
            }
            return Response;
        }
        /// <summary>
        /// ModifyWorkflowPropertiesRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyWorkflowPropertiesResponseMessage ModifyWorkflowPropertiesRequest(ModifyWorkflowPropertiesRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Workflow properties are forwarded without any SecureXContruct step or compression,
            // unlike the server and agent properties.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyWorkflowPropertiesRequest(Request, theSession);
        }
        public ModifyTaskPropertiesResponseMessage ModifyTaskPropertiesRequest(ModifyTaskPropertiesRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Task properties likewise pass through untouched in both directions.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyTaskPropertiesRequest(Request, theSession);
        }
        public ModifyAgentPropertiesResponseMessage ModifyAgentPropertiesRequest(ModifyAgentPropertiesRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Agent properties are transformed on both legs: true on the request's AgentProperties
            // before the implementor and false on the response's afterwards, each only when the
            // message itself is non-null.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyAgentPropertiesResponseMessage Response = null;
            if (Request != null)
            {
                TransportHelper.SecureAgentPropertiesContruct(Request.AgentProperties, true);
            }

            Response = this.m_ServerImplementor.ModifyAgentPropertiesRequest(Request, theSession);
            if (Response != null)
            {
                TransportHelper.SecureAgentPropertiesContruct(Response.AgentProperties, false);
            }

            return Response;
        }
        public ModifyWorkflowItemPropertiesResponseMessage ModifyWorkflowItemPropertiesRequest(ModifyWorkflowItemPropertiesRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // SessionID travels beside the request rather than inside it, as the second parameter
            // of every session-scoped operation.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyWorkflowItemPropertiesRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyItemPermissionsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyItemPermissionsResponseMessage ModifyItemPermissionsRequest(ModifyItemPermissionsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // The session object is the only information about the caller that this layer passes
            // to the implementor along with the permission change.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyItemPermissionsRequest(Request, theSession);
        }
        /// <summary>
        /// ModifySystemPermissionsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifySystemPermissionsResponseMessage ModifySystemPermissionsRequest(ModifySystemPermissionsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // A null SessionID makes ContainsKey throw ArgumentNullException, so a call sent
            // without an ID fails with an exception instead of a null reply.
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifySystemPermissionsRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyApiPermissionsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyApiPermissionsResponseMessage ModifyApiPermissionsRequest(ModifyApiPermissionsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // An empty SessionID is a valid key; it is simply not found unless a client opened a
            // session with an empty ConnectionID.
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyApiPermissionsRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyItemExclusionsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyItemExclusionsResponseMessage ModifyItemExclusionsRequest(ModifyItemExclusionsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Exclusion changes follow the stamped pattern, so they extend the one-hour window
            // like any other modify call after ModifyFolderRequest.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyItemExclusionsRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllFoldersRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public GetAllFoldersResponseMessage GetAllFoldersRequest(GetAllFoldersRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Read-only queries also refresh LastReceivedMessage, so a client that only browses
            // keeps its session from expiring after an hour.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllFoldersRequest(Request, theSession);
        }
        /// <summary>
        /// GetFolderContentsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetFolderContentsResponseMessage GetFolderContentsRequest(GetFolderContentsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // A null result from the implementor reaches the client the same way as the null
            // returned for an unknown session.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetFolderContentsRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllRepositoryContentsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllRepositoryContentsResponseMessage GetAllRepositoryContentsRequest(GetAllRepositoryContentsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Only the returned message reaches the client; anything the implementor writes into
            // Request is not sent back.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllRepositoryContentsRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllConnectedAgentsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllConnectedAgentsResponseMessage GetAllConnectedAgentsRequest(GetAllConnectedAgentsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // The lookup uses the dictionary's default string comparer, which is ordinal and
            // case-sensitive, so the ID must match the opening ConnectionID character for
            // character.
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllConnectedAgentsRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllAgentsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllAgentsResponseMessage GetAllAgentsRequest(GetAllAgentsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // The stamp records when the request arrived, not when it finished; a query lasting
            // ten minutes leaves LastReceivedMessage ten minutes behind the reply.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllAgentsRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllAgentGroupsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllAgentGroupsResponseMessage GetAllAgentGroupsRequest(GetAllAgentGroupsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Several threads can be inside these forwarders at once for the same session, since
            // the service allows concurrent calls and nothing here serializes work per session.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllAgentGroupsRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllUsersRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllUsersResponseMessage GetAllUsersRequest(GetAllUsersRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Sessions of every client type are accepted; the ClientType recorded at open is not
            // checked by any forwarder.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllUsersRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllUserGroupsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllUserGroupsResponseMessage GetAllUserGroupsRequest(GetAllUserGroupsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllUserGroupsRequest(Request, theSession);
        }
        /// <summary>
        /// GetLogEventsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public GetLogEventsResponseMessage GetLogEventsRequest(GetLogEventsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Log queries count as activity, so polling for events keeps the session from expiring
            // after an hour.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetLogEventsRequest(Request, theSession);
        }
        public GetExecutedConstructsEventsResponseMessage GetExecutedConstructsEventsRequest(GetExecutedConstructsEventsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetExecutedConstructsEventsRequest(Request, theSession);
        }
        /// <summary>
        /// MoveConstructsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public MoveConstructsResponseMessage MoveConstructsRequest(MoveConstructsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Construct moves, copies, renames, info changes, modifications and deletes that
            // follow all use the stamped lookup and pass the request on unchanged.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.MoveConstructsRequest(Request, theSession);
        }
        /// <summary>
        /// CopyConstructsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public CopyConstructsResponseMessage CopyConstructsRequest(CopyConstructsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.CopyConstructsRequest(Request, theSession);
        }
        /// <summary>
        /// RenameConstructRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public RenameConstructResponseMessage RenameConstructRequest(RenameConstructRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.RenameConstructRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyConstructInfosRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ModifyConstructInfosResponseMessage ModifyConstructInfosRequest(ModifyConstructInfosRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyConstructInfosRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyConstructsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyConstructsResponseMessage ModifyConstructsRequest(ModifyConstructsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyConstructsRequest(Request, theSession);
        }
        /// <summary>
        /// DeleteConstructsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public DeleteConstructsResponseMessage DeleteConstructsRequest(DeleteConstructsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.DeleteConstructsRequest(Request, theSession);
        }
        public ExportConstructsResponseMessage ExportConstructsRequest(ExportConstructsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Export and import payloads are forwarded as they are, with no compression step,
            // unlike DefaultHolidays in ModifyServerPropertiesRequest.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ExportConstructsRequest(Request, theSession);
        }
        public ImportPackagesResponseMessage ImportPackagesRequest(ImportPackagesRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ImportPackagesRequest(Request, theSession);
        }
        /// <summary>
        /// RunTasksRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public RunTasksResponseMessage RunTasksRequest(RunTasksRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Run requests are passed on synchronously; this method returns only when the
            // implementor returns.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.RunTasksRequest(Request, theSession);
        }
        /// <summary>
        /// RunProcessesRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public RunProcessesResponseMessage RunProcessesRequest(RunProcessesRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.RunProcessesRequest(Request, theSession);
        }
        /// <summary>
        /// RunWorkflowRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public RunWorkflowResponseMessage RunWorkflowRequest(RunWorkflowRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.RunWorkflowRequest(Request, theSession);
        }
        /// <summary>
        /// StopWorkflowsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public StopWorkflowsResponseMessage StopWorkflowsRequest(StopWorkflowsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.StopWorkflowsRequest(Request, theSession);
        }
        public StopAllWorkflowsResponseMessage StopAllWorkflowsRequest(StopAllWorkflowsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // The request is not narrowed here despite the all-workflows scope; request and caller
            // session go to the implementor just as for StopWorkflowsRequest.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.StopAllWorkflowsRequest(Request, theSession);
        }
        /// <summary>
        /// StopWorkflowItemsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public StopWorkflowItemsResponseMessage StopWorkflowItemsRequest(StopWorkflowItemsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.StopWorkflowItemsRequest(Request, theSession);
        }
        /// <summary>
        /// PauseWorkflowRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public PauseWorkflowResponseMessage PauseWorkflowRequest(PauseWorkflowRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.PauseWorkflowRequest(Request, theSession);
        }
        /// <summary>
        /// PauseWorkflowItemsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public PauseWorkflowItemsResponseMessage PauseWorkflowItemsRequest(PauseWorkflowItemsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.PauseWorkflowItemsRequest(Request, theSession);
        }
        /// <summary>
        /// ResumeWorkflowRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ResumeWorkflowResponseMessage ResumeWorkflowRequest(ResumeWorkflowRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ResumeWorkflowRequest(Request, theSession);
        }
        /// <summary>
        /// ResumeWorkflowItemsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ResumeWorkflowItemsResponseMessage ResumeWorkflowItemsRequest(ResumeWorkflowItemsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ResumeWorkflowItemsRequest(Request, theSession);
        }
        /// <summary>
        /// StepWorkflowItemRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public StepWorkflowItemResponseMessage StepWorkflowItemRequest(StepWorkflowItemRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Step, breakpoint and resume calls that follow carry the same session object, so any
            // per-session state the implementor keeps on it is shared across them.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.StepWorkflowItemRequest(Request, theSession);
        }
        /// <summary>
        /// AddWorkflowBreakpointRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public AddWorkflowBreakpointResponseMessage AddWorkflowBreakpointRequest(AddWorkflowBreakpointRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.AddWorkflowBreakpointRequest(Request, theSession);
        }
        /// <summary>
        /// RemoveWorkflowBreakpointRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public RemoveWorkflowBreakpointResponseMessage RemoveWorkflowBreakpointRequest(RemoveWorkflowBreakpointRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.RemoveWorkflowBreakpointRequest(Request, theSession);
        }
        /// <summary>
        /// ResumeFailedWorkflowRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ResumeFailedWorkflowResponseMessage ResumeFailedWorkflowRequest(ResumeFailedWorkflowRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ResumeFailedWorkflowRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllRunningWorkflowsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllRunningWorkflowsResponseMessage GetAllRunningWorkflowsRequest(GetAllRunningWorkflowsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Running-item queries stamp the session too, so a client that only monitors running
            // items stays within the one-hour window.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllRunningWorkflowsRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllRunningTasksRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllRunningTasksResponseMessage GetAllRunningTasksRequest(GetAllRunningTasksRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllRunningTasksRequest(Request, theSession);
        }
        /// <summary>
        /// GetAllRunningProcessesRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetAllRunningProcessesResponseMessage GetAllRunningProcessesRequest(GetAllRunningProcessesRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetAllRunningProcessesRequest(Request, theSession);
        }
        /// <summary>
        /// ModifyEventSubscriptionRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyEventSubscriptionResponseMessage ModifyEventSubscriptionRequest(ModifyEventSubscriptionRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Subscription changes are forwarded with the same session object that is stored in
            // m_Sessions and later cleared of MessagesToClient by CloseSession.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ModifyEventSubscriptionRequest(Request, theSession);
        }
        /// <summary>
        /// GetReportForTaskRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetReportForTaskResponseMessage GetReportForTaskRequest(GetReportForTaskRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Report requests pass on the caller's session and request unchanged; the report in
            // the response is returned as the implementor built it.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetReportForTaskRequest(Request, theSession);
        }
        /// <summary>
        /// GetReportForProcessRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetReportForProcessResponseMessage GetReportForProcessRequest(GetReportForProcessRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetReportForProcessRequest(Request, theSession);
        }
        /// <summary>
        /// GetReportForWorkflowRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetReportForWorkflowResponseMessage GetReportForWorkflowRequest(GetReportForWorkflowRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetReportForWorkflowRequest(Request, theSession);
        }
        /// <summary>
        /// GetReportForTriggerRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetReportForTriggerResponseMessage GetReportForTriggerRequest(GetReportForTriggerRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetReportForTriggerRequest(Request, theSession);
        }
        /// <summary>
        /// GetReportForAgentRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetReportForAgentResponseMessage GetReportForAgentRequest(GetReportForAgentRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetReportForAgentRequest(Request, theSession);
        }
        /// <summary>
        /// GetReportForAgentGroupRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetReportForAgentGroupResponseMessage GetReportForAgentGroupRequest(GetReportForAgentGroupRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetReportForAgentGroupRequest(Request, theSession);
        }
        /// <summary>
        /// GetReportForUserRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetReportForUserResponseMessage GetReportForUserRequest(GetReportForUserRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetReportForUserRequest(Request, theSession);
        }
        /// <summary>
        /// QueryDoesObjectExistRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public QueryDoesObjectExistResponseMessage QueryDoesObjectExistRequest(QueryDoesObjectExistRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Existence queries are session-scoped like the rest, so they fail with null before a
            // session is open.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.QueryDoesObjectExistRequest(Request, theSession);
        }
        /// <summary>
        /// TrimLoggingTableRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public TrimLoggingTableResponseMessage TrimLoggingTableRequest(TrimLoggingTableRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            // Trim operations also run only for a known SessionID and stamp the session before the
            // implementor runs.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.TrimLoggingTableRequest(Request, theSession);
        }
        /// <summary>
        /// TrimRevisionRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public TrimRevisionResponseMessage TrimRevisionRequest(TrimRevisionRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.TrimRevisionRequest(Request, theSession);
        }
        /// <summary>
        /// QueryDoTablesExistRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public QueryDoTablesExistResponseMessage QueryDoTablesExistRequest(QueryDoTablesExistRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // From here the lookup is written as if/else with no null test on the found entry;
            // since AddSession never stores null, the outcome matches the earlier pattern.
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }

            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.QueryDoTablesExistRequest(Request, theSession);
        }

        /// <summary>
        /// CreateDatabaseTablesRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public CreateDatabaseTablesResponseMessage CreateDatabaseTablesRequest(CreateDatabaseTablesRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            // Even data-store setup calls need an entry in m_Sessions, so a client must complete
            // OpenSessionRequest successfully before creating tables.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.CreateDatabaseTablesRequest(Request, theSession);
        }
        /// <summary>
        /// MigrateFromPreviousToCurrentDataStoreRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public MigrateFromPreviousToCurrentDataStoreResponseMessage MigrateFromPreviousToCurrentDataStoreRequest(MigrateFromPreviousToCurrentDataStoreRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            // Migration is forwarded with the caller's session and stamped first, like the other
            // setup calls.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.MigrateFromPreviousToCurrentDataStoreRequest(Request, theSession);
        }
        /// <summary>
        /// TestConnectionToDataStoreRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public TestConnectionToDataStoreResponseMessage TestConnectionToDataStoreRequest(TestConnectionToDataStoreRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            // Connection tests need an open session too; an unknown ID returns null without
            // calling the implementor.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.TestConnectionToDataStoreRequest(Request, theSession);
        }
        /// <summary>
        /// ValidateItemPermissionRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ValidateItemPermissionResponseMessage ValidateItemPermissionRequest(ValidateItemPermissionRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            // Permission validation reads the session without the one-hour validity check, so a
            // session still in m_Sessions is accepted even if it has been idle that long.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ValidateItemPermissionRequest(Request, theSession);
        }
        /// <summary>
        /// ValidateSystemPermissionRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ValidateSystemPermissionResponseMessage ValidateSystemPermissionRequest(ValidateSystemPermissionRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.ValidateSystemPermissionRequest(Request, theSession);
        }
        public QueryScheduleForecastResponseMessage QueryScheduleForecastRequest(QueryScheduleForecastRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.QueryScheduleForecastRequest(Request, theSession);
        }
        /// <summary>
        /// QueryMessageQueueRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public QueryMessageQueueResponseMessage QueryMessageQueueRequest(QueryMessageQueueRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            QueryMessageQueueResponseMessage Response = null;
            // Here the implementor call sits inside the found branch: an unknown ID leaves
            // Response null, so the caller gets null just as with the early-return handlers.
            if (m_Sessions.ContainsKey(SessionID))
            {
                BPAManagementServerSession theSession = null;
                theSession = m_Sessions[SessionID];
                theSession.LastReceivedMessage = DateTime.UtcNow;
                Response = this.m_ServerImplementor.QueryMessageQueueRequest(Request, theSession);
            }
            return Response;
        }
        /// <summary>
        /// SearchRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public SearchResponseMessage SearchRequest(SearchRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            // Search requests are stamped and forwarded like the other queries.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.SearchRequest(Request, theSession);
        }
        /// <summary>
        /// GetSnapshotInfosRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetSnapshotInfosResponseMessage GetSnapshotInfosRequest(GetSnapshotInfosRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetSnapshotInfosRequest(Request, theSession);
        }
        /// <summary>
        /// GetSnapshotRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetSnapshotResponseMessage GetSnapshotRequest(GetSnapshotRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            // Snapshot read, delete and restore calls that follow share this lookup and stamp, and
            // differ only in the implementor method they reach.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetSnapshotRequest(Request, theSession);
        }
        /// <summary>
        /// DeleteSnapshotRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public DeleteSnapshotResponseMessage DeleteSnapshotRequest(DeleteSnapshotRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.DeleteSnapshotRequest(Request, theSession);
        }
        /// <summary>
        /// DeleteSnapshotsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public DeleteSnapshotsResponseMessage DeleteSnapshotsRequest(DeleteSnapshotsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.DeleteSnapshotsRequest(Request, theSession);
        }
        /// <summary>
        /// RestoreSnapshotRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public RestoreSnapshotResponseMessage RestoreSnapshotRequest(RestoreSnapshotRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.RestoreSnapshotRequest(Request, theSession);
        }
        /// <summary>
        /// GetDifferenceReportRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetDifferenceReportResponseMessage GetDifferenceReportRequest(GetDifferenceReportRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.GetDifferenceReportRequest(Request, theSession);
        }
        /// <summary>
        /// UpdateRevisionRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public UpdateRevisionResponseMessage UpdateRevisionRequest(UpdateRevisionRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            // Revision updates go through the same lookup; an unknown ID returns null before
            // anything is changed.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.UpdateRevisionRequest(Request, theSession);
        }
        /// <summary>
        /// GetRecycleBinContentsRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public GetRecycleBinContentsResponseMessage GetRecycleBinContentsRequest(GetRecycleBinContentsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            theSession.LastReceivedMessage = DateTime.UtcNow;

            return this.m_ServerImplementor.GetRecycleBinContentsRequest(Request, theSession);
        }
        /// <summary>
        /// UpgradeAgentRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public UpgradeAgentResponseMessage UpgradeAgentRequest(UpgradeAgentRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }
            // Agent upgrades are forwarded with the caller's session after the stamp.
            theSession.LastReceivedMessage = DateTime.UtcNow;
            return this.m_ServerImplementor.UpgradeAgentRequest(Request, theSession);
        }
        /// <summary>
        /// ApplyLicenseKeyRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ApplyLicenseKeyResponseMessage ApplyLicenseKeyRequest(ApplyLicenseKeyRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // Unlike every other session-scoped handler, an unknown SessionID does not stop the
            // call: the implementor runs with a null session, so it must accept null here.
            // LastReceivedMessage is not stamped, so this call does not extend a session.
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            return this.m_ServerImplementor.ApplyLicenseKeyRequest(Request, theSession);
        }
        /// <summary>
        /// GetLicenseKeyInfoRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public GetLicenseKeyInfoResponseMessage GetLicenseKeyInfoRequest(GetLicenseKeyInfoRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // Follows the ApplyLicenseKeyRequest rule: a known session is passed without the
            // validity check, and an unknown ID yields a null session rather than a null reply.
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            return this.m_ServerImplementor.GetLicenseKeyInfoRequest(Request, theSession);
        }
        /// <summary>
        /// GetTrialLicenseKeyRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public GetTrialLicenseKeyResponseMessage GetTrialLicenseKeyRequest(GetTrialLicenseKeyRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            // A present but stale session is passed on here without being closed, since no
            // validity check runs; a null SessionID still throws in ContainsKey.
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            return this.m_ServerImplementor.GetTrialLicenseKeyRequest(Request, theSession);
        }
        #endregion
    }
}
