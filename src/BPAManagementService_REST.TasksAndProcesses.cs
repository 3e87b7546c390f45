/*
 * Serves the task and process routes of the REST management service, mostly by forwarding each
 * call to a generic construct helper with ConstructType.Task or ConstructType.Process.
 * Hand-written operations go through BaseMethod with two lambdas. The first writes a log entry
 * into a StringBuilder. The second receives the response and the session, checks item permission
 * where the operation does so, builds a request message, calls m_ServerImplementor and fills the
 * response. Every server reply is handled the same way: a false ResponseResult goes to
 * SetServerFailureResponse, and anything else sets SUCCESS and, where there is one, the data. The
 * list helpers near the top return false or null once they have set a failure response, so callers
 * must stop at that point.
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
    /// The task and process operations of IBPAManagementService_REST, with the list helpers that
    /// all families share and the instance helpers of tasks and processes. Most are one call to
    /// the generic helpers; the rest follow their nearest sibling.
    /// </summary>
    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        #region BPAManagementServer_REST methods

        #region List Helper Methods

        /// <summary>
        /// Writes the log entry of a list operation: the route line, then the query values as
        /// given.
        /// </summary>
        private void LogListCall(StringBuilder Entry, string Operation, string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // The leading empty line keeps consecutive entries apart in the log. The timestamp is
            // local time from DateTime.Now, while ParseRange below works in UTC.
            Entry.AppendLine();
            Entry.AppendFormat("{0}\r\n", DateTime.Now);
            Entry.AppendLine(Operation);
            // Each value is written as the caller sent it; String.Format renders a null argument
            // as an empty string, so a missing FilterSets shows as a blank field rather than
            // failing.
            Entry.AppendFormat("\tFilterSets:     {0}\r\n", FilterSets);
            Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
            Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
            Entry.AppendFormat("\tFolderID:       {0}\r\n", FolderID);
            Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
            Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);
        }

        /// <summary>
        /// Reads range_start and range_end as the instance lists do: blank values give the last 24
        /// hours in UTC, and a malformed value fails the request with a message that names the
        /// parameter. Returns false when the response has been set.
        /// </summary>
        private bool ParseRange<T>(Response<T> theResponse, string RangeStart, string RangeEnd, out DateTime dtRangeStart, out DateTime dtRangeEnd)
        {
            // One clock reading, so the default range is exactly 24 hours.
            dtRangeEnd = DateTime.UtcNow;
            dtRangeStart = dtRangeEnd.AddDays(-1);
            // The out parameters already hold the default range, so a failed parse returns with
            // them set. The temporaries keep each parsed value until both strings have been read.
            DateTime tempRangeStart;
            DateTime tempRangeEnd;
            try
            {
                // The string is parsed even when it is blank. Whatever comes back for a blank
                // value is thrown away at the assignment below, but an exception from the parse
                // still fails the request.
                tempRangeStart = ParseDateTimeAsString(RangeStart);
            }
            catch (Exception)
            {
                // Any exception from the parser is reported the same way, as a bad 'range_start';
                // the exception itself is not kept.
                theResponse.Result = FAILURE;
                theResponse.Info = "Invalid format of parameter 'range_start'";
                return false;
            }
            try
            {
                // Reached only when range_start parsed, so at most one parameter is ever named in
                // the failure message.
                tempRangeEnd = ParseDateTimeAsString(RangeEnd);
            }
            catch (Exception)
            {
                theResponse.Result = FAILURE;
                theResponse.Info = "Invalid format of parameter 'range_end'";
                return false;
            }
            // Each bound is replaced on its own. For example, with RangeStart blank and RangeEnd
            // given, the end is the parsed value but the start stays 24 hours before the current
            // clock reading, not 24 hours before the given end.
            dtRangeStart = String.IsNullOrWhiteSpace(RangeStart) ? dtRangeStart : tempRangeStart;
            dtRangeEnd = String.IsNullOrWhiteSpace(RangeEnd) ? dtRangeEnd : tempRangeEnd;
            return true;
        }

        /// <summary>
        /// Applies FilterSets (when given), then the sort, then the page, setting the bad filter or
        /// bad sort response on failure. Returns null when the response has been set.
        /// </summary>
        private List<T> FilterSortPage<T, R>(Response<R> theResponse, List<T> theList, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, out Paging thePaging)
        {
            // Assigned first because an out parameter must be set on every return path; callers
            // get null paging whenever the method returns null.
            thePaging = null;
            if (!String.IsNullOrWhiteSpace(FilterSets))
            {
                try
                {
                    // Filter_List_All takes a list of object, so the items go through object and
                    // back. A result item that is not a T throws InvalidCastException inside this
                    // try and is reported as a bad filter.
                    theList = Filter_List_All(FilterSets, theList.Cast<object>().ToList()).Cast<T>().ToList();
                }
                catch (Exception)
                {
                    SetBadFilterResponse(theResponse);
                    return null;
                }
            }
            try
            {
                // The sort runs even when SortFieldName is blank; what a blank field or order does
                // is left to Sort_List. Any exception is turned into the bad sort response.
                theList = Sort_List<T>(SortOrder, SortFieldName, theList);
            }
            catch (Exception)
            {
                SetBadSortResponse(theResponse);
                return null;
            }
            // Paging comes last so the page is cut from the already filtered and sorted list;
            // Page_List also fills thePaging, and its exceptions are not caught here.
            return Page_List<T>(PageStartIndex, PageSize, theList, out thePaging);
        }

        /// <summary>
        /// Answers false, after setting the unauthorized response, when the caller lacks the system
        /// permission, checked the way the server metrics operations check it.
        /// </summary>
        private bool ValidateSystemPermission<T>(Response<T> theResponse, BPAManagementServerSession theSession, SystemPermissionType thePermission)
        {
            // The permission is checked for the session's own user, so the caller cannot ask on
            // behalf of another user ID.
            ValidateSystemPermissionRequestMessage msg = new ValidateSystemPermissionRequestMessage();
            msg.Operation = thePermission;
            msg.UserID = theSession.User.ID;
            ValidateSystemPermissionResponseMessage sys_perm = null;
            sys_perm = m_ServerImplementor.ValidateSystemPermissionRequest(msg, theSession);
            // Only Result is read; any other detail in the reply is ignored, and every refusal
            // becomes the same unauthorized response.
            if (sys_perm.Result == false)
            {
                this.SetUserUnAuthorizedReponse(theResponse);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the response for a failed server reply, as the workflow operations do.
        /// </summary>
        private void SetServerFailureResponse<T>(Response<T> theResponse, ResponseMessageBase theResult)
        {
            // A server refusal on authorization grounds gets the auth-failure response and drops
            // the server's error text. Every other failure passes ResponseErrorText through to the
            // caller.
            if (theResult.ResponseResultType == ResponseResultTypes.Unauthorized)
                SetAuthFailureResponse(theResponse);
            else
                SetFailureResponse(theResponse, theResult.ResponseErrorText);
        }

        #endregion

        #region Task Logic

        #region Tasks.  Returns all task IDs.

        ///GetListOfIDsOfAllTasks
        public Response<List<string>> GetListOfIDsOfAllTasks(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // Task IDs share the generic construct list; the ConstructType argument is the only
            // thing that makes this route differ from the process one.
            return GetListOfIDsOfAllConstructs(ConstructType.Task, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllTasks

        #endregion

        #region Tasks.  Returns all task summaries.

        ///GetListOfAllTasks
        public Response<List<TaskConstructEx>> GetListOfAllTasks(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // The first lambda only writes the log entry through LogListCall; the second hands the
            // whole query to GetList, which fills theResponse for tasks.
            return BaseMethod<List<TaskConstructEx>>((Entry) => LogListCall(Entry, "GetListOfAllTasks (/tasks/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Task, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllTasks

        #endregion

        #region Tasks.  Creates, returns, updates, deletes, enables and disables a Task.

        ///CreateTask
        public Response<object> CreateTask(TaskConstruct newTask)
        {
            // No ConstructType is passed; CreateConstruct receives the TaskConstruct itself.
            return CreateConstruct(newTask);
        }	// CreateTask

        ///GetTaskByID
        public Response<TaskConstruct> GetTaskByID(string TaskID)
        {
            return GetConstructByID<TaskConstruct>(ConstructType.Task, TaskID);
        }	// GetTaskByID

        ///UpdateTask
        public Response<object> UpdateTask(string TaskID, TaskConstruct theTask)
        {
            // The route ID and the body are passed separately to UpdateConstruct.
            return UpdateConstruct(TaskID, theTask);
        }	// UpdateTask

        ///DeleteTask
        public Response<object> DeleteTask(string TaskID)
        {
            // Delete, enable and disable take only the type and ID; no body is involved.
            return DeleteConstruct(ConstructType.Task, TaskID);
        }	// DeleteTask

        ///EnableTask
        public Response<object> EnableTask(string TaskID)
        {
            return EnableConstruct(ConstructType.Task, TaskID);
        }	// EnableTask

        ///DisableTask
        public Response<object> DisableTask(string TaskID)
        {
            return DisableConstruct(ConstructType.Task, TaskID);
        }	// DisableTask

        #endregion

        #region Tasks.  Runs a Task.

        ///RunTask
        public Response<List<string>> RunTask(string TaskID, string AgentID, string AgentGroupID, string Variables = null)
        {
            // The log lambda and the work lambda both capture the method's parameters, so the log
            // shows the raw values before they are normalized below.
            return BaseMethod<List<string>>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                // AppendLine does no formatting, so {TaskID} is written literally as a route
                // template. Changing these lines to AppendFormat would make the braces a format
                // error.
                Entry.AppendLine("RunTask (tasks/{TaskID}/run)");
                Entry.AppendLine(string.Format("\tID: {0}", TaskID));
                Entry.AppendLine(string.Format("\tAgentID: {0}", AgentID));
                Entry.AppendLine(string.Format("\tAgentGroupID: {0}", AgentGroupID));
                Entry.AppendLine(string.Format("\tVariables: {0}", Variables));
            },
            (theResponse, theSession) =>
            {
                // One call runs exactly one task, even though the message accepts a list of task
                // IDs.
                RunTasksRequestMessage req = new RunTasksRequestMessage();
                req.TaskIDs = new List<string>();
                req.TaskIDs.Add(TaskID);
                // The agent wins when both are given, so the group is passed only without one.
                req.AgentID = string.IsNullOrWhiteSpace(AgentID) ? null : AgentID;
                // For example, AgentID " " and AgentGroupID "g1" give AgentID null and group "g1".
                // AgentID "a1" with group "g1" gives agent "a1" and group null. Both blank sends
                // both as null.
                req.AgentGroupID = (req.AgentID != null || string.IsNullOrWhiteSpace(AgentGroupID)) ? null : AgentGroupID;

                try
                {
                    // Variables is optional; when ExtractVariables throws, the bad parameters
                    // response is set and the task is not run.
                    req.Variables = ExtractVariables(Variables);
                }
                catch (Exception)
                {
                    SetBadParametersResponse(theResponse);
                    return;
                }

                RunTasksResponseMessage resp = null;

                resp = m_ServerImplementor.RunTasksRequest(req, theSession);

                // RunTasksResponseMessage is read through ResponseResult, so a false here covers
                // both refusals and execution errors, and the helper tells them apart.
                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
                    // A null InstanceIDs becomes an empty list, so a successful run never returns
                    // null data.
                    theResponse.Data = resp.InstanceIDs ?? new List<string>();
                    theResponse.Result = SUCCESS;
                }
            });
        }	// RunTask

        #endregion

        #region Tasks.  Returns and updates the Task Properties.

        ///GetTaskProperties
        public Response<TaskPropertiesConstruct> GetTaskProperties(string TaskID)
        {
            return BaseMethod<TaskPropertiesConstruct>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("GetTaskProperties (tasks/{TaskID}/properties/get)");
                Entry.AppendLine(string.Format("\tTaskID: {0}", TaskID));
            },
            (theResponse, theSession) =>
            {
                // Reading properties needs View permission on this task for the session user;
                // without it no request is built.
                if (!this.AuthorizeOperation(theSession.User.ID, TaskID, ConstructType.Task, null, ItemPermissionType.View))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                ModifyTaskPropertiesRequestMessage req = new ModifyTaskPropertiesRequestMessage();
                // The same ModifyTaskProperties message serves both reading and writing; Action
                // selects which, here Get with no properties attached.
                req.Action = ActionType.Get;
                req.TaskID = TaskID;

                ModifyTaskPropertiesResponseMessage resp = null;

                resp = m_ServerImplementor.ModifyTaskPropertiesRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
                    // Data is set only on success, so a failed call carries no properties.
                    theResponse.Data = resp.TaskProperties;
                    theResponse.Result = SUCCESS;
                }
            });
        }	// GetTaskProperties

        ///UpdateTaskProperties
        public Response<object> UpdateTaskProperties(string TaskID, TaskPropertiesConstruct theTaskProperties)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("UpdateTaskProperties (tasks/{TaskID}/properties/update)");
                Entry.AppendLine(string.Format("\tTaskID: {0}", TaskID));
            },
            (theResponse, theSession) =>
            {
                // Action Update with the body attached. On success nothing is returned but
                // SUCCESS.
                ModifyTaskPropertiesRequestMessage req = new ModifyTaskPropertiesRequestMessage();
                req.Action = ActionType.Update;
                req.TaskID = TaskID;
                req.TaskProperties = theTaskProperties;

                ModifyTaskPropertiesResponseMessage resp = null;

                resp = m_ServerImplementor.ModifyTaskPropertiesRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                    theResponse.Result = SUCCESS;
            });
        }	// UpdateTaskProperties

        #endregion

        #region Tasks.  Task permissions.

        ///GetListOfIDsOfAllTaskPermissions
        public Response<List<string>> GetListOfIDsOfAllTaskPermissions(string TaskID)
        {
            // These five permission routes only supply ConstructType.Task; the process versions
            // further down are the same apart from the type.
            return GetListOfIDsOfAllConstructPermissions(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskPermissions

        ///CreateTaskPermission
        public Response<object> CreateTaskPermission(string TaskID, ItemPermissionsConstruct newPermission)
        {
            return CreateConstructPermission(ConstructType.Task, TaskID, newPermission);
        }	// CreateTaskPermission

        ///GetTaskPermissionByID
        public Response<ItemPermissionsConstruct> GetTaskPermissionByID(string TaskID, string PermissionID)
        {
            return GetConstructPermissionByID(ConstructType.Task, TaskID, PermissionID);
        }	// GetTaskPermissionByID

        ///UpdateTaskPermission
        public Response<object> UpdateTaskPermission(string TaskID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdateConstructPermission(ConstructType.Task, TaskID, PermissionID, thePermission);
        }	// UpdateTaskPermission

        ///DeleteTaskPermission
        public Response<object> DeleteTaskPermission(string TaskID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.Task, TaskID, PermissionID);
        }	// DeleteTaskPermission

        #endregion

        #region Tasks.  Task audit and execution events.

        ///GetListOfIDsOfAllTaskAuditEvents
        public Response<List<string>> GetListOfIDsOfAllTaskAuditEvents(string TaskID)
        {
            // Audit and execution events come from the shared construct helpers, keyed by type and
            // task ID.
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskAuditEvents

        ///GetTaskAuditEventByID
        public Response<GeneralEventConstruct> GetTaskAuditEventByID(string TaskID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.Task, TaskID, AuditEventID);
        }	// GetTaskAuditEventByID

        ///GetListOfIDsOfAllTaskExecutionEvents
        public Response<List<string>> GetListOfIDsOfAllTaskExecutionEvents(string TaskID)
        {
            return GetListOfIDsOfAllConstructExecutionEvents(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskExecutionEvents

        ///GetTaskExecutionEventByID
        public Response<ExecutionEventConstruct> GetTaskExecutionEventByID(string TaskID, string ExecutionEventID)
        {
            return GetConstructExecutionEventByID(ConstructType.Task, TaskID, ExecutionEventID);
        }	// GetTaskExecutionEventByID

        #endregion

        #region Tasks.  Task instances and running instances.

        ///GetListOfIDsOfAllTaskInstances
        public Response<List<string>> GetListOfIDsOfAllTaskInstances(string TaskID)
        {
            // Instance IDs are built from execution events by the helper at the end of this class.
            return GetListOfIDsOfAllConstructInstances(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskInstances

        ///GetListOfIDsOfAllTaskRunningInstances
        public Response<List<string>> GetListOfIDsOfAllTaskRunningInstances(string TaskID)
        {
            // Running instances are worked out from the instance list over a fixed date window by
            // the helper at the end of this class.
            return GetListOfIDsOfAllConstructRunningInstances(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskRunningInstances

        ///StopTaskInstance
        public Response<object> StopTaskInstance(string TaskID, string InstanceID)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("StopTaskInstance (tasks/{TaskID}/running_instances/{InstanceID}/stop)");
                Entry.AppendLine(string.Format("\tTaskID: {0}", TaskID));
                Entry.AppendLine(string.Format("\tInstanceID: {0}", InstanceID));
            },
            (theResponse, theSession) =>
            {
                // Stopping needs RunAndPause permission on the task, checked before the request is
                // built.
                if (!this.AuthorizeOperation(theSession.User.ID, TaskID, ConstructType.Task, null, ItemPermissionType.RunAndPause))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                // The stop request carries only the instance ID; TaskID is used for the permission
                // check and the log.
                StopWorkflowItemsRequestMessage req = new StopWorkflowItemsRequestMessage();
                req.InstanceIDs = new List<string>();
                req.InstanceIDs.Add(InstanceID);

                StopWorkflowItemsResponseMessage resp = null;

                // The workflow stop message is reused for task instances, with the single instance
                // ID as its list.
                resp = m_ServerImplementor.StopWorkflowItemsRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                    theResponse.Result = SUCCESS;
            });
        }	// StopTaskInstance

        ///PauseTaskInstance
        public Response<object> PauseTaskInstance(string TaskID, string InstanceID)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("PauseTaskInstance (tasks/{TaskID}/running_instances/{InstanceID}/pause)");
                Entry.AppendLine(string.Format("\tTaskID: {0}", TaskID));
                Entry.AppendLine(string.Format("\tInstanceID: {0}", InstanceID));
            },
            (theResponse, theSession) =>
            {
                // The pause request holds just this one instance ID; TaskID appears only in the
                // log entry.
                PauseWorkflowItemsRequestMessage req = new PauseWorkflowItemsRequestMessage();
                req.InstanceIDs = new List<string>();
                req.InstanceIDs.Add(InstanceID);

                PauseWorkflowItemsResponseMessage resp = null;

                resp = m_ServerImplementor.PauseWorkflowItemsRequest(req, theSession);

                // Success carries no data; the caller gets only the result.
                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                    theResponse.Result = SUCCESS;
            });
        }	// PauseTaskInstance

        ///ResumeTaskInstance
        public Response<object> ResumeTaskInstance(string TaskID, string InstanceID)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("ResumeTaskInstance (tasks/{TaskID}/running_instances/{InstanceID}/resume)");
                Entry.AppendLine(string.Format("\tTaskID: {0}", TaskID));
                Entry.AppendLine(string.Format("\tInstanceID: {0}", InstanceID));
            },
            (theResponse, theSession) =>
            {
                // Resume follows the pause pattern with the workflow resume message, again with a
                // single instance ID.
                ResumeWorkflowItemsRequestMessage req = new ResumeWorkflowItemsRequestMessage();
                req.InstanceIDs = new List<string>();
                req.InstanceIDs.Add(InstanceID);

                ResumeWorkflowItemsResponseMessage resp = null;

                resp = m_ServerImplementor.ResumeWorkflowItemsRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                    theResponse.Result = SUCCESS;
            });
        }	// ResumeTaskInstance

        #endregion

        #region Tasks.  Returns the workflows that use a Task.

        ///ListWorkflowsThatUseThisTask
        public Response<List<DependentItem>> ListWorkflowsThatUseThisTask(string TaskID, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, string FolderID)
        {
            // Argument order differs from the route signature here: FolderID comes last in both,
            // after the paging values.
            return ListWorkflowsThatUseThisConstruct(ConstructType.Task, TaskID, SortFieldName, SortOrder, PageStartIndex, PageSize, FolderID);
        }	// ListWorkflowsThatUseThisTask

        #endregion

        #endregion

        #region Process Logic

        #region Processes.  Returns all process IDs and summaries.

        ///GetListOfIDsOfAllProcesses
        public Response<List<string>> GetListOfIDsOfAllProcesses(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // Same generic list as tasks, but with ConstructType.Process.
            return GetListOfIDsOfAllConstructs(ConstructType.Process, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllProcesses

        ///GetListOfAllProcesses
        public Response<List<ProcessConstructEx>> GetListOfAllProcesses(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            // Mirrors GetListOfAllTasks, with the process route text in the log and
            // ConstructType.Process passed to GetList.
            return BaseMethod<List<ProcessConstructEx>>((Entry) => LogListCall(Entry, "GetListOfAllProcesses (/processes/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Process, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllProcesses

        #endregion

        #region Processes.  Creates, returns, updates, deletes, enables and disables a Process.

        ///CreateProcess
        public Response<object> CreateProcess(ProcessConstruct newProcess)
        {
            // CreateConstruct receives the ProcessConstruct directly, as CreateTask does with its
            // task.
            return CreateConstruct(newProcess);
        }	// CreateProcess

        ///GetProcessByID
        public Response<ProcessConstruct> GetProcessByID(string ProcessID)
        {
            // The type argument fixes both the lookup kind and the data type of the response.
            return GetConstructByID<ProcessConstruct>(ConstructType.Process, ProcessID);
        }	// GetProcessByID

        ///UpdateProcess
        public Response<object> UpdateProcess(string ProcessID, ProcessConstruct theProcess)
        {
            return UpdateConstruct(ProcessID, theProcess);
        }	// UpdateProcess

        ///DeleteProcess
        public Response<object> DeleteProcess(string ProcessID)
        {
            return DeleteConstruct(ConstructType.Process, ProcessID);
        }	// DeleteProcess

        ///EnableProcess
        public Response<object> EnableProcess(string ProcessID)
        {
            return EnableConstruct(ConstructType.Process, ProcessID);
        }	// EnableProcess

        ///DisableProcess
        public Response<object> DisableProcess(string ProcessID)
        {
            return DisableConstruct(ConstructType.Process, ProcessID);
        }	// DisableProcess

        #endregion

        #region Processes.  Runs a Process.

        ///RunProcess
        public Response<List<string>> RunProcess(string ProcessID, string ProcessAgentID, string AgentGroupID)
        {
            // Unlike RunTask there is no Variables parameter, so this path has no bad-parameters
            // case.
            return BaseMethod<List<string>>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("RunProcess (processes/{ProcessID}/run)");
                Entry.AppendLine(string.Format("\tID: {0}", ProcessID));
                Entry.AppendLine(string.Format("\tProcessAgentID: {0}", ProcessAgentID));
                Entry.AppendLine(string.Format("\tAgentGroupID: {0}", AgentGroupID));
            },
            (theResponse, theSession) =>
            {
                RunProcessesRequestMessage req = new RunProcessesRequestMessage();
                req.ProcessIDs = new List<string>();
                req.ProcessIDs.Add(ProcessID);
                // The process agent wins when both are given, so the group is passed only without one.
                req.AgentID = string.IsNullOrWhiteSpace(ProcessAgentID) ? null : ProcessAgentID;
                // For example, ProcessAgentID "p1" with group "g1" sends agent "p1" and no group.
                // A blank agent with group "g1" sends only "g1".
                req.AgentGroupID = (req.AgentID != null || string.IsNullOrWhiteSpace(AgentGroupID)) ? null : AgentGroupID;

                RunProcessesResponseMessage resp = null;

                // The single process ID goes in a one-item list, as RunTask does with its task.
                resp = m_ServerImplementor.RunProcessesRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
                    // A null InstanceIDs is replaced by an empty list, matching RunTask.
                    theResponse.Data = resp.InstanceIDs ?? new List<string>();
                    theResponse.Result = SUCCESS;
                }
            });
        }	// RunProcess

        #endregion

        #region Processes.  Process permissions.

        ///GetListOfIDsOfAllProcessPermissions
        public Response<List<string>> GetListOfIDsOfAllProcessPermissions(string ProcessID)
        {
            // The process permission routes differ from the task ones only in
            // ConstructType.Process.
            return GetListOfIDsOfAllConstructPermissions(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessPermissions

        ///CreateProcessPermission
        public Response<object> CreateProcessPermission(string ProcessID, ItemPermissionsConstruct newPermission)
        {
            return CreateConstructPermission(ConstructType.Process, ProcessID, newPermission);
        }	// CreateProcessPermission

        ///GetProcessPermissionByID
        public Response<ItemPermissionsConstruct> GetProcessPermissionByID(string ProcessID, string PermissionID)
        {
            return GetConstructPermissionByID(ConstructType.Process, ProcessID, PermissionID);
        }	// GetProcessPermissionByID

        ///UpdateProcessPermission
        public Response<object> UpdateProcessPermission(string ProcessID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdateConstructPermission(ConstructType.Process, ProcessID, PermissionID, thePermission);
        }	// UpdateProcessPermission

        ///DeleteProcessPermission
        public Response<object> DeleteProcessPermission(string ProcessID, string PermissionID)
        {
            return DeleteConstructPermission(ConstructType.Process, ProcessID, PermissionID);
        }	// DeleteProcessPermission

        #endregion

        #region Processes.  Process audit and execution events.

        ///GetListOfIDsOfAllProcessAuditEvents
        public Response<List<string>> GetListOfIDsOfAllProcessAuditEvents(string ProcessID)
        {
            // Event lookups go through the same shared helpers as tasks, keyed on the process ID.
            return GetListOfIDsOfAllConstructAuditEvents(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessAuditEvents

        ///GetProcessAuditEventByID
        public Response<GeneralEventConstruct> GetProcessAuditEventByID(string ProcessID, string AuditEventID)
        {
            return GetConstructAuditEventByID(ConstructType.Process, ProcessID, AuditEventID);
        }	// GetProcessAuditEventByID

        ///GetListOfIDsOfAllProcessExecutionEvents
        public Response<List<string>> GetListOfIDsOfAllProcessExecutionEvents(string ProcessID)
        {
            return GetListOfIDsOfAllConstructExecutionEvents(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessExecutionEvents

        ///GetProcessExecutionEventByID
        public Response<ExecutionEventConstruct> GetProcessExecutionEventByID(string ProcessID, string ExecutionEventID)
        {
            return GetConstructExecutionEventByID(ConstructType.Process, ProcessID, ExecutionEventID);
        }	// GetProcessExecutionEventByID

        #endregion

        #region Processes.  Process instances and running instances.

        ///GetListOfIDsOfAllProcessInstances
        public Response<List<string>> GetListOfIDsOfAllProcessInstances(string ProcessID)
        {
            // Both instance routes use the shared helpers below, which branch only on the type
            // when logging.
            return GetListOfIDsOfAllConstructInstances(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessInstances

        ///GetListOfIDsOfAllProcessRunningInstances
        public Response<List<string>> GetListOfIDsOfAllProcessRunningInstances(string ProcessID)
        {
            return GetListOfIDsOfAllConstructRunningInstances(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessRunningInstances

        #endregion

        #region Processes.  Returns the workflows that use a Process.

        ///ListWorkflowsThatUseThisProcess
        public Response<List<DependentItem>> ListWorkflowsThatUseThisProcess(string ProcessID, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, string FolderID)
        {
            // Same argument order as the task version, with FolderID last.
            return ListWorkflowsThatUseThisConstruct(ConstructType.Process, ProcessID, SortFieldName, SortOrder, PageStartIndex, PageSize, FolderID);
        }	// ListWorkflowsThatUseThisProcess

        #endregion

        #region Instance Helper Methods

        /// <summary>
        /// Lists the instance IDs found in the execution events of a task or process, each once,
        /// as GetListOfIDsOfAllWorkflowInstances does for workflows.
        /// </summary>
        private Response<List<string>> GetListOfIDsOfAllConstructInstances(ConstructType theType, string ConstructID)
        {
            // Any type other than Task logs the process route, so the log text is right only for
            // these two types.
            return BaseMethod<List<string>>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                if (theType == ConstructType.Task)
                    Entry.AppendLine("GetListOfIDsOfAllTaskInstances (tasks/{TaskID}/instances/index)");
                else
                    Entry.AppendLine("GetListOfIDsOfAllProcessInstances (processes/{ProcessID}/instances/index)");
                Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
            },
            (theResponse, theSession) =>
            {
                List<string> instanceIDs = new List<string>();

                GetExecutedConstructsEventsRequestMessage req = new GetExecutedConstructsEventsRequestMessage();

                // Single quotes in the ID are escaped before the ID is placed inside the quoted
                // where clause. Without this, an ID such as a'b would end the literal early.
                req.WhereClause = string.Format("ConstructID = '{0}'", EscapeChar.EscapeSingleQuotes(ConstructID));
                // Only one page is requested, starting at index 0 with DEFAULT_MAX_QUERYLIMIT
                // events. Instances whose events fall past that limit are not listed.
                req.MinimumIndex = 0;
                req.PageSize = DEFAULT_MAX_QUERYLIMIT;

                GetExecutedConstructsEventsResponseMessage resp = null;

                resp = m_ServerImplementor.GetExecutedConstructsEventsRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
                    // Duplicates are dropped with a linear Contains, keeping first-seen order. For
                    // example, events for instances A, B, A give [A, B].
                    foreach (ExecutionEventConstruct ev in resp.ExecutionEvents)
                    {
                        if (!instanceIDs.Contains(ev.InstanceID))
                            instanceIDs.Add(ev.InstanceID);
                    }

                    // Data is set only on success; on failure the list stays local and is
                    // discarded.
                    theResponse.Data = instanceIDs;
                    theResponse.Result = SUCCESS;
                }
            });
        }

        /// <summary>
        /// Lists the IDs of the running instances of a task or process over the last 31 days, with
        /// the running states GetListOfIDsOfAllWorkflowRunningInstances uses.
        /// </summary>
        private Response<List<string>> GetListOfIDsOfAllConstructRunningInstances(ConstructType theType, string ConstructID)
        {
            return BaseMethod<List<string>>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                if (theType == ConstructType.Task)
                    Entry.AppendLine("GetListOfIDsOfAllTaskRunningInstances (tasks/{TaskID}/running_instances/index)");
                else
                    Entry.AppendLine("GetListOfIDsOfAllProcessRunningInstances (processes/{ProcessID}/running_instances/index)");
                Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
            },
            (theResponse, theSession) =>
            {
                // View permission on the construct, of the requested type, is required before any
                // instances are read.
                if (!this.AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.View))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                // The window runs from 31 days before now to one day after, so instances outside
                // it are not reported even if still running. The two bounds come from separate
                // clock reads.
                DateTime MinValue = DateTime.UtcNow.AddDays(-31);
                DateTime MaxValue = DateTime.UtcNow.AddDays(1);
                string filter = null;
                List<string> instanceIDs = new List<string>();

                // A null filter asks for instances of every construct in the window, so matching
                // on ConstructID happens in the loop below.
                List<InstanceConstruct> instances = m_ServerImplementor.GetInstances(filter, MinValue, MaxValue);

                foreach (InstanceConstruct ic in instances)
                {
                    // An instance counts as running in any of these six states: Running,
                    // Initializing, Paused, UserPrompt, WaitingsForTrigger or
                    // DeviceWaitingsForIdle. Status is stored as an int, hence the casts.
                    if (
                        ic.Status == (int)Status.Running
                        || ic.Status == (int)Status.Initializing
                        || ic.Status == (int)Status.Paused
                        || ic.Status == (int)Status.UserPrompt
                        || ic.Status == (int)Status.WaitingsForTrigger
                        || ic.Status == (int)Status.DeviceWaitingsForIdle
                       )
                        if (ic.ConstructID.Equals(ConstructID))
                            if (!instanceIDs.Contains(ic.InstanceID))
                            {
                                // Contains keeps each instance ID once, in the order the instances
                                // were returned.
                                instanceIDs.Add(ic.InstanceID);
                            }
                }

                // Success is set even when the list is empty, so no running instances gives an
                // empty list rather than a failure.
                theResponse.Data = instanceIDs;
                theResponse.Result = SUCCESS;
            });
        }

        #endregion

        #endregion

        #endregion
    }	// class BPAManagementService_REST
}	// namespace BelveNex.Communications.Server
