/*
 * Serves the REST operations for conditions, folders and agents, where a condition is stored and
 * looked up as ConstructType.Trigger. Most public methods forward to shared construct helpers with
 * the matching ConstructType, so the three kinds share one path for listing, create, read, update,
 * delete, enable, disable, permissions and events. The summary lists and the hand-written
 * operations run through BaseMethod, which takes two delegates: one writes a log entry into a
 * StringBuilder, the other fills the Response using the caller's session. The hand-written bodies
 * follow one order: check the caller's permission, fetch or send through m_ServerImplementor, then
 * either set a failure response or fill Data, Paging and Result with SUCCESS. Filtering, sorting
 * and paging happen in memory after the fetch, through FilterSortPage; a null result from it ends
 * the call without setting SUCCESS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;

#pragma warning disable 1591

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// The condition, folder and agent operations of IBPAManagementService_REST, the conditions
    /// used by an agent and the online agents.
    /// </summary>
    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        #region BPAManagementServer_REST methods

        #region Condition Logic

        #region Conditions.  Returns all condition IDs and summaries.

        ///GetListOfIDsOfAllConditions
        public Response<List<string>> GetListOfIDsOfAllConditions(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // Conditions are stored as ConstructType.Trigger, so every condition operation in this
            // class passes that type to the shared helpers rather than a condition-specific one.
            return GetListOfIDsOfAllConstructs(ConstructType.Trigger, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllConditions

        ///GetListOfAllConditions
        public Response<List<TriggerConstruct>> GetListOfAllConditions(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // The first delegate only writes the log entry, and the operation text with its route
            // goes nowhere but that entry; the second delegate does the work and fills the
            // response that BaseMethod returns.
            return BaseMethod<List<TriggerConstruct>>((Entry) => LogListCall(Entry, "GetListOfAllConditions (/conditions/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Trigger, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllConditions

        #endregion

        #region Conditions.  Creates, returns, updates, deletes, enables and disables a Condition.

        ///CreateCondition
        public Response<object> CreateCondition(TriggerConstruct newCondition)
        {
            // Unlike the other condition operations, no ConstructType is passed here; the shared
            // helper receives only the TriggerConstruct from the request body.
            return CreateConstruct(newCondition);
        }	// CreateCondition

        ///GetConditionByID
        public Response<TriggerConstruct> GetConditionByID(string ConditionID)
        {
            // The generic argument fixes the returned type, while ConstructType.Trigger picks
            // which kind of construct the ID is looked up under.
            return GetConstructByID<TriggerConstruct>(ConstructType.Trigger, ConditionID);
        }	// GetConditionByID

        ///UpdateCondition
        public Response<object> UpdateCondition(string ConditionID, TriggerConstruct theCondition)
        {
            // The ID from the route and the construct from the body go to the shared helper
            // together, again without a ConstructType.
            return UpdateConstruct(ConditionID, theCondition);
        }	// UpdateCondition

        ///DeleteCondition
        public Response<object> DeleteCondition(string ConditionID)
        {
            // Deletion goes through the shared helper keyed by type and ID; any check on workflows
            // that still use the condition is left to that helper.
            return DeleteConstruct(ConstructType.Trigger, ConditionID);
        }	// DeleteCondition

        ///EnableCondition
        public Response<object> EnableCondition(string ConditionID)
        {
            // Conditions and agents have enable and disable operations in this class; folders do
            // not.
            return EnableConstruct(ConstructType.Trigger, ConditionID);
        }	// EnableCondition

        ///DisableCondition
        public Response<object> DisableCondition(string ConditionID)
        {
            return DisableConstruct(ConstructType.Trigger, ConditionID);
        }	// DisableCondition

        #endregion

        #region Conditions.  Condition permissions.

        ///GetListOfIDsOfAllConditionPermissions
        public Response<List<string>> GetListOfIDsOfAllConditionPermissions(string ConditionID)
        {
            // All five condition permission operations pass the condition ID together with
            // ConstructType.Trigger, so permissions are stored per construct and per type.
            return GetListOfIDsOfAllConstructPermissions(ConstructType.Trigger, ConditionID);
        }	// GetListOfIDsOfAllConditionPermissions

        ///CreateConditionPermission
        public Response<object> CreateConditionPermission(string ConditionID, ItemPermissionsConstruct newPermission)
        {
            return CreateConstructPermission(ConstructType.Trigger, ConditionID, newPermission);
        }	// CreateConditionPermission

        ///GetConditionPermissionByID
        public Response<ItemPermissionsConstruct> GetConditionPermissionByID(string ConditionID, string PermissionID)
        {
            return GetConstructPermissionByID(ConstructType.Trigger, ConditionID, PermissionID);
        }	// GetConditionPermissionByID

        ///UpdateConditionPermission
        public Response<object> UpdateConditionPermission(string ConditionID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdateConstructPermission(ConstructType.Trigger, ConditionID, PermissionID, thePermission);
        }	// UpdateConditionPermission

        ///DeleteConditionPermission
        public Response<object> DeleteConditionPermission(string ConditionID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.Trigger, ConditionID, PermissionID);
        }	// DeleteConditionPermission

        #endregion

        #region Conditions.  Condition audit and execution events.

        ///GetListOfIDsOfAllConditionAuditEvents
        public Response<List<string>> GetListOfIDsOfAllConditionAuditEvents(string ConditionID)
        {
            // Audit events are listed by ID here; the full event is read one at a time through
            // GetConditionAuditEventByID.
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.Trigger, ConditionID);
        }	// GetListOfIDsOfAllConditionAuditEvents

        ///GetConditionAuditEventByID
        public Response<GeneralEventConstruct> GetConditionAuditEventByID(string ConditionID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.Trigger, ConditionID, AuditEventID);
        }	// GetConditionAuditEventByID

        ///GetListOfIDsOfAllConditionExecutionEvents
        public Response<List<string>> GetListOfIDsOfAllConditionExecutionEvents(string ConditionID)
        {
            // Conditions and agents expose execution events as well as audit events; folders
            // expose only audit events.
            return GetListOfIDsOfAllConstructExecutionEvents(ConstructType.Trigger, ConditionID);
        }	// GetListOfIDsOfAllConditionExecutionEvents

        ///GetConditionExecutionEventByID
        public Response<ExecutionEventConstruct> GetConditionExecutionEventByID(string ConditionID, string ExecutionEventID)
        {
            return GetConstructExecutionEventByID(ConstructType.Trigger, ConditionID, ExecutionEventID);
        }	// GetConditionExecutionEventByID

        #endregion

        #region Conditions.  Returns the workflows that use a Condition.

        ///ListWorkflowsThatUseThisCondition
        public Response<List<DependentItem>> ListWorkflowsThatUseThisCondition(string ConditionID, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, string FolderID)
        {
            // The sort, paging and folder arguments pass straight through, so any defaults for
            // blank values are applied by the shared helper.
            return ListWorkflowsThatUseThisConstruct(ConstructType.Trigger, ConditionID, SortFieldName, SortOrder, PageStartIndex, PageSize, FolderID);
        }	// ListWorkflowsThatUseThisCondition

        #endregion

        #endregion

        #region Folder Logic

        #region Folders.  Returns all folder IDs and summaries.

        ///GetListOfIDsOfAllFolders
        public Response<List<string>> GetListOfIDsOfAllFolders(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // Folders are listed through the same ID-list helper as conditions and agents, with
            // ConstructType.Folder; the FolderID argument is passed on as the list's folder
            // parameter.
            return GetListOfIDsOfAllConstructs(ConstructType.Folder, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllFolders

        ///GetListOfAllFolders
        public Response<List<FolderConstruct>> GetListOfAllFolders(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // Same shape as the condition summary list, with FolderConstruct items and its own
            // route in the log entry.
            return BaseMethod<List<FolderConstruct>>((Entry) => LogListCall(Entry, "GetListOfAllFolders (/folders/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Folder, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllFolders

        #endregion

        #region Folders.  Creates, returns, updates and deletes a Folder.

        ///CreateFolder
        public Response<object> CreateFolder(FolderConstruct newFolder)
        {
            // As with conditions, creation passes only the construct from the request body.
            return CreateConstruct(newFolder);
        }	// CreateFolder

        ///GetFolderByID
        public Response<FolderConstruct> GetFolderByID(string FolderID)
        {
            // Reads a folder by ID through the shared typed lookup.
            return GetConstructByID<FolderConstruct>(ConstructType.Folder, FolderID);
        }	// GetFolderByID

        ///UpdateFolder
        public Response<object> UpdateFolder(string FolderID, FolderConstruct theFolder)
        {
            // Route ID and body construct go to the shared update helper without a type.
            return UpdateConstruct(FolderID, theFolder);
        }	// UpdateFolder

        ///DeleteFolder
        public Response<object> DeleteFolder(string FolderID)
        {
            // Folder deletion uses the shared delete helper keyed by ConstructType.Folder.
            return DeleteConstruct(ConstructType.Folder, FolderID);
        }	// DeleteFolder

        #endregion

        #region Folders.  Folder permissions and audit events.

        ///GetListOfIDsOfAllFolderPermissions
        public Response<List<string>> GetListOfIDsOfAllFolderPermissions(string FolderID)
        {
            // The folder permission operations mirror those of conditions, keyed by
            // ConstructType.Folder.
            return GetListOfIDsOfAllConstructPermissions(ConstructType.Folder, FolderID);
        }	// GetListOfIDsOfAllFolderPermissions

        ///CreateFolderPermission
        public Response<object> CreateFolderPermission(string FolderID, ItemPermissionsConstruct newPermission)
        {
            return CreateConstructPermission(ConstructType.Folder, FolderID, newPermission);
        }	// CreateFolderPermission

        ///GetFolderPermissionByID
        public Response<ItemPermissionsConstruct> GetFolderPermissionByID(string FolderID, string PermissionID)
        {
            return GetConstructPermissionByID(ConstructType.Folder, FolderID, PermissionID);
        }	// GetFolderPermissionByID

        ///UpdateFolderPermission
        public Response<object> UpdateFolderPermission(string FolderID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdateConstructPermission(ConstructType.Folder, FolderID, PermissionID, thePermission);
        }	// UpdateFolderPermission

        ///DeleteFolderPermission
        public Response<object> DeleteFolderPermission(string FolderID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.Folder, FolderID, PermissionID);
        }	// DeleteFolderPermission

        ///GetListOfIDsOfAllFolderAuditEvents
        public Response<List<string>> GetListOfIDsOfAllFolderAuditEvents(string FolderID)
        {
            // Folders have audit events but no execution-event operations in this class.
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.Folder, FolderID);
        }	// GetListOfIDsOfAllFolderAuditEvents

        ///GetFolderAuditEventByID
        public Response<GeneralEventConstruct> GetFolderAuditEventByID(string FolderID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.Folder, FolderID, AuditEventID);
        }	// GetFolderAuditEventByID

        #endregion

        #endregion

        #region Agent Logic

        #region Agents.  Returns all agent IDs and summaries.

        ///GetListOfIDsOfAllAgents
        public Response<List<string>> GetListOfIDsOfAllAgents(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // Agents are listed through the shared ID-list helper with ConstructType.Agent.
            return GetListOfIDsOfAllConstructs(ConstructType.Agent, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllAgents

        ///GetListOfAllAgents
        public Response<List<AgentConstructEx>> GetListOfAllAgents(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // The summary list returns AgentConstructEx items, while GetAgentByID returns a plain
            // AgentConstruct.
            return BaseMethod<List<AgentConstructEx>>((Entry) => LogListCall(Entry, "GetListOfAllAgents (/agents/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Agent, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllAgents

        #endregion

        #region Agents.  Creates, returns, updates, deletes, enables and disables an Agent.

        ///CreateAgent
        public Response<object> CreateAgent(AgentConstruct newAgent)
        {
            // As with the other kinds, creation passes only the construct from the request body.
            return CreateConstruct(newAgent);
        }	// CreateAgent

        ///GetAgentByID
        public Response<AgentConstruct> GetAgentByID(string AgentID)
        {
            // Reads an agent by ID through the shared typed lookup.
            return GetConstructByID<AgentConstruct>(ConstructType.Agent, AgentID);
        }	// GetAgentByID

        ///UpdateAgent
        public Response<object> UpdateAgent(string AgentID, AgentConstruct theAgent)
        {
            // Route ID and body construct go to the shared update helper without a type.
            return UpdateConstruct(AgentID, theAgent);
        }	// UpdateAgent

        ///DeleteAgent
        public Response<object> DeleteAgent(string AgentID)
        {
            // Agent deletion uses the shared delete helper keyed by ConstructType.Agent.
            return DeleteConstruct(ConstructType.Agent, AgentID);
        }	// DeleteAgent

        ///EnableAgent
        public Response<object> EnableAgent(string AgentID)
        {
            // Enable and disable take only the agent ID; the shared helpers do the rest.
            return EnableConstruct(ConstructType.Agent, AgentID);
        }	// EnableAgent

        ///DisableAgent
        public Response<object> DisableAgent(string AgentID)
        {
            // Counterpart of EnableAgent through the shared disable helper.
            return DisableConstruct(ConstructType.Agent, AgentID);
        }	// DisableAgent

        #endregion

        #region Agents.  Returns and updates the Agent Properties.

        ///GetAgentProperties
        public Response<AgentPropertiesConstruct> GetAgentProperties(string AgentID)
        {
            // Agent properties are not part of the AgentConstruct; they are read and written
            // through a separate server request.
            return BaseMethod<AgentPropertiesConstruct>((Entry) =>
            {
                Entry.AppendLine();
                // DateTime.Now is local server time, so log entries carry local timestamps.
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("GetAgentProperties (agents/{AgentID}/properties/get)");
                Entry.AppendLine(string.Format("\tAgentID: {0}", AgentID));
            },
            (theResponse, theSession) =>
            {
                // Reading properties needs View permission on this agent; without it the call
                // stops with an unauthorized response before any server request.
                if (!this.AuthorizeOperation(theSession.User.ID, AgentID, ConstructType.Agent, null, ItemPermissionType.View))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                // Properties are read through the same modify message used for updates, with
                // Action set to Get, so only AgentID is filled here.
                ModifyAgentPropertiesRequestMessage req = new ModifyAgentPropertiesRequestMessage();
                req.Action = ActionType.Get;
                req.AgentID = AgentID;

                ModifyAgentPropertiesResponseMessage resp = null;

                resp = m_ServerImplementor.ModifyAgentPropertiesRequest(req, theSession);

                // When the server reports failure, SetServerFailureResponse fills the response
                // from the server message and Data stays unset.
                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
                    // On success Data is whatever the server returned in AgentProperties.
                    theResponse.Data = resp.AgentProperties;
                    theResponse.Result = SUCCESS;
                }
            });
        }	// GetAgentProperties

        ///UpdateAgentProperties
        public Response<object> UpdateAgentProperties(string AgentID, AgentPropertiesConstruct theAgentProperties)
        {
            // Same logging shape as GetAgentProperties, with the update route.
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("UpdateAgentProperties (agents/{AgentID}/properties/update)");
                Entry.AppendLine(string.Format("\tAgentID: {0}", AgentID));
            },
            (theResponse, theSession) =>
            {
                // This body calls no AuthorizeOperation before it sends the update request.
                ModifyAgentPropertiesRequestMessage req = new ModifyAgentPropertiesRequestMessage();
                req.Action = ActionType.Update;
                req.AgentID = AgentID;
                // The whole properties construct from the body is sent with the Update action.
                req.AgentProperties = theAgentProperties;

                ModifyAgentPropertiesResponseMessage resp = null;

                resp = m_ServerImplementor.ModifyAgentPropertiesRequest(req, theSession);

                // An update returns no Data; only Result tells the caller whether it worked.
                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                    theResponse.Result = SUCCESS;
            });
        }	// UpdateAgentProperties

        #endregion

        #region Agents.  Agent permissions.

        ///GetListOfIDsOfAllAgentPermissions
        public Response<List<string>> GetListOfIDsOfAllAgentPermissions(string AgentID)
        {
            // The agent permission operations mirror those of conditions and folders, keyed by
            // ConstructType.Agent.
            return GetListOfIDsOfAllConstructPermissions(ConstructType.Agent, AgentID);
        }	// GetListOfIDsOfAllAgentPermissions

        ///CreateAgentPermission
        public Response<object> CreateAgentPermission(string AgentID, ItemPermissionsConstruct newPermission)
        {
            return CreateConstructPermission(ConstructType.Agent, AgentID, newPermission);
        }	// CreateAgentPermission

        ///GetAgentPermissionByID
        public Response<ItemPermissionsConstruct> GetAgentPermissionByID(string AgentID, string PermissionID)
        {
            return GetConstructPermissionByID(ConstructType.Agent, AgentID, PermissionID);
        }	// GetAgentPermissionByID

        ///UpdateAgentPermission
        public Response<object> UpdateAgentPermission(string AgentID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdateConstructPermission(ConstructType.Agent, AgentID, PermissionID, thePermission);
        }	// UpdateAgentPermission

        ///DeleteAgentPermission
        public Response<object> DeleteAgentPermission(string AgentID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.Agent, AgentID, PermissionID);
        }	// DeleteAgentPermission

        #endregion

        #region Agents.  Agent audit and execution events.

        ///GetListOfIDsOfAllAgentAuditEvents
        public Response<List<string>> GetListOfIDsOfAllAgentAuditEvents(string AgentID)
        {
            // Agent audit events are listed by ID through the shared helper.
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.Agent, AgentID);
        }	// GetListOfIDsOfAllAgentAuditEvents

        ///GetAgentAuditEventByID
        public Response<GeneralEventConstruct> GetAgentAuditEventByID(string AgentID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.Agent, AgentID, AuditEventID);
        }	// GetAgentAuditEventByID

        ///GetListOfIDsOfAllAgentExecutionEvents
        public Response<List<string>> GetListOfIDsOfAllAgentExecutionEvents(string AgentID)
        {
            // Agent execution events are listed by ID; the full event is read through
            // GetAgentExecutionEventByID.
            return GetListOfIDsOfAllConstructExecutionEvents(ConstructType.Agent, AgentID);
        }	// GetListOfIDsOfAllAgentExecutionEvents

        ///GetAgentExecutionEventByID
        public Response<ExecutionEventConstruct> GetAgentExecutionEventByID(string AgentID, string ExecutionEventID)
        {
            return GetConstructExecutionEventByID(ConstructType.Agent, AgentID, ExecutionEventID);
        }	// GetAgentExecutionEventByID

        #endregion

        #region Conditions Used by Agent

        ///ListConditionThatUseThisAgent
        public Response<List<TriggerConstruct>> ListConditionThatUseThisAgent(string AgentID, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            // Lists the conditions tied to an agent, filtered, sorted and paged here in memory.
            return BaseMethod<List<TriggerConstruct>>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("ListConditionThatUseThisAgent (agents/{AgentID}/conditions/list)");
                    // The log labels the agent's ID as ID rather than AgentID.
                    Entry.AppendFormat("\tID:             {0}\r\n", AgentID);
                    Entry.AppendFormat("\tFilterSets:     {0}\r\n", FilterSets);
                    Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
                    Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
                    Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
                    Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);
                },
                delegate(Response<List<TriggerConstruct>> theResponse, BPAManagementServerSession theSession) {
                    // Blank or whitespace sort arguments fall back to Name and ASC; for example
                    // SortFieldName " " and SortOrder null sort by Name ascending.
                    string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "Name" : SortFieldName;
                    string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;

                    // Validate that the client session has the appropriate permission.
                    if (!AuthorizeOperation(theSession.User.ID, AgentID, ConstructType.Agent, null, ItemPermissionType.ReadItems))
                    {
                        // Listing an agent's conditions needs ReadItems on that agent, a different
                        // right from the View needed for its properties.
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Every condition that a workflow runs on this agent, by name or as its default agent.
                    List<TriggerConstruct> theArray = m_ServerImplementor.GetWhereTriggerIsUsedByAgent(AgentID) ?? new List<TriggerConstruct>();

                    // FilterSortPage filters with FilterSets, sorts, pages and fills thePaging; a
                    // null result means it stopped the call, so nothing more is written.
                    Paging thePaging = null;
                    theArray = FilterSortPage(theResponse, theArray, FilterSets, sort_field, sort_order, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

                    // Paging describes the page returned, so clients can request the next one.
                    theResponse.Data = theArray;
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// ListConditionThatUseThisAgent

        #endregion

        #region Online Agents

        ///GetListOfIDsOnlineAgents
        public Response<List<string>> GetListOfIDsOnlineAgents(string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            // Returns the IDs of agents that are both defined as agents and present in the
            // server's agent metrics.
            return BaseMethod<List<string>>(
                delegate(StringBuilder Entry) {
                    // No folder applies to this list, so null is logged in the folder slot.
                    LogListCall(Entry, "GetListOfIDsOnlineAgents (/agents/online/index)", FilterSets, SortFieldName, SortOrder, null, PageStartIndex, PageSize);
                },
                delegate(Response<List<string>> theResponse, BPAManagementServerSession theSession) {
                    // The default sort here is ID, matching an ID-only result.
                    string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
                    string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;

                    // Listing agents needs the agent list permission, as the agent lists do.
                    if (!AuthorizeApiOperaion(theSession.User.ID, ApiPermissionType.GetAgentList))
                    {
                        // Access is an API-level permission, GetAgentList, not a permission on any
                        // one agent.
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // An agent is online when the metrics include it, as in the agent list.
                    HashSet<string> onlineIDs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    // A null metrics list counts as no agents online; the set ignores case, so IDs
                    // that differ only in case match and duplicate metrics collapse into one
                    // entry.
                    foreach (AgentMetrics theMetrics in m_ServerImplementor.GetMetricsForAllAgents() ?? new List<AgentMetrics>())
                        onlineIDs.Add(theMetrics.AgentID);

                    List<AutomationConstruct> theArray = new List<AutomationConstruct>();
                    // Every defined agent is checked against the online set; for example metrics
                    // for "a1" and "A2" with agents "A1", "a2" and "a3" keep "A1" and "a2".
                    foreach (AutomationConstruct theAgent in m_ServerImplementor.GetAllConstructsOfAType(ConstructType.Agent))
                    {
                        if (onlineIDs.Contains(theAgent.ID))
                            theArray.Add(theAgent);
                    }

                    // Filtering and sorting run on the full AutomationConstruct objects, so
                    // FilterSets and SortFieldName can name any construct field even though only
                    // IDs are returned.
                    Paging thePaging = null;
                    theArray = FilterSortPage(theResponse, theArray, FilterSets, sort_field, sort_order, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

                    // IDs are taken only after paging, so they keep the sort order and page bounds
                    // chosen above.
                    theResponse.Data = theArray.Select(theAgent => theAgent.ID).ToList();
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// GetListOfIDsOnlineAgents

        #endregion

        #endregion

        #endregion
    }	// class BPAManagementService_REST
}	// namespace BelveNex.Communications.Server
