/*
 * Holds per-connection state for one client: a generated ID, the agent or user bound to it, the
 * WCF operation context and channel, the client's address, host name, type, version and
 * architecture, and a timeout timer. Every property is a plain get/set over a private field, with
 * no validation or locking, so callers must coordinate any concurrent access themselves.
 */
using System;
using System.Xml.Serialization;
using BelveNex.Constructs.v11;
using System.ServiceModel;
using System.Threading;

namespace BelveNex.Communications.Server
{
    public class Session
    {
        private string m_SessionID = string.Empty;
        private AgentConstruct m_Agent = null;
        private UserConstruct m_User = null;
        private OperationContext m_Context = null;
        private IContextChannel m_Channel = null;
        private string m_ClientIP = string.Empty;
        private string m_ClientHostname = string.Empty;
        /// <summary>
        /// A new session counts as ClientType.POV until a caller sets another type.
        /// </summary>
        private ClientType m_ClientType = ClientType.POV;
        private string m_ClientVersion = string.Empty;
        private bool m_Isx64 = false;
        /// <summary>
        /// Null until a caller assigns a timer; the session never creates, starts or disposes one
        /// itself.
        /// </summary>
        private Timer m_TimeoutTimer = null;


        public string SessionID { get { return m_SessionID; } set { m_SessionID = value; } }
        public AgentConstruct Agent { get { return m_Agent; } set { m_Agent = value; } }
        public UserConstruct User { get { return m_User; } set { m_User = value; } }
        public OperationContext Context { get { return m_Context; } set { m_Context = value; } }
        public IContextChannel Channel { get { return m_Channel; } set { m_Channel = value; } }
        public string ClientIP { get { return m_ClientIP; } set { m_ClientIP = value; } }
        public string ClientHostname { get { return m_ClientHostname; } set { m_ClientHostname = value; } }
        public ClientType ClientType { get { return m_ClientType; } set { m_ClientType = value; } }
        public string ClientVersion { get { return m_ClientVersion; } set { m_ClientVersion = value; } }
        public bool Isx64 { get { return m_Isx64; } set { m_Isx64 = value; } }
        public Timer TimeoutTimer { get { return m_TimeoutTimer; } set { m_TimeoutTimer = value; } }

        public Session()
        {
            // Builds the ID as a new GUID in its default 36-character form wrapped in braces, 38
            // characters in all. The SessionID setter can still overwrite it.
            m_SessionID = "{" + System.Guid.NewGuid().ToString() + "}";
        }
    }
}
