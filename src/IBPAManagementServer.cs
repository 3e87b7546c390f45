using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// Server-side contract behind the management transactions. Apart from session open and close,
    /// every transaction takes the caller's session as its last argument, so an implementation can
    /// tie each request to the session that sent it. The members in the final region take no
    /// session and no request message; they are called from inside the server rather than as
    /// transactions.
    /// </summary>
    public interface IBPAManagementServer : IServiceImplementor
    {
        
        /// <summary>
        /// Called by: Client
        /// 
        /// This message is sent from the Client to the Server to open a session.
        /// </summary>
        [Description("Opens a Session.")]
        OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request, ref BPAManagementServerSession theSession);

        /// <summary>
        /// Called by: Client
        ///
        ///This message is sent from the Client to the Server to close a session.
        /// </summary>
        [Description("Closes a Session.")]
        void CloseSessionRequest(BPAManagementServerSession theSession);
        
        /// <summary>
        /// This message is sent from the Client to the Server to Modifiy the User Credentials.
        /// </summary>
        [Description("Modify the User Credentials.")]
        ModifyCredentialsResponseMessage ModifyCredentialsRequest(ModifyCredentialsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Modifiy the list of  Vault Connections available on the Server.
        /// </summary>
        [Description("Modify the list of  Vault Connections available on the Server.")]
        ModifyVaultConnectionsResponseMessage ModifyVaultConnectionsRequest(ModifyVaultConnectionsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modifies folder in Vault. Create, Move, Rename, Delete
        /// </summary>
        [Description("Modifies folder. Create, Move, Rename, Delete.")]
        ModifyFolderResponseMessage ModifyFolderRequest(ModifyFolderRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify a task. Create a Task, Rename a Task, Move a Task, Update a Task.
        /// </summary>
        [Description("Modify a task. Create a Task, Rename a Task, Move a Task, Update a Task.")]
        ModifyTaskResponseMessage ModifyTaskRequest(ModifyTaskRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify a Trigger. Create a Trigger, Rename a Trigger, Move a Trigger, Update a Trigger.
        /// </summary>
        [Description("Modify a Trigger. Create a Trigger, Rename a Trigger, Move a Trigger, Update a Trigger.")]
        ModifyTriggerResponseMessage ModifyTriggerRequest(ModifyTriggerRequestMessage Request, BPAManagementServerSession theSession);


        /// <summary>
        /// This message is sent from the Client to the Server to modify a Workflow. Create a Workflow, Rename a Workflow, Move a Workflow, Update a Workflow.
        /// </summary>
        [Description("Modify a Workflow. Create a Workflow, Rename a Workflow, Move a Workflow, Update a Workflow.")]
        ModifyWorkflowResponseMessage ModifyWorkflowRequest(ModifyWorkflowRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify a Process. Create a Process, Rename a Process, Move a Process, Update a Prcess.
        /// </summary>
        [Description("Modify a Process. Create a Process, Rename a Process, Move a Process, Update a Prcess.")]
        ModifyProcessResponseMessage ModifyProcessRequest(ModifyProcessRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify an Agent. Create an Agent, Rename an Agent, Move an Agent, Update an Agent
        /// </summary>
        [Description("Modify an Agent. Create an Agent, Rename an Agent, Move an Agent, Update an Agent.")]
        ModifyAgentResponseMessage ModifyAgentRequest(ModifyAgentRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify an Agent Group. Create an Agent Group, Rename an Agent Group, Move an Agent Group, Update an Agent Group
        /// </summary>
        [Description("Modify an Agent Group. Create an Agent Group, Rename an Agent Group, Move an Agent Group, Update an Agent Group.")]
        ModifyAgentGroupResponseMessage ModifyAgentGroupRequest(ModifyAgentGroupRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify a User. Create a User, Rename a User, Move a User, Update a User.
        /// </summary>
        [Description("Modify a User. Create a User, Rename a User, Move a User, Update a User.")]
        ModifyUserResponseMessage ModifyUserRequest(ModifyUserRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modfiy a User Group. Create a User Group, Rename a User Group, Move a User Group, Update a User Group.
        /// </summary>
        [Description("Modfiy a User Group. Create a User Group, Rename a User Group, Move a User Group, Update a User Group.")]
        ModifyUserGroupResponseMessage ModifyUserGroupRequest(ModifyUserGroupRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        ///  This message is sent from the Client to the Server to modify the server properties. 
        /// </summary>
        [Description("Modify the server properties.")]
        ModifyServerPropertiesResponseMessage ModifyServerPropertiesRequest(ModifyServerPropertiesRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        ///  This message is sent from the Client to the Server to modify a workflow transaction property. 
        /// </summary>
        [Description("Modifies a workflow transaction property.")]
        ModifyWorkflowPropertiesResponseMessage ModifyWorkflowPropertiesRequest(ModifyWorkflowPropertiesRequestMessage Request, BPAManagementServerSession theSession);


        /// <summary>
        ///  This message is sent from the Client to the Server to modify a task transaction property. 
        /// </summary>
        [Description("Modifies a task transaction property.")]
        ModifyTaskPropertiesResponseMessage ModifyTaskPropertiesRequest(ModifyTaskPropertiesRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        ///  This message is sent from the Client to the Server to modify an agent transaction property. 
        /// </summary>
        [Description("Modifies an agent transaction property.")]
        ModifyAgentPropertiesResponseMessage ModifyAgentPropertiesRequest(ModifyAgentPropertiesRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent by the Client to the Server to modify a Workflow Item Property.
        /// </summary>
        [Description("Modifies a Workflow Item Property.")]
        ModifyWorkflowItemPropertiesResponseMessage ModifyWorkflowItemPropertiesRequest(ModifyWorkflowItemPropertiesRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify item permissions. Replaces all permissions. 
        /// </summary>
        [Description("Modify item permissions. Replaces all permissions.")]
        ModifyItemPermissionsResponseMessage ModifyItemPermissionsRequest(ModifyItemPermissionsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify system permissions. Replaces all permissions. 
        /// </summary>
        [Description("Modify system permissions. Replaces all permissions.")]
        ModifySystemPermissionsResponseMessage ModifySystemPermissionsRequest(ModifySystemPermissionsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify API permissions. Replaces all permissions. 
        /// </summary>
        [Description("Modify API permissions. Replaces all permissions.")]
        ModifyApiPermissionsResponseMessage ModifyApiPermissionsRequest(ModifyApiPermissionsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to modify item exclusions. Replaces all exclusions. 
        /// </summary>
        [Description("Modify item exclusions. Replaces all exclusions.")]
        ModifyItemExclusionsResponseMessage ModifyItemExclusionsRequest(ModifyItemExclusionsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to get all folders.
        /// </summary>
        [Description("Get all folders.")]
        GetAllFoldersResponseMessage GetAllFoldersRequest(GetAllFoldersRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to get folder contents.
        /// </summary>
        [Description("Get contents of a folder.")]
        GetFolderContentsResponseMessage GetFolderContentsRequest(GetFolderContentsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to get a list of all repository items.
        /// </summary>
        [Description("Get a list of all repository items.")]
        GetAllRepositoryContentsResponseMessage GetAllRepositoryContentsRequest(GetAllRepositoryContentsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        ///  This message is sent from the Client to the Server to get a list of all connected Agents.
        /// </summary>
        [Description("Get all connected Agents.")]
        GetAllConnectedAgentsResponseMessage GetAllConnectedAgentsRequest(GetAllConnectedAgentsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        ///  This message is sent from the Client to the Server to get a list of all Agents.
        /// </summary>
        [Description("Get all Agents.")]
        GetAllAgentsResponseMessage GetAllAgentsRequest(GetAllAgentsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to get all Agent Groups.
        /// </summary>
        [Description("Get all Agent Groups.")]
        GetAllAgentGroupsResponseMessage GetAllAgentGroupsRequest(GetAllAgentGroupsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to get a list of all Users.
        /// </summary>
        [Description("Get all Users.")]
        GetAllUsersResponseMessage GetAllUsersRequest(GetAllUsersRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This messages is sent from the Client to the Server to get all User Groups.
        /// </summary>
        [Description("Get all User Groups.")]
        GetAllUserGroupsResponseMessage GetAllUserGroupsRequest(GetAllUserGroupsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to get all log events.
        /// </summary>
        [Description("Get all log events.")]
        GetLogEventsResponseMessage GetLogEventsRequest(GetLogEventsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to get a list of executed constructs between a range of dates.
        /// </summary>
        [Description("Get a list of executed constructs between a range of dates.")]
        GetExecutedConstructsEventsResponseMessage GetExecutedConstructsEventsRequest(GetExecutedConstructsEventsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to move an array of constructs from one folder to another. You must specify transfer direction and list old and new parent folders. The List is cyclical. Arrays track one another.
        /// </summary>
        [Description("Move an array of constructs from one folder to another. You must specify transfer direction and list old and new parent folders. The List is cyclical. Arrqys track one another.")]
        MoveConstructsResponseMessage MoveConstructsRequest(MoveConstructsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to copy an array of constructs from one folder to another. You must specify transfer direction and list old and new parent folders. The List is cyclical. Arrays track one another.
        /// </summary>
        [Description("Copy an array of constructs from one folder to another. You must specify transfer direction and list old and new parent folders. The List is cyclical. Arrays track one another.")]
        CopyConstructsResponseMessage CopyConstructsRequest(CopyConstructsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to rename a construct.
        /// </summary>
        [Description("Rename a construct.")]
        RenameConstructResponseMessage RenameConstructRequest(RenameConstructRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Modify Construct Infos.
        /// </summary>
        [Description("Modifies Construct Infos")]
        ModifyConstructInfosResponseMessage ModifyConstructInfosRequest(ModifyConstructInfosRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Modify Constructs
        /// </summary>
        [Description("Modify Constructs.")]
        ModifyConstructsResponseMessage ModifyConstructsRequest(ModifyConstructsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to delete constructs.
        /// </summary>
        [Description("Deletes constructs.")]
        DeleteConstructsResponseMessage DeleteConstructsRequest(DeleteConstructsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Export Constructs. The root constructs are packaged, any contained constructs are also packaged. If the root construct is a folder, it is recursively packaged.
        /// </summary>
        [Description("Export Constructs.")]
        ExportConstructsResponseMessage ExportConstructsRequest(ExportConstructsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to request to Import Packages, Task, Process and Workflow Blocks.
        /// </summary>
        [Description("Imports Packages, Task, Process and Workflow Blocks.")]
        ImportPackagesResponseMessage ImportPackagesRequest(ImportPackagesRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Run Tasks, from 1 2 or 3 different entry modes: Addresses List, XML Rule Sets, or Databases.
        /// </summary>
        [Description("Run Tasks, from 1, 2 or 3 different entry modes: Addresses List, XML Rule Sets, or Databases.")]
        RunTasksResponseMessage RunTasksRequest(RunTasksRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to run Processes, from 1 2 or 3 different entry modes: Addresses List, XML Rule Sets, or Databases.
        /// </summary>
        [Description("Run Processes, from 1, 2 or 3 different entry modes: Addresses List, XML Rule Sets, or Databases.")]
        RunProcessesResponseMessage RunProcessesRequest(RunProcessesRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Run a Workflow.
        /// </summary>
        [Description("Run a Workflow.")]
        RunWorkflowResponseMessage RunWorkflowRequest(RunWorkflowRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to stop Workflows.
        /// </summary>
        [Description("Stop Workflows.")]
        StopWorkflowsResponseMessage StopWorkflowsRequest(StopWorkflowsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to stop all Workflow Instances
        /// </summary>
        [Description("Stop all Workflow Instances.")]
        StopAllWorkflowsResponseMessage StopAllWorkflowsRequest(StopAllWorkflowsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Stop WorkflowItems.
        /// </summary>
        [Description("Stop WorkflowItems.")]
        StopWorkflowItemsResponseMessage StopWorkflowItemsRequest(StopWorkflowItemsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to pause workflows.
        /// </summary>
        [Description("Pause Workflows.")]
        PauseWorkflowResponseMessage PauseWorkflowRequest(PauseWorkflowRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Pause WorkflowItems.
        /// </summary>
        [Description("Pause WorkflowItems.")]
        PauseWorkflowItemsResponseMessage PauseWorkflowItemsRequest(PauseWorkflowItemsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to resume workflows.
        /// </summary>
        [Description("Resume Workflows.")]
        ResumeWorkflowResponseMessage ResumeWorkflowRequest(ResumeWorkflowRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to resume WorkflowItems.
        /// </summary>
        [Description("Resume WorkflowItems.")]
        ResumeWorkflowItemsResponseMessage ResumeWorkflowItemsRequest(ResumeWorkflowItemsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to Step a WorkflowItem
        /// </summary>
        [Description("Step a WorkflowItem")]
        StepWorkflowItemResponseMessage StepWorkflowItemRequest(StepWorkflowItemRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// This message is sent from the Client to the Server to add a Breakpoint to a WorkflowItem
        /// </summary>
        [Description("Toggle the Breakpoint state of a WorkflowItem")]
        AddWorkflowBreakpointResponseMessage AddWorkflowBreakpointRequest(AddWorkflowBreakpointRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Pairs with the add breakpoint transaction above. Note that the add transaction's
        /// description says it toggles the breakpoint state, not that it only adds one.
        /// </summary>
        RemoveWorkflowBreakpointResponseMessage RemoveWorkflowBreakpointRequest(RemoveWorkflowBreakpointRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Resumes a workflow that has failed, as distinct from resuming a paused workflow with the
        /// resume transactions above.
        /// </summary>
        ResumeFailedWorkflowResponseMessage ResumeFailedWorkflowRequest(ResumeFailedWorkflowRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// The three running lists are split by construct kind: workflows, tasks and processes.
        /// </summary>
        GetAllRunningWorkflowsResponseMessage GetAllRunningWorkflowsRequest(GetAllRunningWorkflowsRequestMessage Request, BPAManagementServerSession theSession);

        GetAllRunningTasksResponseMessage GetAllRunningTasksRequest(GetAllRunningTasksRequestMessage Request, BPAManagementServerSession theSession);

        GetAllRunningProcessesResponseMessage GetAllRunningProcessesRequest(GetAllRunningProcessesRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Changes which events the session is subscribed to. The request carries the session, so
        /// subscriptions can be held per session.
        /// </summary>
        ModifyEventSubscriptionResponseMessage ModifyEventSubscriptionRequest(ModifyEventSubscriptionRequestMessage Request, BPAManagementServerSession theSession);

        GetReportForTaskResponseMessage GetReportForTaskRequest(GetReportForTaskRequestMessage Request, BPAManagementServerSession theSession);

        GetReportForProcessResponseMessage GetReportForProcessRequest(GetReportForProcessRequestMessage Request, BPAManagementServerSession theSession);

        GetReportForWorkflowResponseMessage GetReportForWorkflowRequest(GetReportForWorkflowRequestMessage Request, BPAManagementServerSession theSession);

        GetReportForTriggerResponseMessage GetReportForTriggerRequest(GetReportForTriggerRequestMessage Request, BPAManagementServerSession theSession);

        GetReportForAgentResponseMessage GetReportForAgentRequest(GetReportForAgentRequestMessage Request, BPAManagementServerSession theSession);

        GetReportForAgentGroupResponseMessage GetReportForAgentGroupRequest(GetReportForAgentGroupRequestMessage Request, BPAManagementServerSession theSession);

        GetReportForUserResponseMessage GetReportForUserRequest(GetReportForUserRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Existence check that the client can make before creating or referencing an object.
        /// </summary>
        QueryDoesObjectExistResponseMessage QueryDoesObjectExistRequest(QueryDoesObjectExistRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Trims the logging table and loses data. Only the request message defines how much is
        /// removed.
        /// </summary>
        TrimLoggingTableResponseMessage TrimLoggingTableRequest(TrimLoggingTableRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Trims stored revisions. Removed revisions can no longer be compared or restored through
        /// the revision and snapshot transactions.
        /// </summary>
        TrimRevisionResponseMessage TrimRevisionRequest(TrimRevisionRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Checks whether the tables exist. It sits next to table creation so the client can test
        /// first and create second.
        /// </summary>
        QueryDoTablesExistResponseMessage QueryDoTablesExistRequest(QueryDoTablesExistRequestMessage Request, BPAManagementServerSession theSession);

        CreateDatabaseTablesResponseMessage CreateDatabaseTablesRequest(CreateDatabaseTablesRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Moves data from the previous data store into the current one. Run it after the current
        /// store's tables exist.
        /// </summary>
        MigrateFromPreviousToCurrentDataStoreResponseMessage MigrateFromPreviousToCurrentDataStoreRequest(MigrateFromPreviousToCurrentDataStoreRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Tests the data store connection without changing any data.
        /// </summary>
        TestConnectionToDataStoreResponseMessage TestConnectionToDataStoreRequest(TestConnectionToDataStoreRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Transaction form of the item permission check; AuthorizeAction covers the same ground
        /// for callers inside the server.
        /// </summary>
        ValidateItemPermissionResponseMessage ValidateItemPermissionRequest(ValidateItemPermissionRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Transaction form of the system permission check.
        /// </summary>
        ValidateSystemPermissionResponseMessage ValidateSystemPermissionRequest(ValidateSystemPermissionRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Forecasts when schedules will fire, as opposed to returning past instances.
        /// </summary>
        QueryScheduleForecastResponseMessage QueryScheduleForecastRequest(QueryScheduleForecastRequestMessage Request, BPAManagementServerSession theSession);

        QueryMessageQueueResponseMessage QueryMessageQueueRequest(QueryMessageQueueRequestMessage Request, BPAManagementServerSession theSession);

        SearchResponseMessage SearchRequest(SearchRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Returns snapshot infos only. Fetch the snapshot itself with the request that follows.
        /// </summary>
        GetSnapshotInfosResponseMessage GetSnapshotInfosRequest(GetSnapshotInfosRequestMessage Request, BPAManagementServerSession theSession);

        GetSnapshotResponseMessage GetSnapshotRequest(GetSnapshotRequestMessage Request, BPAManagementServerSession theSession);
       
        /// <summary>
        /// Deletes a single snapshot; the next request deletes several at once.
        /// </summary>
        DeleteSnapshotResponseMessage DeleteSnapshotRequest(DeleteSnapshotRequestMessage Request, BPAManagementServerSession theSession);
        
        DeleteSnapshotsResponseMessage DeleteSnapshotsRequest(DeleteSnapshotsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Restores a snapshot, which replaces the current state of whatever the snapshot covers.
        /// </summary>
        RestoreSnapshotResponseMessage RestoreSnapshotRequest(RestoreSnapshotRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Reports the differences between versions held by the server.
        /// </summary>
        GetDifferenceReportResponseMessage GetDifferenceReportRequest(GetDifferenceReportRequestMessage Request, BPAManagementServerSession theSession);

        UpdateRevisionResponseMessage UpdateRevisionRequest(UpdateRevisionRequestMessage Request, BPAManagementServerSession theSession);
        
        /// <summary>
        /// Deleted constructs are listed here. The delete transaction alone does not show whether a
        /// deleted item can be recovered.
        /// </summary>
        GetRecycleBinContentsResponseMessage GetRecycleBinContentsRequest(GetRecycleBinContentsRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Upgrades an agent as requested from the client.
        /// </summary>
        UpgradeAgentResponseMessage UpgradeAgentRequest(UpgradeAgentRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Applies a licence key on the server. Use the info request to read the licence back
        /// afterwards.
        /// </summary>
        ApplyLicenseKeyResponseMessage ApplyLicenseKeyRequest(ApplyLicenseKeyRequestMessage Request, BPAManagementServerSession theSession);

        GetLicenseKeyInfoResponseMessage GetLicenseKeyInfoRequest(GetLicenseKeyInfoRequestMessage Request, BPAManagementServerSession theSession);

        /// <summary>
        /// Requests a trial licence key.
        /// </summary>
        GetTrialLicenseKeyResponseMessage GetTrialLicenseKeyRequest(GetTrialLicenseKeyRequestMessage Request, BPAManagementServerSession theSession);

        #region Methods not exposed as transactions

        /// <summary>
        /// Checks whether a user may perform an action on a whole construct type rather than on one
        /// item. Returns a plain bool, so a caller that ignores the result performs the action
        /// anyway; check the value before acting.
        /// </summary>
        bool AuthorizeAction(string userID, ConstructType theType, ActionType theAction);

        /// <summary>
        /// Combined check that takes both a system permission and an item permission for one
        /// construct, identified by its ID and type. Callers pass both kinds of permission in one
        /// call.
        /// </summary>
        bool AuthorizeAction(string userID, string constrcutID, ConstructType theType, SystemPermissionType sysPermission, ItemPermissionType itemPermission);

        /// <summary>
        /// System-wide permission check for a user, with no construct involved.
        /// </summary>
        bool AuthorizeAction(string userID, SystemPermissionType sysPermission);

        /// <summary>
        /// Item-level permission check for a single construct, identified by both ID and type.
        /// </summary>
        bool AuthorizeAction(string userID, string constrcutID, ConstructType theType, ItemPermissionType itemPermission);

        /// <summary>
        /// Checks a user against an API permission, the same kind of permission that the API
        /// permissions transaction replaces as a whole.
        /// </summary>
        bool AuthorizeAction(string userID, ApiPermissionType APIPermission);

        /// <summary>
        /// Returns every construct of one type, with no folder filter.
        /// </summary>
        List<AutomationConstruct> GetAllConstructsOfAType(ConstructType theType);

        /// <summary>
        /// Returns subfolder IDs of the given folder as plain strings, not as constructs.
        /// </summary>
        List<string> GetListOfSubfolderIDs(string FolderID);

        /// <summary>
        /// Calendar events for one folder between BeginPeriod and EndPeriod. ScheduleType is passed
        /// as a string, not as an enum.
        /// </summary>
        List<CalendarEventConstruct> QueryCalendar(DateTime BeginPeriod, DateTime EndPeriod, string FolderID, string ScheduleType);

        /// <summary>
        /// Instances in a folder that fall within the date range from RangeStart to RangeEnd.
        /// </summary>
        List<InstanceConstruct> GetInstances(string FolderID, DateTime RangeStart, DateTime RangeEnd);

        /// <summary>
        /// Same as the folder and range overload above, narrowed to a single construct.
        /// </summary>
        List<InstanceConstruct> GetInstances(string ConstructID, string FolderID, DateTime RangeStart, DateTime RangeEnd);

        /// <summary>
        /// Looks up instances by transaction ID rather than by folder and date range. An empty list
        /// gives the implementation no IDs to match.
        /// </summary>
        List<InstanceConstruct> GetInstances(List<string> TransactionIDs);

        /// <summary>
        /// Queued instances only, filtered by the same folder and date range as the instance
        /// lookups above.
        /// </summary>
        List<InstanceConstruct> GetQueuedInstances(string FolderID, DateTime RangeStart, DateTime RangeEnd);

        /// <summary>
        /// Metrics for the execution server, as opposed to the management server metrics below.
        /// </summary>
        ExecutionServerMetrics GetMetricsFromExecutionServer();

        ManagementServerMetrics GetMetricsFromManagementServer();

        /// <summary>
        /// Metrics for every agent; the next member returns metrics for a single agent.
        /// </summary>
        List<AgentMetrics> GetMetricsForAllAgents();

        AgentMetrics GetMetricsForAgent(string AgentID);

        /// <summary>
        /// Pages through output messages. StartIndex and PageSize are unsigned, so a negative value
        /// cannot be passed. LastIndexReturned is an out value that the caller can feed back as the
        /// next StartIndex to continue paging.
        /// </summary>
        List<OutputLineItem> GetOutputMessages(uint StartIndex, uint PageSize, bool ErrorsOnly, out uint LastIndexReturned);

        /// <summary>
        /// Each dictionary in the returned list maps a string to a construct. Callers must not
        /// assume the list or the dictionaries hold any entries.
        /// </summary>
        List<Dictionary<string, AutomationConstruct>> GetWhereConstructIsUsed(string ConstructID);

        /// <summary>
        /// Like GetWhereConstructIsUsed, for the trigger being looked up.
        /// </summary>
        List<Dictionary<string, AutomationConstruct>> GetWhereTriggerIsUsed(string TriggerID);

        /// <summary>
        /// Triggers that are tied to the given agent.
        /// </summary>
        List<TriggerConstruct> GetWhereTriggerIsUsedByAgent(string AgentID);

        /// <summary>
        /// Instances that belong to the given agent.
        /// </summary>
        List<InstanceConstruct> GetAgentInstances(string AgentID);

        #endregion
    }
}
