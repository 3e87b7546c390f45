/*
 * Drives the management server's SOAP endpoint end to end, the way a management client would,
 * against services hosted by the shared ServiceFixture. Every request goes through Call, which
 * hands the endpoint URL, the contract name, the operation name, the request object and an
 * optional session ID to the fixture. Most tests first get a session ID from OpenAdmin, build
 * repository items with the small Create helpers, and then check the replies and the server's own
 * session table. Tests that run work also open a commanded agent through ExecutionServerTests and
 * read the commands queued for it. Compress and Decompress rebuild the marked, deflated text
 * format for server properties on the client side.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Management Server SOAP endpoint as management clients use it.
    /// </summary>
    [Collection("services")]
    public class ManagementServerTests
    {
        /// <summary>
        /// Service contract name passed with every call, together with the operation name, so the
        /// fixture can build the SOAP request.
        /// </summary>
        private const string Contract = "IBPAManagementServerHTTPServiceContract";
        private readonly ServiceFixture m_Services;

        /// <summary>
        /// xUnit supplies the shared fixture here; the class keeps no other state between calls.
        /// </summary>
        public ManagementServerTests(ServiceFixture services)
        {
            m_Services = services;
        }

        /// <summary>
        /// Endpoint URL built by the fixture from the named port and the path under it.
        /// </summary>
        private string Url => m_Services.Url("ManagementServerHTTPPort", "BPAManagementServer/");

        /// <summary>
        /// The generic constraint lets the fixture return null as a reply, which the heartbeat test
        /// relies on after a session has been dropped. Leave sessionId null only for calls that
        /// need no session, such as opening one.
        /// </summary>
        internal TResponse Call<TResponse>(string operation, object request, string sessionId = null) where TResponse : class
            => m_Services.Call<TResponse>(Url, Contract, operation, request, sessionId);

        /// <summary>
        /// Each open uses a fresh connection ID made of a new GUID in braces, so sessions never
        /// collide. The password goes through ServiceFixture.EncryptPassword, the form the server
        /// expects on open. The default client type is WindowsApp, unlike OpenAdmin.
        /// </summary>
        private OpenSessionResponseMessage Open(string user, string password, ClientType type = ClientType.WindowsApp)
            => Call<OpenSessionResponseMessage>("OpenSessionRequest", new OpenSessionRequestMessage
            {
                ConnectionID = "{" + Guid.NewGuid() + "}",
                ClientType = type,
                UserName = user,
                Password = ServiceFixture.EncryptPassword(password)
            });

        /// <summary>
        /// Returns the reply's ConnectionID, which the other calls pass as their session ID. It
        /// does not check the authentication result, so a failed open shows up later as failing
        /// calls.
        /// </summary>
        internal string OpenAdmin(ClientType type = ClientType.POV) => Open("Administrator", "secret", type).ConnectionID;

        [Fact]
        public void Session_OpensWithTheEncryptedPasswordAndClosesAndAWrongPasswordIsRefused()
        {
            // The lower-case user name, where OpenAdmin uses a capitalised one, shows the test
            // expects user names to match without regard to case.
            var open = Open("administrator", "secret");
            Assert.Equal(AuthenticationResult.Success, open.AuthenticationResultCode);
            // Checks the server's own session table directly, not only the reply code.
            Assert.NotNull(m_Services.Program.ManagementServer.GetSessionFromSessionID(open.ConnectionID));

            Call<CloseSessionResponseMessage>("CloseSessionRequest", new CloseSessionRequestMessage { SessionID = open.ConnectionID });
            // After the close the session ID must no longer resolve to a session.
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(open.ConnectionID));

            var refused = Open("Administrator", "wrong");
            Assert.NotEqual(AuthenticationResult.Success, refused.AuthenticationResultCode);
            // A refused login must not leave a session behind under the connection ID the reply
            // carries.
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(refused.ConnectionID));
        }

        [Fact]
        public void Heartbeat_KeepsAPollingClientAndDropsAQuietOne()
        {
            // Both sessions are WindowsApp clients, so only their polling differs.
            string polling = OpenAdmin(ClientType.WindowsApp);
            string quiet = OpenAdmin(ClientType.WindowsApp);
            // Polls once a second for at most 35 rounds and stops as soon as the quiet session has
            // gone. The test passes only if the server drops an idle session in under roughly 35
            // seconds while keeping one that keeps polling.
            for (int i = 0; i < 35 && m_Services.Program.ManagementServer.GetSessionFromSessionID(quiet) != null; i++)
            {
                // Each QueryMessageQueue call on the polling session serves as its heartbeat.
                Assert.NotNull(Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), polling));
                Thread.Sleep(1000);
            }
            Assert.Null(m_Services.Program.ManagementServer.GetSessionFromSessionID(quiet));
            Assert.NotNull(m_Services.Program.ManagementServer.GetSessionFromSessionID(polling));
            // A dropped session gets a null reply instead of an error response.
            Assert.Null(Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), quiet));
        }

        [Fact]
        public void ServerProperties_HolidaysTravelCompressedBothWays()
        {
            string session = OpenAdmin();
            // The padding makes the text long enough for compression to have something to work on;
            // the test checks only that the text survives the round trip.
            string holidays = "2026-12-25;2027-01-01;" + new string('x', 500);
            // The client sends the value already compressed with the marker prefix, and the reply
            // is expected to carry the stored value back in the same form.
            var response = Call<ModifyServerPropertiesResponseMessage>("ModifyServerPropertiesRequest", new ModifyServerPropertiesRequestMessage
            {
                ServerProperties = new ServerPropertiesConstruct { DefaultHolidays = Compress(holidays) }
            }, session);
            Assert.StartsWith("***Compressed***", response.ServerProperties.DefaultHolidays);
            Assert.Equal(holidays, Decompress(response.ServerProperties.DefaultHolidays));

            // A modify request with no properties acts as a plain read of the stored values.
            var read = Call<ModifyServerPropertiesResponseMessage>("ModifyServerPropertiesRequest", new ModifyServerPropertiesRequestMessage(), session);
            Assert.Equal(holidays, Decompress(read.ServerProperties.DefaultHolidays));
        }

        [Fact]
        public void Licence_KeysAreRefused()
        {
            string session = OpenAdmin();
            // Both licence operations are expected to report failure even for an administrator
            // session.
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
                Task = new TaskConstruct { Name = "Nightly", ParentID = TasksRoot }
            }, session);
            // The error text is passed as the assertion message so a failure shows the server's
            // reason.
            Assert.True(created.ResponseResult, created.ResponseErrorText);

            // A View action with only the ID set acts as a read by ID.
            var read = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage { Action = ActionType.View, Task = new TaskConstruct { ID = created.Task.ID } }, session);
            Assert.Equal("Nightly", read.Task.Name);

            // ConstructIDs is filled through a collection initializer, so the request type has to
            // supply the list already created.
            var deleted = Call<DeleteConstructsResponseMessage>("DeleteConstructsRequest", new DeleteConstructsRequestMessage { ConstructIDs = { created.Task.ID } }, session);
            Assert.True(deleted.ResponseResult, deleted.ResponseErrorText);
            // Once deleted, the task can no longer be viewed by ID.
            Assert.False(Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage { Action = ActionType.View, Task = new TaskConstruct { ID = created.Task.ID } }, session).ResponseResult);
        }

        [Fact]
        public void Permissions_GrantedRightsAreValidatedAndOthersRefused()
        {
            string admin = OpenAdmin();
            // The user's password is sent as given in the construct, while logging in goes through
            // EncryptPassword in Open.
            var user = Call<ModifyUserResponseMessage>("ModifyUserRequest", new ModifyUserRequestMessage
            {
                Action = ActionType.Create,
                User = new UserConstruct { Name = "clerk", Username = "clerk", Password = "pw", ParentID = "{CF0A8EFD-08A7-47b1-9A2A-335B743D284A}" }
            }, admin);
            Assert.True(user.ResponseResult, user.ResponseErrorText);

            // Opened as a POV client; the type does not affect the permission checks made here.
            string clerk = Open("clerk", "pw", ClientType.POV).ConnectionID;
            var refused = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Not mine", ParentID = TasksRoot }
            }, clerk);
            // Before any grant the clerk may not create under the parent ID, and the result type
            // must be Unauthorized, not a generic failure.
            Assert.False(refused.ResponseResult);
            Assert.Equal(ResponseResultTypes.Unauthorized, refused.ResponseResultType);

            // Grants the clerk Edit on the same parent ID where the create was refused.
            var granted = Call<ModifyItemPermissionsResponseMessage>("ModifyItemPermissionsRequest", new ModifyItemPermissionsRequestMessage
            {
                Action = ActionType.Create,
                ItemPermissions = { new ItemPermissionsConstruct { ConstructID = TasksRoot, UserID = user.User.ID, Permission = ItemPermissionType.Edit } }
            }, admin);
            Assert.True(granted.ResponseResult, granted.ResponseErrorText);
            // Validation is asked from the admin session about the clerk's user ID, so it checks
            // another user's rights, not the caller's.
            Assert.True(Call<ValidateItemPermissionResponseMessage>("ValidateItemPermissionRequest", new ValidateItemPermissionRequestMessage { ItemID = TasksRoot, UserID = user.User.ID, Operation = ItemPermissionType.Edit }, admin).ResponseResult);
            // Edit does not imply Delete: only the permission that was granted passes.
            Assert.False(Call<ValidateItemPermissionResponseMessage>("ValidateItemPermissionRequest", new ValidateItemPermissionRequestMessage { ItemID = TasksRoot, UserID = user.User.ID, Operation = ItemPermissionType.Delete }, admin).ResponseResult);
            // The same create that was refused now succeeds with the new grant.
            Assert.True(Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Mine now", ParentID = TasksRoot }
            }, clerk).ResponseResult);

            // System permissions are separate from item permissions; this validate reply reports
            // through Result, not ResponseResult.
            Assert.False(Call<ValidateSystemPermissionResponseMessage>("ValidateSystemPermissionRequest", new ValidateSystemPermissionRequestMessage { UserID = user.User.ID, Operation = SystemPermissionType.ServerMetrics }, admin).Result);
            // The reply to the grant is not checked; the following validate is what proves it took
            // effect.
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
            // Opens an agent session whose queued commands can be read back, and gives out the
            // agent's ID for directing runs.
            string agentSession = ExecutionServerTests.OpenCommandedAgent(m_Services, out string agentID);
            string session = OpenAdmin();
            var task = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Run me", ParentID = TasksRoot }
            }, session).Task;

            // Runs the single task on that agent; one task ID should yield exactly one instance
            // ID.
            var run = Call<RunTasksResponseMessage>("RunTasksRequest", new RunTasksRequestMessage { TaskIDs = new System.Collections.Generic.List<string> { task.ID }, AgentID = agentID }, session);
            Assert.True(run.ResponseResult, run.ResponseErrorText);
            string instanceID = Assert.Single(run.InstanceIDs);

            // TakeMessages returns the agent's queued commands as JSON objects.
            var queued = ExecutionServerTests.TakeMessages(m_Services, agentSession);
            // Commands are told apart by the prefix of their "__type" value, so any text after the
            // type name is accepted.
            var command = Assert.Single(queued, m => ((string)m["__type"]).StartsWith("RunTaskOnAgentRequestMessage"));
            Assert.Equal(instanceID, (string)command["InstanceID"]);
            // Until the agent reports back, the instance is listed among running tasks.
            Assert.Contains(Call<GetAllRunningTasksResponseMessage>("GetAllRunningTasksRequest", new GetAllRunningTasksRequestMessage(), session).Instances, i => i.ID == instanceID);

            // Pausing an instance that is still running is expected to queue a pause command for
            // the agent that has it.
            Call<PauseWorkflowItemsResponseMessage>("PauseWorkflowItemsRequest", new PauseWorkflowItemsRequestMessage { InstanceIDs = new System.Collections.Generic.List<string> { instanceID } }, session);
            Assert.Single(ExecutionServerTests.TakeMessages(m_Services, agentSession), m => ((string)m["__type"]).StartsWith("PauseTaskOnAgentRequestMessage"));

            // The agent's completion report goes through the agent REST endpoint, not SOAP, and
            // carries the result code as an integer.
            var done = m_Services.PostJsonRead(m_Services.AgentRest("task/runcompleted"), new { ConnectionID = agentSession, InstanceID = instanceID, ResultCode = (int)ResultCodeType.Completed });
            Assert.True((bool)done["ResponseResult"]);
            var report = Call<GetReportForTaskResponseMessage>("GetReportForTaskRequest", new GetReportForTaskRequestMessage { ConstructID = task.ID }, session);
            // The task's report must hold an execution event tying this instance to this agent.
            Assert.Contains(report.ExecutionEvents, e => e.InstanceID == instanceID && e.AgentID == agentID);
        }

        [Fact]
        public void Repository_MovesCopiesRenamesExportsAndImports()
        {
            string session = OpenAdmin();
            // Two sibling folders under the tasks parent serve as source and destination.
            string from = CreateFolder(session, "From"), to = CreateFolder(session, "To");
            string task = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = "Mover", ParentID = from }
            }, session).Task.ID;

            Assert.True(Call<MoveConstructsResponseMessage>("MoveConstructsRequest", new MoveConstructsRequestMessage { ConstructIDs = { task }, DestinationFolderID = to }, session).ResponseResult);
            // The copy goes back into the source folder while the original is now in the
            // destination.
            var copy = Call<CopyConstructsResponseMessage>("CopyConstructsRequest", new CopyConstructsRequestMessage { ConstructIDs = { task }, DestinationFolderID = from }, session);
            // The rename is made after the copy, so only the original takes the new name.
            Assert.True(Call<RenameConstructResponseMessage>("RenameConstructRequest", new RenameConstructRequestMessage { ConstructID = task, NewName = "Moved" }, session).ResponseResult);
            // The destination holds just the moved and renamed original.
            Assert.Equal("Moved", Assert.Single(Contents(session, to)).Name);
            // The copy is picked from the source folder by the single ID the copy reply returns,
            // and keeps the name it had when copied.
            Assert.Equal("Mover", Assert.Single(Contents(session, from), i => i.ID == Assert.Single(copy.ConstructIDs)).Name);

            // Exports the destination folder, which holds the renamed task.
            var export = Call<ExportConstructsResponseMessage>("ExportConstructsRequest", new ExportConstructsRequestMessage { ConstructIDs = { to } }, session);
            Assert.True(export.ResponseResult, export.ResponseErrorText);
            var import = Call<ImportPackagesResponseMessage>("ImportPackagesRequest", new ImportPackagesRequestMessage { Package = export.Package, DestinationFolderID = from }, session);
            // Importing the folder package yields two IDs, and the next line reads the first as
            // the imported folder holding the task.
            Assert.Equal(2, import.ConstructIDs.Count);
            Assert.Equal("Moved", Assert.Single(Contents(session, import.ConstructIDs[0])).Name);

            // Moving a task into itself as its destination folder must be refused.
            var refused = Call<MoveConstructsResponseMessage>("MoveConstructsRequest", new MoveConstructsRequestMessage { ConstructIDs = { task }, DestinationFolderID = task }, session);
            Assert.False(refused.ResponseResult);
        }

        [Fact]
        public void Listings_SearchExistenceAndRecycleBin()
        {
            string session = OpenAdmin();
            // The GUID makes the name unique, so the search below can expect exactly one match.
            string name = "Findable " + Guid.NewGuid();
            string task = Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage
            {
                Action = ActionType.Create,
                Task = new TaskConstruct { Name = name, ParentID = TasksRoot }
            }, session).Task.ID;

            // Searching with the name upper-cased still finds the task, so search is expected to
            // ignore case.
            Assert.Equal(task, Assert.Single(Call<SearchResponseMessage>("SearchRequest", new SearchRequestMessage { SearchText = name.ToUpperInvariant() }, session).ConstructInfos).ID);
            Assert.Contains(Call<GetAllRepositoryContentsResponseMessage>("GetAllRepositoryContentsRequest", new GetAllRepositoryContentsRequestMessage(), session).ConstructInfos, i => i.ID == task);
            // The administrator account is expected in the user list by its exact user name.
            Assert.Contains(Call<GetAllUsersResponseMessage>("GetAllUsersRequest", new GetAllUsersRequestMessage(), session).Users, u => u.Username == "Administrator");
            Assert.True(Call<QueryDoesObjectExistResponseMessage>("QueryDoesObjectExistRequest", new QueryDoesObjectExistRequestMessage { ConstructID = task }, session).Exists);

            Call<DeleteConstructsResponseMessage>("DeleteConstructsRequest", new DeleteConstructsRequestMessage { ConstructIDs = { task } }, session);
            // Once deleted the task no longer counts as existing, yet it is listed in the recycle
            // bin.
            Assert.False(Call<QueryDoesObjectExistResponseMessage>("QueryDoesObjectExistRequest", new QueryDoesObjectExistRequestMessage { ConstructID = task }, session).Exists);
            Assert.Contains(Call<GetRecycleBinContentsResponseMessage>("GetRecycleBinContentsRequest", new GetRecycleBinContentsRequestMessage(), session).ConstructInfos, i => i.ID == task);
        }

        [Fact]
        public void EventSubscription_QueuesTheEventsForThePoll()
        {
            string session = OpenAdmin();
            // Subscribing makes later general events queue for this session.
            Assert.True(Call<ModifyEventSubscriptionResponseMessage>("ModifyEventSubscriptionRequest", new ModifyEventSubscriptionRequestMessage { Subscribe = true }, session).ResponseResult);
            // Creating the folder is the event the poll must report, matched by its primary
            // construct ID.
            string folder = CreateFolder(session, "Watched");

            var first = Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), session);
            // Messages that are not general event notifications turn to null through the "as" cast
            // and do not match.
            Assert.Contains(first.Messages, m => (m as NotifyOfGeneralEventLoggedRequestMessage)?.GeneralEvent.PrimaryConstructID == folder);
            // A second poll right after returns nothing, so each poll takes the queued messages
            // out of the queue.
            Assert.Empty(Call<QueryMessageQueueResponseMessage>("QueryMessageQueueRequest", new QueryMessageQueueRequestMessage(), session).Messages);
        }

        [Fact]
        public void ScheduleForecast_ListsTheWorkflowsScheduledInThePeriod()
        {
            string session = OpenAdmin();
            string folder = CreateFolder(session, "Scheduled");
            // One launch date falls one day ahead and one forty days ahead, so a seven-day
            // forecast window holds only the first.
            DateTime soon = DateTime.UtcNow.AddDays(1), late = DateTime.UtcNow.AddDays(40);
            var triggers = new System.Collections.Generic.List<WorkFlowTriggerConstruct>();
            // Each trigger is created on the server first and the workflow then refers to it by
            // ID.
            foreach (var when in new[] { soon, late })
                triggers.Add(new WorkFlowTriggerConstruct { ConstructID = Call<ModifyTriggerResponseMessage>("ModifyTriggerRequest", new ModifyTriggerRequestMessage
                {
                    Action = ActionType.Create,
                    Trigger = new ScheduleTriggerConstruct { Name = "At " + when.ToString("o"), ParentID = folder, NextLaunchDate = when.ToString("o") }
                }, session).Trigger.ID });
            string workflow = Call<ModifyWorkflowResponseMessage>("ModifyWorkflowRequest", new ModifyWorkflowRequestMessage
            {
                Action = ActionType.Create,
                Workflow = new WorkFlowConstruct { Name = "Forecast", ParentID = folder, Triggers = triggers }
            }, session).Workflow.ID;

            // The window runs from now to seven days ahead and is limited to the test's folder, so
            // other tests' schedules do not show.
            var forecast = Call<QueryScheduleForecastResponseMessage>("QueryScheduleForecastRequest", new QueryScheduleForecastRequestMessage { BeginPeriod = DateTime.UtcNow, EndPeriod = DateTime.UtcNow.AddDays(7), FolderID = folder }, session);
            var entry = Assert.Single(forecast.CalendarEvents);
            // The reported run time is compared in UTC within one second, allowing for rounding in
            // storage.
            Assert.Equal(soon, entry.NextRunTime.ToUniversalTime(), TimeSpan.FromSeconds(1));
            Assert.Equal(workflow, entry.ConstructID);
            // A folder ID that does not exist makes the whole request fail.
            Assert.False(Call<QueryScheduleForecastResponseMessage>("QueryScheduleForecastRequest", new QueryScheduleForecastRequestMessage { FolderID = "{no such folder}" }, session).ResponseResult);
        }

        [Fact]
        public void WorkflowItemProperties_AreKeptPerItem()
        {
            string session = OpenAdmin();
            // The two items start empty; the test only needs their IDs after the workflow is
            // created.
            WorkFlowItemConstruct first = new WorkFlowItemConstruct(), second = new WorkFlowItemConstruct();
            // The test then reads first.ID and second.ID from the same item objects passed here.
            string workflow = CreateWorkflow(session, first, second);
            // Local helper that sends one request for a given action and item of this workflow,
            // with properties only when updating.
            ModifyWorkflowItemPropertiesResponseMessage Item(ActionType action, string item, WorkflowPropertiesConstruct properties = null)
                => Call<ModifyWorkflowItemPropertiesResponseMessage>("ModifyWorkflowItemPropertiesRequest", new ModifyWorkflowItemPropertiesRequestMessage { Action = action, WorkflowID = workflow, WorkflowItemID = item, WorkflowProperties = properties }, session);

            var properties = new WorkflowPropertiesConstruct();
            properties.Properties["Retries"] = "3";
            // Properties are stored for the first item only.
            Assert.True(Item(ActionType.Update, first.ID, properties).ResponseResult);
            Assert.Equal("3", Item(ActionType.View, first.ID).WorkflowProperties.Properties["Retries"]);
            // The second item must come back with an empty property set, not a copy of the first
            // item's.
            Assert.Empty(Item(ActionType.View, second.ID).WorkflowProperties.Properties);
            // An item ID not in the workflow fails the request.
            Assert.False(Item(ActionType.View, "{no such item}").ResponseResult);
        }

        [Fact]
        public void Breakpoint_HoldsTheItemUntilItIsStepped()
        {
            string agentSession = ExecutionServerTests.OpenCommandedAgent(m_Services, out string agentID);
            string session = OpenAdmin();
            string task = CreateTask(session, "Step me");
            // Both items run the same task on the same agent; only the breakpoint on the first
            // tells them apart.
            WorkFlowItemConstruct held = new WorkFlowItemConstruct { ConstructID = task, AgentID = agentID }, free = new WorkFlowItemConstruct { ConstructID = task, AgentID = agentID };
            string workflow = CreateWorkflow(session, held, free);
            Assert.True(Call<AddWorkflowBreakpointResponseMessage>("AddWorkflowBreakpointRequest", new AddWorkflowBreakpointRequestMessage { WorkflowID = workflow, WorkflowItemID = held.ID }, session).ResponseResult);
            // A breakpoint on an item not in the workflow is refused.
            Assert.False(Call<AddWorkflowBreakpointResponseMessage>("AddWorkflowBreakpointRequest", new AddWorkflowBreakpointRequestMessage { WorkflowID = workflow, WorkflowItemID = "{no such item}" }, session).ResponseResult);

            string run = Call<RunWorkflowResponseMessage>("RunWorkflowRequest", new RunWorkflowRequestMessage { WorkFlowID = workflow }, session).InstanceIDs[0];
            // Only the item without a breakpoint reaches the agent, so exactly one command is
            // queued.
            string sent = (string)Assert.Single(ExecutionServerTests.TakeMessages(m_Services, agentSession))["InstanceID"];
            // The held instance is found through the run's ID, matched against TransactionID, by
            // excluding the instance already sent.
            var waiting = Assert.Single(Call<GetAllRunningTasksResponseMessage>("GetAllRunningTasksRequest", new GetAllRunningTasksRequestMessage(), session).Instances, i => i.TransactionID == run && i.ID != sent);
            // The held instance waits with the Paused status, compared as an integer.
            Assert.Equal((int)Status.Paused, waiting.Status);

            Assert.False(Step(session, "{no such instance}").ResponseResult);
            // Stepping releases the held instance, which then reaches the agent under the same
            // instance ID.
            Assert.True(Step(session, waiting.ID).ResponseResult);
            Assert.Equal(waiting.ID, (string)Assert.Single(ExecutionServerTests.TakeMessages(m_Services, agentSession))["InstanceID"]);
            // A second step on the same instance fails because it is no longer held.
            Assert.False(Step(session, waiting.ID).ResponseResult);

            Assert.True(Call<RemoveWorkflowBreakpointResponseMessage>("RemoveWorkflowBreakpointRequest", new RemoveWorkflowBreakpointRequestMessage { WorkflowID = workflow, WorkflowItemID = held.ID }, session).ResponseResult);
            // With the breakpoint removed, a new run sends both items to the agent at once.
            Call<RunWorkflowResponseMessage>("RunWorkflowRequest", new RunWorkflowRequestMessage { WorkFlowID = workflow }, session);
            Assert.Equal(2, ExecutionServerTests.TakeMessages(m_Services, agentSession).Count);
        }

        [Fact]
        public void ModifyConstructs_AppliesEachAsItsKindWould()
        {
            string session = OpenAdmin();
            // One batch request creates constructs of different kinds, each handled as its own
            // type would be.
            var created = Call<ModifyConstructsResponseMessage>("ModifyConstructsRequest", new ModifyConstructsRequestMessage
            {
                Action = ActionType.Create,
                Constructs = { new TaskConstruct { Name = "Batch task", ParentID = TasksRoot }, new FolderConstruct { Name = "Batch folder", ParentID = TasksRoot } }
            }, session);
            Assert.True(created.ResponseResult, created.ResponseErrorText);
            // The reply lists the created constructs in request order with their kinds set.
            Assert.Equal(new[] { ConstructType.Task, ConstructType.Folder }, created.Constructs.Select(c => c.Type).ToArray());
            // Both new constructs appear under the shared parent, filtered by ID because earlier
            // tests may have left other items there.
            Assert.Equal(2, Contents(session, TasksRoot).FindAll(i => i.ID == created.Constructs[0].ID || i.ID == created.Constructs[1].ID).Count);

            // Updating an ID that does not exist fails the batch.
            var unknown = Call<ModifyConstructsResponseMessage>("ModifyConstructsRequest", new ModifyConstructsRequestMessage { Action = ActionType.Update, Constructs = { new TaskConstruct { ID = "{no such task}" } } }, session);
            Assert.False(unknown.ResponseResult);
        }

        [Fact]
        public void Credentials_ChangeThePasswordTheNextOpenChecks()
        {
            // The admin session is used only to create the user; the password is set as given.
            CreateUser(OpenAdmin(), "changer", "old");
            string changer = Open("changer", "old", ClientType.POV).ConnectionID;
            // Sends the current password and the new one, both encrypted, from the user's own
            // session.
            ModifyCredentialsResponseMessage Change(string current) => Call<ModifyCredentialsResponseMessage>("ModifyCredentialsRequest", new ModifyCredentialsRequestMessage
            {
                Password = ServiceFixture.EncryptPassword(current),
                NewPassword = ServiceFixture.EncryptPassword("new")
            }, changer);

            // A wrong current password is refused, so the password stays as it was.
            Assert.False(Change("wrong").ResponseResult);
            Assert.True(Change("old").ResponseResult);
            // After the change, the next open checks the new password and refuses the old one.
            Assert.Equal(AuthenticationResult.Success, Open("changer", "new").AuthenticationResultCode);
            Assert.NotEqual(AuthenticationResult.Success, Open("changer", "old").AuthenticationResultCode);
        }

        [Fact]
        public void VaultConnections_AreListedAfterEachChange()
        {
            string session = OpenAdmin();
            // Sends one request for the given action with any number of connections and returns
            // the reply, which lists the connections held afterwards.
            ModifyVaultConnectionsResponseMessage Vault(ActionType action, params VaultConnectionConstruct[] connections)
                => Call<ModifyVaultConnectionsResponseMessage>("ModifyVaultConnectionsRequest", new ModifyVaultConnectionsRequestMessage { Action = action, VaultConnections = new System.Collections.Generic.List<VaultConnectionConstruct>(connections) }, session);
            VaultConnectionConstruct primary = new VaultConnectionConstruct { Name = "Primary", Address = "vault-a.test" }, backup = new VaultConnectionConstruct { Name = "Backup", Address = "vault-b.test" };

            // Creating two connections returns both in the reply's list.
            Assert.Equal(2, Vault(ActionType.Create, primary, backup).VaultConnections.Count);
            backup.Address = "vault-c.test";
            // The update finds the backup connection by its name and replaces its address.
            Vault(ActionType.Update, backup);
            Vault(ActionType.Delete, primary);
            // A View with no connections lists what remains: only the backup, with its updated
            // address.
            Assert.Equal("vault-c.test", Assert.Single(Vault(ActionType.View).VaultConnections).Address);
            // An update naming a connection that does not exist fails.
            Assert.False(Vault(ActionType.Update, new VaultConnectionConstruct { Name = "Unknown" }).ResponseResult);
        }

        [Fact]
        public void Exclusions_RefuseAnExcludedUserOnTheItem()
        {
            string admin = OpenAdmin();
            string user = CreateUser(admin, "excluded", "pw");
            string folder = CreateFolder(admin, "Shared");
            // Gives the new user View rights on the folder; the reply is not checked, as the next
            // assertion shows the grant took effect.
            Call<ModifyItemPermissionsResponseMessage>("ModifyItemPermissionsRequest", new ModifyItemPermissionsRequestMessage
            {
                Action = ActionType.Create,
                ItemPermissions = { new ItemPermissionsConstruct { ConstructID = folder, UserID = user, Permission = ItemPermissionType.View } }
            }, admin);
            // Asks, from the admin session, whether the given user may view the folder.
            bool MayView(string userID) => Call<ValidateItemPermissionResponseMessage>("ValidateItemPermissionRequest", new ValidateItemPermissionRequestMessage { ItemID = folder, UserID = userID, Operation = ItemPermissionType.View }, admin).ResponseResult;
            Assert.True(MayView(user));

            // The exclusion list for the folder is set to this user, and the reply echoes the list
            // stored.
            var excluded = Call<ModifyItemExclusionsResponseMessage>("ModifyItemExclusionsRequest", new ModifyItemExclusionsRequestMessage { ConstructID = folder, Exclusions = new System.Collections.Generic.List<string> { user } }, admin);
            Assert.Equal(user, Assert.Single(excluded.Exclusions));
            // The exclusion overrides the View grant made before it.
            Assert.False(MayView(user));
            // Setting exclusions on an item that does not exist fails.
            Assert.False(Call<ModifyItemExclusionsResponseMessage>("ModifyItemExclusionsRequest", new ModifyItemExclusionsRequestMessage { ConstructID = "{no such item}" }, admin).ResponseResult);
        }

        [Fact]
        public void RunControl_RollsUpResumesLatestFailuresAndReportsByGroupAndUser()
        {
            string agentSession = ExecutionServerTests.OpenCommandedAgent(m_Services, out string agentID);
            string session = OpenAdmin();
            string first = CreateTask(session, "First"), second = CreateTask(session, "Second");
            // Both items go to the same agent, so the commands for both are read back from one
            // queue.
            string workflow = CreateWorkflow(session, new WorkFlowItemConstruct { ConstructID = first, AgentID = agentID }, new WorkFlowItemConstruct { ConstructID = second, AgentID = agentID });
            // The workflow's run ID is the first instance ID in the reply.
            string run = Call<RunWorkflowResponseMessage>("RunWorkflowRequest", new RunWorkflowRequestMessage { WorkFlowID = workflow }, session).InstanceIDs[0];
            // Local helper that reports a queued command as finished with the given result code,
            // taking the instance ID from the command.
            void End(JToken command, ResultCodeType code) => m_Services.PostJsonRead(m_Services.AgentRest("task/runcompleted"), new { ConnectionID = agentSession, InstanceID = (string)command["InstanceID"], ResultCode = (int)code });
            var started = ExecutionServerTests.TakeMessages(m_Services, agentSession);
            // Remembers the first task's instance so the reports at the end can be checked for it.
            string firstRun = (string)started.Single(m => (string)m["TaskID"] == first)["InstanceID"];
            // Failing every started item ends the run, so it drops out of the running workflows.
            foreach (var command in started)
                End(command, ResultCodeType.Failed);
            Assert.DoesNotContain(Call<GetAllRunningWorkflowsResponseMessage>("GetAllRunningWorkflowsRequest", new GetAllRunningWorkflowsRequestMessage(), session).Instances, i => i.ID == run);

            ResumeFailedWorkflowResponseMessage Resume() => Call<ResumeFailedWorkflowResponseMessage>("ResumeFailedWorkflowRequest", new ResumeFailedWorkflowRequestMessage { WorkflowID = workflow }, session);
            // Resuming after both items failed sends both to the agent again.
            Assert.True(Resume().ResponseResult);
            var commands = ExecutionServerTests.TakeMessages(m_Services, agentSession);
            Assert.Equal(2, commands.Count);
            // This time the first item completes and the second fails.
            foreach (var command in commands)
                End(command, (string)command["TaskID"] == first ? ResultCodeType.Completed : ResultCodeType.Failed);
            // A second resume acts on the latest failures only, so just the second task is sent
            // again.
            Assert.True(Resume().ResponseResult);
            Assert.Equal(second, (string)Assert.Single(ExecutionServerTests.TakeMessages(m_Services, agentSession))["TaskID"]);

            // Stopping all workflows succeeds, and repeating it when nothing is running also
            // succeeds.
            Assert.True(Call<StopAllWorkflowsResponseMessage>("StopAllWorkflowsRequest", new StopAllWorkflowsRequestMessage(), session).ResponseResult);
            Assert.True(Call<StopAllWorkflowsResponseMessage>("StopAllWorkflowsRequest", new StopAllWorkflowsRequestMessage(), session).ResponseResult);

            // Groups the agent so that the group's report takes in the runs on that agent.
            string group = Call<ModifyAgentGroupResponseMessage>("ModifyAgentGroupRequest", new ModifyAgentGroupRequestMessage
            {
                Action = ActionType.Create,
                AgentGroup = new AgentGroupConstruct { Name = "Reported", ParentID = "{65B26C46-C286-45d8-88AE-2E16774F0DAB}", AgentIDs = { agentID } }
            }, session).AgentGroup.ID;
            // Finds the administrator's user ID, since runs made from an admin session are
            // expected under that user's report.
            string admin = Call<GetAllUsersResponseMessage>("GetAllUsersRequest", new GetAllUsersRequestMessage(), session).Users.Find(u => u.Username == "Administrator").ID;
            // The first run's instance appears in both the agent group's and the user's report.
            Assert.Contains(Call<GetReportForAgentGroupResponseMessage>("GetReportForAgentGroupRequest", new GetReportForAgentGroupRequestMessage { ConstructID = group }, session).ExecutionEvents, e => e.InstanceID == firstRun);
            Assert.Contains(Call<GetReportForUserResponseMessage>("GetReportForUserRequest", new GetReportForUserRequestMessage { ConstructID = admin }, session).ExecutionEvents, e => e.InstanceID == firstRun);
        }

        /// <summary>
        /// Parent ID under which the tests create their tasks and folders and where they set
        /// permissions.
        /// </summary>
        private const string TasksRoot = "{E893A7FD-2758-4315-9181-93F8728332E5}";

        /// <summary>
        /// Steps the held workflow item for the given instance.
        /// </summary>
        private StepWorkflowItemResponseMessage Step(string session, string instance)
            => Call<StepWorkflowItemResponseMessage>("StepWorkflowItemRequest", new StepWorkflowItemRequestMessage { InstanceID = instance }, session);

        /// <summary>
        /// Creates a task under the shared parent ID and returns the ID the server assigned.
        /// </summary>
        private string CreateTask(string session, string name)
            => Call<ModifyTaskResponseMessage>("ModifyTaskRequest", new ModifyTaskRequestMessage { Action = ActionType.Create, Task = new TaskConstruct { Name = name, ParentID = TasksRoot } }, session).Task.ID;

        /// <summary>
        /// Creates a workflow holding the given items; a new GUID in the name keeps names distinct
        /// across tests.
        /// </summary>
        private string CreateWorkflow(string session, params WorkFlowItemConstruct[] items)
            => Call<ModifyWorkflowResponseMessage>("ModifyWorkflowRequest", new ModifyWorkflowRequestMessage
            {
                Action = ActionType.Create,
                Workflow = new WorkFlowConstruct { Name = "Flow " + Guid.NewGuid(), ParentID = "{589D12C2-1282-4466-B7E3-FE547509AF31}", Items = new System.Collections.Generic.List<WorkFlowItemConstruct>(items) }
            }, session).Workflow.ID;

        /// <summary>
        /// Creates a user whose display name and user name are both the given name and returns its
        /// ID.
        /// </summary>
        private string CreateUser(string session, string name, string password)
            => Call<ModifyUserResponseMessage>("ModifyUserRequest", new ModifyUserRequestMessage
            {
                Action = ActionType.Create,
                User = new UserConstruct { Name = name, Username = name, Password = password, ParentID = "{CF0A8EFD-08A7-47b1-9A2A-335B743D284A}" }
            }, session).User.ID;

        /// <summary>
        /// Creates a folder under the shared parent ID and returns its ID.
        /// </summary>
        private string CreateFolder(string session, string name)
            => Call<ModifyFolderResponseMessage>("ModifyFolderRequest", new ModifyFolderRequestMessage
            {
                Action = ActionType.Create,
                Folder = new FolderConstruct { Name = name, ParentID = TasksRoot }
            }, session).Folder.ID;

        /// <summary>
        /// Lists the direct contents of a folder as info records with ID and name.
        /// </summary>
        private System.Collections.Generic.List<AutomationObjectInfoConstruct> Contents(string session, string folder)
            => Call<GetFolderContentsResponseMessage>("GetFolderContentsRequest", new GetFolderContentsRequestMessage { FolderID = folder }, session).ConstructInfos;

        /// <summary>
        /// Encodes text the way the server's compressed properties are held: UTF-16 little-endian
        /// bytes, raw deflate, Base64, then the marker prefix. For example, a 2-character string
        /// becomes 4 bytes before deflating.
        /// </summary>
        private static string Compress(string text)
        {
            var output = new MemoryStream();
            // The true argument keeps the memory stream open after the deflate stream is disposed,
            // and disposing is what writes the final deflate block, so ToArray has to come after
            // the using block.
            using (var deflate = new DeflateStream(output, CompressionMode.Compress, true))
            {
                byte[] bytes = Encoding.Unicode.GetBytes(text);
                deflate.Write(bytes, 0, bytes.Length);
            }
            return "***Compressed***" + Convert.ToBase64String(output.ToArray());
        }

        /// <summary>
        /// Reverses Compress. It assumes the text starts with the marker prefix and cuts it off by
        /// length without checking, so shorter text throws and text with another prefix gives
        /// corrupt Base64.
        /// </summary>
        private static string Decompress(string text)
        {
            var output = new MemoryStream();
            using (var deflate = new DeflateStream(new MemoryStream(Convert.FromBase64String(text.Substring("***Compressed***".Length))), CompressionMode.Decompress))
                deflate.CopyTo(output);
            // The bytes are decoded as UTF-16 again, matching the encoding used in Compress.
            return Encoding.Unicode.GetString(output.ToArray());
        }
    }
}
