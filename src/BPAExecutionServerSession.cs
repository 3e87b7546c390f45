/*
 * Extends Session with per-client state: a message queue, an authentication flag, the latest agent
 * metrics and a flag for whether a message arrived in a timeframe.
 */
using System.Collections.Generic;
using System.ServiceModel.Web;
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using BelveNex.Utilities.v11;

namespace BelveNex.Communications.Server
{
	public class BPAExecutionServerSession : Session
	{
        public List<MessageBase> AgentMessageQueue{ get; set; }
        public bool Authenticated { get; set; }

        public AgentMetrics LatestMetrics { get; set; }
        public bool MessageReceivedInTimeframe { get; set; }

        public BPAExecutionServerSession()
        {
            // The queue is created empty here so callers can add messages without checking for
            // null.
            AgentMessageQueue = new List<MessageBase>();
        }
	}
}
