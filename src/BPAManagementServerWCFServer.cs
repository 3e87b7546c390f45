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
        public BPAManagementServerWCFServer()
        {
            this.m_EventLogSourceName = "Belvenex Management Server 2022";
            this.m_Sessions = new ConcurrentDictionary<string, BPAManagementServerSession>();
            this.m_SessionTimeoutTimers = new Dictionary<string, Timer>();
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

        public List<BPAManagementServerSession> GetSessionsFromClientType(ClientType theClientType)
        {
            List<BPAManagementServerSession> theSessions = new List<BPAManagementServerSession>();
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
            if (Session != null)
            {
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
                if (m_SessionTimeoutTimers.ContainsKey(SessionID))
                {
                    Timer theTimer = this.m_SessionTimeoutTimers[SessionID];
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
            if (theSession == null) return;
            try
            {
                Debug.WriteLine(string.Format("[{0}] HandleSessionTimeout: SessionID = {1}", DateTime.Now, theSession.SessionID));
                RemoveSessionTimer(theSession.SessionID);
                try
                {
                    theSession.Channel.Abort();
                }
                catch (Exception) { }
                this.m_ServerImplementor.CloseSessionRequest(theSession);
                this.RemoveSession(theSession.SessionID);
            }
            catch (Exception ex)
            {
                ExceptionManager.HandleException(ex);
            }
        }
        /// <summary>
        /// This method gets invoked when the heartbeat timer of a session fires.
        /// </summary>
        /// <param name="parameters">0: string SessionID</param>
        void HandleTimeoutTimerFired(object parameters)
        {
            object[] parms = (object[])parameters;
            string SessionID = (string)parms[0];
            try
            {
                BPAManagementServerSession theSession = GetSessionFromSessionID(SessionID);
                Debug.WriteLine(string.Format("[{0}] HandleTimeoutTimerFired: {1}", DateTime.Now, theSession.SessionID));
                lock (theSession)
                {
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
            if (theSession != null)
            {
                theSession.MessagesToClient.Clear();
                this.RemoveSession(theSession.SessionID);
                this.RemoveSessionTimer(theSession.SessionID);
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
            try { Thread.CurrentThread.Name = "WCF Management Server Inbound Thread"; }
            catch (Exception) { }
        }
        /// <summary>
        /// A generic WCF debugging funnel for your debugging use pleasure.
        /// </summary>
        protected void WCFDebuggingFunnel()
        {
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
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = new BPAManagementServerSession();
            theSession.SessionID = Request.ConnectionID;
            theSession.ClientType = Request.ClientType;
            theSession.MessagesToClient = new List<MessageBase>();

            //Get client IP
            try
            {
                OperationContext ctx = OperationContext.Current;
                MessageProperties m = ctx.IncomingMessageProperties;
                RemoteEndpointMessageProperty property = m[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
                theSession.ClientIP = property.Address;
                IPHostEntry entry = Dns.GetHostEntry(property.Address);
                theSession.ClientHostname = entry.HostName.Replace(".localdomain", "");
            }
            catch (Exception) { }
            Request.Password = StringManager.DecryptWithMostAdvanced(Request.Password);
            OpenSessionResponseMessage Response = null;
            Response = this.m_ServerImplementor.OpenSessionRequest(Request, ref theSession);

            if (Response != null)
            {
                TransportHelper.SecureAgentPropertiesContruct(Response.AgentProperties, false);
            }


            if (Response != null)
                Response.ConnectionID = theSession.SessionID;
            if (Response != null && Response.AuthenticationResultCode == AuthenticationResult.Success)
            {
                lock (this.m_Sessions)
                {
                    this.AddSession(theSession);
                }
                if (theSession.ClientType == ClientType.WindowsApp || theSession.ClientType == ClientType.WebClient)
                {
                    object[] parms = new object[1];
                    parms[0] = theSession.SessionID;
                    Timer theTimer = new Timer(new TimerCallback(HandleTimeoutTimerFired), parms, HEARTBEAT_PERIOD, HEARTBEAT_PERIOD);
                    this.AddSessionTimer(theSession.SessionID, theTimer);
                }
            }
            else
            {
                object[] parms = new object[1];
                parms[0] = OperationContext.Current.Channel;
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
            if (Request == null || string.IsNullOrEmpty(Request.SessionID)) return null;
            BPAManagementServerSession theSession = this.GetSessionFromSessionID(Request.SessionID);
            CloseSessionResponseMessage Response = new CloseSessionResponseMessage();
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
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            ModifyCredentialsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyCredentialsRequest(Request, theSession);
            return Response;
        }
        public ModifyVaultConnectionsResponseMessage ModifyVaultConnectionsRequest(ModifyVaultConnectionsRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            ModifyVaultConnectionsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyVaultConnectionsRequest(Request, theSession);
            return Response;
        }


        /// <summary>
        /// ModifyFolderRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public ModifyFolderResponseMessage ModifyFolderRequest(ModifyFolderRequestMessage Request, string SessionID)
        {
            WCFDebuggingFunnel();
            BPAManagementServerSession theSession = null;
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            ModifyFolderResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyFolderRequest(Request, theSession);
            return Response;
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
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyTaskResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyTaskRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyTriggerResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyTriggerRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyWorkflowResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyWorkflowRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyAgentResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyAgentRequest(Request, theSession);
            return Response;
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
            ModifyAgentGroupResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyAgentGroupRequest(Request, theSession);
            return Response;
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
            ModifyProcessResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyProcessRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyUserResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyUserRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyUserGroupResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyUserGroupRequest(Request, theSession);
            return Response;
        }

        /// <summary>
        /// ModifyServerPropertiesRequest
        /// </summary>
        /// <param name="Request"></param>
        /// <param name="SessionID"></param>
        /// <returns></returns>
        public ModifyServerPropertiesResponseMessage ModifyServerPropertiesRequest(ModifyServerPropertiesRequestMessage Request, string SessionID)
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
            if (Request != null)
            {
                TransportHelper.SecureServerPropertiesContruct(Request.ServerProperties, true);
            }
            string Compressed = "***Compressed***";
            if (Request != null && Request.ServerProperties != null)
            {
                if (!String.IsNullOrEmpty(Request.ServerProperties.DefaultHolidays) && Request.ServerProperties.DefaultHolidays.StartsWith(Compressed))
                {
                    byte[] compressedData = Convert.FromBase64String(Request.ServerProperties.DefaultHolidays.Remove(0, Compressed.Length));
                    MemoryStream memoryStream1 = new MemoryStream(compressedData);
                    MemoryStream memoryStream2 = new MemoryStream();
                    DeflateStream deflateStream = new DeflateStream(memoryStream1, CompressionMode.Decompress, leaveOpen: true);
                    deflateStream.CopyTo(memoryStream2);
                    deflateStream.Close();
                    byte[] decompressedData = memoryStream2.ToArray();
                    Request.ServerProperties.DefaultHolidays = Encoding.Unicode.GetString(decompressedData);
                }
            }
            ModifyServerPropertiesResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyServerPropertiesRequest(Request, theSession);
            if (Response != null)
            {
                TransportHelper.SecureServerPropertiesContruct(Response.ServerProperties, false);
            }
            // compress
            string Compressed2 = "***Compressed***";
            if (Response != null && Response.ServerProperties != null)
            {
                if (!String.IsNullOrEmpty(Response.ServerProperties.DefaultHolidays))
                {
                    int nonCompressed = Response.ServerProperties.DefaultHolidays.Length;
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
                    Response.ServerProperties.DefaultHolidays = Compressed2 + Convert.ToBase64String(compressedData);
                    int compressed = Response.ServerProperties.DefaultHolidays.Length;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyWorkflowPropertiesResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyWorkflowPropertiesRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyTaskPropertiesResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyTaskPropertiesRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyWorkflowItemPropertiesResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyWorkflowItemPropertiesRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyItemPermissionsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyItemPermissionsRequest(Request, theSession);
            return Response;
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
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifySystemPermissionsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifySystemPermissionsRequest(Request, theSession);
            return Response;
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
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyApiPermissionsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyApiPermissionsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyItemExclusionsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyItemExclusionsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetAllFoldersResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllFoldersRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetFolderContentsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetFolderContentsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetAllRepositoryContentsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllRepositoryContentsRequest(Request, theSession);
            return Response;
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
            if (!m_Sessions.ContainsKey(SessionID))
            {
                return null;
            }
            theSession = m_Sessions[SessionID];
            if (theSession == null) return null;
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetAllConnectedAgentsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllConnectedAgentsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetAllAgentsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllAgentsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetAllAgentGroupsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllAgentGroupsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetAllUsersResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllUsersRequest(Request, theSession);
            return Response;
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
            GetAllUserGroupsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllUserGroupsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetLogEventsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetLogEventsRequest(Request, theSession);
            return Response;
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
            GetExecutedConstructsEventsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetExecutedConstructsEventsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            MoveConstructsResponseMessage Response = null;
            Response = this.m_ServerImplementor.MoveConstructsRequest(Request, theSession);
            return Response;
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
            CopyConstructsResponseMessage Response = null;
            Response = this.m_ServerImplementor.CopyConstructsRequest(Request, theSession);
            return Response;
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
            RenameConstructResponseMessage Response = null;
            Response = this.m_ServerImplementor.RenameConstructRequest(Request, theSession);
            return Response;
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
            ModifyConstructInfosResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyConstructInfosRequest(Request, theSession);
            return Response;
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
            ModifyConstructsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyConstructsRequest(Request, theSession);
            return Response;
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
            DeleteConstructsResponseMessage Response = null;
            Response = this.m_ServerImplementor.DeleteConstructsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ExportConstructsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ExportConstructsRequest(Request, theSession);
            return Response;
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
            ImportPackagesResponseMessage Response = null;
            Response = this.m_ServerImplementor.ImportPackagesRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            RunTasksResponseMessage Response = null;
            Response = this.m_ServerImplementor.RunTasksRequest(Request, theSession);
            return Response;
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
            RunProcessesResponseMessage Response = null;
            Response = this.m_ServerImplementor.RunProcessesRequest(Request, theSession);
            return Response;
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
            RunWorkflowResponseMessage Response = null;
            Response = this.m_ServerImplementor.RunWorkflowRequest(Request, theSession);
            return Response;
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
            StopWorkflowsResponseMessage Response = null;
            Response = this.m_ServerImplementor.StopWorkflowsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            StopAllWorkflowsResponseMessage Response = null;
            Response = this.m_ServerImplementor.StopAllWorkflowsRequest(Request, theSession);
            return Response;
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
            StopWorkflowItemsResponseMessage Response = null;
            Response = this.m_ServerImplementor.StopWorkflowItemsRequest(Request, theSession);
            return Response;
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
            PauseWorkflowResponseMessage Response = null;
            Response = this.m_ServerImplementor.PauseWorkflowRequest(Request, theSession);
            return Response;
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
            PauseWorkflowItemsResponseMessage Response = null;
            Response = this.m_ServerImplementor.PauseWorkflowItemsRequest(Request, theSession);
            return Response;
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
            ResumeWorkflowResponseMessage Response = null;
            Response = this.m_ServerImplementor.ResumeWorkflowRequest(Request, theSession);
            return Response;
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
            ResumeWorkflowItemsResponseMessage Response = null;
            Response = this.m_ServerImplementor.ResumeWorkflowItemsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            StepWorkflowItemResponseMessage Response = null;
            Response = this.m_ServerImplementor.StepWorkflowItemRequest(Request, theSession);
            return Response;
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
            AddWorkflowBreakpointResponseMessage Response = null;
            Response = this.m_ServerImplementor.AddWorkflowBreakpointRequest(Request, theSession);
            return Response;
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
            RemoveWorkflowBreakpointResponseMessage Response = null;
            Response = this.m_ServerImplementor.RemoveWorkflowBreakpointRequest(Request, theSession);
            return Response;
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
            ResumeFailedWorkflowResponseMessage Response = null;
            Response = this.m_ServerImplementor.ResumeFailedWorkflowRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetAllRunningWorkflowsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllRunningWorkflowsRequest(Request, theSession);
            return Response;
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
            GetAllRunningTasksResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllRunningTasksRequest(Request, theSession);
            return Response;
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
            GetAllRunningProcessesResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetAllRunningProcessesRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ModifyEventSubscriptionResponseMessage Response = null;
            Response = this.m_ServerImplementor.ModifyEventSubscriptionRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetReportForTaskResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetReportForTaskRequest(Request, theSession);
            return Response;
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
            GetReportForProcessResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetReportForProcessRequest(Request, theSession);
            return Response;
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
            GetReportForWorkflowResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetReportForWorkflowRequest(Request, theSession);
            return Response;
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
            GetReportForTriggerResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetReportForTriggerRequest(Request, theSession);
            return Response;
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
            GetReportForAgentResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetReportForAgentRequest(Request, theSession);
            return Response;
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
            GetReportForAgentGroupResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetReportForAgentGroupRequest(Request, theSession);
            return Response;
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
            GetReportForUserResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetReportForUserRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            QueryDoesObjectExistResponseMessage Response = null;
            Response = this.m_ServerImplementor.QueryDoesObjectExistRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            TrimLoggingTableResponseMessage Response = null;
            Response = this.m_ServerImplementor.TrimLoggingTableRequest(Request, theSession);
            return Response;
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
            TrimRevisionResponseMessage Response = null;
            Response = this.m_ServerImplementor.TrimRevisionRequest(Request, theSession);
            return Response;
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
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            else
            {
                return null;
            }

            theSession.LastReceivedMessage = DateTime.UtcNow;
            QueryDoTablesExistResponseMessage Response = null;
            Response = this.m_ServerImplementor.QueryDoTablesExistRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            CreateDatabaseTablesResponseMessage Response = null;
            Response = this.m_ServerImplementor.CreateDatabaseTablesRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            MigrateFromPreviousToCurrentDataStoreResponseMessage Response = null;
            Response = this.m_ServerImplementor.MigrateFromPreviousToCurrentDataStoreRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            TestConnectionToDataStoreResponseMessage Response = null;
            Response = this.m_ServerImplementor.TestConnectionToDataStoreRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            ValidateItemPermissionResponseMessage Response = null;
            Response = this.m_ServerImplementor.ValidateItemPermissionRequest(Request, theSession);
            return Response;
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
            ValidateSystemPermissionResponseMessage Response = null;
            Response = this.m_ServerImplementor.ValidateSystemPermissionRequest(Request, theSession);
            return Response;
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
            QueryScheduleForecastResponseMessage Response = null;
            Response = this.m_ServerImplementor.QueryScheduleForecastRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            SearchResponseMessage Response = null;
            Response = this.m_ServerImplementor.SearchRequest(Request, theSession);
            return Response;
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
            GetSnapshotInfosResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetSnapshotInfosRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            GetSnapshotResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetSnapshotRequest(Request, theSession);
            return Response;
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
            DeleteSnapshotResponseMessage Response = null;
            Response = this.m_ServerImplementor.DeleteSnapshotRequest(Request, theSession);
            return Response;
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
            DeleteSnapshotsResponseMessage Response = null;
            Response = this.m_ServerImplementor.DeleteSnapshotsRequest(Request, theSession);
            return Response;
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
            RestoreSnapshotResponseMessage Response = null;
            Response = this.m_ServerImplementor.RestoreSnapshotRequest(Request, theSession);
            return Response;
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
            GetDifferenceReportResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetDifferenceReportRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            UpdateRevisionResponseMessage Response = null;
            Response = this.m_ServerImplementor.UpdateRevisionRequest(Request, theSession);
            return Response;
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

            GetRecycleBinContentsResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetRecycleBinContentsRequest(Request, theSession);
            return Response;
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
            theSession.LastReceivedMessage = DateTime.UtcNow;
            UpgradeAgentResponseMessage Response = null;
            Response = this.m_ServerImplementor.UpgradeAgentRequest(Request, theSession);
            return Response;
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
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            ApplyLicenseKeyResponseMessage Response = null;
            Response = this.m_ServerImplementor.ApplyLicenseKeyRequest(Request, theSession);
            return Response;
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
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            GetLicenseKeyInfoResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetLicenseKeyInfoRequest(Request, theSession);
            return Response;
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
            if (m_Sessions.ContainsKey(SessionID))
            {
                theSession = m_Sessions[SessionID];
            }
            GetTrialLicenseKeyResponseMessage Response = null;
            Response = this.m_ServerImplementor.GetTrialLicenseKeyRequest(Request, theSession);
            return Response;
        }
        #endregion
    }
}
