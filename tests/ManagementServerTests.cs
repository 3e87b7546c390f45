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

        internal TResponse Call<TResponse>(string operation, object request, string sessionId = null) where TResponse : class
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
        public void Permissions_GrantedRightsAreValidatedAndOthersRefused()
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

            const string tasksRoot = "{E893A7FD-2758-4315-9181-93F8728332E5}";
            var granted = Call<ModifyItemPermissionsResponseMessage>("ModifyItemPermissionsRequest", new ModifyItemPermissionsRequestMessage
            {
                Action = ActionType.Create,
                ItemPermissions = { new ItemPermissionsConstruct { ConstructID = tasksRoot, UserID = user.User.ID, Permission = ItemPermissionType.Edit } }
            }, admin);
            Assert.True(granted.ResponseResult, granted.ResponseErrorText);
            Assert.True(Call<ValidateItemPermissionResponseMessage>("ValidateItemPermissionRequest", new ValidateItemPermissionRequestMessage { ItemID = tasksRoot, UserID = user.User.ID, Operation = ItemPermissionType.Edit }, admin).ResponseResult);
            Assert.False(Call<ValidateItemPermissionResponseMessage>("ValidateItemPermissionRequest", new ValidateItemPermissionRequestMessage { ItemID = tasksRoot, UserID = user.User.ID, Operation = ItemPermissionType.Delete }, admin).ResponseResult);
            Assert.True(Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Mine now", ParentID = tasksRoot }
            }, clerk).ResponseResult);

            Assert.False(Call<ValidateSystemPermissionResponseMessage>("ValidateSystemPermissionRequest", new ValidateSystemPermissionRequestMessage { UserID = user.User.ID, Operation = SystemPermissionType.ServerMetrics }, admin).Result);
            Call<ModifySystemPermissionsResponseMessage>("ModifySystemPermissionsRequest", new ModifySystemPermissionsRequestMessage
            {
                Action = ActionType.Create,
                SystemPermissions = new System.Collections.Generic.List<SystemPermissionsConstruct> { new SystemPermissionsConstruct { UserID = user.User.ID, Permission = SystemPermissionType.ServerMetrics } }
            }, admin);
            Assert.True(Call<ValidateSystemPermissionResponseMessage>("ValidateSystemPermissionRequest", new ValidateSystemPermissionRequestMessage { UserID = user.User.ID, Operation = SystemPermissionType.ServerMetrics }, admin).Result);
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
            Assert.Contains(Call<GetAllRunningTasksResponseMessage>("GetAllRunningTasksRequest", new GetAllRunningTasksRequestMessage(), session).Instances, i => i.ID == instanceID);

            Call<PauseWorkflowItemsResponseMessage>("PauseWorkflowItemsRequest", new PauseWorkflowItemsRequestMessage { InstanceIDs = new System.Collections.Generic.List<string> { instanceID } }, session);
            Assert.Single(ExecutionServerTests.TakeMessages(m_Services, agentSession), m => ((string)m["__type"]).StartsWith("PauseTaskOnAgentRequestMessage"));

            var done = m_Services.PostJsonRead(m_Services.AgentRest("task/runcompleted"), new { ConnectionID = agentSession, InstanceID = instanceID, ResultCode = (int)ResultCodeType.Completed });
            Assert.True((bool)done["ResponseResult"]);
            var report = Call<GetReportForTaskResponseMessage>("GetReportForTaskRequest", new GetReportForTaskRequestMessage { ConstructID = task.ID }, session);
            Assert.Contains(report.ExecutionEvents, e => e.InstanceID == instanceID && e.AgentID == agentID);
        }

        [Fact]
        public void Repository_MovesCopiesRenamesExportsAndImports()
        {
            string session = OpenAdmin();
            string from = CreateFolder(session, "From"), to = CreateFolder(session, "To");
            string task = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Mover", ParentID = from }
            }, session).Task.ID;

            Assert.True(Call<MoveConstructsResponseMessage>("MoveConstructsRequest", new MoveConstructsRequestMessage { ConstructIDs = { task }, DestinationFolderID = to }, session).ResponseResult);
            var copy = Call<CopyConstructsResponseMessage>("CopyConstructsRequest", new CopyConstructsRequestMessage { ConstructIDs = { task }, DestinationFolderID = from }, session);
            Assert.True(Call<RenameConstructResponseMessage>("RenameConstructRequest", new RenameConstructRequestMessage { ConstructID = task, NewName = "Moved" }, session).ResponseResult);
            Assert.Equal("Moved", Assert.Single(Contents(session, to)).Name);
            Assert.Equal("Mover", Assert.Single(Contents(session, from), i => i.ID == Assert.Single(copy.ConstructIDs)).Name);

            var export = Call<ExportConstructsResponseMessage>("ExportConstructsRequest", new ExportConstructsRequestMessage { ConstructIDs = { to } }, session);
            Assert.True(export.ResponseResult, export.ResponseErrorText);
            var import = Call<ImportPackagesResponseMessage>("ImportPackagesRequest", new ImportPackagesRequestMessage { Package = export.Package, DestinationFolderID = from }, session);
            Assert.Equal(2, import.ConstructIDs.Count);
            Assert.Equal("Moved", Assert.Single(Contents(session, import.ConstructIDs[0])).Name);

            var refused = Call<MoveConstructsResponseMessage>("MoveConstructsRequest", new MoveConstructsRequestMessage { ConstructIDs = { task }, DestinationFolderID = task }, session);
            Assert.False(refused.ResponseResult);
        }

        [Fact]
        public void Listings_SearchExistenceAndRecycleBin()
        {
            string session = OpenAdmin();
            string name = "Findable " + Guid.NewGuid();
            string task = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = name, ParentID = "{E893A7FD-2758-4315-9181-93F8728332E5}" }
            }, session).Task.ID;

            Assert.Equal(task, Assert.Single(Call<SearchResponseMessage>("SearchRequest", new SearchRequestMessage { SearchText = name.ToUpperInvariant() }, session).ConstructInfos).ID);
            Assert.Contains(Call<GetAllRepositoryContentsResponseMessage>("GetAllRepositoryContentsRequest", new GetAllRepositoryContentsRequestMessage(), session).ConstructInfos, i => i.ID == task);
            Assert.Contains(Call<GetAllUsersResponseMessage>("GetAllUsersRequest", new GetAllUsersRequestMessage(), session).Users, u => u.Username == "Administrator");
            Assert.True(Call<QueryDoesObjectExistResponseMessage>("QueryDoesObjectExistRequest", new QueryDoesObjectExistRequestMessage { ConstructID = task }, session).Exists);

            Call<DeleteConstructsResponseMessage>("DeleteConstructsRequest", new DeleteConstructsRequestMessage { ConstructIDs = { task } }, session);
            Assert.False(Call<QueryDoesObjectExistResponseMessage>("QueryDoesObjectExistRequest", new QueryDoesObjectExistRequestMessage { ConstructID = task }, session).Exists);
            Assert.Contains(Call<GetRecycleBinContentsResponseMessage>("GetRecycleBinContentsRequest", new GetRecycleBinContentsRequestMessage(), session).ConstructInfos, i => i.ID == task);
        }

        [Fact]
        public void EventSubscription_QueuesTheEventsForThePoll()
        {
            string session = OpenAdmin();
            Assert.True(Call<ModifyEventSubscriptionResponseMessage>("ModifyEventSubscriptionRequest", new ModifyEventSubscriptionRequestMessage { Subscribe = true }, session).ResponseResult);
            string folder = CreateFolder(session, "Watched");

            var first = Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), session);
            Assert.Contains(first.Messages, m => (m as NotifyOfGeneralEventLoggedRequestMessage)?.GeneralEvent.PrimaryConstructID == folder);
            Assert.Empty(Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), session).Messages);
        }

        private string CreateFolder(string session, string name)
            => Call<ModifyFolderResponseMessage>("ModifyFolderRequest", new ModifyFolderRequestMessage
            {
                Action = ActionType.Create,
                Folder = new FolderConstruct { Name = name, ParentID = "{E893A7FD-2758-4315-9181-93F8728332E5}" }
            }, session).Folder.ID;

        private System.Collections.Generic.List<AutomationObjectInfoConstruct> Contents(string session, string folder)
            => Call<GetFolderContentsResponseMessage>("GetFolderContentsRequest", new GetFolderContentsRequestMessage { FolderID = folder }, session).ConstructInfos;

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
