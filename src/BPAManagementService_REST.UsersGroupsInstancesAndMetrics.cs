/*
 * Serves REST endpoints for agent groups, users, user groups, agent instances, the calendar, and
 * server and agent metrics, and each one returns a Response wrapper. Each endpoint either forwards
 * to a shared helper or calls BaseMethod with two delegates. The first delegate appends a
 * timestamped log entry to a StringBuilder, and the second fills the response for the caller's
 * session. The list-style delegates share one pipeline: substitute defaults for blank parameters,
 * check permission, fetch from m_ServerImplementor, filter only when a filter was given, sort,
 * page, and finally set Data, Paging and Result to SUCCESS. A failing step sets an error response
 * and returns early, so Data is never set on those paths.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using System.Text;
using System.ServiceModel.Channels;
using System.ServiceModel.Syndication;
using System.Xml.Serialization;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;
using System.Linq.Dynamic.Core;
using SWAGGER=Swagger;

#pragma warning disable 1591
#pragma warning disable 219
#pragma warning disable 162
#pragma warning disable 168

namespace BelveNex.Communications.Server
{
    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        #region BPAManagementServer_REST methods

        #region Running Instances for Agent
        ///GetListOfRunningInstancesForAgent
        public Response<List<InstanceConstruct>> GetListOfRunningInstancesForAgent(string AgentID, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            // The first delegate only composes a log entry from the raw arguments. The second does
            // the work and reports through theResponse, and each of its exit paths sets Result or
            // calls a Set...Response helper before returning.
            return BaseMethod<List<InstanceConstruct>>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    // DateTime.Now stamps the entry in server local time. The calendar range
                    // defaults further down use UTC instead.
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("GetListOfRunningInstancesForAgent (agents/{AgentID}/running_instances/list)");
                    // Only the raw, unvalidated arguments are written here. A blank SortFieldName
                    // therefore appears empty in the log even though the work delegate falls back
                    // to Name.
                    Entry.AppendFormat("\tID:             {0}\r\n", AgentID);
                    Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
                    Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
                    Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
                    Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);
                },
                delegate(Response<List<InstanceConstruct>> theResponse, BPAManagementServerSession theSession) {
                    // Perform each query parameter validation.
                    string filter_sets = String.Empty;
                    // These defaults apply when the caller leaves a parameter blank: sort by Name,
                    // ascending, and no filtering. An empty filter_sets makes the filter step
                    // below skip entirely.
                    string sort_field = "Name";
                    string sort_order = "ASC";
                    try {
                        // Whitespace-only values count as blank, so SortFieldName "  " becomes
                        // Name while SortOrder "DESC" is kept as given. The text is not otherwise
                        // checked here, so a bad field or order only surfaces when Sort_List runs.
                        filter_sets = String.IsNullOrWhiteSpace(FilterSets) ? filter_sets : FilterSets;
                        sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? sort_field : SortFieldName;
                        sort_order = String.IsNullOrWhiteSpace(SortOrder) ? sort_order : SortOrder;
                    }
                    catch (Exception) {
                        // Every failure path in the delegate calls one of the Set...Response
                        // helpers and returns at once. Later steps never run with partly chosen
                        // values.
                        SetBadParametersResponse(theResponse);
                        return;
                    }
                    // Validate that the client session has the appropriate permission.
                    if (!AuthorizeOperation(theSession.User.ID, AgentID, ConstructType.Agent, null, ItemPermissionType.ReadItems))
                    {
                        // Authorization here is per item: the caller needs ReadItems on the agent
                        // named by AgentID, passed with ConstructType.Agent and no system
                        // permission. The check runs before any data is fetched, so a refused
                        // caller causes no GetAgentInstances call.
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Get initial list of all instances assigned to the agent.
                    List<InstanceConstruct> theArray = m_ServerImplementor.GetAgentInstances(AgentID);
                    // If there's any filter then apply it to the array.
                    if (filter_sets != string.Empty) {
                        // Any exception thrown by Filter_List is caught and turned into a
                        // bad-filter response instead of leaving the delegate.
                        try {
                            // Filtering happens before sorting and paging, so page positions and
                            // counts refer to the filtered instances, not to every instance of the
                            // agent.
                            theArray = Filter_List<InstanceConstruct>(filter_sets, theArray);
                        } catch (Exception) {
                            SetBadFilterResponse(theResponse);
                            return;
                        }
                    }

                    // Do the sorted list.
                    try {
                        // Sort_List takes the order first and the field second. Any exception it
                        // raises is caught and reported as a bad-sort response.
                        theArray = Sort_List<InstanceConstruct>(sort_order, sort_field, theArray);
                    }
                    catch (Exception) {
                        // Sort failures use their own response, distinct from the bad-parameters
                        // and bad-filter responses, so the client can tell which input was
                        // rejected.
                        SetBadSortResponse(theResponse);
                        return;
                    }

                    // Do the pagged list.
                    Paging thePaging = null;
                    // Paging comes last, so it slices the filtered, sorted list. Page_List returns
                    // the slice and must assign thePaging through the out argument, so the null
                    // set above is always replaced. PageStartIndex and PageSize are passed on
                    // unchecked, and Page_List alone decides how zero or out-of-range values
                    // behave.
                    theArray = Page_List<InstanceConstruct>(PageStartIndex, PageSize, theArray, out thePaging);

                    // Set response params with artifacts and return.
                    theResponse.Data = theArray;
                    // Paging is returned next to Data, so the caller receives the metadata
                    // Page_List computed for exactly this slice.
                    theResponse.Paging = thePaging;
                    // SUCCESS is set only here, after every earlier step has passed.
                    theResponse.Result = SUCCESS;

                });
        } 
        #endregion

        #region AgentGroups.  Returns all agent group IDs.

        ///GetListOfIDsOfAllAgentGroups
        public Response<List<String>> GetListOfIDsOfAllAgentGroups(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // ID-only listing for agent groups is handled entirely by GetListOfIDsOfAllConstructs.
            // ConstructType.AgentGroup selects the kind of item, and the filter, sort, folder and
            // paging arguments are passed through unchanged.
            return GetListOfIDsOfAllConstructs(ConstructType.AgentGroup, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllAgentGroups

        #endregion

        #region AgentGroups.  Returns all agent group summaries.

        ///GetListOfAllAgentGroups
        public Response<List<AgentGroupConstruct>> GetListOfAllAgentGroups(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // Summary listing uses the shared LogListCall and GetList helpers. The title names the
            // route for the log entry, and GetList fills the typed response for
            // ConstructType.AgentGroup using the same filter, sort, folder and paging arguments.
            return BaseMethod<List<AgentGroupConstruct>>((Entry) => LogListCall(Entry, "GetListOfAllAgentGroups (/agent_groups/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.AgentGroup, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllAgentGroups

        #endregion

        #region AgentGroups.  Creates a new Agent Group.

        ///CreateAgentGroup
        public Response<Object> CreateAgentGroup(AgentGroupConstruct newAgentGroup)
        {
            // CreateConstruct receives only the construct and no ConstructType, unlike the delete,
            // enable and disable helpers below.
            return CreateConstruct(newAgentGroup);
        }	// CreateAgentGroup

        #endregion

        #region AgentGroups.  Returns an existing Agent Group.

        ///GetAgentGroupByID
        public Response<AgentGroupConstruct> GetAgentGroupByID(string ID)
        {
            // The generic argument fixes the response type, while the ConstructType tells the
            // helper which kind of item to look up. Every such call in this file pairs them for
            // the same kind, and a new kind should keep that pairing.
            return GetConstructByID<AgentGroupConstruct>(ConstructType.AgentGroup, ID);
        }	// GetAgentGroupByID

        #endregion

        #region AgentGroups.  Updates an existing Agent Group.

        ///UpdateAgentGroup
        public Response<Object> UpdateAgentGroup(String ID, AgentGroupConstruct theAgentGroup)
        {
            // The route ID and the body are forwarded separately. This method does not compare
            // them, so whether they must agree is decided inside UpdateConstruct.
            return UpdateConstruct(ID, theAgentGroup);
        }	// UpdateAgentGroup

        #endregion

        #region AgentGroups.  Deletes an existing Agent Group.

        ///DeleteAgentGroup
        public Response<Object> DeleteAgentGroup(string ID)
        {
            // Delete, enable and disable share one shape, a ConstructType plus the ID, and all
            // checks happen in the shared helper.
            return DeleteConstruct(ConstructType.AgentGroup, ID);
        }	// DeleteAgentGroup

        #endregion

        #region AgentGroups.  Enables an existing Agent Group.

        ///EnableAgentGroup
        public Response<Object> EnableAgentGroup(string ID)
        {
            // Enabling and disabling use separate helpers, each taking the same ConstructType and
            // ID as delete.
            return EnableConstruct(ConstructType.AgentGroup, ID);
        }	// EnableAgentGroup

        #endregion

        #region AgentGroups.  Disables an existing Agent Group.

        ///DisableAgentGroup
        public Response<Object> DisableAgentGroup(string ID)
        {
            return DisableConstruct(ConstructType.AgentGroup, ID);
        }	// DisableAgentGroup

        #endregion


        #region AgentGroups.  Returns all agent group permission summaries

        ///GetListOfAllAgentGroupPermissions
        public Response<List<ItemPermissionsConstruct>> GetListOfAllAgentGroupPermissions(string AgentGroupID)
        {
            // Agent group permission endpoints all go through the ...ConstructPermission helpers,
            // keyed by ConstructType.AgentGroup and the group ID. The users and user groups
            // sections below repeat the same set with their own ConstructType.
            return GetListOfAllConstructPermissions(ConstructType.AgentGroup, AgentGroupID);
        }	// GetListOfAllAgentGroupPermissions

        #endregion

        #region AgentGroups.  Returns all agent group permission IDs

        ///GetListOfIDsOfAllAgentGroupPermissions
        public Response<List<String>> GetListOfIDsOfAllAgentGroupPermissions(string AgentGroupID)
        {
            // This returns only the identifiers of the permission entries, not the full
            // ItemPermissionsConstruct objects returned by the method above.
            return GetListOfIDsOfAllConstructPermissions(ConstructType.AgentGroup, AgentGroupID);
        }	// GetListOfIDsOfAllAgentGroupPermissions

        #endregion

        #region AgentGroups.  Creates a new AgentGroup permission (i.e., mapping subject to permission).

        ///CreateAgentGroupPermission
        public Response<Object> CreateAgentGroupPermission(string AgentGroupID, ItemPermissionsConstruct newPermission)
        {
            // newPermission is passed through unchanged, and any validation of its contents
            // happens inside CreateConstructPermission.
            return CreateConstructPermission(ConstructType.AgentGroup, AgentGroupID, newPermission);
        }	// CreateAgentGroupPermission

        #endregion

        #region AgentGroups.  Returns an existing AgentGroup permission.

        ///GetAgentGroupPermissionByID
        public Response<ItemPermissionsConstruct> GetAgentGroupPermissionByID(string AgentGroupID, string PermissionID)
        {
            // Both IDs are forwarded, so the entry is addressed within its owning agent group
            // rather than by PermissionID alone.
            return GetConstructPermissionByID(ConstructType.AgentGroup, AgentGroupID, PermissionID);
        }	// GetAgentGroupPermissionByID

        #endregion

        #region AgentGroups.  Updates an existing AgentGroup permission.

        ///UpdateAgentGroupPermission
        public Response<Object> UpdateAgentGroupPermission(string AgentGroupID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            // The owning group ID, the PermissionID and the new body all go to the helper
            // together. No check on them is made here.
            return UpdateConstructPermission(ConstructType.AgentGroup, AgentGroupID, PermissionID, thePermission);
        }	// UpdateAgentGroupPermission

        #endregion

        #region AgentGroups.  Deletes an existing and mapped permission.

        ///DeleteAgentGroupPermission
        public Response<Object> DeleteAgentGroupPermission(string AgentGroupID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.AgentGroup, AgentGroupID, PermissionID);
        }	// DeleteAgentGroupPermission

        #endregion

        #region AgentGroups.  Returns all agent group audit event IDs.

        ///GetListOfIDsOfAllAgentGroupAuditEvents
        public Response<List<String>> GetListOfIDsOfAllAgentGroupAuditEvents(string AgentGroupID)
        {
            // Agent groups expose audit events only, by ID list and single lookup, and each lookup
            // returns a GeneralEventConstruct. Users below also expose execution events.
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.AgentGroup, AgentGroupID);
        }	// GetListOfIDsOfAllAgentGroupAuditEvents

        #endregion

        #region AgentGroup.  Returns an existing agent group audit event.

        ///GetAgentGroupAuditEventByID
        public Response<GeneralEventConstruct> GetAgentGroupAuditEventByID(string AgentGroupID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.AgentGroup, AgentGroupID, AuditEventID);
        }	// GetAgentGroupAuditEventByID

        #endregion

        #region User Logic


        #region Users.  Returns all user IDs.

        ///GetListOfIDsOfAllUsers
        public Response<List<String>> GetListOfIDsOfAllUsers(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // User endpoints mirror the agent-group set with ConstructType.User, and add execution
            // events and Authenticate.
            return GetListOfIDsOfAllConstructs(ConstructType.User, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllUsers

        #endregion

        #region Users.  Returns all user summaries.

        ///GetListOfAllUsers
        public Response<List<UserConstruct>> GetListOfAllUsers(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // The title passed to LogListCall carries the route /users/list, so each log entry
            // shows which listing ran. GetList then fills a List<UserConstruct> response.
            return BaseMethod<List<UserConstruct>>((Entry) => LogListCall(Entry, "GetListOfAllUsers (/users/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.User, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllUsers

        #endregion

        #region Users.  Creates a new User.

        ///CreateUser
        public Response<Object> CreateUser(UserConstruct newUser)
        {
            // As with agent groups, the user construct is passed alone and the helper receives no
            // ConstructType.
            return CreateConstruct(newUser);
        }	// CreateUser

        #endregion

        #region Users.  Returns an existing User.

        ///GetUserByID
        public Response<UserConstruct> GetUserByID(string ID)
        {
            // The generic type and the ConstructType both name users, matching the pairing used
            // throughout this file.
            return GetConstructByID<UserConstruct>(ConstructType.User, ID);
        }	// GetUserByID

        #endregion

        #region Users.  Updates an existing User.

        ///UpdateUser
        public Response<Object> UpdateUser(String ID, UserConstruct theUser)
        {
            // The route ID and the body are not compared here, the same as for agent groups.
            return UpdateConstruct(ID, theUser);
        }	// UpdateUser

        #endregion

        #region Users.  Deletes an existing User.

        ///DeleteUser
        public Response<Object> DeleteUser(string ID)
        {
            // Deleting a user goes through the same DeleteConstruct helper as agent groups and
            // user groups, differing only in ConstructType.
            return DeleteConstruct(ConstructType.User, ID);
        }	// DeleteUser

        #endregion

        #region Users.  Enables an existing User.

        ///EnableUser
        public Response<Object> EnableUser(string ID)
        {
            return EnableConstruct(ConstructType.User, ID);
        }	// EnableUser

        #endregion

        #region Users.  Disables an existing User.

        ///DisableUser
        public Response<Object> DisableUser(string ID)
        {
            return DisableConstruct(ConstructType.User, ID);
        }	// DisableUser

        #endregion


        #region Users.  Returns all user permission summaries

        ///GetListOfAllUserPermissions
        public Response<List<ItemPermissionsConstruct>> GetListOfAllUserPermissions(string UserID)
        {
            // User permission endpoints reuse the shared permission helpers with
            // ConstructType.User and the user's ID as the owning item.
            return GetListOfAllConstructPermissions(ConstructType.User, UserID);
        }	// GetListOfAllUserPermissions

        #endregion

        #region Users.  Returns all user permission IDs

        ///GetListOfIDsOfAllUserPermissions
        public Response<List<String>> GetListOfIDsOfAllUserPermissions(string UserID)
        {
            return GetListOfIDsOfAllConstructPermissions(ConstructType.User, UserID);
        }	// GetListOfIDsOfAllUserPermissions

        #endregion

        #region Users.  Creates a new User permission (i.e., mapping subject to permission).

        ///CreateUserPermission
        public Response<Object> CreateUserPermission(string UserID, ItemPermissionsConstruct newPermission)
        {
            // newPermission reaches CreateConstructPermission unchanged, with UserID naming the
            // user it is attached to.
            return CreateConstructPermission(ConstructType.User, UserID, newPermission);
        }	// CreateUserPermission

        #endregion

        #region Users.  Returns an existing User permission.

        ///GetUserPermissionByID
        public Response<ItemPermissionsConstruct> GetUserPermissionByID(string UserID, string PermissionID)
        {
            return GetConstructPermissionByID(ConstructType.User, UserID, PermissionID);
        }	// GetUserPermissionByID

        #endregion

        #region Users.  Updates an existing User permission.

        ///UpdateUserPermission
        public Response<Object> UpdateUserPermission(string UserID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdateConstructPermission(ConstructType.User, UserID, PermissionID, thePermission);
        }	// UpdateUserPermission

        #endregion

        #region Users.  Deletes an existing and mapped permission.

        ///DeleteUserPermission
        public Response<Object> DeleteUserPermission(string UserID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.User, UserID, PermissionID);
        }	// DeleteUserPermission

        #endregion

        #region Users.  Returns all user audit event IDs.

        ///GetListOfIDsOfAllUserAuditEvents
        public Response<List<String>> GetListOfIDsOfAllUserAuditEvents(string UserID)
        {
            // User audit events use the same helpers as agent groups, keyed by ConstructType.User.
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.User, UserID);
        }	// GetListOfIDsOfAllUserAuditEvents

        #endregion

        #region Users.  Returns an existing User audit event.

        ///GetUserAuditEventByID
        public Response<GeneralEventConstruct> GetUserAuditEventByID(string UserID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.User, UserID, AuditEventID);
        }	// GetUserAuditEventByID

        #endregion

        #region Users.  Returns all user execution event IDs.

        ///GetListOfIDsOfAllUserExecutionEvents
        public Response<List<String>> GetListOfIDsOfAllUserExecutionEvents(string UserID)
        {
            // Execution events are exposed only for users in this file, through the
            // ...ConstructExecutionEvents helpers.
            return GetListOfIDsOfAllConstructExecutionEvents(ConstructType.User, UserID);
        }	// GetListOfIDsOfAllUserExecutionEvents

        #endregion

        #region Users.  Returns an existing User execution event.

        ///GetUserExecutionEventByID
        public Response<ExecutionEventConstruct> GetUserExecutionEventByID(string UserID, string ExecutionEventID)
        {
            // Single lookups here return ExecutionEventConstruct rather than the
            // GeneralEventConstruct used for audit events. The caller must use the matching event
            // ID kind.
            return GetConstructExecutionEventByID(ConstructType.User, UserID, ExecutionEventID);
        }	// GetUserExecutionEventByID

        #endregion


        ///Authenticate
        public Response<String> Authenticate()
        {
            // Authenticate makes no checks and reads no data of its own. Whenever BaseMethod runs
            // the work delegate, it reports SUCCESS, so a SUCCESS reply only shows that the call
            // reached that point with a session.
            return BaseMethod<String>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    // The entry lists no parameters because the endpoint takes none.
                    Entry.AppendLine("Authenticate");
                },
                delegate(Response<String> theResponse, BPAManagementServerSession theSession) {
                    // Data carries the same SUCCESS value as Result, giving clients a String
                    // payload to read.
                    theResponse.Data = SUCCESS;
                    theResponse.Result = SUCCESS;
                });
        }	// Authenticate

        #endregion

        #region User Group Logic


        #region UserGroups.  Returns all user group IDs.

        ///GetListOfIDsOfAllUserGroups
        public Response<List<String>> GetListOfIDsOfAllUserGroups(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // User group endpoints repeat the user set with ConstructType.UserGroup, but without
            // execution events or Authenticate.
            return GetListOfIDsOfAllConstructs(ConstructType.UserGroup, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllUserGroups

        #endregion

        #region UserGroups.  Returns all user group summaries.

        ///GetListOfAllUserGroups
        public Response<List<UserGroupConstruct>> GetListOfAllUserGroups(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // The route /user_groups/list goes into the log title, and GetList fills a
            // List<UserGroupConstruct> response.
            return BaseMethod<List<UserGroupConstruct>>((Entry) => LogListCall(Entry, "GetListOfAllUserGroups (/user_groups/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.UserGroup, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllUserGroups

        #endregion

        #region UserGroups.  Creates a new User Group.

        ///CreateUserGroup
        public Response<Object> CreateUserGroup(UserGroupConstruct newUserGroup)
        {
            return CreateConstruct(newUserGroup);
        }	// CreateUserGroup

        #endregion

        #region UserGroups.  Returns an existing User Group.

        ///GetUserGroupByID
        public Response<UserGroupConstruct> GetUserGroupByID(string ID)
        {
            // UserGroupConstruct and ConstructType.UserGroup are paired here, as in the other
            // single-item lookups.
            return GetConstructByID<UserGroupConstruct>(ConstructType.UserGroup, ID);
        }	// GetUserGroupByID

        #endregion

        #region UserGroups.  Updates an existing User Group.

        ///UpdateUserGroup
        public Response<Object> UpdateUserGroup(String ID, UserGroupConstruct theUserGroup)
        {
            // The ID and the body are forwarded without comparison, as for users and agent groups.
            return UpdateConstruct(ID, theUserGroup);
        }	// UpdateUserGroup

        #endregion

        #region UserGroups.  Deletes an existing User Group.

        ///DeleteUserGroup
        public Response<Object> DeleteUserGroup(string ID)
        {
            return DeleteConstruct(ConstructType.UserGroup, ID);
        }	// DeleteUserGroup

        #endregion

        #region UserGroups.  Enables an existing User Group.

        ///EnableUserGroup
        public Response<Object> EnableUserGroup(string ID)
        {
            return EnableConstruct(ConstructType.UserGroup, ID);
        }	// EnableUserGroup

        #endregion

        #region UserGroups.  Disables an existing User Group.

        ///DisableUserGroup
        public Response<Object> DisableUserGroup(string ID)
        {
            return DisableConstruct(ConstructType.UserGroup, ID);
        }	// DisableUserGroup

        #endregion


        #region UserGroups.  Returns all user group permission summaries

        ///GetListOfAllUserGroupPermissions
        public Response<List<ItemPermissionsConstruct>> GetListOfAllUserGroupPermissions(string UserGroupID)
        {
            // User group permissions use the shared permission helpers with
            // ConstructType.UserGroup and the group ID.
            return GetListOfAllConstructPermissions(ConstructType.UserGroup, UserGroupID);
        }	// GetListOfAllUserGroupPermissions

        #endregion

        #region UserGroups.  Returns all user group permission IDs

        ///GetListOfIDsOfAllUserGroupPermissions
        public Response<List<String>> GetListOfIDsOfAllUserGroupPermissions(string UserGroupID)
        {
            return GetListOfIDsOfAllConstructPermissions(ConstructType.UserGroup, UserGroupID);
        }	// GetListOfIDsOfAllUserGroupPermissions

        #endregion

        #region UserGroups.  Creates a new User Group permission (i.e., mapping subject to permission).

        ///CreateUserGroupPermission
        public Response<Object> CreateUserGroupPermission(string UserGroupID, ItemPermissionsConstruct newPermission)
        {
            return CreateConstructPermission(ConstructType.UserGroup, UserGroupID, newPermission);
        }	// CreateUserGroupPermission

        #endregion

        #region UserGroups.  Returns an existing User Group permission.

        ///GetUserGroupPermissionByID
        public Response<ItemPermissionsConstruct> GetUserGroupPermissionByID(string UserGroupID, string PermissionID)
        {
            return GetConstructPermissionByID(ConstructType.UserGroup, UserGroupID, PermissionID);
        }	// GetUserGroupPermissionByID

        #endregion

        #region UserGroups.  Updates an existing User Group permission.

        ///UpdateUserGroupPermission
        public Response<Object> UpdateUserGroupPermission(string UserGroupID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdateConstructPermission(ConstructType.UserGroup, UserGroupID, PermissionID, thePermission);
        }	// UpdateUserGroupPermission

        #endregion

        #region UserGroups.  Deletes an existing and mapped permission.

        ///DeleteUserGroupPermission
        public Response<Object> DeleteUserGroupPermission(string UserGroupID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.UserGroup, UserGroupID, PermissionID);
        }	// DeleteUserGroupPermission

        #endregion

        #region UserGroups.  Returns all user group audit event IDs.

        ///GetListOfIDsOfAllUserGroupAuditEvents
        public Response<List<String>> GetListOfIDsOfAllUserGroupAuditEvents(string UserGroupID)
        {
            // User group audit events follow the same pattern as the other two kinds, keyed by
            // ConstructType.UserGroup.
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.UserGroup, UserGroupID);
        }	// GetListOfIDsOfAllUserGroupAuditEvents

        #endregion

        #region UserGroups.  Returns an existing User Group audit event.

        ///GetUserGroupAuditEventByID
        public Response<GeneralEventConstruct> GetUserGroupAuditEventByID(string UserGroupID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.UserGroup, UserGroupID, AuditEventID);
        }	// GetUserGroupAuditEventByID

        #endregion


        ///GetCalendarEvents
        public Response<List<CalendarEventConstruct>> GetCalendarEvents(string RangeStart, string RangeEnd, string FilterSets, string SortFieldName, string SortOrder, string FolderID, string ScheduleType, int PageStartIndex, int PageSize)
        {
            // The calendar listing follows the list pipeline but also takes a time window, a
            // folder and a schedule type. It checks a system permission rather than a per-item
            // permission.
            return this.BaseMethod<List<CalendarEventConstruct>>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("GetCalendarEvents (/calendar/list)");
                    // The range bounds are logged as raw strings before any parsing, so even an
                    // unparseable date appears in the entry.
                    Entry.AppendFormat("\tRangeStart:     {0}\r\n", RangeStart);
                    Entry.AppendFormat("\tRangeEnd:       {0}\r\n", RangeEnd);
                    Entry.AppendFormat("\tFilterSets:     {0}\r\n", FilterSets);
                    Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
                    Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
                    Entry.AppendFormat("\tFolderID:       {0}\r\n", FolderID);
                    Entry.AppendFormat("\tScheduleType:   {0}\r\n", ScheduleType);
                    Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
                    Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);
                },
                delegate(Response<List<CalendarEventConstruct>> theResponse, BPAManagementServerSession theSession) {
                    // Preset, then perform each query parameter validation.
                    DateTime range_start = DateTime.UtcNow;
                    // When both bounds are blank, the window runs from the current UTC time to 24
                    // hours later; a call at 10:00 UTC covers 10:00 today to 10:00 tomorrow. The
                    // two UtcNow reads are separate, so the window can be a few ticks longer than
                    // exactly one day.
                    DateTime range_end = DateTime.UtcNow.AddDays(1);
                    string filter_sets = String.Empty;
                    // By default, calendar events are sorted ascending by NextRunTime, so the
                    // earliest value comes first.
                    string sort_field = "NextRunTime";
                    string sort_order = "ASC";
                    // A fixed folder ID is used whenever FolderID is blank, so QueryCalendar
                    // always receives a folder value.
                    string folder_id = "{589D12C2-1282-4466-B7E3-FE547509AF31}";
                    // Schedule type stays null unless the caller gives one, and null is passed on
                    // to QueryCalendar as is.
                    string sched_type = null;
                    DateTime parsed_start;
                    DateTime parsed_end;
                    try {
                        // Both range strings go through ParseDateTimeAsString whether or not they
                        // are blank. The blank check happens later, when choosing between the
                        // parsed value and the default.
                        parsed_start = ParseDateTimeAsString(RangeStart);
                    } catch (Exception) {
                        // Date errors set FAILURE with an Info message that names the query
                        // parameter, rather than the shared bad-parameters response, so the client
                        // learns which bound was malformed.
                        theResponse.Result = FAILURE;
                        theResponse.Info = "Invalid format of parameter 'range_start'";
                        return;
                    }
                    try {
                        // The end bound is parsed only after the start bound succeeds, so a
                        // request with both bounds malformed reports only range_start.
                        parsed_end = ParseDateTimeAsString(RangeEnd);
                    } catch (Exception) {
                        theResponse.Result = FAILURE;
                        theResponse.Info = "Invalid format of parameter 'range_end'";
                        return;
                    }
                    try {
                        // A parsed value is used only for non-blank input. If RangeStart is "  ",
                        // the current UTC default is kept even though a parse was attempted.
                        range_start = String.IsNullOrWhiteSpace(RangeStart) ? range_start : parsed_start;
                        range_end   = String.IsNullOrWhiteSpace(RangeEnd)   ? range_end   : parsed_end;
                        filter_sets = String.IsNullOrWhiteSpace(FilterSets) ? filter_sets : FilterSets;
                        sort_field  = String.IsNullOrWhiteSpace(SortFieldName) ? sort_field : SortFieldName;
                        sort_order  = String.IsNullOrWhiteSpace(SortOrder) ? sort_order : SortOrder;
                        // Any non-blank FolderID replaces the fixed default verbatim, and no
                        // format check is made here.
                        folder_id   = String.IsNullOrWhiteSpace(FolderID) ? folder_id : FolderID;
                        sched_type  = String.IsNullOrWhiteSpace(ScheduleType) ? sched_type : ScheduleType;
                    }
                    catch (Exception) {
                        this.SetBadParametersResponse(theResponse);
                        return;
                    }

                    // Validate that the client session has the appropriate permission.
                    ValidateSystemPermissionRequestMessage msg = new ValidateSystemPermissionRequestMessage();
                    // Calendar access requires the BPAEventLogConfiguration system permission,
                    // checked by sending a request message to m_ServerImplementor rather than by
                    // calling AuthorizeOperation.
                    msg.Operation = SystemPermissionType.BPAEventLogConfiguration;
                    msg.UserID = theSession.User.ID;
                    ValidateSystemPermissionResponseMessage sys_perm = null;
                    // The session is passed along with the message, and the Result flag of the
                    // reply alone decides access.
                    sys_perm = m_ServerImplementor.ValidateSystemPermissionRequest(msg, theSession);
                    // A false Result ends the call as unauthorized before QueryCalendar runs.
                    if (sys_perm.Result == false) {
                        this.SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }
        
                    // Get initial list of calendar events in the range.
                    List<CalendarEventConstruct> theArray = m_ServerImplementor.QueryCalendar(range_start, range_end, folder_id, sched_type);
                    // if there's any filter then apply it to the array.
                    if (filter_sets != string.Empty) {
                        // As in the agent listing, filter, sort and page run in that order on the
                        // queried events, and each has its own error response.
                        try {
                            theArray = Filter_List<CalendarEventConstruct>(filter_sets, theArray);
                        } catch (Exception) {
                            this.SetBadFilterResponse(theResponse);
                            return;
                        }
                    }

                    // Do the sorted list.
                    try {
                        // The default NextRunTime sort is replaced by any non-blank SortFieldName,
                        // and exceptions from Sort_List become the shared bad-sort response.
                        theArray = Sort_List<CalendarEventConstruct>(sort_order, sort_field, theArray);
                    } catch (Exception) {
                        SetBadSortResponse(theResponse);
                        return;
                    }

                    // Do the pagged list.
                    Paging thePaging = null;
                    // Paging is applied after the window query and the filter, so PageStartIndex
                    // counts only the matching events.
                    theArray = Page_List<CalendarEventConstruct>(PageStartIndex, PageSize, theArray, out thePaging);

                    // Set response params with artifacts and return.
                    theResponse.Data = theArray;
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// GetCalendarEvents()

        #region Instances. Returns all instancesmatching the specified parameters.

        ///GetInstances
        public Response<List<InstanceConstruct>> GetInstances(string RangeStart, string RangeEnd, string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize, bool IncludeRelatives)
        {
            // The three instance endpoints differ only in the two flags passed to
            // GetInstancesByStatus. This one passes true for both, GetRunningInstances clears the
            // first, and GetCompletedInstances clears the second. Every other argument,
            // IncludeRelatives included, passes through unchanged.
            return GetInstancesByStatus(true, true, RangeStart, RangeEnd, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize, IncludeRelatives);
        }	// GetInstances

        #endregion

        #region Instances. Returns all incomplete instances matching the specified parameters.

        ///GetRunningInstances
        public Response<List<InstanceConstruct>> GetRunningInstances(string RangeStart, string RangeEnd, string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize, bool IncludeRelatives)
        {
            // Here the first flag is false and the second is true; every other argument is the
            // same as in GetInstances.
            return GetInstancesByStatus(false, true, RangeStart, RangeEnd, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize, IncludeRelatives);
        }	// GetRunningInstances

        #endregion

        #region Instances. Returns all completed instances matching the specified parameters.

        ///GetCompletedInstances
        public Response<List<InstanceConstruct>> GetCompletedInstances(string RangeStart, string RangeEnd, string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize, bool IncludeRelatives)
        {
            // Here the first flag is true and the second is false; every other argument is the
            // same as in GetInstances.
            return GetInstancesByStatus(true, false, RangeStart, RangeEnd, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize, IncludeRelatives);
        }	// GetCompletedInstances

        #endregion


        ///GetExecutionServerMetrics
        public Response<ExecutionServerMetrics> GetExecutionServerMetrics()
        {
            // The execution and management metrics endpoints share one shape. Each checks the
            // ServerMetrics system permission through ValidateSystemPermissionRequest, then
            // fetches one metrics object and returns it as is.
            return this.BaseMethod<ExecutionServerMetrics>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("GetExecutionServerMetrics (/metrics/execution/get)");
                },
                delegate(Response<ExecutionServerMetrics> theResponse, BPAManagementServerSession theSession) {
                    // Validate that the client session has the appropriate permission.
                    ValidateSystemPermissionRequestMessage msg = new ValidateSystemPermissionRequestMessage();
                    // ServerMetrics, not the calendar's BPAEventLogConfiguration, gates both
                    // server metrics endpoints.
                    msg.Operation = SystemPermissionType.ServerMetrics;
                    msg.UserID = theSession.User.ID;
                    ValidateSystemPermissionResponseMessage sys_perm = null;
                    sys_perm = m_ServerImplementor.ValidateSystemPermissionRequest(msg, theSession);
                    // Callers without permission are turned away before
                    // GetMetricsFromExecutionServer is called.
                    if (sys_perm.Result == false) {
                        this.SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }
        
                    // Invoke Management Server Implementation method to get the execution server metrics.
                    ExecutionServerMetrics theMetrics = m_ServerImplementor.GetMetricsFromExecutionServer();

                    // Set response params with artifacts and return.
                    theResponse.Data = theMetrics;
                    // Once the permission check passes, the metrics object is returned as fetched
                    // and SUCCESS is set without further checks.
                    theResponse.Result = SUCCESS;
                });
        }	// GetExecutionServerMetrics()

        ///GetManagementServerMetrics
        public Response<ManagementServerMetrics> GetManagementServerMetrics()
        {
            return this.BaseMethod<ManagementServerMetrics>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("GetManagementServerMetrics (/metrics/management/get)");
                },
                delegate(Response<ManagementServerMetrics> theResponse, BPAManagementServerSession theSession) {
                    // Validate that the client session has the appropriate permission.
                    ValidateSystemPermissionRequestMessage msg = new ValidateSystemPermissionRequestMessage();
                    // The management endpoint uses the same ServerMetrics permission as the
                    // execution endpoint above.
                    msg.Operation = SystemPermissionType.ServerMetrics;
                    msg.UserID = theSession.User.ID;
                    ValidateSystemPermissionResponseMessage sys_perm = null;
                    sys_perm = m_ServerImplementor.ValidateSystemPermissionRequest(msg, theSession);
                    if (sys_perm.Result == false) {
                        this.SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }
        
                    // Invoke Management Server Implementation method to get the management server metrics.
                    ManagementServerMetrics theMetrics = m_ServerImplementor.GetMetricsFromManagementServer();

                    // Set response params with artifacts and return.
                    theResponse.Data = theMetrics;
                    // The management metrics are returned unmodified, in the same way as the
                    // execution metrics.
                    theResponse.Result = SUCCESS;
                });
        }	// GetManagementServerMetrics()

        ///GetListOfMetricsOfAllAgents
        public Response<List<AgentMetrics>> GetListOfMetricsOfAllAgents()
        {
            // Agent metrics check the same ServerMetrics permission, but through
            // AuthorizeOperation, passing only the system permission and null for the item ID,
            // construct type and item permission. This is the reverse of the per-agent ReadItems
            // check used for running instances.
            return this.BaseMethod<List<AgentMetrics>>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    // No parameters are logged because the list always covers all agents.
                    Entry.AppendLine("GetListOfMetricsOfAllAgents (/metrics/agents/list)");
                },
                delegate(Response<List<AgentMetrics>> theResponse, BPAManagementServerSession theSession) {
                    // Validate that the client session has the appropriate permission.
                    if (!AuthorizeOperation(theSession.User.ID, null, null, SystemPermissionType.ServerMetrics, null)) {
                        this.SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Invoke Management Server Implementation method to get the metrics of all agents.
                    List<AgentMetrics> theList = m_ServerImplementor.GetMetricsForAllAgents();

                    // Set response params with artifacts and return.
                    theResponse.Data = theList;
                    // The list from GetMetricsForAllAgents is returned whole, without the filter,
                    // sort and paging steps that the other list endpoints apply.
                    theResponse.Result = SUCCESS;
                });
        }	// GetListOfMetricsOfAllAgents()

        ///GetMetricsOfAgent
        public Response<AgentMetrics> GetMetricsOfAgent(string AgentID)
        {
            // Per-agent metrics use the same system-level ServerMetrics check as the all-agents
            // list. There is no per-agent ReadItems check here, unlike
            // GetListOfRunningInstancesForAgent.
            return this.BaseMethod<AgentMetrics>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("GetMetricsOfAgent (/metrics/agents/{ID}/get)");
                },
                delegate(Response<AgentMetrics> theResponse, BPAManagementServerSession theSession) {
                    // Validate that the client session has the appropriate permission.
                    if (!AuthorizeOperation(theSession.User.ID, null, null, SystemPermissionType.ServerMetrics, null)) {
                        this.SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // AgentID goes straight to GetMetricsForAgent, with no blank or existence
                    // check in this method.
                    AgentMetrics theMetrics = m_ServerImplementor.GetMetricsForAgent(AgentID);

                    // Set response params with artifacts and return.
                    theResponse.Data = theMetrics;
                    // Whatever GetMetricsForAgent returns is stored in Data and reported as
                    // SUCCESS. This method has no separate not-found outcome.
                    theResponse.Result = SUCCESS;
                });
        }	// GetMetricsOfAgent()

        #endregion

        #endregion

    }	// class BPAManagementService_REST
}	// namespace BelveNex.Communications.Server
