/*
 * Tests the Management REST API on the "ManagementRESTPort" using Basic credentials, through three
 * layered helpers. Send builds the raw request. Licensed turns the engine's APILicenseValid on for
 * one call, requires a success status and parses the JSON. Success additionally requires a Result
 * of "success". A create answers no ID, so Create posts the construct and then finds it by an
 * exact-name list filter; for that reason names carry a fresh GUID, keeping lookups unique in the
 * shared fixture. Runs are followed end to end: the API queues commands on an agent session opened
 * through ExecutionServerTests, and the test then plays the agent by posting status and completion
 * to the agent REST routes. Engine flags that a test changes are restored in finally blocks
 * because the engine is shared.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The Management REST API with Basic authentication.
    /// </summary>
    [Collection("services")]
    public class ManagementRestTests
    {
        /// <summary>
        /// The shared collection fixture. Constructs created here remain for the other tests in the
        /// collection.
        /// </summary>
        private readonly ServiceFixture m_Services;

        public ManagementRestTests(ServiceFixture services)
        {
            m_Services = services;
        }

        /// <summary>
        /// The default credentials get past authentication; the Gate test receives 402, not 401,
        /// with them. A null user sends no Authorization header at all.
        /// </summary>
        private HttpResponseMessage Send(HttpMethod method, string route, object body = null, string user = "Administrator", string password = "secret")
        {
            var request = new HttpRequestMessage(method, m_Services.Url("ManagementRESTPort", "BPAManagement/" + route));
            if (user != null)
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password)));
            if (method == HttpMethod.Post)
                request.Content = new StringContent(body == null ? "{}" : JObject.FromObject(body).ToString(), Encoding.UTF8, "application/json");
            // Blocks on the async send; every helper in this class is synchronous.
            return m_Services.Http.SendAsync(request).Result;
        }

        /// <summary>
        /// Sends with the API licence set, as only a test may, and reads the JSON answer.
        /// </summary>
        private JObject Licensed(HttpMethod method, string route, object body = null, string user = "Administrator", string password = "secret")
        {
            // The licence flag is off by default, so it is switched on for just this one call.
            m_Services.Program.Engine.APILicenseValid = true;
            try
            {
                var response = Send(method, route, body, user, password);
                string text = response.Content.ReadAsStringAsync().Result;
                // The failure message carries the route, status and body, so a failing call shows
                // what the server answered.
                Assert.True(response.IsSuccessStatusCode, route + " -> " + response.StatusCode + " " + text);
                return JObject.Parse(text);
            }
            finally
            {
                // Resetting the flag keeps the unlicensed default that the Gate test relies on to
                // receive 402.
                m_Services.Program.Engine.APILicenseValid = false;
            }
        }

        private JObject Success(HttpMethod method, string route, object body = null)
        {
            var answer = Licensed(method, route, body);
            // Success alone is not enough: an unauthorized or bad-filter answer still has a
            // success status but a different Result.
            Assert.True((string)answer["Result"] == "success", route + " -> " + answer);
            return answer;
        }

        /// <summary>
        /// Each filter is a quoted "Field","op","value" triple. Triples are joined with || or
        /// &amp;&amp;, and the whole set is escaped as one query value.
        /// </summary>
        private static string Filter(string filter) => "filter_sets=" + Uri.EscapeDataString(filter);

        /// <summary>Creates a construct (a create answers no ID) and finds it again by its name.</summary>
        private string Create(string family, ConstructType type, string parentID, string name, object extra = null)
        {
            // The type goes as an integer. Merge adds any extra fields, such as Items, Triggers,
            // Username or Password, onto the base body.
            var body = JObject.FromObject(new { Name = name, Type = (int)type, ParentID = parentID, Enabled = true });
            if (extra != null) body.Merge(JObject.FromObject(extra));
            Success(HttpMethod.Post, family + "/create", body);
            // The exact-name filter and Single together fail the test if the name matches no
            // construct or more than one.
            return (string)((JArray)Success(HttpMethod.Get, family + "/list?" + Filter("\"Name\",\"=\",\"" + name + "\""))["Data"]).Single()["ID"];
        }

        /// <summary>
        /// These three IDs equal the engine's seeded TasksRootID, UsersRootID and WorkflowsRootID,
        /// so constructs are created under existing folders.
        /// </summary>
        private const string TasksRoot = "{E893A7FD-2758-4315-9181-93F8728332E5}";
        private const string UsersRoot = "{CF0A8EFD-08A7-47b1-9A2A-335B743D284A}";
        private const string WorkflowsRoot = "{589D12C2-1282-4466-B7E3-FE547509AF31}";

        [Fact]
        public void Tasks_CreateGetUpdateDisablePermissionsEventsAndDelete()
        {
            string name = "Rest " + Guid.NewGuid().ToString("N");
            string id = Create("tasks", ConstructType.Task, TasksRoot, name);
            Assert.Equal(name, (string)Success(HttpMethod.Get, "tasks/" + id + "/get")["Data"]["Name"]);

            // An update sends the full body, including Type and ParentID, not just the changed
            // name.
            Success(HttpMethod.Post, "tasks/" + id + "/update", new { Name = name + " renamed", Type = (int)ConstructType.Task, ParentID = TasksRoot, Enabled = true });
            Success(HttpMethod.Post, "tasks/" + id + "/disable");
            // The read shows both the rename and Enabled false, so disabling keeps the earlier
            // update.
            var read = Success(HttpMethod.Get, "tasks/" + id + "/get")["Data"];
            Assert.Equal(name + " renamed", (string)read["Name"]);
            Assert.False((bool)read["Enabled"]);

            Success(HttpMethod.Post, "tasks/" + id + "/permissions/create", new { UserID = "{B0B0B0B0-0000-0000-0000-000000000001}", Permission = (int)ItemPermissionType.Edit });
            // The permissions index lists plain ID strings. Single holds because the new task
            // starts with no item permissions.
            string permission = (string)((JArray)Success(HttpMethod.Get, "tasks/" + id + "/permissions/index")["Data"]).Single();
            // A permission fetched by its ID reports the task it belongs to.
            Assert.Equal(id, (string)Success(HttpMethod.Get, "tasks/" + id + "/permissions/" + permission + "/get")["Data"]["ConstructID"]);
            Success(HttpMethod.Post, "tasks/" + id + "/permissions/" + permission + "/delete");
            Assert.Empty((JArray)Success(HttpMethod.Get, "tasks/" + id + "/permissions/index")["Data"]);

            // Creating and updating the task leave audit events, so the list cannot be empty.
            Assert.NotEmpty((JArray)Success(HttpMethod.Get, "tasks/" + id + "/audit_events/index")["Data"]);
            // No workflow uses the new task yet.
            Assert.Empty((JArray)Success(HttpMethod.Get, "tasks/" + id + "/workflows/list")["Data"]);

            Success(HttpMethod.Post, "tasks/" + id + "/delete");
            // Deletion removes the task's ID from the plain ID list that tasks/index returns.
            Assert.DoesNotContain((JArray)Success(HttpMethod.Get, "tasks/index")["Data"], t => (string)t == id);
        }

        [Fact]
        public void Run_TaskProcessAndWorkflowReachTheAgentAndTheirInstancesShow()
        {
            // Commands for this agent land on the returned session, whose queue has just been
            // drained.
            string agentSession = ExecutionServerTests.OpenCommandedAgent(m_Services, out string agentID);
            // The ID is escaped once for the query strings; the workflow body unescapes it again
            // to hold the raw ID.
            string agent = Uri.EscapeDataString(agentID);
            string task = Create("tasks", ConstructType.Task, TasksRoot, "Run " + Guid.NewGuid());
            string process = Create("processes", ConstructType.Process, "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}", "Run " + Guid.NewGuid());
            // The workflow's one item places the task on the agent, so running the workflow queues
            // a task run.
            string workflow = Create("workflows", ConstructType.Workflow, WorkflowsRoot, "Run " + Guid.NewGuid(),
                new { Items = new[] { new { ID = "{" + Guid.NewGuid() + "}", ConstructID = task, AgentID = Uri.UnescapeDataString(agent) } } });

            // Mono binds a POST's missing query values from its body, so every value is sent.
            string instance = (string)((JArray)Success(HttpMethod.Post, "tasks/" + task + "/run?agent_id=" + agent + "&agent_group_id=&variables=")["Data"]).Single();
            // Processes name their agent with process_agent_id rather than agent_id.
            Success(HttpMethod.Post, "processes/" + process + "/run?process_agent_id=" + agent + "&agent_group_id=");
            Assert.NotEmpty((string)Success(HttpMethod.Post, "workflows/" + workflow + "/run?variables=")["Data"]);
            var queued = ExecutionServerTests.TakeMessages(m_Services, agentSession).Select(m => ((string)m["__type"]).Split(':')[0]).ToList();
            // The order is the task run, then the process run, then the workflow's task item,
            // which makes a second RunTask message.
            Assert.Equal(new[] { "RunTaskOnAgentRequestMessage", "RunProcessOnAgentRequestMessage", "RunTaskOnAgentRequestMessage" }, queued);

            // The running-instances index lists the instance ID that the task run returned.
            Assert.Contains((JArray)Success(HttpMethod.Get, "tasks/" + task + "/running_instances/index")["Data"], i => (string)i == instance);
            Success(HttpMethod.Post, "tasks/" + task + "/running_instances/" + instance + "/pause");
            // A pause queues exactly one message on the agent.
            Assert.Equal("PauseTaskOnAgentRequestMessage", ((string)ExecutionServerTests.TakeMessages(m_Services, agentSession).Single()["__type"]).Split(':')[0]);
        }

        [Fact]
        public void Properties_OfATaskRoundTrip()
        {
            string task = Create("tasks", ConstructType.Task, TasksRoot, "Props " + Guid.NewGuid());
            // The body repeats the task ID and sends properties as Key/Value pairs; the value is a
            // string.
            Success(HttpMethod.Post, "tasks/" + task + "/properties/update", new { TaskID = task, Properties = new[] { new { Key = "Retries", Value = "3" } } });
            var properties = (JArray)Success(HttpMethod.Get, "tasks/" + task + "/properties/get")["Data"]["Properties"];
            Assert.Equal("3", (string)properties.Single(p => (string)p["Key"] == "Retries")["Value"]);
        }

        [Fact]
        public void Metrics_OnlineAgentsAndEventsAnswerFromTheEngine()
        {
            string agentSession = ExecutionServerTests.OpenAgent(m_Services);
            string agentID = m_Services.Program.ExecutionServer.GetSessionFromSessionID(agentSession).Agent.ID;
            // The metrics report is async and returns nothing, so the online list is polled for up
            // to about five seconds.
            m_Services.PostJson(m_Services.AgentRest("metrics/async/metricsreported"), new { ConnectionID = agentSession, Metrics = new { TaskInstanceCount = 2 } });
            for (int i = 0; i < 50 && !((JArray)Success(HttpMethod.Get, "agents/online/index")["Data"]).Any(a => (string)a == agentID); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Contains((JArray)Success(HttpMethod.Get, "agents/online/index")["Data"], a => (string)a == agentID);

            // Run metrics, audit events and execution events all come from state the engine holds;
            // the shared fixture has already logged some of it.
            Assert.NotEmpty((JArray)Success(HttpMethod.Get, "metrics/run/list")["Data"]);
            Assert.NotEmpty((JArray)Success(HttpMethod.Get, "audit_events/get")["Data"]);
            Assert.NotNull(Success(HttpMethod.Get, "execution_events/get")["Data"]);
        }

        [Fact]
        public void SystemPermissions_CreateGetDelete()
        {
            Success(HttpMethod.Post, "system_permissions/create", new { UserID = "{B0B0B0B0-0000-0000-0000-000000000002}", Permission = (int)SystemPermissionType.ServerMetrics });
            // Filtering by UserID returns the single permission ID for that user.
            string id = (string)((JArray)Success(HttpMethod.Get, "system_permissions/index?" + Filter("\"UserID\",\"=\",\"{B0B0B0B0-0000-0000-0000-000000000002}\""))["Data"]).Single();
            Assert.Equal((int)SystemPermissionType.ServerMetrics, (int)Success(HttpMethod.Get, "system_permissions/" + id + "/get")["Data"]["Permission"]);
            Success(HttpMethod.Post, "system_permissions/" + id + "/delete");
            // After the delete, a get still succeeds but its Data is null.
            Assert.Equal(JTokenType.Null, Success(HttpMethod.Get, "system_permissions/" + id + "/get")["Data"].Type);
        }

        [Fact]
        public void Lists_FilterSortAndPage()
        {
            string tag = Guid.NewGuid().ToString("N");
            // A fresh folder confines every list below to this test's three tasks.
            string folder = Create("folders", ConstructType.Folder, TasksRoot, "Folder " + tag);
            foreach (var name in new[] { "alpha " + tag, "beta " + tag, "gamma " + tag })
                Create("tasks", ConstructType.Task, folder, name);
            // Keeps only the first word of each name, so "alpha <tag>" reads as "alpha".
            string Names(string query) => string.Join(",", ((JArray)Success(HttpMethod.Get, "tasks/list?folder_id=" + Uri.EscapeDataString(folder) + "&" + query)["Data"]).Select(t => ((string)t["Name"]).Split(' ')[0]));

            // contains ignores case: "ALPHA" matches "alpha <tag>".
            Assert.Equal("alpha", Names(Filter("\"Name\",\"contains\",\"ALPHA\"")));
            // = compares against the whole name, tag included.
            Assert.Equal("beta", Names(Filter("\"Name\",\"=\",\"beta " + tag + "\"")));
            // New tasks share CompletionState 0, and sort_field without an order sorts ascending.
            Assert.Equal("alpha,beta,gamma", Names(Filter("\"CompletionState\",\"=\",\"0\"") + "&sort_field=Name"));
            Assert.Equal("", Names(Filter("\"CreatedOn\",\"<\",\"2000-01-01\"")));
            // Dates in filters are parsed and compared, so every task created now is later than
            // 2000.
            Assert.Equal("alpha,beta,gamma", Names(Filter("\"CreatedOn\",\">\",\"2000-01-01\"") + "&sort_field=Name"));
            // || unions the matches of both triples.
            Assert.Equal("alpha,gamma", Names(Filter("\"Name\",\"contains\",\"alpha\"||\"Name\",\"contains\",\"gamma\"") + "&sort_field=Name"));
            // Every name contains "a", but only gamma contains "g": the tag is hex, which has no
            // "g". The && therefore leaves gamma alone.
            Assert.Equal("gamma", Names(Filter("\"Name\",\"contains\",\"a\"&&\"Name\",\"contains\",\"g\"")));
            // Sorting descending gives gamma, beta, alpha. start_index=1 skips gamma and
            // page_size=1 keeps one, so the result is beta.
            Assert.Equal("beta", Names("sort_field=Name&sort_order=DSC&start_index=1&page_size=1"));
            // Escaped quotes inside a value are taken literally; no name equals say "hi", so !=
            // keeps all three.
            Assert.Equal("alpha,beta,gamma", Names(Filter("\"Name\",\"!=\",\"say \\\"hi\\\"\"") + "&sort_field=Name"));
            // The display field is accepted for sorting and loses no rows.
            Assert.Equal(3, Names("sort_field=LockedByDisplay").Split(',').Length);

            // An unknown field is reported in Info with a success status, so Licensed is used here
            // instead of Success.
            Assert.Equal("Bad Filter Parameters", (string)Licensed(HttpMethod.Get, "tasks/list?" + Filter("\"NoSuchField\",\"=\",\"x\""))["Info"]);
            Assert.Equal("Bad Sort Parameters", (string)Licensed(HttpMethod.Get, "tasks/list?sort_field=NoSuchField")["Info"]);
        }

        [Fact]
        public void Permissions_AnApiUserWithoutItemRightsIsRefusedAndOthersAreNoApiUsers()
        {
            string name = "api" + Guid.NewGuid().ToString("N");
            string user = Create("users", ConstructType.User, UsersRoot, name, new { Username = name, Password = "pw" });
            // A valid new user with no API permissions gets Result "unauthorized", not an HTTP
            // error.
            Assert.Equal("unauthorized", (string)Licensed(HttpMethod.Get, "tasks/index", user: name, password: "pw")["Result"]);

            var soap = new ManagementServerTests(m_Services);
            // The API right is granted over SOAP by an administrator session.
            var granted = soap.Call<ModifyApiPermissionsResponseMessage>("ModifyApiPermissionsRequest", new ModifyApiPermissionsRequestMessage
            {
                Action = ActionType.Create,
                ApiPermissions = new System.Collections.Generic.List<ApiPermissionsConstruct> { new ApiPermissionsConstruct { UserID = user, Permission = ApiPermissionType.GetTaskList } }
            }, soap.OpenAdmin());
            Assert.True(granted.ResponseResult, granted.ResponseErrorText);

            string task = Create("tasks", ConstructType.Task, TasksRoot, "Guarded " + Guid.NewGuid());
            Assert.Equal("success", (string)Licensed(HttpMethod.Get, "tasks/index", user: name, password: "pw")["Result"]);
            // GetTaskList allows the index but not a get of a task on which the user has no item
            // permission.
            Assert.Equal("unauthorized", (string)Licensed(HttpMethod.Get, "tasks/" + task + "/get", user: name, password: "pw")["Result"]);

            const string refused = "The user does not have the permissions to perform this action";
            var edit = new { UserID = user, Permission = (int)ItemPermissionType.Edit };
            // Without rights of their own, the user cannot grant themselves Edit on the task.
            Assert.Equal(refused, (string)Licensed(HttpMethod.Post, "tasks/" + task + "/permissions/create", edit, name, "pw")["Info"]);
            Success(HttpMethod.Post, "tasks/" + task + "/permissions/create", new { UserID = user, Permission = (int)ItemPermissionType.View });
            string permission = (string)((JArray)Success(HttpMethod.Get, "tasks/" + task + "/permissions/index")["Data"]).Single();
            // Holding View does not allow raising that permission to Edit either.
            Assert.Equal(refused, (string)Licensed(HttpMethod.Post, "tasks/" + task + "/permissions/" + permission + "/update", edit, name, "pw")["Info"]);
            // The refused update leaves the permission at View.
            Assert.Equal((int)ItemPermissionType.View, (int)Success(HttpMethod.Get, "tasks/" + task + "/permissions/" + permission + "/get")["Data"]["Permission"]);
        }

        [Fact]
        public void Run_ShowsInMetricsOutputQueueStateEventsAndCalendar()
        {
            var soap = new ManagementServerTests(m_Services);
            string session = soap.OpenAdmin();
            string agentSession = ExecutionServerTests.OpenCommandedAgent(m_Services, out string agentID);
            // A fresh folder keeps the queued metrics and task list down to this one task.
            string folder = Create("folders", ConstructType.Folder, TasksRoot, "Late " + Guid.NewGuid());
            string task = Create("tasks", ConstructType.Task, folder, "Late " + Guid.NewGuid());
            string runningList = "agents/" + Uri.EscapeDataString(agentID) + "/running_instances/list";

            string instance = (string)((JArray)Success(HttpMethod.Post, "tasks/" + task + "/run?agent_id=" + Uri.EscapeDataString(agentID) + "&agent_group_id=&variables=")["Data"]).Single();
            var execution = Success(HttpMethod.Get, "metrics/execution/get")["Data"];
            // These are lower bounds because other tests' agents and instances are still present.
            Assert.True((int)execution["ConnectedAgents"] >= 1 && (int)execution["RunningInstances"] >= 1, execution.ToString());
            Assert.True((int)Success(HttpMethod.Get, "metrics/management/get")["Data"]["OpenSessions"] >= 1);
            // Waits longer than a second so that the run's recorded duration is at least one
            // second.
            System.Threading.Thread.Sleep(1200);
            // The test acts as the agent and reports the instance as Running, which places it in
            // the agent's running list.
            m_Services.PostJsonRead(m_Services.AgentRest("instance/responsetoupdatestatus"), new { ConnectionID = agentSession, InstanceID = instance, Status = (int)Status.Running });
            Assert.Contains((JArray)Success(HttpMethod.Get, runningList)["Data"], i => (string)i["ID"] == instance);
            // A Failed completion ends the run and removes the instance from the running list.
            m_Services.PostJsonRead(m_Services.AgentRest("task/runcompleted"), new { ConnectionID = agentSession, InstanceID = instance, ResultCode = (int)ResultCodeType.Failed });
            Assert.DoesNotContain((JArray)Success(HttpMethod.Get, runningList)["Data"], i => (string)i["ID"] == instance);

            // An interval of 86400 seconds is one day; the folder's one run gives a maximum of 1
            // in it.
            var queued = (JArray)Success(HttpMethod.Get, "metrics/queued/list?interval_size=86400&folder_id=" + Uri.EscapeDataString(folder))["Data"];
            Assert.Equal(1, (int)queued.Single()["MaxCountInInterval"]);
            var state = ((JArray)Success(HttpMethod.Get, "tasks/list?folder_id=" + Uri.EscapeDataString(folder))["Data"]).Single();
            Assert.Equal((int)ResultCodeType.Failed, (int)state["ResultCode"]);
            Assert.Equal((int)CompletionState.Failed, (int)state["CompletionState"]);
            Assert.True((long)state["DurationInSeconds"] >= 1);

            // Failed runs are logged as output Type 1 through the engine's Record, so an ERRORS
            // filter returns only Type 1 lines.
            var errors = Success(HttpMethod.Get, "output/list?start_index=0&page_size=0&filter=ERRORS")["Data"];
            Assert.Contains((JArray)errors["Messages"], m => (string)m["Text"] == "Run ended: Failed");
            Assert.All((JArray)errors["Messages"], m => Assert.Equal(1, (int)m["Type"]));
            Assert.Contains((JArray)Success(HttpMethod.Get, "execution_events/get")["Data"], e => (string)e["InstanceID"] == instance && (string)e["Text"] == "Run ended: Failed");
            // Creating the task logged an audit event whose primary construct is the task.
            Assert.Contains((JArray)Success(HttpMethod.Get, "audit_events/get")["Data"], e => (string)e["PrimaryConstructID"] == task && ((string)e["Text"]).StartsWith("Created"));

            string trigger = soap.Call<ModifyTriggerResponseMessage>("ModifyTriggerRequest", new ModifyTriggerRequestMessage
            {
                Action = ActionType.Create,
                Trigger = new ScheduleTriggerConstruct { Name = "Hourly " + Guid.NewGuid(), ParentID = "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}", NextLaunchDate = DateTime.UtcNow.AddHours(1).ToString("o") }
            }, session).Trigger.ID;
            string name = "Scheduled " + Guid.NewGuid();
            // Binding the trigger to the workflow is what makes the workflow appear in the
            // calendar.
            string workflow = Create("workflows", ConstructType.Workflow, WorkflowsRoot, name, new { Triggers = new[] { new { ID = "{" + Guid.NewGuid() + "}", ConstructID = trigger, AgentID = agentID } } });
            var calendar = (JArray)Success(HttpMethod.Get, "calendar/list")["Data"];
            Assert.Equal(name, (string)calendar.Single(c => (string)c["ConstructID"] == workflow)["Name"]);
        }

        [Fact]
        public void Workflows_ListAWorkflowWhoseItemNamesNoAgent()
        {
            string task = Create("tasks", ConstructType.Task, TasksRoot, "Unplaced " + Guid.NewGuid());
            // Create's list lookup has to succeed for a workflow whose item names no agent.
            Create("workflows", ConstructType.Workflow, WorkflowsRoot, "No agent " + Guid.NewGuid(), new { Items = new[] { new { ID = "{" + Guid.NewGuid() + "}", ConstructID = task } } });
        }

        [Fact]
        public void Info_AnswersWithoutCredentials()
        {
            // Neither credentials nor a licence are needed here.
            Assert.Equal(HttpStatusCode.OK, Send(HttpMethod.Get, "info/get", user: null).StatusCode);
        }

        [Fact]
        public void Gate_RefusesMissingAndWrongCredentialsAnUnlicensedServerAndADisabledApi()
        {
            // Missing and wrong credentials both get 401 before the licence is checked.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "tasks/index", user: null).StatusCode);
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "tasks/index", password: "wrong").StatusCode);

            var unlicensed = Send(HttpMethod.Get, "tasks/index");
            // With valid credentials and the licence flag off, the answer is 402 and the body
            // mentions the licence.
            Assert.Equal(HttpStatusCode.PaymentRequired, unlicensed.StatusCode);
            Assert.Contains("license", unlicensed.Content.ReadAsStringAsync().Result, StringComparison.OrdinalIgnoreCase);

            m_Services.Program.Engine.APIIsEnabled = false;
            try
            {
                // 403 rather than 402 with the licence still off shows that the disabled API is
                // checked before the licence.
                Assert.Equal(HttpStatusCode.Forbidden, Send(HttpMethod.Get, "tasks/index").StatusCode);
            }
            finally
            {
                // Restores the enabled API so other tests in the shared fixture still reach it.
                m_Services.Program.Engine.APIIsEnabled = true;
            }
        }
    }
}
