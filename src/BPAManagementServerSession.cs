/*
 * Holds per-client state for the management server: the callback channel used to reach the client,
 * a list of outgoing messages, and the time the client was last heard from.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using BelveNex.Utilities.v11;
using System.Security.Cryptography.X509Certificates;


namespace BelveNex.Communications.Server
{
    public class BPAManagementServerSession : Session
    {
        private IBPAManagementServerTCPCallbackContract m_CallbackChannel = null;
        public IBPAManagementServerTCPCallbackContract CallbackChannel
        {
            get { return m_CallbackChannel; }
            set { m_CallbackChannel = value; }
        }

        /// <summary>
        /// Set only as a side effect of assigning LastReceivedMessage, so the constructor leaves it
        /// false.
        /// </summary>
        public bool Used { get; set; }

        /// <summary>
        /// Every call that reaches the session stamps this, which also marks the session used for
        /// the heartbeat timer.
        /// </summary>
        public DateTime LastReceivedMessage { get { return m_LastReceivedMessage; } set { m_LastReceivedMessage = value; Used = true; } }
        private DateTime m_LastReceivedMessage;

        /// <summary>
        /// Not initialized here, so it stays null until a caller assigns a list.
        /// </summary>
        public List<MessageBase> MessagesToClient { get; set; }

        public BPAManagementServerSession()
        {
            // The field is written directly, bypassing the setter, so a new session starts at the
            // current UTC time without being marked used.
            m_LastReceivedMessage = DateTime.UtcNow;
        }
    }
}
