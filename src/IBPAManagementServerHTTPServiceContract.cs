/*
 * Defines the WCF service contract for a management server, in which each method is an operation
 * that takes one typed request message from BelveNex.Messages.WCF and returns its matching
 * response message. The section comments group the operations into sessions, construct and entity
 * editing, permissions, getters, execution control, monitoring, reports, queries, snapshots and
 * licensing. Apart from OpenSession and CloseSession, every operation also takes a SessionID
 * string alongside its request message. The interface holds no state and sets no call order
 * itself; any ordering rules live in the class that implements it.
 */
using BelveNex.Messages.WCF;
using System.ServiceModel;

namespace BelveNex.Communications.Server
{
	/// <summary>
	/// ServiceContract with no arguments makes the contract name the interface name and uses the
	/// WCF default namespace, and both feed into each operation's default action. Renaming the
	/// interface or its namespace therefore changes what existing clients must send, even though C#
	/// code that uses the interface still compiles.
	/// </summary>
	[ServiceContract()]
	public interface IBPAManagementServerHTTPServiceContract
	{
		// ***** Utility
		[OperationContract()]
		OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request);
		/// <summary>
		/// OpenSession and CloseSession are the only operations in this contract without a
		/// SessionID parameter, so each one's whole input is its request message.
		/// </summary>
		[OperationContract()]
		CloseSessionResponseMessage CloseSessionRequest(CloseSessionRequestMessage Request);

		// Credentials
		[OperationContract()]
		ModifyCredentialsResponseMessage ModifyCredentialsRequest(ModifyCredentialsRequestMessage Request, string SessionID);

		// Vault Connections
		[OperationContract()]
		ModifyVaultConnectionsResponseMessage ModifyVaultConnectionsRequest(ModifyVaultConnectionsRequestMessage Request, string SessionID);

		// ***** Create, Modify, and Delete
		// *** Constructs
		// Folders
		[OperationContract()]
		ModifyFolderResponseMessage ModifyFolderRequest(ModifyFolderRequestMessage Request, string SessionID);

		// Tasks
		[OperationContract()]
		ModifyTaskResponseMessage ModifyTaskRequest(ModifyTaskRequestMessage Request, string SessionID);

		// Triggers
		[OperationContract()]
		ModifyTriggerResponseMessage ModifyTriggerRequest(ModifyTriggerRequestMessage Request, string SessionID);

		// Workflows
		[OperationContract()]
		ModifyWorkflowResponseMessage ModifyWorkflowRequest(ModifyWorkflowRequestMessage Request, string SessionID);

		// Processes
		[OperationContract()]
		ModifyProcessResponseMessage ModifyProcessRequest(ModifyProcessRequestMessage Request, string SessionID);

		// *** Entities
		// Agent
		[OperationContract()]
		ModifyAgentResponseMessage ModifyAgentRequest(ModifyAgentRequestMessage Request, string SessionID);

		// AgentGroup
		[OperationContract()]
		ModifyAgentGroupResponseMessage ModifyAgentGroupRequest(ModifyAgentGroupRequestMessage Request, string SessionID);

		// User
		[OperationContract()]
		ModifyUserResponseMessage ModifyUserRequest(ModifyUserRequestMessage Request, string SessionID);

		// UserGroup
		[OperationContract()]
		ModifyUserGroupResponseMessage ModifyUserGroupRequest(ModifyUserGroupRequestMessage Request, string SessionID);

		// *** Properties
		// Server
		[OperationContract()]
		ModifyServerPropertiesResponseMessage ModifyServerPropertiesRequest(ModifyServerPropertiesRequestMessage Request, string SessionID);

		// Workflow
		[OperationContract()]
		ModifyWorkflowPropertiesResponseMessage ModifyWorkflowPropertiesRequest(ModifyWorkflowPropertiesRequestMessage Request, string SessionID);

		// Task
		[OperationContract()]
		ModifyTaskPropertiesResponseMessage ModifyTaskPropertiesRequest(ModifyTaskPropertiesRequestMessage Request, string SessionID);

		// Agent
		[OperationContract()]
		ModifyAgentPropertiesResponseMessage ModifyAgentPropertiesRequest(ModifyAgentPropertiesRequestMessage Request, string SessionID);

		// WorkflowItem
		[OperationContract()]
		ModifyWorkflowItemPropertiesResponseMessage ModifyWorkflowItemPropertiesRequest(ModifyWorkflowItemPropertiesRequestMessage Request, string SessionID);

		// ***** Permissions
		[OperationContract()]
		ModifyItemPermissionsResponseMessage ModifyItemPermissionsRequest(ModifyItemPermissionsRequestMessage Request, string SessionID);
		/// <summary>
		/// OperationContract with no arguments makes a request-reply operation. IsOneWay stays
		/// false, so the caller waits for the response message or a fault, and the operation name
		/// defaults to the method name.
		/// </summary>
		[OperationContract()]
		ModifySystemPermissionsResponseMessage ModifySystemPermissionsRequest(ModifySystemPermissionsRequestMessage Request, string SessionID);
		/// <summary>
		/// WCF requires each operation name in a contract to be unique. A second method with this
		/// name but different parameters would need its own Name in the attribute, because C#
		/// overloading alone is not accepted.
		/// </summary>
		[OperationContract()]
		ModifyApiPermissionsResponseMessage ModifyApiPermissionsRequest(ModifyApiPermissionsRequestMessage Request, string SessionID);

		// ***** Exclusions
		[OperationContract()]
		ModifyItemExclusionsResponseMessage ModifyItemExclusionsRequest(ModifyItemExclusionsRequestMessage Request, string SessionID);

		// ***** Getters
		// General
		[OperationContract()]
		GetAllFoldersResponseMessage GetAllFoldersRequest(GetAllFoldersRequestMessage Request, string SessionID);

		/// <summary>
		/// With the default wrapped message format, the parameter names Request and SessionID
		/// become element names in the message body. Renaming a parameter changes what clients must
		/// send, while callers compiled against the interface still build unchanged.
		/// </summary>
		[OperationContract()]
		GetFolderContentsResponseMessage GetFolderContentsRequest(GetFolderContentsRequestMessage Request, string SessionID);

		/// <summary>
		/// Each operation has its own response type. Returning more data from a call means changing
		/// that response class in BelveNex.Messages.WCF, not this signature, so the operation's
		/// action stays the same.
		/// </summary>
		[OperationContract()]
		GetAllRepositoryContentsResponseMessage GetAllRepositoryContentsRequest(GetAllRepositoryContentsRequestMessage Request, string SessionID);

		// *** Entities
		// Agents
		[OperationContract()]
		GetAllConnectedAgentsResponseMessage GetAllConnectedAgentsRequest(GetAllConnectedAgentsRequestMessage Request, string SessionID);

		/// <summary>
		/// GetAllConnectedAgents and GetAllAgents are separate operations with separate message
		/// types, and this contract places no relation between their results.
		/// </summary>
		[OperationContract()]
		GetAllAgentsResponseMessage GetAllAgentsRequest(GetAllAgentsRequestMessage Request, string SessionID);

		// Groups
		[OperationContract()]
		GetAllAgentGroupsResponseMessage GetAllAgentGroupsRequest(GetAllAgentGroupsRequestMessage Request, string SessionID);

		// Users
		[OperationContract()]
		GetAllUsersResponseMessage GetAllUsersRequest(GetAllUsersRequestMessage Request, string SessionID);

		// Groups
		[OperationContract()]
		GetAllUserGroupsResponseMessage GetAllUserGroupsRequest(GetAllUserGroupsRequestMessage Request, string SessionID);

		// Logs
		[OperationContract()]
		GetLogEventsResponseMessage GetLogEventsRequest(GetLogEventsRequestMessage Request, string SessionID);

		[OperationContract()]
		GetExecutedConstructsEventsResponseMessage GetExecutedConstructsEventsRequest(GetExecutedConstructsEventsRequestMessage Request, string SessionID);

		// Construct Operations
		[OperationContract()]
		MoveConstructsResponseMessage MoveConstructsRequest(MoveConstructsRequestMessage Request, string SessionID);

		/// <summary>
		/// Move, Copy, Delete and Export take plural message types, while Rename takes a singular
		/// one. The plurality is only in the message classes, because each signature still carries
		/// exactly one Request and one SessionID.
		/// </summary>
		[OperationContract()]
		CopyConstructsResponseMessage CopyConstructsRequest(CopyConstructsRequestMessage Request, string SessionID);

		[OperationContract()]
		RenameConstructResponseMessage RenameConstructRequest(RenameConstructRequestMessage Request, string SessionID);

		[OperationContract()]
		ModifyConstructInfosResponseMessage ModifyConstructInfosRequest(ModifyConstructInfosRequestMessage Request, string SessionID);

		/// <summary>
		/// ModifyConstructInfos and ModifyConstructs are distinct operations from each other and
		/// from the per-kind Modify operations above. Each needs its own implementation, and this
		/// contract does not route one through another.
		/// </summary>
		[OperationContract()]
		ModifyConstructsResponseMessage ModifyConstructsRequest(ModifyConstructsRequestMessage Request, string SessionID);

		[OperationContract()]
		DeleteConstructsResponseMessage DeleteConstructsRequest(DeleteConstructsRequestMessage Request, string SessionID);

		[OperationContract()]
		ExportConstructsResponseMessage ExportConstructsRequest(ExportConstructsRequestMessage Request, string SessionID);

		/// <summary>
		/// ImportPackages follows the same shape as the other construct operations: one request
		/// message plus SessionID, answered by one response message.
		/// </summary>
		[OperationContract()]
		ImportPackagesResponseMessage ImportPackagesRequest(ImportPackagesRequestMessage Request, string SessionID);

		// *****Run, Pause, Halt, and Stop
		// *** Constructs
		// Tasks
		[OperationContract()]
		RunTasksResponseMessage RunTasksRequest(RunTasksRequestMessage Request, string SessionID);

		// Processes
		[OperationContract()]
		RunProcessesResponseMessage RunProcessesRequest(RunProcessesRequestMessage Request, string SessionID);

		// Workflows
		[OperationContract()]
		RunWorkflowResponseMessage RunWorkflowRequest(RunWorkflowRequestMessage Request, string SessionID);
		/// <summary>
		/// These execution-control calls are request-reply like the rest of this contract, so a
		/// client waits for the server's response message. In this document, only the callback
		/// contract declares one-way operations.
		/// </summary>
		[OperationContract()]
		StopWorkflowsResponseMessage StopWorkflowsRequest(StopWorkflowsRequestMessage Request, string SessionID);
		[OperationContract()]
		StopAllWorkflowsResponseMessage StopAllWorkflowsRequest(StopAllWorkflowsRequestMessage Request, string SessionID);
		[OperationContract()]
		StopWorkflowItemsResponseMessage StopWorkflowItemsRequest(StopWorkflowItemsRequestMessage Request, string SessionID);
		/// <summary>
		/// Pause and Resume come in a workflow form and a workflow-items form, each with its own
		/// message types. A change to one form's messages does not carry over to the other.
		/// </summary>
		[OperationContract()]
		PauseWorkflowResponseMessage PauseWorkflowRequest(PauseWorkflowRequestMessage Request, string SessionID);
		[OperationContract()]
		PauseWorkflowItemsResponseMessage PauseWorkflowItemsRequest(PauseWorkflowItemsRequestMessage Request, string SessionID);
		[OperationContract()]
		ResumeWorkflowResponseMessage ResumeWorkflowRequest(ResumeWorkflowRequestMessage Request, string SessionID);
		[OperationContract()]
		ResumeWorkflowItemsResponseMessage ResumeWorkflowItemsRequest(ResumeWorkflowItemsRequestMessage Request, string SessionID);
		[OperationContract()]
		StepWorkflowItemResponseMessage StepWorkflowItemRequest(StepWorkflowItemRequestMessage Request, string SessionID);
		/// <summary>
		/// Adding and removing a breakpoint are two separate operations. The contract does not pair
		/// them, so keeping them consistent is left to the implementation.
		/// </summary>
		[OperationContract()]
		AddWorkflowBreakpointResponseMessage AddWorkflowBreakpointRequest(AddWorkflowBreakpointRequestMessage Request, string SessionID);
		[OperationContract()]
		RemoveWorkflowBreakpointResponseMessage RemoveWorkflowBreakpointRequest(RemoveWorkflowBreakpointRequestMessage Request, string SessionID);
		[OperationContract()]
		ResumeFailedWorkflowResponseMessage ResumeFailedWorkflowRequest(ResumeFailedWorkflowRequestMessage Request, string SessionID);

		// *** Monitoring
		// Workflows
		[OperationContract()]
		GetAllRunningWorkflowsResponseMessage GetAllRunningWorkflowsRequest(GetAllRunningWorkflowsRequestMessage Request, string SessionID);
		// Tasks
		[OperationContract()]
		GetAllRunningTasksResponseMessage GetAllRunningTasksRequest(GetAllRunningTasksRequestMessage Request, string SessionID);
		// Processes
		[OperationContract()]
		GetAllRunningProcessesResponseMessage GetAllRunningProcessesRequest(GetAllRunningProcessesRequestMessage Request, string SessionID);

		// ***** Events
		[OperationContract()]
		ModifyEventSubscriptionResponseMessage ModifyEventSubscriptionRequest(ModifyEventSubscriptionRequestMessage Request, string SessionID);

		// *****Reports, Queries, and Query Responses
		// *** Reports
		// Tasks
		[OperationContract()]
		GetReportForTaskResponseMessage GetReportForTaskRequest(GetReportForTaskRequestMessage Request, string SessionID);
		// Processes
		[OperationContract()]
		GetReportForProcessResponseMessage GetReportForProcessRequest(GetReportForProcessRequestMessage Request, string SessionID);
		// Workflows
		[OperationContract()]
		GetReportForWorkflowResponseMessage GetReportForWorkflowRequest(GetReportForWorkflowRequestMessage Request, string SessionID);
		// Triggers
		[OperationContract()]
		GetReportForTriggerResponseMessage GetReportForTriggerRequest(GetReportForTriggerRequestMessage Request, string SessionID);
		// Agents
		[OperationContract()]
		GetReportForAgentResponseMessage GetReportForAgentRequest(GetReportForAgentRequestMessage Request, string SessionID);
		// AgentGroups
		[OperationContract()]
		GetReportForAgentGroupResponseMessage GetReportForAgentGroupRequest(GetReportForAgentGroupRequestMessage Request, string SessionID);
		// Users
		[OperationContract()]
		GetReportForUserResponseMessage GetReportForUserRequest(GetReportForUserRequestMessage Request, string SessionID);

		// *** Queries
		// Does Item Exist
		[OperationContract()]
		QueryDoesObjectExistResponseMessage QueryDoesObjectExistRequest(QueryDoesObjectExistRequestMessage Request, string SessionID);
		// Trim Logging Table
		[OperationContract()]
		TrimLoggingTableResponseMessage TrimLoggingTableRequest(TrimLoggingTableRequestMessage Request, string SessionID);
		/// <summary>
		/// TrimRevision sits under the Trim Logging Table comment but has its own message types.
		/// The section comments here only group the operations and have no effect on the contract.
		/// </summary>
		[OperationContract()]
		TrimRevisionResponseMessage TrimRevisionRequest(TrimRevisionRequestMessage Request, string SessionID);
		// Does Database Tables Exist
		[OperationContract()]
		QueryDoTablesExistResponseMessage QueryDoTablesExistRequest(QueryDoTablesExistRequestMessage Request, string SessionID);
		// Create Database Tables
		[OperationContract()]
		CreateDatabaseTablesResponseMessage CreateDatabaseTablesRequest(CreateDatabaseTablesRequestMessage Request, string SessionID);
		// Migrate From Previous To Current Datastore
		[OperationContract()]
		MigrateFromPreviousToCurrentDataStoreResponseMessage MigrateFromPreviousToCurrentDataStoreRequest(MigrateFromPreviousToCurrentDataStoreRequestMessage Request, string SessionID);
		// Test Connection to Datastore
		[OperationContract()]
		TestConnectionToDataStoreResponseMessage TestConnectionToDataStoreRequest(TestConnectionToDataStoreRequestMessage Request, string SessionID);
		// Verify Permission for Item
		[OperationContract()]
		ValidateItemPermissionResponseMessage ValidateItemPermissionRequest(ValidateItemPermissionRequestMessage Request, string SessionID);
		// Verify Permission for System
		[OperationContract()]
		ValidateSystemPermissionResponseMessage ValidateSystemPermissionRequest(ValidateSystemPermissionRequestMessage Request, string SessionID);
		// Query Schedule Forecast
		[OperationContract()]
		QueryScheduleForecastResponseMessage QueryScheduleForecastRequest(QueryScheduleForecastRequestMessage Request, string SessionID);
		// Query Message Queue Message
		[OperationContract()]
		QueryMessageQueueResponseMessage QueryMessageQueueRequest(QueryMessageQueueRequestMessage Request, string SessionID);
		// Search
		[OperationContract()]
		SearchResponseMessage SearchRequest(SearchRequestMessage Request, string SessionID);

		// ***** Snapshots
		[OperationContract()]
		GetSnapshotInfosResponseMessage GetSnapshotInfosRequest(GetSnapshotInfosRequestMessage Request, string SessionID);
		[OperationContract()]
		GetSnapshotResponseMessage GetSnapshotRequest(GetSnapshotRequestMessage Request, string SessionID);
		/// <summary>
		/// Deleting one snapshot and deleting several are separate operations, DeleteSnapshot and
		/// DeleteSnapshots, each with its own message types and its own implementation in the
		/// service.
		/// </summary>
		[OperationContract()]
		DeleteSnapshotResponseMessage DeleteSnapshotRequest(DeleteSnapshotRequestMessage Request, string SessionID);
		[OperationContract()]
		DeleteSnapshotsResponseMessage DeleteSnapshotsRequest(DeleteSnapshotsRequestMessage Request, string SessionID);
		[OperationContract()]
		RestoreSnapshotResponseMessage RestoreSnapshotRequest(RestoreSnapshotRequestMessage Request, string SessionID);
		/// <summary>
		/// GetDifferenceReport is listed under snapshots but, like every operation here, takes only
		/// its request message and SessionID. Whatever it compares must be named inside that
		/// message.
		/// </summary>
		[OperationContract()]
		GetDifferenceReportResponseMessage GetDifferenceReportRequest(GetDifferenceReportRequestMessage Request, string SessionID);

		// ***** Revisions
		[OperationContract()]
		UpdateRevisionResponseMessage UpdateRevisionRequest(UpdateRevisionRequestMessage Request, string SessionID);

		// ***** Recycle Bin
		[OperationContract()]
		GetRecycleBinContentsResponseMessage GetRecycleBinContentsRequest(GetRecycleBinContentsRequestMessage Request, string SessionID);

		// ***** Agent Upgrade
		[OperationContract()]
		UpgradeAgentResponseMessage UpgradeAgentRequest(UpgradeAgentRequestMessage Request, string SessionID);

		// ***** License Key
		[OperationContract()]
		ApplyLicenseKeyResponseMessage ApplyLicenseKeyRequest(ApplyLicenseKeyRequestMessage Request, string SessionID);
		/// <summary>
		/// Each license key operation still takes a SessionID, unlike OpenSession and CloseSession,
		/// so these calls follow the same session-bearing signature as the rest of the contract.
		/// </summary>
		[OperationContract()]
		GetLicenseKeyInfoResponseMessage GetLicenseKeyInfoRequest(GetLicenseKeyInfoRequestMessage Request, string SessionID);
		/// <summary>
		/// A method added to this interface without OperationContract is not exposed to clients.
		/// The attribute, not membership in the interface, is what publishes an operation.
		/// </summary>
		[OperationContract()]
		GetTrialLicenseKeyResponseMessage GetTrialLicenseKeyRequest(GetTrialLicenseKeyRequestMessage Request, string SessionID);
	}
}
