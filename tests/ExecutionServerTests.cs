/*
 * Exercises the Execution Server over both agent transports: JSON REST posts to the fixture's
 * AgentRest routes, and SOAP envelopes sent to SoapUrl. Results are checked on the wire and also
 * directly on the program's ExecutionServer object. OpenAgent, OpenCommandedAgent and TakeMessages
 * are internal static so that ManagementRestTests can reuse them when it needs an agent whose
 * queue receives engine commands. Every test shares one ServiceFixture through the "services"
 * collection, so sessions opened by one test stay on the server. Assertions therefore single out
 * their own session IDs, or use distinct versions, instead of counting all sessions.
 */
using System;
using System.Linq;
using System.Threading;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Execution Server as agents use it: SOAP on the HTTP port, JSON REST on the TCP port.
    /// </summary>
    [Collection("services")]
    public class ExecutionServerTests
    {
        /// <summary>
        /// The SOAP contract name that every Soap call in this class sends along with its action
        /// name.
        /// </summary>
        private const string HttpContract = "IBPAExecutionServerHTTPServiceContract";
        /// <summary>
        /// The collection fixture that xUnit injects. It is shared with every other class in the
        /// "services" collection, along with its server state.
        /// </summary>
        private readonly ServiceFixture m_Services;

        public ExecutionServerTests(ServiceFixture services)
        {
            m_Services = services;
        }

        /// <summary>
        /// Built from the port setting named "ExecutionServerHTTPPort" plus the service path, which
        /// keeps its trailing slash.
        /// </summary>
        private string SoapUrl => m_Services.Url("ExecutionServerHTTPPort", "BPAExecutionServer/");

        /// <summary>Opens and authenticates an agent session over REST; returns its ID.</summary>
        internal static string OpenAgent(ServiceFixture services, string version = "22.1.0.70")
        {
            // REST carries enums as their integer values, whereas the SOAP test sends the name
            // "BPAAgent". The version defaults to one that ConnectedAgents treats as current and
            // therefore does not list.
            var open = services.PostJsonRead(services.AgentRest("session/open"), new { ClientType = (int)ClientType.BPAAgent, Isx64 = true, ClientVersion = version });
            // The code is checked first so that a refused open fails here, not later on a missing
            // ConnectionID.
            Assert.Equal((int)AuthenticationResult.AuthenticationOK, (int)open["AuthenticationResultCode"]);
            // The ConnectionID returned by open becomes the session ID that every later call and
            // server lookup uses.
            string id = (string)open["ConnectionID"];
            // Authentication reuses the same ID. Once ResponseResult is true,
            // IsSessionAuthenticated reports the session as authenticated.
            var auth = services.PostJsonRead(services.AgentRest("session/authenticate"), new { ConnectionID = id });
            Assert.True((bool)auth["ResponseResult"]);
            return id;
        }

        /// <summary>
        /// Opens an agent and answers the session the engine's commands for it reach, its queue
        /// emptied: the tests' agents share one host, so one agent, whose first open session is used.
        /// </summary>
        internal static string OpenCommandedAgent(ServiceFixture services, out string agentID)
        {
            // The server object is read directly so that the test can ask which session the
            // engine's commands actually reach.
            var server = services.Program.ExecutionServer;
            // The new session is used only to learn its agent's ID. Because all test agents share
            // one host, this ID is the same for every session.
            agentID = server.GetSessionFromSessionID(OpenAgent(services)).Agent.ID;
            // GetSessionFromAgentID picks the session that commands for the agent go to, which may
            // be a session opened earlier rather than the one just opened.
            string commanded = server.GetSessionFromAgentID(agentID).SessionID;
            // Draining the queue means that callers which assert an exact list of queued messages
            // see only the messages their own actions caused.
            TakeMessages(services, commanded);
            return commanded;
        }

        internal static JArray TakeMessages(ServiceFixture services, string id)
        {
            // The session ID goes in the query, escaped because it carries braces, and the body is
            // null. For an unknown session the server answers a bare null rather than an object,
            // so callers pass live session IDs.
            return (JArray)services.PostJsonRead(services.AgentRest("agent/messages/get?sessionid=" + Uri.EscapeDataString(id)), null)["Messages"];
        }

        [Fact]
        public void Ping_AnswersOverRestAndSoap()
        {
            // A GET, unlike the other agent routes. The body is parsed as JSON and its
            // ResponseResult must be true.
            Assert.True((bool)m_Services.Http.GetAsync(m_Services.AgentRest("ping")).Result.Content.ReadAsStringAsync().ContinueWith(t => JObject.Parse(t.Result)).Result["ResponseResult"]);
        }

        [Fact]
        public void RestSession_OpensAuthenticatesAndCloses()
        {
            string id = OpenAgent(m_Services);
            Assert.True(m_Services.Program.ExecutionServer.IsSessionAuthenticated(id));

            // Closing removes the session entirely, so a later lookup returns null instead of an
            // unauthenticated session.
            m_Services.PostJsonRead(m_Services.AgentRest("session/close"), new { SessionID = id });
            Assert.Null(m_Services.Program.ExecutionServer.GetSessionFromSessionID(id));
        }

        [Fact]
        public void SoapSession_OpensAuthenticatesAndCloses()
        {
            // Over SOAP, the enum is sent by name and the boolean as the text "true", each as a
            // member of the Request element.
            var open = m_Services.Soap(SoapUrl, HttpContract, "OpenSessionRequest",
                ServiceFixture.Param("Request", null, ("ClientType", "BPAAgent"), ("ClientVersion", "22.1.0.70"), ("Isx64", "true")));
            string id = open.Member("ConnectionID");
            Assert.Equal("AuthenticationOK", open.Member("AuthenticationResultCode"));

            // Authenticate takes SessionID as a separate value beside an empty Request, whereas
            // CloseSession carries SessionID inside its Request.
            var auth = m_Services.Soap(SoapUrl, HttpContract, "AuthenticateRequest", ServiceFixture.Param("Request", null), ServiceFixture.Value("SessionID", id));
            Assert.Equal("true", auth.Member("ResponseResult"));
            Assert.True(m_Services.Program.ExecutionServer.IsSessionAuthenticated(id));

            m_Services.Soap(SoapUrl, HttpContract, "CloseSessionRequest", ServiceFixture.Param("Request", null, ("SessionID", id)));
            Assert.Null(m_Services.Program.ExecutionServer.GetSessionFromSessionID(id));
        }

        [Fact]
        public void AsyncOpen_ReplyWaitsInTheQueueOfTheSessionTheAgentNamed()
        {
            // Async open takes its connection ID from the client, so the test makes up a fresh
            // braced GUID and later polls that ID's queue.
            string id = "{" + Guid.NewGuid() + "}";
            // The reply is not read: the answer to an async open arrives later as a message queued
            // for this ID.
            m_Services.PostJson(m_Services.AgentRest("session/async/open"), new { ConnectionID = id, ClientType = (int)ClientType.BPAAgent, ClientVersion = "22.1.0.70" });
            JArray messages = null;
            // Polls up to 50 times at 100 ms each, about five seconds, and stops as soon as any
            // message has arrived.
            for (int i = 0; i < 50 && (messages == null || messages.Count == 0); i++)
            {
                Thread.Sleep(100);
                var response = m_Services.PostJson(m_Services.AgentRest("agent/messages/get?sessionid=" + Uri.EscapeDataString(id)), null);
                string text = response.Content.ReadAsStringAsync().Result;
                // An empty body or a literal null means the session is not known yet, so polling
                // continues instead of parsing.
                if (!string.IsNullOrEmpty(text) && text != "null") messages = (JArray)JObject.Parse(text)["Messages"];
            }
            Assert.NotNull(messages);
            // __type holds the contract name followed by a colon and a namespace, so only its
            // prefix is compared.
            Assert.StartsWith("OpenSessionResponseMessage", (string)messages[0]["__type"]);
            Assert.Equal(id, (string)messages[0]["ConnectionID"]);

            m_Services.PostJson(m_Services.AgentRest("session/async/authenticate"), new { ConnectionID = id });
            // Authentication is also applied asynchronously, so the server state is polled for up
            // to about five seconds.
            for (int i = 0; i < 50 && !m_Services.Program.ExecutionServer.IsSessionAuthenticated(id); i++) Thread.Sleep(100);
            Assert.True(m_Services.Program.ExecutionServer.IsSessionAuthenticated(id));
        }

        [Fact]
        public void UnknownSession_IsAnsweredWithNull()
        {
            // The escaped braces spell the session "{none}". An unknown session still gets a
            // success status, with a body that is just the JSON literal null.
            var rest = m_Services.PostJson(m_Services.AgentRest("agent/messages/get?sessionid=%7Bnone%7D"), null);
            Assert.True(rest.IsSuccessStatusCode);
            Assert.Equal("null", rest.Content.ReadAsStringAsync().Result);
            Assert.Equal(JTokenType.Null, m_Services.PostJsonRead(m_Services.AgentRest("trigger/get"), new { ConnectionID = "{none}" }).Type);

            var soap = m_Services.Soap(SoapUrl, HttpContract, "AuthenticateRequest", ServiceFixture.Param("Request", null), ServiceFixture.Value("SessionID", "{none}"));
            // Over SOAP the same unknown session produces a response element marked xsi:nil="true"
            // instead of a fault.
            Assert.Equal("true", (string)soap.Attribute(System.Xml.Linq.XName.Get("nil", "http://www.w3.org/2001/XMLSchema-instance")));
        }

        [Fact]
        public void SessionMonitor_DropsAnAgentThatStopsCalling()
        {
            string quiet = OpenAgent(m_Services);
            string busy = OpenAgent(m_Services);
            // A client that is no agent is also checked on its channel, which stays open.
            string busyApp = (string)m_Services.PostJsonRead(m_Services.AgentRest("session/open"), new { ClientType = (int)ClientType.WindowsApp, ClientVersion = "22.1.0.70" })["ConnectionID"];
            // The monitor checks every 15 seconds and drops a session that sent nothing since the
            // last check.
            for (int i = 0; i < 40 && m_Services.Program.ExecutionServer.GetSessionFromSessionID(quiet) != null; i++)
            {
                // Fetching messages counts as a call, so busy and busyApp stay active across each
                // 15-second check. The loop runs for up to 40 seconds, which spans at least two
                // checks.
                TakeMessages(m_Services, busy);
                TakeMessages(m_Services, busyApp);
                Thread.Sleep(1000);
            }
            // After those checks only quiet, which never called again after authenticating, has
            // been dropped.
            Assert.Null(m_Services.Program.ExecutionServer.GetSessionFromSessionID(quiet));
            Assert.NotNull(m_Services.Program.ExecutionServer.GetSessionFromSessionID(busy));
            Assert.NotNull(m_Services.Program.ExecutionServer.GetSessionFromSessionID(busyApp));
        }

        [Fact]
        public void Triggers_AreFetchedAndAFiringOfAnUnknownTriggerIsRefused()
        {
            string id = OpenAgent(m_Services);
            // Even with nothing configured, a known session gets ResponseResult true and an array
            // of triggers.
            var triggers = m_Services.PostJsonRead(m_Services.AgentRest("trigger/get"), new { ConnectionID = id });
            Assert.True((bool)triggers["ResponseResult"]);
            Assert.NotNull(triggers["Triggers"] as JArray);

            // A firing for a trigger ID the engine does not hold is answered with ResponseResult
            // false, not an error status.
            var firing = m_Services.PostJsonRead(m_Services.AgentRest("trigger/notifyoffiring"), new { ConnectionID = id, TriggerID = "{unknown}" });
            Assert.False((bool)firing["ResponseResult"]);
        }

        [Fact]
        public void EngineCommands_AreQueuedInOrderAndTakenOnce()
        {
            string id = OpenAgent(m_Services);
            var server = m_Services.Program.ExecutionServer;
            var session = server.GetSessionFromSessionID(id);
            // The commands are queued by calling the server object directly with the session,
            // bypassing the engine. They must come back in the same order in which they were
            // called.
            server.RunTaskOnAgentRequestAsync(new RunTaskOnAgentRequestMessage { InstanceID = "{i1}", TaskID = "{t1}" }, session);
            server.PauseTaskOnAgentRequestAsync(new PauseTaskOnAgentRequestMessage { InstanceID = "{i1}" }, session);
            server.NotifyOfLicenseChangedRequestAsync(new NotifyOfLicenseChangedRequestMessage(), session);

            var messages = TakeMessages(m_Services, id);
            Assert.Equal(new[] { "RunTaskOnAgentRequestMessage", "PauseTaskOnAgentRequestMessage", "NotifyOfLicenseChangedRequestMessage" },
                messages.Select(m => ((string)m["__type"]).Split(':')[0]).ToArray());
            // A second fetch is empty, so each fetch removes the messages it returns.
            Assert.Empty(TakeMessages(m_Services, id));

            server.StopProcessOnAgentRequestAsync(new StopProcessOnAgentRequestMessage { InstanceID = "{i2}" }, session);
            // The SOAP queue query drains the same queue. Single proves that only the stop message
            // queued after the REST fetch remains.
            var soap = m_Services.Soap(SoapUrl, HttpContract, "QueryAgentMessageQueueRequest", ServiceFixture.Param("Request", null), ServiceFixture.Value("SessionID", id));
            var queued = soap.Element(System.Xml.Linq.XName.Get("Messages", ServiceFixture.MessagesNs)).Elements().Single();
            Assert.Equal("{i2}", queued.Member("InstanceID"));
        }

        [Fact]
        public void ConnectedAgents_ListTheVersionOfAnAgentOlderThanTheMinimumOnly()
        {
            string id = OpenAgent(m_Services, "21.0.0.1");
            OpenAgent(m_Services, "23.0.0.1");
            var soap = new ManagementServerTests(m_Services);
            // ManagementServerTests is borrowed only for its SOAP Call helper and an administrator
            // session.
            var agents = soap.Call<GetAllConnectedAgentsResponseMessage>("GetAllConnectedAgentsRequest", new GetAllConnectedAgentsRequestMessage(), soap.OpenAdmin()).Agents;
            // Every test agent shares one AgentID, so the entry is singled out by both ID and
            // version.
            var info = agents.Single(c => c.AgentID == m_Services.Program.ExecutionServer.GetSessionFromSessionID(id).Agent.ID && c.Version == "21.0.0.1");
            Assert.Equal((int)ClientType.BPAAgent, info.Type);
            // A newer agent is connected but is left out of the list entirely.
            Assert.DoesNotContain(agents, c => c.Version == "23.0.0.1");
        }
    }
}
