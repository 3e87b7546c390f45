/*
 * Serves the REST endpoints for workflow constructs: listing, CRUD, permissions, audit and
 * execution events, properties, instances, and run, stop, pause and resume. Each endpoint returns
 * BaseMethod with two lambdas. The first appends a log entry (timestamp, operation label with its
 * route, parameters) to the supplied builder. The second does the work for a session and fills the
 * typed Response, mostly by sending a request message to m_ServerImplementor and mapping a failed
 * reply to an auth failure for Unauthorized or to a failure carrying the reply's error text.
 * Several endpoints only forward to shared construct helpers with ConstructType.WorkFlow, and some
 * check AuthorizeOperation before contacting the server implementor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Activation;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;
using System.ServiceModel.Web;

namespace BelveNex.Communications.Server
{
    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        #region Public Methods

        #region Workflow Methods

        /// <summary>
        /// Lists the workflows that reference a given workflow, task, process or condition. It
        /// checks View permission on that construct, builds one DependentItem per matching workflow
        /// with its earliest recurring next run, then sorts and pages the items.
        /// </summary>
        public Response<List<DependentItem>> ListWorkflowsThatUseThisConstruct(ConstructType theType, string ConstructID
            , string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, string FolderID)
        {
            return BaseMethod<List<DependentItem>>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                // The switch only chooses the log label. Any other type writes no label line, but
                // its parameters are still logged below.
                switch (theType)
                {
                    case ConstructType.WorkFlow:
                        Entry.AppendLine("ListWorkflowsThatUseThisWorkflow (workflows/{WorkflowID}/list)");
                        break;
                    case ConstructType.Task:
                        Entry.AppendLine("ListWorkflowsThatUseThisTask (tasks/{TaskID}/workflows/list)");
                        break;
                    case ConstructType.Process:
                        Entry.AppendLine("ListWorkflowsThatUseThisProcess (processes/{ProcessID}/workflows/list)");
                        break;
                    case ConstructType.Condition:
                        Entry.AppendLine("ListWorkflowsThatUseThisCondition (conditions/{ConditionID}/workflows/list)");
                        break;
                    default:
                        break;
                }
                Entry.AppendFormat("\tID:             {0}\r\n", ConstructID);
                Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
                Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
                Entry.AppendFormat("\tFolderID:       {0}\r\n", FolderID);
                Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
                Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);
            },
            (theResponse, theSession) =>
            {
                // Defaults used when the caller leaves a parameter null, empty or whitespace. For
                // example, SortOrder "  " becomes "ASC", and a blank FolderID stays null.
                string sortFieldName = "Name";
                string sortOrder = "ASC";
                string folderID = null;

                // An exception in this block ends the call with a bad-parameters response, and no
                // permission check or lookup is made.
                try
                {
                    sortFieldName = string.IsNullOrWhiteSpace(SortFieldName) ? sortFieldName : SortFieldName;
                    sortOrder = string.IsNullOrWhiteSpace(SortOrder) ? sortOrder : SortOrder;
                    folderID = string.IsNullOrWhiteSpace(FolderID) ? folderID : FolderID;
                }
                catch(Exception)
                {
                    SetBadParametersResponse(theResponse);
                    return;
                }

                // Permission is checked once, for View on the looked-up construct by the session
                // user, not on each workflow that is returned.
                ValidateItemPermissionRequestMessage vipRequest = new ValidateItemPermissionRequestMessage();
                vipRequest.Operation = ItemPermissionType.View;
                vipRequest.ItemID = ConstructID;
                vipRequest.UserID = theSession.User.ID;

                ValidateItemPermissionResponseMessage vipResponse = null;

                vipResponse = m_ServerImplementor.ValidateItemPermissionRequest(vipRequest, theSession);

                // A failed check stops here, and Data and Paging stay unset.
                if (!vipResponse.ResponseResult)
                {
                    if (vipResponse.ResponseResultType == ResponseResultTypes.Unauthorized)
                    {
                        SetAuthFailureResponse(theResponse);
                    }
                    else
                    {
                        SetFailureResponse(theResponse, vipResponse.ResponseErrorText);
                    }
                }
                else
                {
                    List<Dictionary<string, AutomationConstruct>> result = null;
                    // Conditions are found through GetWhereTriggerIsUsed. Every other type,
                    // including ones the log switch does not name, goes through
                    // GetWhereConstructIsUsed.
                    if (theType == ConstructType.Condition)
                    {
                        result = m_ServerImplementor.GetWhereTriggerIsUsed(ConstructID);
                    }
                    else
                    {
                        result = m_ServerImplementor.GetWhereConstructIsUsed(ConstructID);
                    }

                    // The result is read by position: index 0 holds workflows, 1 processes, 2
                    // tasks and 3 conditions. At least four dictionaries must be present, or the
                    // indexer throws.
                    List<AutomationConstruct> workflows = result[0].Values.ToList();
                    List<AutomationConstruct> processes = result[1].Values.ToList();
                    List<AutomationConstruct> tasks = result[2].Values.ToList();
                    List<AutomationConstruct> conditions = result[3].Values.ToList();

                    // The folder filter runs before items are built, so sorting and paging see
                    // only workflows that pass it.
                    workflows = FilterByFolder(folderID, workflows);

                    List<DependentItem> dependentItems = new List<DependentItem>();
                    // The foreach casts each workflow entry to WorkFlowConstruct, so an entry of
                    // another type throws InvalidCastException.
                    foreach (WorkFlowConstruct workflow in workflows)
                    {
                        DependentItem item = new DependentItem();
                        item.ID = workflow.ID;
                        item.Name = workflow.Name;
                        item.Path = workflow.Path;
                        item.Start = workflow.StartedOn;
                        item.Enabled = workflow.Enabled;

                        // MaxValue marks that no recurring trigger has been seen yet for this
                        // workflow.
                        DateTime earliestNextRun = DateTime.MaxValue;
                        // Likewise, each trigger is cast to WorkFlowTriggerConstruct. Only
                        // Recurring triggers affect NextRun.
                        foreach (WorkFlowTriggerConstruct theTrigger in workflow.Triggers)
                        {
                            if (theTrigger.TriggerType == TriggerType.Recurring)
                            {
                                // The schedule is looked up in the condition dictionary (index 3)
                                // by the trigger's ConstructID. A key that is not there throws
                                // KeyNotFoundException, and an entry that is not a
                                // ScheduleTriggerConstruct throws InvalidCastException.
                                ScheduleTriggerConstruct scheduleTrigger = (ScheduleTriggerConstruct)result[3][theTrigger.ConstructID];
                                // NextLaunchDate is a string and must parse, or DateTime.Parse
                                // throws. A parsed MinValue is replaced by InfoManager's minimum
                                // date. Other values are converted to UTC, then normalized.
                                DateTime nextRun = DateTime.Parse(scheduleTrigger.NextLaunchDate);
                                if (nextRun == DateTime.MinValue)
                                    nextRun = InfoManager.GetMinDateTime();
                                else
                                    nextRun = nextRun.ToUniversalTime();

                                nextRun = InfoManager.NormalizeDateTimeToUTC(nextRun);

                                // Keeps the smallest time. For example, recurring triggers next
                                // due at 10:00 and 08:00 UTC give NextRun 08:00.
                                if (nextRun < earliestNextRun)
                                    earliestNextRun = nextRun;
                            }
                        }

                        // A workflow without recurring triggers gets the normalized minimum date
                        // rather than MaxValue.
                        if (earliestNextRun != DateTime.MaxValue)
                            item.NextRun = earliestNextRun;
                        else
                            item.NextRun = InfoManager.NormalizeDateTimeToUTC(InfoManager.GetMinDateTime());

                        dependentItems.Add(item);
                    }

                    // A sort failure, such as a field name Sort_List cannot use, ends the call
                    // with a bad-sort response and no data.
                    try
                    {
                        dependentItems = Sort_List<DependentItem>(sortOrder,
                            sortFieldName, dependentItems);
                    }
                    catch (Exception)
                    {
                        SetBadSortResponse(theResponse);
                        return;
                    }

                    // Paging runs after sorting, so each page is a slice of the sorted list.
                    // Page_List also reports the Paging block returned to the caller.
                    Paging thePaging;
                    dependentItems = Page_List<DependentItem>(PageStartIndex,
                        PageSize, dependentItems, out thePaging);

                    theResponse.Data = dependentItems;
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                }
            });
        }

        /// <summary>
        /// Returns only IDs, using the shared construct helper with the workflow type.
        /// </summary>
        public Response<List<string>> GetListOfIDsOfAllWorkflows(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetListOfIDsOfAllConstructs(ConstructType.WorkFlow, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }

        /// <summary>
        /// Logs through LogListCall and fills the response through GetList with the workflow type,
        /// so filtering, sorting and paging follow that shared code.
        /// </summary>
        public Response<List<WorkFlowConstructEx>> GetListOfAllWorkflows(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<WorkFlowConstructEx>>((Entry) => LogListCall(Entry, "GetListOfAllWorkflows (/workflows/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.WorkFlow, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }


        /// <summary>
        /// Create and update pass the construct object without a ConstructType, while get, delete,
        /// enable and disable pass ConstructType.WorkFlow with the ID.
        /// </summary>
        public Response<object> CreateWorkflow(WorkFlowConstruct newWorkflow)
        {
            return CreateConstruct(newWorkflow);
        }

        public Response<WorkFlowConstruct> GetWorkflowByID(string ID)
        {
            return GetConstructByID<WorkFlowConstruct>(ConstructType.WorkFlow, ID);
        }

        public Response<object> UpdateWorkflow(string ID, WorkFlowConstruct theWorkflow)
        {
            return UpdateConstruct(ID, theWorkflow);
        }

        public Response<object> DeleteWorkflow(string ID)
        {
            return DeleteConstruct(ConstructType.WorkFlow, ID);
        }

        public Response<object> EnableWorkflow(string ID)
        {
            return EnableConstruct(ConstructType.WorkFlow, ID);
        }

        public Response<object> DisableWorkflow(string ID)
        {
            return DisableConstruct(ConstructType.WorkFlow, ID);
        }

        #region Permissions

        /// <summary>
        /// The permission endpoints forward to the generic permission helpers, scoped by
        /// ConstructType.WorkFlow and the workflow ID.
        /// </summary>
        public Response<List<ItemPermissionsConstruct>> GetListOfAllWorkflowPermissions(string WorkflowID)
        {
            return GetListOfAllConstructPermissions(ConstructType.WorkFlow, WorkflowID);
        }

        public Response<List<string>> GetListOfIDsOfAllWorkflowPermissions(string WorkflowID)
        {
            return GetListOfIDsOfAllConstructPermissions(ConstructType.WorkFlow, WorkflowID);
        }

        public Response<object> CreateWorkflowPermission(string WorkflowID, ItemPermissionsConstruct newPermission)
        {
            return CreateConstructPermission(ConstructType.WorkFlow, WorkflowID, newPermission);
        }

        public Response<ItemPermissionsConstruct> GetWorkflowPermissionByID(string WorkflowID, string PermissionID)
        {
            return GetConstructPermissionByID(ConstructType.WorkFlow, WorkflowID, PermissionID);
        }

        public Response<object> UpdateWorkflowPermission(string WorkflowID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdateConstructPermission(ConstructType.WorkFlow, WorkflowID, PermissionID, thePermission);
        }

        public Response<object> DeleteWorkflowPermission(string WorkflowID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.WorkFlow, WorkflowID, PermissionID);
        }
        #endregion

        #region Audit Events

        /// <summary>
        /// The audit event endpoints forward to the generic construct helpers with the workflow
        /// type.
        /// </summary>
        public Response<List<string>> GetListOfIDsOfAllWorkflowAuditEvents(string WorkflowID)
        {
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.WorkFlow, WorkflowID);
        }

        public Response<GeneralEventConstruct> GetWorkflowAuditEventByID(string WorkflowID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.WorkFlow, WorkflowID, AuditEventID);
        }
        #endregion

        #region Execution Events

        /// <summary>
        /// The execution event endpoints forward the same way, and return IDs or a single event.
        /// </summary>
        public Response<List<string>> GetListOfIDsOfAllWorkflowExecutionEvents(string WorkflowID)
        {
            return GetListOfIDsOfAllConstructExecutionEvents(ConstructType.WorkFlow, WorkflowID);
        }

        public Response<ExecutionEventConstruct> GetWorkflowExecutionEventByID(string WorkflowID, string ExecutionEventID)
        {
            return GetConstructExecutionEventByID(ConstructType.WorkFlow, WorkflowID, ExecutionEventID);
        }
        #endregion

        /// <summary>
        /// Reads a workflow's properties after a View check by AuthorizeOperation. A denied user
        /// gets the unauthorized response, and no request is sent.
        /// </summary>
        public Response<WorkflowPropertiesConstruct> GetWorkflowProperties(string WorkflowID)
        {
            return BaseMethod<WorkflowPropertiesConstruct>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("GetWorkflowProperties (workflows/{WorkflowID}/properties/get)");
                Entry.AppendLine(string.Format("\tWorkflowID: {0}", WorkflowID));
            },
            (theResponse, theSession) =>
            {
                if (!this.AuthorizeOperation(theSession.User.ID, WorkflowID, ConstructType.WorkFlow, null, ItemPermissionType.View))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                }
                else
                {
                    // Reading and updating share this message type. Action Get selects a read, and
                    // no properties are attached.
                    ModifyWorkflowPropertiesRequestMessage req = new ModifyWorkflowPropertiesRequestMessage();

                    req.Action = ActionType.Get;
                    req.WorkflowID = WorkflowID;

                    ModifyWorkflowPropertiesResponseMessage resp = null;

                    resp = m_ServerImplementor.ModifyWorkflowPropertiesRequest(req, theSession);

                    if (!resp.ResponseResult)
                    {
                        if (resp.ResponseResultType == ResponseResultTypes.Unauthorized)
                        {
                            SetAuthFailureResponse(theResponse);
                        }
                        else
                        {
                            SetFailureResponse(theResponse, resp.ResponseErrorText);
                        }
                    }
                    else
                    {
                        // Data is set only on success. On failure only the error result is set.
                        theResponse.Data = resp.WorkflowProperties;
                        theResponse.Result = SUCCESS;
                    }
                }
            });
        }

        /// <summary>
        /// Sends the new properties with Action Update. No AuthorizeOperation call is made here, so
        /// an auth failure comes only from an Unauthorized reply.
        /// </summary>
        public Response<object> UpdateWorkflowProperties(string WorkflowID, WorkflowPropertiesConstruct theWorkflowProperties)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("UpdateWorkflowProperties (workflows/{WorkflowID}/properties/update)");
                Entry.AppendLine(string.Format("\tWorkflowID: {0}", WorkflowID));
            },
            (theResponse, theSession) =>
            {
                ModifyWorkflowPropertiesRequestMessage req = new ModifyWorkflowPropertiesRequestMessage();

                req.Action = ActionType.Update;
                req.WorkflowID = WorkflowID;
                req.WorkflowProperties = theWorkflowProperties;

                ModifyWorkflowPropertiesResponseMessage resp = null;

                resp = m_ServerImplementor.ModifyWorkflowPropertiesRequest(req, theSession);

                if (!resp.ResponseResult)
                {
                    if (resp.ResponseResultType == ResponseResultTypes.Unauthorized)
                    {
                        SetAuthFailureResponse(theResponse);
                    }
                    else
                    {
                        SetFailureResponse(theResponse, resp.ResponseErrorText);
                    }
                }
                else
                    theResponse.Result = SUCCESS;
            });
        }

        /// <summary>
        /// Collects the distinct instance IDs found in the workflow's executed-construct events,
        /// keeping first-seen order. Events for instances A, A and B give [A, B].
        /// </summary>
        public Response<List<string>> GetListOfIDsOfAllWorkflowInstances(string WorkflowID)
        {
            return BaseMethod<List<string>>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("GetListOfIDsOfAllWorkflowInstances (workflows/{WorkflowID}/instances/index)");
                Entry.AppendLine(string.Format("\tID: {0}", WorkflowID));
            },
            (theResponse, theSession) =>
            {
                List<string> instanceIDs = new List<string>();

                GetExecutedConstructsEventsRequestMessage req = new GetExecutedConstructsEventsRequestMessage();

                // The workflow ID has its single quotes escaped before it is placed inside the
                // quoted literal of the where clause.
                req.WhereClause = string.Format("ConstructID = '{0}'", EscapeChar.EscapeSingleQuotes(WorkflowID));
                req.MinimumIndex = 0;
                // Only one page from index 0 is requested, so at most DEFAULT_MAX_QUERYLIMIT
                // events are scanned.
                req.PageSize = DEFAULT_MAX_QUERYLIMIT;

                GetExecutedConstructsEventsResponseMessage resp = null;

                resp = m_ServerImplementor.GetExecutedConstructsEventsRequest(req, theSession);

                if (!resp.ResponseResult)
                {
                    if (resp.ResponseResultType == ResponseResultTypes.Unauthorized)
                    {
                        SetAuthFailureResponse(theResponse);
                    }
                    else
                    {
                        SetFailureResponse(theResponse, resp.ResponseErrorText);
                    }
                }
                else
                {
                    // List.Contains is a linear scan, so removing duplicates costs time
                    // proportional to the square of the event count.
                    foreach (ExecutionEventConstruct ev in resp.ExecutionEvents)
                    {
                        if (!instanceIDs.Contains(ev.InstanceID))
                            instanceIDs.Add(ev.InstanceID);
                    }

                    theResponse.Data = instanceIDs;
                    theResponse.Result = SUCCESS;
                }
            });
        }

        /// <summary>
        /// Lists IDs of instances of this workflow that are in a running-type state, after a View
        /// check by AuthorizeOperation.
        /// </summary>
        public Response<List<string>> GetListOfIDsOfAllWorkflowRunningInstances(string WorkflowID)
        {
            return BaseMethod<List<string>>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("GetListOfIDsOfAllWorkflowRunningInstances (workflows/{WorkflowID}/running_instances/index)");
                Entry.AppendLine(string.Format("\tID: {0}", WorkflowID));
            },
            (theResponse, theSession) =>
            {
                //RunningStates
                //Initializing = 8,
                //Running = 9,
                //Paused = 10,
                //UserPrompt = 11,
                //WaitingsForTrigger = 12,
                //DeviceWaitingsForIdle = 13,
                if (!this.AuthorizeOperation(theSession.User.ID, WorkflowID, ConstructType.WorkFlow, null, ItemPermissionType.View))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                // Only instances in a window from 31 days before to 1 day after the current UTC
                // time are fetched, so older running instances are not returned. A null filter is
                // passed with the window.
                DateTime MinValue = DateTime.UtcNow.AddDays(-31);
                DateTime MaxValue = DateTime.UtcNow.AddDays(1);
                string filter = null;
                List<string> instanceIDs = new List<string>();

                List<InstanceConstruct> instances = m_ServerImplementor.GetInstances(filter, MinValue, MaxValue);

                foreach (InstanceConstruct ic in instances)
                {
                    // An instance is kept only if its status is one of the six listed, its
                    // ConstructID equals the workflow ID by ordinal string comparison, and its ID
                    // is not already in the list.
                    if (
                        ic.Status == (int)Status.Running
                        || ic.Status == (int)Status.Initializing
                        || ic.Status == (int)Status.Paused
                        || ic.Status == (int)Status.UserPrompt
                        || ic.Status == (int)Status.WaitingsForTrigger
                        || ic.Status == (int)Status.DeviceWaitingsForIdle
                       )
                        if (ic.ConstructID.Equals(WorkflowID))
                            if (!instanceIDs.Contains(ic.InstanceID))
                            {
                                instanceIDs.Add(ic.InstanceID);
                            }
                }

                // An empty list still counts as SUCCESS when no instance matches.
                theResponse.Data = instanceIDs;
                theResponse.Result = SUCCESS;
            });
        }

        /// <summary>
        /// Starts a workflow. The optional Variables text is turned into request variables by
        /// ExtractVariables, and the first returned instance ID is sent back.
        /// </summary>
        public Response<string> RunWorkflow(string ID, string Variables = null)
        {
            return BaseMethod<string>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("RunWorkflow (workflows/{WorkflowID}/run)");
                Entry.AppendLine(string.Format("\tID: {0}", ID));
                Entry.AppendLine(string.Format("\tVariables: {0}", Variables));
                Entry.AppendLine(string.Format("\tVariables: {0}", Variables));
            },
            (theResponse, theSession) =>
            {
                string data = String.Empty;

                RunWorkflowRequestMessage req = new RunWorkflowRequestMessage();
                req.WorkFlowID = ID;

                try
                {
                    // Any exception while extracting the variables ends the call with a
                    // bad-parameters response before the run request is made.
                    req.Variables = ExtractVariables(Variables);
                }
                catch (Exception)
                {
                    SetBadParametersResponse(theResponse);
                    return;
                }

                RunWorkflowResponseMessage resp = null;

                resp = m_ServerImplementor.RunWorkflowRequest(req, theSession);

                if (!resp.ResponseResult)
                {
                    if (resp.ResponseResultType == ResponseResultTypes.Unauthorized)
                    {
                        SetAuthFailureResponse(theResponse);
                    }
                    else
                    {
                        SetFailureResponse(theResponse, resp.ResponseErrorText);
                    }
                }
                else
                {
                    // With no instance IDs the data stays an empty string. With several, only the
                    // first is returned.
                    if (resp.InstanceIDs != null && resp.InstanceIDs.Count > 0)
                    {
                        data = resp.InstanceIDs[0];
                    }

                    theResponse.Data = data;
                    theResponse.Result = SUCCESS;
                }
            });
        }

        /// <summary>
        /// Stopping requires RunAndPause permission on the workflow. The workflow ID is used for
        /// that check and the log, while the request carries only the instance ID.
        /// </summary>
        public Response<object> StopWorkflowInstance(string WorkflowID, string InstanceID)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("StopWorkflowInstance (workflows/{WorkflowID}/running_instances/{InstanceID}/stop)");
                Entry.AppendLine(string.Format("\tWorkflowID: {0}", WorkflowID));
                Entry.AppendLine(string.Format("\tInstanceID: {0}", InstanceID));
            },
            (theResponse, theSession) =>
            {
                if (!this.AuthorizeOperation(theSession.User.ID, WorkflowID, ConstructType.WorkFlow, null, ItemPermissionType.RunAndPause))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                }
                else
                {
                    StopWorkflowsRequestMessage req = new StopWorkflowsRequestMessage();
                    // The stop request takes a list, and this endpoint adds one instance to it.
                    req.WorkflowInstanceIDs.Add(InstanceID);

                    StopWorkflowsResponseMessage resp = null;

                    resp = m_ServerImplementor.StopWorkflowsRequest(req, theSession);

                    if (!resp.ResponseResult)
                    {
                        if (resp.ResponseResultType == ResponseResultTypes.Unauthorized)
                        {
                            SetAuthFailureResponse(theResponse);
                        }
                        else
                        {
                            SetFailureResponse(theResponse, resp.ResponseErrorText);
                        }
                    }
                    else
                        theResponse.Result = SUCCESS;
                }
            });
        }

        /// <summary>
        /// Pauses one instance by its InstanceID alone. WorkflowID is only logged, and no
        /// AuthorizeOperation call is made, so an auth failure comes only from an Unauthorized
        /// reply.
        /// </summary>
        public Response<object> PauseWorkflowInstance(string WorkflowID, string InstanceID)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("PauseWorkflowInstance (workflows/{WorkflowID}/running_instances/{InstanceID}/pause)");
                Entry.AppendLine(string.Format("\tWorkflowID: {0}", WorkflowID));
                Entry.AppendLine(string.Format("\tInstanceID: {0}", InstanceID));
            },
            (theResponse, theSession) =>
            {
                PauseWorkflowRequestMessage req = new PauseWorkflowRequestMessage();

                req.InstanceID = InstanceID;

                PauseWorkflowResponseMessage resp = null;

                resp = m_ServerImplementor.PauseWorkflowRequest(req, theSession);

                if (!resp.ResponseResult)
                {
                    if (resp.ResponseResultType == ResponseResultTypes.Unauthorized)
                    {
                        SetAuthFailureResponse(theResponse);
                    }
                    else
                    {
                        SetFailureResponse(theResponse, resp.ResponseErrorText);
                    }
                }
                else
                    theResponse.Result = SUCCESS;
            });
        }

        /// <summary>
        /// Resumes a paused instance in the same way as pause. Only InstanceID goes into the
        /// request, and WorkflowID appears only in the log.
        /// </summary>
        public Response<object> ResumeWorkflowInstance(string WorkflowID, string InstanceID)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("ResumeWorkflowInstance (workflows/{WorkflowID}/running_instances/{InstanceID}/resume)");
                Entry.AppendLine(string.Format("\tWorkflowID: {0}", WorkflowID));
                Entry.AppendLine(string.Format("\tInstanceID: {0}", InstanceID));
            },
            (theResponse, theSession) =>
            {
                ResumeWorkflowRequestMessage req = new ResumeWorkflowRequestMessage();

                req.InstanceID = InstanceID;

                ResumeWorkflowResponseMessage resp = null;

                resp = m_ServerImplementor.ResumeWorkflowRequest(req, theSession);

                if (!resp.ResponseResult)
                {
                    if (resp.ResponseResultType == ResponseResultTypes.Unauthorized)
                    {
                        SetAuthFailureResponse(theResponse);
                    }
                    else
                    {
                        SetFailureResponse(theResponse, resp.ResponseErrorText);
                    }
                }
                else
                    theResponse.Result = SUCCESS;
            });
        }

        /// <summary>
        /// Resuming after failure needs ResumeFromFailure permission, and the request names the
        /// workflow rather than an instance.
        /// </summary>
        public Response<object> ResumeWorkflowFromFailure(string WorkflowID)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("ResumeWorkflowFromFailure (workflows/{WorkflowID}/resume)");
                Entry.AppendLine(string.Format("\tWorkflowID: {0}", WorkflowID));
            },
            (theResponse, theSession) =>
            {
                if (!this.AuthorizeOperation(theSession.User.ID, WorkflowID, ConstructType.WorkFlow, null, ItemPermissionType.ResumeFromFailure))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                }
                else
                {
                    ResumeFailedWorkflowRequestMessage rfwReq = new ResumeFailedWorkflowRequestMessage();
                    rfwReq.WorkflowID = WorkflowID;

                    ResumeFailedWorkflowResponseMessage rfwResp = null;

                    rfwResp = m_ServerImplementor.ResumeFailedWorkflowRequest(rfwReq, theSession);

                    if (!rfwResp.ResponseResult)
                    {
                        if (rfwResp.ResponseResultType == ResponseResultTypes.Unauthorized)
                        {
                            SetAuthFailureResponse(theResponse);
                        }
                        else
                        {
                            SetFailureResponse(theResponse, rfwResp.ResponseErrorText);
                        }
                    }
                    else
                        theResponse.Result = SUCCESS;
                }
            });
        }

        /// <summary>
        /// Forwards to ListWorkflowsThatUseThisConstruct with the workflow type, so a workflow ID
        /// is checked, looked up and listed as in that method.
        /// </summary>
        public Response<List<DependentItem>> ListWorkflowsThatUseThisWorkFlow(string WorkflowID, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, string FolderID)
        {
            return ListWorkflowsThatUseThisConstruct(ConstructType.WorkFlow, WorkflowID, SortFieldName, SortOrder, PageStartIndex, PageSize, FolderID);
        }

        #endregion
        #endregion
    }
}
