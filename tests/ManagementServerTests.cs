using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Management Server SOAP endpoint as management clients use it.
    /// </summary>
    [Collection("services")]
    public class ManagementServerTests
    {
        private const string Contract = "IBPAManagementServerHTTPServiceContract";
        private readonly ServiceFixture m_Services;

        public ManagementServerTests(ServiceFixture services)
        {
            m_Services = services;
        }

        private string Url => m_Services.Url("ManagementServerHTTPPort", "BPAManagementServer/");

        private TResponse Call<TResponse>(string operation, object request, string sessionId = null) where TResponse : class
            => m_Services.Call<TResponse>(Url, Contract, operation, request, sessionId);

        private OpenSessionResponseMessage Open(string user, string password, ClientType type = ClientType.WindowsApp)
            => Call<OpenSessionResponseMessage>("OpenSessionRequest", new OpenSessionRequestMessage
            {
                ConnectionID = "{" + Guid.NewGuid() + "}",
                ClientType = type,
                UserName = user,
                Password = ServiceFixture.EncryptPassword(password)
            });

        internal string OpenAdmin(ClientType type = ClientType.POV) => Open("Administrator", "secret", type).ConnectionID;

        [Fact]
        public void Session_OpensWithTheEncryptedPasswordAndClosesAndAWrongPasswordIsRefused()
        {
            var open = Open("administrator", "secret");
            Assert.Equal(AuthenticationResult.Success, open.AuthenticationResultCode);
            Assert.NotNull(m_Services.Program.ManagementServer.GetSessionFromSessionID(open.ConnectionID));

            Call<CloseSessionResponseMessage>("CloseSessionRequest", new CloseSessionRequestMessage { SessionID = open.ConnectionID });
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(open.ConnectionID));

            var refused = Open("Administrator", "wrong");
            Assert.NotEqual(AuthenticationResult.Success, refused.AuthenticationResultCode);
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(refused.ConnectionID));
        }

        [Fact]
        public void Heartbeat_KeepsAPollingClientAndDropsAQuietOne()
        {
            string polling = OpenAdmin(ClientType.WindowsApp);
            string quiet = OpenAdmin(ClientType.WindowsApp);
            for (int i = 0; i < 35 && m_Services.Program.ManagementServer.GetSessionFromSessionID(quiet) != null; i++)
            {
                Assert.NotNull(Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), polling));
                Thread.Sleep(1000);
            }
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(quiet));
            Assert.NotNull(m_Services.Program.ManagementServer.GetSessionFromSessionID(polling));
            Assert.Null(Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), quiet));
        }

        [Fact]
        public void ServerProperties_HolidaysTravelCompressedBothWays()
        {
            string session = OpenAdmin();
            string holidays = "2026-12-25;2027-01-01;" + new string('x', 500);
            var response = Call<ModifyServerPropertiesResponseMessage>("ModifyServerPropertiesRequest", new ModifyServerPropertiesRequestMessage
            {
                ServerProperties = new ServerPropertiesConstruct { DefaultHolidays = Compress(holidays) }
            }, session);
            Assert.StartsWith("***Compressed***", response.ServerProperties.DefaultHolidays);
            Assert.Equal(holidays, Decompress(response.ServerProperties.DefaultHolidays));

            var read = Call<ModifyServerPropertiesResponseMessage>("ModifyServerPropertiesRequest", new ModifyServerPropertiesRequestMessage(), session);
            Assert.Equal(holidays, Decompress(read.ServerProperties.DefaultHolidays));
        }

        [Fact]
        public void Licence_KeysAreRefused()
        {
            string session = OpenAdmin();
            Assert.False(Call<ApplyLicenseKeyResponseMessage>("ApplyLicenseKeyRequest", new ApplyLicenseKeyRequestMessage(), session).ResponseResult);
            Assert.False(Call<GetTrialLicenseKeyResponseMessage>("GetTrialLicenseKeyRequest", new GetTrialLicenseKeyRequestMessage(), session).ResponseResult);
        }

        [Fact]
        public void Repository_CreatesReadsAndDeletesATask()
        {
            string session = OpenAdmin();
            var created = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Nightly", ParentID = "{E893A7FD-2758-4315-9181-93F8728332E5}" }
            }, session);
            Assert.True(created.ResponseResult, created.ResponseErrorText);

            var read = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage { Action = ActionType.View, Task = new TaskConstruct { ID = created.Task.ID } }, session);
            Assert.Equal("Nightly", read.Task.Name);

            var deleted = Call<DeleteConstructsResponseMessage>("DeleteConstructsRequest", new DeleteConstructsRequestMessage { ConstructIDs = { created.Task.ID } }, session);
            Assert.True(deleted.ResponseResult, deleted.ResponseErrorText);
            Assert.False(Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage { Action = ActionType.View, Task = new TaskConstruct { ID = created.Task.ID } }, session).ResponseResult);
        }

        [Fact]
        public void Permissions_AUserWithoutRightsIsRefused()
        {
            string admin = OpenAdmin();
            var user = Call<ModifyUserResponseMessage>("ModifyUserRequest", new ModifyUserRequestMessage
            {
                Action = ActionType.Create,
                User = new UserConstruct { Name = "clerk", Username = "clerk", Password = "pw", ParentID = "{CF0A8EFD-08A7-47b1-9A2A-335B743D284A}" }
            }, admin);
            Assert.True(user.ResponseResult, user.ResponseErrorText);

            string clerk = Open("clerk", "pw", ClientType.POV).ConnectionID;
            var refused = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Not mine", ParentID = "{E893A7FD-2758-4315-9181-93F8728332E5}" }
            }, clerk);
            Assert.False(refused.ResponseResult);
            Assert.Equal(ResponseResultTypes.Unauthorized, refused.ResponseResultType);
        }

        [Fact]
        public void RunTask_ReachesTheAgentWhoseReportEndsTheInstance()
        {
            string agentSession = ExecutionServerTests.OpenAgent(m_Services);
            string agentID = m_Services.Program.ExecutionServer.GetSessionFromSessionID(agentSession).Agent.ID;
            string session = OpenAdmin();
            var task = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Run me", ParentID = "{E893A7FD-2758-4315-9181-93F8728332E5}" }
            }, session).Task;

            var run = Call<RunTasksResponseMessage>("RunTasksRequest", new RunTasksRequestMessage { TaskIDs = new System.Collections.Generic.List<string> { task.ID }, AgentID = agentID }, session);
            Assert.True(run.ResponseResult, run.ResponseErrorText);
            string instanceID = Assert.Single(run.InstanceIDs);

            var queued = ExecutionServerTests.TakeMessages(m_Services, agentSession);
            var command = Assert.Single(queued, m => ((string)m["__type"]).StartsWith("RunTaskOnAgentRequestMessage"));
            Assert.Equal(instanceID, (string)command["InstanceID"]);

            var done = m_Services.PostJsonRead(m_Services.AgentRest("task/runcompleted"), new { ConnectionID = agentSession, InstanceID = instanceID, ResultCode = (int)ResultCodeType.Completed });
            Assert.True((bool)done["ResponseResult"]);
        }

        private static string Compress(string text)
        {
            var output = new MemoryStream();
            using (var deflate = new DeflateStream(output, CompressionMode.Compress, true))
            {
                byte[] bytes = Encoding.Unicode.GetBytes(text);
                deflate.Write(bytes, 0, bytes.Length);
            }
            return "***Compressed***" + Convert.ToBase64String(output.ToArray());
        }

        private static string Decompress(string text)
        {
            var output = new MemoryStream();
            using (var deflate = new DeflateStream(new MemoryStream(Convert.FromBase64String(text.Substring("***Compressed***".Length))), CompressionMode.Decompress))
                deflate.CopyTo(output);
            return Encoding.Unicode.GetString(output.ToArray());
        }
    }
}
