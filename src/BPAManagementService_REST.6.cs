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
    /// The operations of IBPAManagementService_REST that the other parts of this class leave out:
    /// tasks, processes, conditions, folders and agents, the metric lists, the event lists, the
    /// system permissions and the output. Most are one call to the generic helpers the other
    /// families use; the rest follow their nearest sibling.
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
            Entry.AppendLine();
            Entry.AppendFormat("{0}\r\n", DateTime.Now);
            Entry.AppendLine(Operation);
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
            DateTime tempRangeStart;
            DateTime tempRangeEnd;
            try
            {
                tempRangeStart = ParseDateTimeAsString(RangeStart);
            }
            catch (Exception)
            {
                theResponse.Result = FAILURE;
                theResponse.Info = "Invalid format of parameter 'range_start'";
                return false;
            }
            try
            {
                tempRangeEnd = ParseDateTimeAsString(RangeEnd);
            }
            catch (Exception)
            {
                theResponse.Result = FAILURE;
                theResponse.Info = "Invalid format of parameter 'range_end'";
                return false;
            }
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
            thePaging = null;
            if (!String.IsNullOrWhiteSpace(FilterSets))
            {
                try
                {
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
                theList = Sort_List<T>(SortOrder, SortFieldName, theList);
            }
            catch (Exception)
            {
                SetBadSortResponse(theResponse);
                return null;
            }
            return Page_List<T>(PageStartIndex, PageSize, theList, out thePaging);
        }

        /// <summary>
        /// Answers false, after setting the unauthorized response, when the caller lacks the system
        /// permission, checked the way the server metrics operations check it.
        /// </summary>
        private bool ValidateSystemPermission<T>(Response<T> theResponse, BPAManagementServerSession theSession, SystemPermissionType thePermission)
        {
            ValidateSystemPermissionRequestMessage msg = new ValidateSystemPermissionRequestMessage();
            msg.Operation = thePermission;
            msg.UserID = theSession.User.ID;
            ValidateSystemPermissionResponseMessage sys_perm = null;
            sys_perm = m_ServerImplementor.ValidateSystemPermissionRequest(msg, theSession);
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
            if (theResult.ResponseResultType == ResponseResultTypes.Unauthorized)
                SetAuthFailureResponse(theResponse);
            else
                SetFailureResponse(theResponse, theResult.ResponseErrorText);
        }

        #endregion

        #region Task Logic

        #region Method trio #3 -- For Tasks.  Returns all task IDs.

        ///GetListOfIDsOfAllTasks
        public Response<List<string>> GetListOfIDsOfAllTasks(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetListOfIDsOfAllxxx(ConstructType.Task, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllTasks

        #endregion

        #region Method trio #3 -- For Tasks.  Returns all task summaries.

        ///GetListOfAllTasks
        public Response<List<TaskConstructEx>> GetListOfAllTasks(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<TaskConstructEx>>((Entry) => LogListCall(Entry, "GetListOfAllTasks (/tasks/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Task, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllTasks

        #endregion

        #region Method trio #2 -- For Tasks.  Creates, returns, updates, deletes, enables and disables a Task.

        ///CreateTask
        public Response<object> CreateTask(TaskConstruct newTask)
        {
            return Createxxx(newTask);
        }	// CreateTask

        ///GetTaskByID
        public Response<TaskConstruct> GetTaskByID(string TaskID)
        {
            return GetxxxByID<TaskConstruct>(ConstructType.Task, TaskID);
        }	// GetTaskByID

        ///UpdateTask
        public Response<object> UpdateTask(string TaskID, TaskConstruct theTask)
        {
            return Updatexxx(TaskID, theTask);
        }	// UpdateTask

        ///DeleteTask
        public Response<object> DeleteTask(string TaskID)
        {
            return Deletexxx(ConstructType.Task, TaskID);
        }	// DeleteTask

        ///EnableTask
        public Response<object> EnableTask(string TaskID)
        {
            return Enablexxx(ConstructType.Task, TaskID);
        }	// EnableTask

        ///DisableTask
        public Response<object> DisableTask(string TaskID)
        {
            return Disablexxx(ConstructType.Task, TaskID);
        }	// DisableTask

        #endregion

        #region Method trio #2 -- For Tasks.  Runs a Task.

        ///RunTask
        public Response<List<string>> RunTask(string TaskID, string AgentID, string AgentGroupID, string Variables = null)
        {
            return BaseMethod<List<string>>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("RunTask (tasks/{TaskID}/run)");
                Entry.AppendLine(string.Format("\tID: {0}", TaskID));
                Entry.AppendLine(string.Format("\tAgentID: {0}", AgentID));
                Entry.AppendLine(string.Format("\tAgentGroupID: {0}", AgentGroupID));
                Entry.AppendLine(string.Format("\tVariables: {0}", Variables));
            },
            (theResponse, theSession) =>
            {
                RunTasksRequestMessage req = new RunTasksRequestMessage();
                req.TaskIDs = new List<string>();
                req.TaskIDs.Add(TaskID);
                // The agent wins when both are given, so the group is passed only without one.
                req.AgentID = string.IsNullOrWhiteSpace(AgentID) ? null : AgentID;
                req.AgentGroupID = (req.AgentID != null || string.IsNullOrWhiteSpace(AgentGroupID)) ? null : AgentGroupID;

                try
                {
                    req.Variables = ExtractVariables(Variables);
                }
                catch (Exception)
                {
                    SetBadParametersResponse(theResponse);
                    return;
                }

                RunTasksResponseMessage resp = null;

                resp = m_ServerImplementor.RunTasksRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
                    theResponse.Data = resp.InstanceIDs ?? new List<string>();
                    theResponse.Result = SUCCESS;
                }
            });
        }	// RunTask

        #endregion

        #region Method trio #2 -- For Tasks.  Returns and updates the Task Properties.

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
                if (!this.AuthorizeOperation(theSession.User.ID, TaskID, ConstructType.Task, null, ItemPermissionType.View))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                ModifyTaskPropertiesRequestMessage req = new ModifyTaskPropertiesRequestMessage();
                req.Action = ActionType.Get;
                req.TaskID = TaskID;

                ModifyTaskPropertiesResponseMessage resp = null;

                resp = m_ServerImplementor.ModifyTaskPropertiesRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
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

        #region Method trio #2 -- For Tasks.  Task permissions.

        ///GetListOfIDsOfAllTaskPermissions
        public Response<List<string>> GetListOfIDsOfAllTaskPermissions(string TaskID)
        {
            return GetListOfIDsOfAllxxxPermissions(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskPermissions

        ///CreateTaskPermission
        public Response<object> CreateTaskPermission(string TaskID, ItemPermissionsConstruct newPermission)
        {
            return CreatexxxPermission(ConstructType.Task, TaskID, newPermission);
        }	// CreateTaskPermission

        ///GetTaskPermissionByID
        public Response<ItemPermissionsConstruct> GetTaskPermissionByID(string TaskID, string PermissionID)
        {
            return GetxxxPermissionByID(ConstructType.Task, TaskID, PermissionID);
        }	// GetTaskPermissionByID

        ///UpdateTaskPermission
        public Response<object> UpdateTaskPermission(string TaskID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdatexxxPermission(ConstructType.Task, TaskID, PermissionID, thePermission);
        }	// UpdateTaskPermission

        ///DeleteTaskPermission
        public Response<object> DeleteTaskPermission(string TaskID, string PermissionID)
        {
            return DeletexxxPermission(ConstructType.Task, TaskID, PermissionID);
        }	// DeleteTaskPermission

        #endregion

        #region Method trio #2 -- For Tasks.  Task audit and execution events.

        ///GetListOfIDsOfAllTaskAuditEvents
        public Response<List<string>> GetListOfIDsOfAllTaskAuditEvents(string TaskID)
        {
            return GetListOfIDsOfAllxxxAuditEvents(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskAuditEvents

        ///GetTaskAuditEventByID
        public Response<GeneralEventConstruct> GetTaskAuditEventByID(string TaskID, string AuditEventID)
        {
            return GetxxxAuditEventByID(ConstructType.Task, TaskID, AuditEventID);
        }	// GetTaskAuditEventByID

        ///GetListOfIDsOfAllTaskExecutionEvents
        public Response<List<string>> GetListOfIDsOfAllTaskExecutionEvents(string TaskID)
        {
            return GetListOfIDsOfAllxxxExecutionEvents(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskExecutionEvents

        ///GetTaskExecutionEventByID
        public Response<ExecutionEventConstruct> GetTaskExecutionEventByID(string TaskID, string ExecutionEventID)
        {
            return GetxxxExecutionEventByID(ConstructType.Task, TaskID, ExecutionEventID);
        }	// GetTaskExecutionEventByID

        #endregion

        #region Method trio #2 -- For Tasks.  Task instances and running instances.

        ///GetListOfIDsOfAllTaskInstances
        public Response<List<string>> GetListOfIDsOfAllTaskInstances(string TaskID)
        {
            return GetListOfIDsOfAllxxxInstances(ConstructType.Task, TaskID);
        }	// GetListOfIDsOfAllTaskInstances

        ///GetListOfIDsOfAllTaskRunningInstances
        public Response<List<string>> GetListOfIDsOfAllTaskRunningInstances(string TaskID)
        {
            return GetListOfIDsOfAllxxxRunningInstances(ConstructType.Task, TaskID);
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
                if (!this.AuthorizeOperation(theSession.User.ID, TaskID, ConstructType.Task, null, ItemPermissionType.RunAndPause))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                StopWorkflowItemsRequestMessage req = new StopWorkflowItemsRequestMessage();
                req.InstanceIDs = new List<string>();
                req.InstanceIDs.Add(InstanceID);

                StopWorkflowItemsResponseMessage resp = null;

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
                PauseWorkflowItemsRequestMessage req = new PauseWorkflowItemsRequestMessage();
                req.InstanceIDs = new List<string>();
                req.InstanceIDs.Add(InstanceID);

                PauseWorkflowItemsResponseMessage resp = null;

                resp = m_ServerImplementor.PauseWorkflowItemsRequest(req, theSession);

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

        #region Method trio #3 -- For Tasks.  Returns the workflows that use a Task.

        ///ListWorkflowsThatUseThisTask
        public Response<List<DependentItem>> ListWorkflowsThatUseThisTask(string TaskID, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, string FolderID)
        {
            return ListWorkflowsThatUseThisXXX(ConstructType.Task, TaskID, SortFieldName, SortOrder, PageStartIndex, PageSize, FolderID);
        }	// ListWorkflowsThatUseThisTask

        #endregion

        #endregion

        #region Process Logic

        #region Method trio #3 -- For Processes.  Returns all process IDs and summaries.

        ///GetListOfIDsOfAllProcesses
        public Response<List<string>> GetListOfIDsOfAllProcesses(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetListOfIDsOfAllxxx(ConstructType.Process, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllProcesses

        ///GetListOfAllProcesses
        public Response<List<ProcessConstructEx>> GetListOfAllProcesses(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<ProcessConstructEx>>((Entry) => LogListCall(Entry, "GetListOfAllProcesses (/processes/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Process, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllProcesses

        #endregion

        #region Method trio #2 -- For Processes.  Creates, returns, updates, deletes, enables and disables a Process.

        ///CreateProcess
        public Response<object> CreateProcess(ProcessConstruct newProcess)
        {
            return Createxxx(newProcess);
        }	// CreateProcess

        ///GetProcessByID
        public Response<ProcessConstruct> GetProcessByID(string ProcessID)
        {
            return GetxxxByID<ProcessConstruct>(ConstructType.Process, ProcessID);
        }	// GetProcessByID

        ///UpdateProcess
        public Response<object> UpdateProcess(string ProcessID, ProcessConstruct theProcess)
        {
            return Updatexxx(ProcessID, theProcess);
        }	// UpdateProcess

        ///DeleteProcess
        public Response<object> DeleteProcess(string ProcessID)
        {
            return Deletexxx(ConstructType.Process, ProcessID);
        }	// DeleteProcess

        ///EnableProcess
        public Response<object> EnableProcess(string ProcessID)
        {
            return Enablexxx(ConstructType.Process, ProcessID);
        }	// EnableProcess

        ///DisableProcess
        public Response<object> DisableProcess(string ProcessID)
        {
            return Disablexxx(ConstructType.Process, ProcessID);
        }	// DisableProcess

        #endregion

        #region Method trio #2 -- For Processes.  Runs a Process.

        ///RunProcess
        public Response<List<string>> RunProcess(string ProcessID, string ProcessAgentID, string AgentGroupID)
        {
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
                req.AgentGroupID = (req.AgentID != null || string.IsNullOrWhiteSpace(AgentGroupID)) ? null : AgentGroupID;

                RunProcessesResponseMessage resp = null;

                resp = m_ServerImplementor.RunProcessesRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
                    theResponse.Data = resp.InstanceIDs ?? new List<string>();
                    theResponse.Result = SUCCESS;
                }
            });
        }	// RunProcess

        #endregion

        #region Method trio #2 -- For Processes.  Process permissions.

        ///GetListOfIDsOfAllProcessPermissions
        public Response<List<string>> GetListOfIDsOfAllProcessPermissions(string ProcessID)
        {
            return GetListOfIDsOfAllxxxPermissions(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessPermissions

        ///CreateProcessPermission
        public Response<object> CreateProcessPermission(string ProcessID, ItemPermissionsConstruct newPermission)
        {
            return CreatexxxPermission(ConstructType.Process, ProcessID, newPermission);
        }	// CreateProcessPermission

        ///GetProcessPermissionByID
        public Response<ItemPermissionsConstruct> GetProcessPermissionByID(string ProcessID, string PermissionID)
        {
            return GetxxxPermissionByID(ConstructType.Process, ProcessID, PermissionID);
        }	// GetProcessPermissionByID

        ///UpdateProcessPermission
        public Response<object> UpdateProcessPermission(string ProcessID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdatexxxPermission(ConstructType.Process, ProcessID, PermissionID, thePermission);
        }	// UpdateProcessPermission

        ///DeleteProcessPermission
        public Response<object> DeleteProcessPermission(string ProcessID, string PermissionID)
        {
            return DeletexxxPermission(ConstructType.Process, ProcessID, PermissionID);
        }	// DeleteProcessPermission

        #endregion

        #region Method trio #2 -- For Processes.  Process audit and execution events.

        ///GetListOfIDsOfAllProcessAuditEvents
        public Response<List<string>> GetListOfIDsOfAllProcessAuditEvents(string ProcessID)
        {
            return GetListOfIDsOfAllxxxAuditEvents(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessAuditEvents

        ///GetProcessAuditEventByID
        public Response<GeneralEventConstruct> GetProcessAuditEventByID(string ProcessID, string AuditEventID)
        {
            return GetxxxAuditEventByID(ConstructType.Process, ProcessID, AuditEventID);
        }	// GetProcessAuditEventByID

        ///GetListOfIDsOfAllProcessExecutionEvents
        public Response<List<string>> GetListOfIDsOfAllProcessExecutionEvents(string ProcessID)
        {
            return GetListOfIDsOfAllxxxExecutionEvents(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessExecutionEvents

        ///GetProcessExecutionEventByID
        public Response<ExecutionEventConstruct> GetProcessExecutionEventByID(string ProcessID, string ExecutionEventID)
        {
            return GetxxxExecutionEventByID(ConstructType.Process, ProcessID, ExecutionEventID);
        }	// GetProcessExecutionEventByID

        #endregion

        #region Method trio #2 -- For Processes.  Process instances and running instances.

        ///GetListOfIDsOfAllProcessInstances
        public Response<List<string>> GetListOfIDsOfAllProcessInstances(string ProcessID)
        {
            return GetListOfIDsOfAllxxxInstances(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessInstances

        ///GetListOfIDsOfAllProcessRunningInstances
        public Response<List<string>> GetListOfIDsOfAllProcessRunningInstances(string ProcessID)
        {
            return GetListOfIDsOfAllxxxRunningInstances(ConstructType.Process, ProcessID);
        }	// GetListOfIDsOfAllProcessRunningInstances

        #endregion

        #region Method trio #3 -- For Processes.  Returns the workflows that use a Process.

        ///ListWorkflowsThatUseThisProcess
        public Response<List<DependentItem>> ListWorkflowsThatUseThisProcess(string ProcessID, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, string FolderID)
        {
            return ListWorkflowsThatUseThisXXX(ConstructType.Process, ProcessID, SortFieldName, SortOrder, PageStartIndex, PageSize, FolderID);
        }	// ListWorkflowsThatUseThisProcess

        #endregion

        #region Instance Helper Methods

        /// <summary>
        /// Lists the instance IDs found in the execution events of a task or process, each once,
        /// as GetListOfIDsOfAllWorkflowInstances does for workflows.
        /// </summary>
        private Response<List<string>> GetListOfIDsOfAllxxxInstances(ConstructType theType, string ConstructID)
        {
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

                req.WhereClause = string.Format("ConstructID = '{0}'", EscapeChar.EscapeSingleQuotes(ConstructID));
                req.MinimumIndex = 0;
                req.PageSize = 100000;

                GetExecutedConstructsEventsResponseMessage resp = null;

                resp = m_ServerImplementor.GetExecutedConstructsEventsRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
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
        /// Lists the IDs of the running instances of a task or process over the last 31 days, with
        /// the running states GetListOfIDsOfAllWorkflowRunningInstances uses.
        /// </summary>
        private Response<List<string>> GetListOfIDsOfAllxxxRunningInstances(ConstructType theType, string ConstructID)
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
                if (!this.AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.View))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                DateTime MinValue = DateTime.UtcNow.AddDays(-31);
                DateTime MaxValue = DateTime.UtcNow.AddDays(1);
                string filter = null;
                List<string> instanceIDs = new List<string>();

                List<InstanceConstruct> solution = m_ServerImplementor.GetInstances(filter, MinValue, MaxValue);

                foreach (InstanceConstruct ic in solution)
                {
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
                                instanceIDs.Add(ic.InstanceID);
                            }
                }

                theResponse.Data = instanceIDs;
                theResponse.Result = SUCCESS;
            });
        }

        #endregion

        #endregion

        #region Condition Logic

        #region Method trio #3 -- For Conditions.  Returns all condition IDs and summaries.

        ///GetListOfIDsOfAllConditions
        public Response<List<string>> GetListOfIDsOfAllConditions(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetListOfIDsOfAllxxx(ConstructType.Trigger, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllConditions

        ///GetListOfAllConditions
        public Response<List<TriggerConstruct>> GetListOfAllConditions(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<TriggerConstruct>>((Entry) => LogListCall(Entry, "GetListOfAllConditions (/conditions/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Trigger, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllConditions

        #endregion

        #region Method trio #2 -- For Conditions.  Creates, returns, updates, deletes, enables and disables a Condition.

        ///CreateCondition
        public Response<object> CreateCondition(TriggerConstruct newCondition)
        {
            return Createxxx(newCondition);
        }	// CreateCondition

        ///GetConditionByID
        public Response<TriggerConstruct> GetConditionByID(string ConditionID)
        {
            return GetxxxByID<TriggerConstruct>(ConstructType.Trigger, ConditionID);
        }	// GetConditionByID

        ///UpdateCondition
        public Response<object> UpdateCondition(string ConditionID, TriggerConstruct theCondition)
        {
            return Updatexxx(ConditionID, theCondition);
        }	// UpdateCondition

        ///DeleteCondition
        public Response<object> DeleteCondition(string ConditionID)
        {
            return Deletexxx(ConstructType.Trigger, ConditionID);
        }	// DeleteCondition

        ///EnableCondition
        public Response<object> EnableCondition(string ConditionID)
        {
            return Enablexxx(ConstructType.Trigger, ConditionID);
        }	// EnableCondition

        ///DisableCondition
        public Response<object> DisableCondition(string ConditionID)
        {
            return Disablexxx(ConstructType.Trigger, ConditionID);
        }	// DisableCondition

        #endregion

        #region Method trio #2 -- For Conditions.  Condition permissions.

        ///GetListOfIDsOfAllConditionPermissions
        public Response<List<string>> GetListOfIDsOfAllConditionPermissions(string ConditionID)
        {
            return GetListOfIDsOfAllxxxPermissions(ConstructType.Trigger, ConditionID);
        }	// GetListOfIDsOfAllConditionPermissions

        ///CreateConditionPermission
        public Response<object> CreateConditionPermission(string ConditionID, ItemPermissionsConstruct newPermission)
        {
            return CreatexxxPermission(ConstructType.Trigger, ConditionID, newPermission);
        }	// CreateConditionPermission

        ///GetConditionPermissionByID
        public Response<ItemPermissionsConstruct> GetConditionPermissionByID(string ConditionID, string PermissionID)
        {
            return GetxxxPermissionByID(ConstructType.Trigger, ConditionID, PermissionID);
        }	// GetConditionPermissionByID

        ///UpdateConditionPermission
        public Response<object> UpdateConditionPermission(string ConditionID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdatexxxPermission(ConstructType.Trigger, ConditionID, PermissionID, thePermission);
        }	// UpdateConditionPermission

        ///DeleteConditionPermission
        public Response<object> DeleteConditionPermission(string ConditionID, string PermissionID)
        {
            return DeletexxxPermission(ConstructType.Trigger, ConditionID, PermissionID);
        }	// DeleteConditionPermission

        #endregion

        #region Method trio #2 -- For Conditions.  Condition audit and execution events.

        ///GetListOfIDsOfAllConditionAuditEvents
        public Response<List<string>> GetListOfIDsOfAllConditionAuditEvents(string ConditionID)
        {
            return GetListOfIDsOfAllxxxAuditEvents(ConstructType.Trigger, ConditionID);
        }	// GetListOfIDsOfAllConditionAuditEvents

        ///GetConditionAuditEventByID
        public Response<GeneralEventConstruct> GetConditionAuditEventByID(string ConditionID, string AuditEventID)
        {
            return GetxxxAuditEventByID(ConstructType.Trigger, ConditionID, AuditEventID);
        }	// GetConditionAuditEventByID

        ///GetListOfIDsOfAllConditionExecutionEvents
        public Response<List<string>> GetListOfIDsOfAllConditionExecutionEvents(string ConditionID)
        {
            return GetListOfIDsOfAllxxxExecutionEvents(ConstructType.Trigger, ConditionID);
        }	// GetListOfIDsOfAllConditionExecutionEvents

        ///GetConditionExecutionEventByID
        public Response<ExecutionEventConstruct> GetConditionExecutionEventByID(string ConditionID, string ExecutionEventID)
        {
            return GetxxxExecutionEventByID(ConstructType.Trigger, ConditionID, ExecutionEventID);
        }	// GetConditionExecutionEventByID

        #endregion

        #region Method trio #3 -- For Conditions.  Returns the workflows that use a Condition.

        ///ListWorkflowsThatUseThisCondition
        public Response<List<DependentItem>> ListWorkflowsThatUseThisCondition(string ConditionID, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, string FolderID)
        {
            return ListWorkflowsThatUseThisXXX(ConstructType.Trigger, ConditionID, SortFieldName, SortOrder, PageStartIndex, PageSize, FolderID);
        }	// ListWorkflowsThatUseThisCondition

        #endregion

        #endregion

        #region Folder Logic

        #region Method trio #3 -- For Folders.  Returns all folder IDs and summaries.

        ///GetListOfIDsOfAllFolders
        public Response<List<string>> GetListOfIDsOfAllFolders(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetListOfIDsOfAllxxx(ConstructType.Folder, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllFolders

        ///GetListOfAllFolders
        public Response<List<FolderConstruct>> GetListOfAllFolders(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<FolderConstruct>>((Entry) => LogListCall(Entry, "GetListOfAllFolders (/folders/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Folder, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllFolders

        #endregion

        #region Method trio #2 -- For Folders.  Creates, returns, updates and deletes a Folder.

        ///CreateFolder
        public Response<object> CreateFolder(FolderConstruct newFolder)
        {
            return Createxxx(newFolder);
        }	// CreateFolder

        ///GetFolderByID
        public Response<FolderConstruct> GetFolderByID(string FolderID)
        {
            return GetxxxByID<FolderConstruct>(ConstructType.Folder, FolderID);
        }	// GetFolderByID

        ///UpdateFolder
        public Response<object> UpdateFolder(string FolderID, FolderConstruct theFolder)
        {
            return Updatexxx(FolderID, theFolder);
        }	// UpdateFolder

        ///DeleteFolder
        public Response<object> DeleteFolder(string FolderID)
        {
            return Deletexxx(ConstructType.Folder, FolderID);
        }	// DeleteFolder

        #endregion

        #region Method trio #2 -- For Folders.  Folder permissions and audit events.

        ///GetListOfIDsOfAllFolderPermissions
        public Response<List<string>> GetListOfIDsOfAllFolderPermissions(string FolderID)
        {
            return GetListOfIDsOfAllxxxPermissions(ConstructType.Folder, FolderID);
        }	// GetListOfIDsOfAllFolderPermissions

        ///CreateFolderPermission
        public Response<object> CreateFolderPermission(string FolderID, ItemPermissionsConstruct newPermission)
        {
            return CreatexxxPermission(ConstructType.Folder, FolderID, newPermission);
        }	// CreateFolderPermission

        ///GetFolderPermissionByID
        public Response<ItemPermissionsConstruct> GetFolderPermissionByID(string FolderID, string PermissionID)
        {
            return GetxxxPermissionByID(ConstructType.Folder, FolderID, PermissionID);
        }	// GetFolderPermissionByID

        ///UpdateFolderPermission
        public Response<object> UpdateFolderPermission(string FolderID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdatexxxPermission(ConstructType.Folder, FolderID, PermissionID, thePermission);
        }	// UpdateFolderPermission

        ///DeleteFolderPermission
        public Response<object> DeleteFolderPermission(string FolderID, string PermissionID)
        {
            return DeletexxxPermission(ConstructType.Folder, FolderID, PermissionID);
        }	// DeleteFolderPermission

        ///GetListOfIDsOfAllFolderAuditEvents
        public Response<List<string>> GetListOfIDsOfAllFolderAuditEvents(string FolderID)
        {
            return GetListOfIDsOfAllxxxAuditEvents(ConstructType.Folder, FolderID);
        }	// GetListOfIDsOfAllFolderAuditEvents

        ///GetFolderAuditEventByID
        public Response<GeneralEventConstruct> GetFolderAuditEventByID(string FolderID, string AuditEventID)
        {
            return GetxxxAuditEventByID(ConstructType.Folder, FolderID, AuditEventID);
        }	// GetFolderAuditEventByID

        #endregion

        #endregion

        #region Agent Logic

        #region Method trio #3 -- For Agents.  Returns all agent IDs and summaries.

        ///GetListOfIDsOfAllAgents
        public Response<List<string>> GetListOfIDsOfAllAgents(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetListOfIDsOfAllxxx(ConstructType.Agent, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
        }	// GetListOfIDsOfAllAgents

        ///GetListOfAllAgents
        public Response<List<AgentConstructEx>> GetListOfAllAgents(string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<AgentConstructEx>>((Entry) => LogListCall(Entry, "GetListOfAllAgents (/agents/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize),
                (theResponse, theSession) => GetList(ConstructType.Agent, theResponse, theSession, FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize));
        }	// GetListOfAllAgents

        #endregion

        #region Method trio #2 -- For Agents.  Creates, returns, updates, deletes, enables and disables an Agent.

        ///CreateAgent
        public Response<object> CreateAgent(AgentConstruct newAgent)
        {
            return Createxxx(newAgent);
        }	// CreateAgent

        ///GetAgentByID
        public Response<AgentConstruct> GetAgentByID(string AgentID)
        {
            return GetxxxByID<AgentConstruct>(ConstructType.Agent, AgentID);
        }	// GetAgentByID

        ///UpdateAgent
        public Response<object> UpdateAgent(string AgentID, AgentConstruct theAgent)
        {
            return Updatexxx(AgentID, theAgent);
        }	// UpdateAgent

        ///DeleteAgent
        public Response<object> DeleteAgent(string AgentID)
        {
            return Deletexxx(ConstructType.Agent, AgentID);
        }	// DeleteAgent

        ///EnableAgent
        public Response<object> EnableAgent(string AgentID)
        {
            return Enablexxx(ConstructType.Agent, AgentID);
        }	// EnableAgent

        ///DisableAgent
        public Response<object> DisableAgent(string AgentID)
        {
            return Disablexxx(ConstructType.Agent, AgentID);
        }	// DisableAgent

        #endregion

        #region Method trio #2 -- For Agents.  Returns and updates the Agent Properties.

        ///GetAgentProperties
        public Response<AgentPropertiesConstruct> GetAgentProperties(string AgentID)
        {
            return BaseMethod<AgentPropertiesConstruct>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("GetAgentProperties (agents/{AgentID}/properties/get)");
                Entry.AppendLine(string.Format("\tAgentID: {0}", AgentID));
            },
            (theResponse, theSession) =>
            {
                if (!this.AuthorizeOperation(theSession.User.ID, AgentID, ConstructType.Agent, null, ItemPermissionType.View))
                {
                    SetUserUnAuthorizedReponse(theResponse);
                    return;
                }

                ModifyAgentPropertiesRequestMessage req = new ModifyAgentPropertiesRequestMessage();
                req.Action = ActionType.Get;
                req.AgentID = AgentID;

                ModifyAgentPropertiesResponseMessage resp = null;

                resp = m_ServerImplementor.ModifyAgentPropertiesRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                {
                    theResponse.Data = resp.AgentProperties;
                    theResponse.Result = SUCCESS;
                }
            });
        }	// GetAgentProperties

        ///UpdateAgentProperties
        public Response<object> UpdateAgentProperties(string AgentID, AgentPropertiesConstruct theAgentProperties)
        {
            return BaseMethod<object>((Entry) =>
            {
                Entry.AppendLine();
                Entry.AppendFormat("{0}\r\n", DateTime.Now);
                Entry.AppendLine("UpdateAgentProperties (agents/{AgentID}/properties/update)");
                Entry.AppendLine(string.Format("\tAgentID: {0}", AgentID));
            },
            (theResponse, theSession) =>
            {
                ModifyAgentPropertiesRequestMessage req = new ModifyAgentPropertiesRequestMessage();
                req.Action = ActionType.Update;
                req.AgentID = AgentID;
                req.AgentProperties = theAgentProperties;

                ModifyAgentPropertiesResponseMessage resp = null;

                resp = m_ServerImplementor.ModifyAgentPropertiesRequest(req, theSession);

                if (!resp.ResponseResult)
                    SetServerFailureResponse(theResponse, resp);
                else
                    theResponse.Result = SUCCESS;
            });
        }	// UpdateAgentProperties

        #endregion

        #region Method trio #2 -- For Agents.  Agent permissions.

        ///GetListOfIDsOfAllAgentPermissions
        public Response<List<string>> GetListOfIDsOfAllAgentPermissions(string AgentID)
        {
            return GetListOfIDsOfAllxxxPermissions(ConstructType.Agent, AgentID);
        }	// GetListOfIDsOfAllAgentPermissions

        ///CreateAgentPermission
        public Response<object> CreateAgentPermission(string AgentID, ItemPermissionsConstruct newPermission)
        {
            return CreatexxxPermission(ConstructType.Agent, AgentID, newPermission);
        }	// CreateAgentPermission

        ///GetAgentPermissionByID
        public Response<ItemPermissionsConstruct> GetAgentPermissionByID(string AgentID, string PermissionID)
        {
            return GetxxxPermissionByID(ConstructType.Agent, AgentID, PermissionID);
        }	// GetAgentPermissionByID

        ///UpdateAgentPermission
        public Response<object> UpdateAgentPermission(string AgentID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return UpdatexxxPermission(ConstructType.Agent, AgentID, PermissionID, thePermission);
        }	// UpdateAgentPermission

        ///DeleteAgentPermission
        public Response<object> DeleteAgentPermission(string AgentID, string PermissionID)
        {
            return DeletexxxPermission(ConstructType.Agent, AgentID, PermissionID);
        }	// DeleteAgentPermission

        #endregion

        #region Method trio #2 -- For Agents.  Agent audit and execution events.

        ///GetListOfIDsOfAllAgentAuditEvents
        public Response<List<string>> GetListOfIDsOfAllAgentAuditEvents(string AgentID)
        {
            return GetListOfIDsOfAllxxxAuditEvents(ConstructType.Agent, AgentID);
        }	// GetListOfIDsOfAllAgentAuditEvents

        ///GetAgentAuditEventByID
        public Response<GeneralEventConstruct> GetAgentAuditEventByID(string AgentID, string AuditEventID)
        {
            return GetxxxAuditEventByID(ConstructType.Agent, AgentID, AuditEventID);
        }	// GetAgentAuditEventByID

        ///GetListOfIDsOfAllAgentExecutionEvents
        public Response<List<string>> GetListOfIDsOfAllAgentExecutionEvents(string AgentID)
        {
            return GetListOfIDsOfAllxxxExecutionEvents(ConstructType.Agent, AgentID);
        }	// GetListOfIDsOfAllAgentExecutionEvents

        ///GetAgentExecutionEventByID
        public Response<ExecutionEventConstruct> GetAgentExecutionEventByID(string AgentID, string ExecutionEventID)
        {
            return GetxxxExecutionEventByID(ConstructType.Agent, AgentID, ExecutionEventID);
        }	// GetAgentExecutionEventByID

        #endregion

        #region Conditions Used by Agent

        ///ListConditionThatUseThisAgent
        public Response<List<TriggerConstruct>> ListConditionThatUseThisAgent(string AgentID, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<TriggerConstruct>>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("ListConditionThatUseThisAgent (agents/{AgentID}/conditions/list)");
                    Entry.AppendFormat("\tID:             {0}\r\n", AgentID);
                    Entry.AppendFormat("\tFilterSets:     {0}\r\n", FilterSets);
                    Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
                    Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
                    Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
                    Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);
                },
                delegate(Response<List<TriggerConstruct>> theResponse, BPAManagementServerSession theSession) {
                    string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "Name" : SortFieldName;
                    string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;

                    // Validate that the client session has the appropriate permission.
                    if (!AuthorizeOperation(theSession.User.ID, AgentID, ConstructType.Agent, null, ItemPermissionType.ReadItems))
                    {
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Every condition that a workflow runs on this agent, by name or as its default agent.
                    List<TriggerConstruct> theArray = m_ServerImplementor.GetWhereTriggerIsUsedByAgent(AgentID) ?? new List<TriggerConstruct>();

                    Paging thePaging = null;
                    theArray = FilterSortPage(theResponse, theArray, FilterSets, sort_field, sort_order, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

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
            return BaseMethod<List<string>>(
                delegate(StringBuilder Entry) {
                    LogListCall(Entry, "GetListOfIDsOnlineAgents (/agents/online/index)", FilterSets, SortFieldName, SortOrder, null, PageStartIndex, PageSize);
                },
                delegate(Response<List<string>> theResponse, BPAManagementServerSession theSession) {
                    string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
                    string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;

                    // Listing agents needs the agent list permission, as the agent lists do.
                    if (!AuthorizeApiOperaion(theSession.User.ID, ApiPermissionType.GetAgentList))
                    {
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // An agent is online when the metrics include it, as in the agent list.
                    HashSet<string> onlineIDs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    foreach (AgentMetrics theMetrics in m_ServerImplementor.GetMetricsForAllAgents() ?? new List<AgentMetrics>())
                        onlineIDs.Add(theMetrics.AgentID);

                    List<AutomationConstruct> theArray = new List<AutomationConstruct>();
                    foreach (AutomationConstruct theAgent in m_ServerImplementor.GetAllConstructsOfAType(ConstructType.Agent))
                    {
                        if (onlineIDs.Contains(theAgent.ID))
                            theArray.Add(theAgent);
                    }

                    Paging thePaging = null;
                    theArray = FilterSortPage(theResponse, theArray, FilterSets, sort_field, sort_order, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

                    theResponse.Data = theArray.Select(theAgent => theAgent.ID).ToList();
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// GetListOfIDsOnlineAgents

        #endregion

        #endregion

        #region Metrics Lists

        ///GetMetricsRunList
        public Response<List<RunIntervalMetrics>> GetMetricsRunList(string RangeStart, string RangeEnd, int IntervalSize, string FilterSets, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetIntervalMetricsList<RunIntervalMetrics>("GetMetricsRunList (/metrics/run/list)", RangeStart, RangeEnd, IntervalSize, FilterSets, FolderID, PageStartIndex, PageSize,
                (theInstances, dtStart, dtEnd) => CountRunning(theInstances, dtStart, dtEnd, theInstance => theInstance.StartedOn, theInstance => theInstance.EndedOn), false);
        }	// GetMetricsRunList

        ///GetMetricsQueuedList
        public Response<List<RunIntervalMetrics>> GetMetricsQueuedList(string RangeStart, string RangeEnd, int IntervalSize, string FilterSets, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetIntervalMetricsList<RunIntervalMetrics>("GetMetricsQueuedList (/metrics/queued/list)", RangeStart, RangeEnd, IntervalSize, FilterSets, FolderID, PageStartIndex, PageSize,
                (theInstances, dtStart, dtEnd) => CountRunning(theInstances, dtStart, dtEnd, theInstance => theInstance.CreatedOn, theInstance => theInstance.StartedOn), true);
        }	// GetMetricsQueuedList

        ///GetMetricsCompletedList
        public Response<List<CompletedIntervalMetrics>> GetMetricsCompletedList(string RangeStart, string RangeEnd, int IntervalSize, string FilterSets, string FolderID, int PageStartIndex, int PageSize)
        {
            return GetIntervalMetricsList<CompletedIntervalMetrics>("GetMetricsCompletedList (/metrics/completed/list)", RangeStart, RangeEnd, IntervalSize, FilterSets, FolderID, PageStartIndex, PageSize,
                (theInstances, dtStart, dtEnd) =>
                {
                    CompletedIntervalMetrics theMetrics = new CompletedIntervalMetrics();
                    theMetrics.IntervalStart = dtStart;
                    theMetrics.IntervalEnd = dtEnd;
                    foreach (InstanceConstruct theInstance in theInstances)
                    {
                        if (theInstance.EndedOn < dtStart || theInstance.EndedOn >= dtEnd)
                            continue;
                        if (theInstance.Status == (int)InstanceStatus.iSuccess)
                            theMetrics.SuccessfulCountInInterval++;
                        else if (theInstance.Status == (int)InstanceStatus.iFailure)
                            theMetrics.FailedCountInInterval++;
                    }
                    return theMetrics;
                }, false);
        }	// GetMetricsCompletedList

        ///GetMetricsDeviationList
        public Response<List<Deviation>> GetMetricsDeviationList(string RangeStart, string RangeEnd, string FilterSets, string FolderID, int DeviationPercentage, string DeviationDirection, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            return this.BaseMethod<List<Deviation>>(
                delegate(StringBuilder Entry) {
                    LogListCall(Entry, "GetMetricsDeviationList (/metrics/deviations/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
                    Entry.AppendFormat("\tRangeStart:     {0}\r\n", RangeStart);
                    Entry.AppendFormat("\tRangeEnd:       {0}\r\n", RangeEnd);
                    Entry.AppendFormat("\tDeviationPercentage: {0}\r\n", DeviationPercentage);
                    Entry.AppendFormat("\tDeviationDirection:  {0}\r\n", DeviationDirection);
                },
                delegate(Response<List<Deviation>> theResponse, BPAManagementServerSession theSession) {
                    DateTime range_start;
                    DateTime range_end;
                    if (!ParseRange(theResponse, RangeStart, RangeEnd, out range_start, out range_end))
                        return;
                    string folder_id = String.IsNullOrWhiteSpace(FolderID) ? "{589D12C2-1282-4466-B7E3-FE547509AF31}" : FolderID;
                    string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
                    string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;
                    int percentage = DeviationPercentage <= 0 ? 50 : DeviationPercentage;
                    string direction = String.IsNullOrWhiteSpace(DeviationDirection) ? "BOTH" : DeviationDirection.ToUpper();
                    if (direction != "BOTH" && direction != "ABOVE" && direction != "BELOW")
                    {
                        this.SetBadParametersResponse(theResponse);
                        return;
                    }

                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.ServerMetrics))
                        return;

                    // Completed instances in the range, filtered as the instance lists filter them.
                    List<InstanceConstruct> theInstances = new List<InstanceConstruct>();
                    foreach (InstanceConstruct theInstance in m_ServerImplementor.GetInstances(folder_id, range_start, range_end))
                    {
                        if (theInstance.Status == (int)InstanceStatus.iSuccess || theInstance.Status == (int)InstanceStatus.iFailure
                            || theInstance.Status == (int)InstanceStatus.iIncomplete || theInstance.Status == (int)InstanceStatus.iCancelled
                            || theInstance.Status == (int)InstanceStatus.iUnknown || theInstance.Status == (int)InstanceStatus.iWarning)
                            theInstances.Add(theInstance);
                    }
                    if (!String.IsNullOrWhiteSpace(FilterSets))
                    {
                        try {
                            theInstances = Filter_List<InstanceConstruct>(FilterSets, theInstances);
                        } catch (Exception) {
                            this.SetBadFilterResponse(theResponse);
                            return;
                        }
                    }

                    // Each instance is compared with the average duration, in seconds, of the
                    // completed instances of the same construct.
                    Dictionary<string, long> averages = theInstances
                        .GroupBy(theInstance => theInstance.ConstructID ?? string.Empty)
                        .ToDictionary(theGroup => theGroup.Key, theGroup => (long)theGroup.Average(theInstance => DurationInSeconds(theInstance)));

                    List<Deviation> theArray = new List<Deviation>();
                    foreach (InstanceConstruct theInstance in theInstances)
                    {
                        long average = averages[theInstance.ConstructID ?? string.Empty];
                        long duration = DurationInSeconds(theInstance);
                        bool above = duration > average + average * percentage / 100;
                        bool below = duration < average - average * percentage / 100;
                        if ((above && direction != "BELOW") || (below && direction != "ABOVE"))
                        {
                            Deviation theDeviation = new Deviation();
                            theDeviation.AverageDuration = average;
                            theDeviation.Instance = theInstance;
                            theArray.Add(theDeviation);
                        }
                    }

                    // A field of Deviation sorts the deviations; any other field sorts on the instance.
                    try {
                        if (typeof(Deviation).GetProperty(sort_field) != null)
                            theArray = Sort_List<Deviation>(sort_order, sort_field, theArray);
                        else
                        {
                            List<InstanceConstruct> theSorted = Sort_List<InstanceConstruct>(sort_order, sort_field, theArray.Select(theDeviation => theDeviation.Instance).ToList());
                            theArray = theSorted.Select(theInstance => theArray.First(theDeviation => theDeviation.Instance == theInstance)).ToList();
                        }
                    } catch (Exception) {
                        SetBadSortResponse(theResponse);
                        return;
                    }

                    Paging thePaging = null;
                    theArray = Page_List<Deviation>(PageStartIndex, PageSize, theArray, out thePaging);

                    theResponse.Data = theArray;
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// GetMetricsDeviationList

        #region Metrics Helper Methods

        /// <summary>
        /// Cuts the range into intervals of IntervalSize seconds (60 when not given) and builds one
        /// metrics item for each from the instances of the workflow folder (the root workflow
        /// folder when not given) that the filter keeps. Queued picks the queued instances instead
        /// of all instances. The intervals are then paged.
        /// </summary>
        private Response<List<T>> GetIntervalMetricsList<T>(string Operation, string RangeStart, string RangeEnd, int IntervalSize, string FilterSets, string FolderID, int PageStartIndex, int PageSize,
            Func<List<InstanceConstruct>, DateTime, DateTime, T> BuildInterval, bool Queued)
        {
            return this.BaseMethod<List<T>>(
                delegate(StringBuilder Entry) {
                    LogListCall(Entry, Operation, FilterSets, null, null, FolderID, PageStartIndex, PageSize);
                    Entry.AppendFormat("\tRangeStart:     {0}\r\n", RangeStart);
                    Entry.AppendFormat("\tRangeEnd:       {0}\r\n", RangeEnd);
                    Entry.AppendFormat("\tIntervalSize:   {0}\r\n", IntervalSize);
                },
                delegate(Response<List<T>> theResponse, BPAManagementServerSession theSession) {
                    DateTime range_start;
                    DateTime range_end;
                    if (!ParseRange(theResponse, RangeStart, RangeEnd, out range_start, out range_end))
                        return;
                    int interval_size = IntervalSize <= 0 ? 60 : IntervalSize;
                    string folder_id = String.IsNullOrWhiteSpace(FolderID) ? "{589D12C2-1282-4466-B7E3-FE547509AF31}" : FolderID;
                    if (range_end < range_start)
                    {
                        this.SetBadParametersResponse(theResponse);
                        return;
                    }

                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.ServerMetrics))
                        return;

                    List<InstanceConstruct> theInstances = Queued
                        ? m_ServerImplementor.GetQueuedInstances(folder_id, range_start, range_end)
                        : m_ServerImplementor.GetInstances(folder_id, range_start, range_end);
                    theInstances = theInstances ?? new List<InstanceConstruct>();
                    if (!String.IsNullOrWhiteSpace(FilterSets))
                    {
                        try {
                            theInstances = Filter_List<InstanceConstruct>(FilterSets, theInstances);
                        } catch (Exception) {
                            this.SetBadFilterResponse(theResponse);
                            return;
                        }
                    }

                    List<T> theArray = new List<T>();
                    for (DateTime dtStart = range_start; dtStart < range_end; dtStart = dtStart.AddSeconds(interval_size))
                    {
                        DateTime dtEnd = dtStart.AddSeconds(interval_size);
                        theArray.Add(BuildInterval(theInstances, dtStart, dtEnd < range_end ? dtEnd : range_end));
                    }

                    Paging thePaging = null;
                    theArray = Page_List<T>(PageStartIndex, PageSize, theArray, out thePaging);

                    theResponse.Data = theArray;
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }

        /// <summary>
        /// Counts the instances in a state from From to To (open while To is unset) over one
        /// interval. The count is sampled at the interval start and after each change inside the
        /// interval: Max and Min are taken over those samples, Average is their integer mean, and
        /// Current is the last sample.
        /// </summary>
        private RunIntervalMetrics CountRunning(List<InstanceConstruct> theInstances, DateTime dtStart, DateTime dtEnd, Func<InstanceConstruct, DateTime> From, Func<InstanceConstruct, DateTime> To)
        {
            DateTime minDate = InfoManager.GetMinDateTime();
            Func<InstanceConstruct, DateTime, bool> inState = (theInstance, theTime) =>
                From(theInstance) > minDate && From(theInstance) <= theTime && (To(theInstance) <= minDate || To(theInstance) > theTime);

            List<DateTime> samples = new List<DateTime>();
            samples.Add(dtStart);
            foreach (InstanceConstruct theInstance in theInstances)
            {
                if (From(theInstance) > dtStart && From(theInstance) < dtEnd)
                    samples.Add(From(theInstance));
                if (To(theInstance) > dtStart && To(theInstance) < dtEnd)
                    samples.Add(To(theInstance));
            }
            samples.Sort();
            List<int> counts = samples.Select(theTime => theInstances.Count(theInstance => inState(theInstance, theTime))).ToList();

            RunIntervalMetrics theMetrics = new RunIntervalMetrics();
            theMetrics.IntervalStart = dtStart;
            theMetrics.IntervalEnd = dtEnd;
            theMetrics.CurrentCount = counts[counts.Count - 1];
            theMetrics.MaxCountInInterval = counts.Max();
            theMetrics.MinCountInInterval = counts.Min();
            theMetrics.AverageCountInInterval = counts.Sum() / counts.Count;
            return theMetrics;
        }

        /// <summary>
        /// How long an instance ran, rounded up to whole seconds, as the lists compute durations.
        /// </summary>
        private long DurationInSeconds(InstanceConstruct theInstance)
        {
            if (theInstance.StartedOn <= InfoManager.GetMinDateTime() || theInstance.EndedOn < theInstance.StartedOn)
                return 0;
            return (long)Math.Ceiling((theInstance.EndedOn - theInstance.StartedOn).TotalSeconds);
        }

        #endregion

        #endregion

        #region All Events

        ///GetAllAuditEvents
        public Response<List<GeneralEventConstruct>> GetAllAuditEvents(string RangeStart, string RangeEnd, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            return this.BaseMethod<List<GeneralEventConstruct>>(
                delegate(StringBuilder Entry) {
                    LogListCall(Entry, "GetAllAuditEvents (/audit_events/get)", FilterSets, SortFieldName, SortOrder, null, PageStartIndex, PageSize);
                    Entry.AppendFormat("\tRangeStart:     {0}\r\n", RangeStart);
                    Entry.AppendFormat("\tRangeEnd:       {0}\r\n", RangeEnd);
                },
                delegate(Response<List<GeneralEventConstruct>> theResponse, BPAManagementServerSession theSession) {
                    DateTime range_start;
                    DateTime range_end;
                    if (!ParseRange(theResponse, RangeStart, RangeEnd, out range_start, out range_end))
                        return;
                    string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
                    string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;

                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.BPAEventLogConfiguration))
                        return;

                    // No where clause: every event is fetched, and the range is applied here.
                    GetLogEventsRequestMessage theRequest = new GetLogEventsRequestMessage();
                    theRequest.WhereClause = string.Empty;
                    theRequest.MinimumIndex = 0;
                    theRequest.PageSize = DEFAULT_MAX_QUERYLIMIT;
                    GetLogEventsResponseMessage theResponseMessage = null;

                    theResponseMessage = m_ServerImplementor.GetLogEventsRequest(theRequest, theSession);
                    if (!theResponseMessage.ResponseResult)
                    {
                        SetServerFailureResponse(theResponse, theResponseMessage);
                        return;
                    }

                    List<GeneralEventConstruct> theArray = (theResponseMessage.GeneralEvents ?? new List<GeneralEventConstruct>())
                        .Where(theEvent => theEvent.TimeStamp >= range_start && theEvent.TimeStamp <= range_end).ToList();

                    Paging thePaging = null;
                    theArray = FilterSortPage(theResponse, theArray, FilterSets, sort_field, sort_order, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

                    theResponse.Data = theArray;
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// GetAllAuditEvents

        ///GetAllExecutionEvents
        public Response<List<ExecutionEventConstruct>> GetAllExecutionEvents(string RangeStart, string RangeEnd, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            return this.BaseMethod<List<ExecutionEventConstruct>>(
                delegate(StringBuilder Entry) {
                    LogListCall(Entry, "GetAllExecutionEvents (/execution_events/get)", FilterSets, SortFieldName, SortOrder, null, PageStartIndex, PageSize);
                    Entry.AppendFormat("\tRangeStart:     {0}\r\n", RangeStart);
                    Entry.AppendFormat("\tRangeEnd:       {0}\r\n", RangeEnd);
                },
                delegate(Response<List<ExecutionEventConstruct>> theResponse, BPAManagementServerSession theSession) {
                    DateTime range_start;
                    DateTime range_end;
                    if (!ParseRange(theResponse, RangeStart, RangeEnd, out range_start, out range_end))
                        return;
                    string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
                    string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;

                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.BPAEventLogConfiguration))
                        return;

                    // No where clause: every event is fetched, and the range is applied here.
                    GetExecutedConstructsEventsRequestMessage theRequest = new GetExecutedConstructsEventsRequestMessage();
                    theRequest.WhereClause = string.Empty;
                    theRequest.MinimumIndex = 0;
                    theRequest.PageSize = DEFAULT_MAX_QUERYLIMIT;
                    GetExecutedConstructsEventsResponseMessage theResponseMessage = null;

                    theResponseMessage = m_ServerImplementor.GetExecutedConstructsEventsRequest(theRequest, theSession);
                    if (!theResponseMessage.ResponseResult)
                    {
                        SetServerFailureResponse(theResponse, theResponseMessage);
                        return;
                    }

                    List<ExecutionEventConstruct> theArray = (theResponseMessage.ExecutionEvents ?? new List<ExecutionEventConstruct>())
                        .Where(theEvent => theEvent.TimeStamp >= range_start && theEvent.TimeStamp <= range_end).ToList();

                    Paging thePaging = null;
                    theArray = FilterSortPage(theResponse, theArray, FilterSets, sort_field, sort_order, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

                    theResponse.Data = theArray;
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// GetAllExecutionEvents

        #endregion

        #region System Permissions

        ///GetListOfIDsOfAllSystemPermissions
        public Response<List<string>> GetListOfIDsOfAllSystemPermissions(string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<string>>(
                delegate(StringBuilder Entry) {
                    LogListCall(Entry, "GetListOfIDsOfAllSystemPermissions (/system_permissions/index)", FilterSets, SortFieldName, SortOrder, null, PageStartIndex, PageSize);
                },
                delegate(Response<List<string>> theResponse, BPAManagementServerSession theSession) {
                    Paging thePaging = null;
                    List<SystemPermissionsConstruct> theArray = GetSystemPermissionsPage(theResponse, theSession, FilterSets, SortFieldName, SortOrder, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

                    theResponse.Data = theArray.Select(thePermission => thePermission.ID).ToList();
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// GetListOfIDsOfAllSystemPermissions

        ///GetListOfAllSystemPermissions
        public Response<List<SystemPermissionsConstruct>> GetListOfAllSystemPermissions(string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<SystemPermissionsConstruct>>(
                delegate(StringBuilder Entry) {
                    LogListCall(Entry, "GetListOfAllSystemPermissions (/system_permissions/list)", FilterSets, SortFieldName, SortOrder, null, PageStartIndex, PageSize);
                },
                delegate(Response<List<SystemPermissionsConstruct>> theResponse, BPAManagementServerSession theSession) {
                    Paging thePaging = null;
                    List<SystemPermissionsConstruct> theArray = GetSystemPermissionsPage(theResponse, theSession, FilterSets, SortFieldName, SortOrder, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

                    theResponse.Data = theArray;
                    theResponse.Paging = thePaging;
                    theResponse.Result = SUCCESS;
                });
        }	// GetListOfAllSystemPermissions

        ///CreateSystemPermission
        public Response<object> CreateSystemPermission(SystemPermissionsConstruct newSystemPermission)
        {
            return BaseMethod<object>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("CreateSystemPermission (/system_permissions/create)");
                },
                delegate(Response<object> theResponse, BPAManagementServerSession theSession) {
                    ModifySystemPermissionsResponseMessage Response = ModifySystemPermission(theSession, ActionType.Insert, newSystemPermission);
                    if (Response.ResponseResult == false)
                        SetServerFailureResponse(theResponse, Response);
                    else
                        theResponse.Result = SUCCESS;
                });
        }	// CreateSystemPermission

        ///GetSystemPermissionByID
        public Response<SystemPermissionsConstruct> GetSystemPermissionByID(string systemPermissionID)
        {
            return BaseMethod<SystemPermissionsConstruct>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("GetSystemPermissionByID (/system_permissions/{id}/get)");
                    Entry.AppendLine(string.Format("\tID: {0}", systemPermissionID));
                },
                delegate(Response<SystemPermissionsConstruct> theResponse, BPAManagementServerSession theSession) {
                    ModifySystemPermissionsResponseMessage Response = ModifySystemPermission(theSession, ActionType.Get, null);
                    if (Response.ResponseResult == false)
                    {
                        SetServerFailureResponse(theResponse, Response);
                        return;
                    }

                    // No match gives SUCCESS with null Data, as the item permission lookup does.
                    string aID = (systemPermissionID ?? string.Empty).ToLower();
                    theResponse.Data = (Response.SystemPermissions ?? new List<SystemPermissionsConstruct>())
                        .FirstOrDefault(thePermission => thePermission.ID != null && thePermission.ID.ToLower() == aID);
                    theResponse.Result = SUCCESS;
                });
        }	// GetSystemPermissionByID

        ///UpdateSystemPermission
        public Response<object> UpdateSystemPermission(string systemPermissionID, SystemPermissionsConstruct newSystemPermission)
        {
            return BaseMethod<object>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("UpdateSystemPermission (/system_permissions/{id}/update)");
                    Entry.AppendLine(string.Format("\tID: {0}", systemPermissionID));
                },
                delegate(Response<object> theResponse, BPAManagementServerSession theSession) {
                    newSystemPermission.ID = systemPermissionID;
                    ModifySystemPermissionsResponseMessage Response = ModifySystemPermission(theSession, ActionType.Modify, newSystemPermission);
                    if (Response.ResponseResult == false)
                        SetServerFailureResponse(theResponse, Response);
                    else
                        theResponse.Result = SUCCESS;
                });
        }	// UpdateSystemPermission

        ///DeleteSystemPermission
        public Response<object> DeleteSystemPermission(string systemPermissionID)
        {
            return BaseMethod<object>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("DeleteSystemPermission (/system_permissions/{id}/delete)");
                    Entry.AppendLine(string.Format("\tID: {0}", systemPermissionID));
                },
                delegate(Response<object> theResponse, BPAManagementServerSession theSession) {
                    SystemPermissionsConstruct aSystemPermission = new SystemPermissionsConstruct();
                    aSystemPermission.ID = systemPermissionID;
                    ModifySystemPermissionsResponseMessage Response = ModifySystemPermission(theSession, ActionType.Delete, aSystemPermission);
                    if (Response.ResponseResult == false)
                        SetServerFailureResponse(theResponse, Response);
                    else
                        theResponse.Result = SUCCESS;
                });
        }	// DeleteSystemPermission

        #region System Permission Helper Methods

        /// <summary>
        /// Sends one system permission request to the server, which checks that the caller may
        /// manage system permissions. Get with no permission lists them all.
        /// </summary>
        private ModifySystemPermissionsResponseMessage ModifySystemPermission(BPAManagementServerSession theSession, ActionType theAction, SystemPermissionsConstruct thePermission)
        {
            ModifySystemPermissionsRequestMessage Request = new ModifySystemPermissionsRequestMessage();
            Request.Action = theAction;
            Request.SystemPermissions = new List<SystemPermissionsConstruct>();
            if (thePermission != null)
                Request.SystemPermissions.Add(thePermission);

            return m_ServerImplementor.ModifySystemPermissionsRequest(Request, theSession);
        }

        /// <summary>
        /// Lists the system permissions, then filters, sorts (on ID unless told) and pages them.
        /// Returns null when the response has been set.
        /// </summary>
        private List<SystemPermissionsConstruct> GetSystemPermissionsPage<T>(Response<T> theResponse, BPAManagementServerSession theSession, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, out Paging thePaging)
        {
            thePaging = null;
            ModifySystemPermissionsResponseMessage Response = ModifySystemPermission(theSession, ActionType.Get, null);
            if (Response.ResponseResult == false)
            {
                SetServerFailureResponse(theResponse, Response);
                return null;
            }

            string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
            string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;
            return FilterSortPage(theResponse, Response.SystemPermissions ?? new List<SystemPermissionsConstruct>(), FilterSets, sort_field, sort_order, PageStartIndex, PageSize, out thePaging);
        }

        #endregion

        #endregion

        #region Output

        ///GetOutput
        public Response<SystemOutput> GetOutput(int PageStartIndex, int PageSize, string Filter)
        {
            return this.BaseMethod<SystemOutput>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("GetOutput (/output/list)");
                    Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
                    Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);
                    Entry.AppendFormat("\tFilter:         {0}\r\n", Filter);
                },
                delegate(Response<SystemOutput> theResponse, BPAManagementServerSession theSession) {
                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.ServerMetrics))
                        return;

                    // A page size of 0 or less asks for every message from the start index on.
                    uint start_index = PageStartIndex < 0 ? 0 : (uint)PageStartIndex;
                    uint page_size = PageSize <= 0 ? uint.MaxValue : (uint)PageSize;
                    bool errors_only = String.Equals(Filter, "ERRORS", StringComparison.OrdinalIgnoreCase);

                    uint last_index;
                    SystemOutput theOutput = new SystemOutput();
                    theOutput.Messages = m_ServerImplementor.GetOutputMessages(start_index, page_size, errors_only, out last_index) ?? new List<OutputLineItem>();
                    theOutput.IndexOfLastMessage = last_index;

                    theResponse.Data = theOutput;
                    theResponse.Result = SUCCESS;
                });
        }	// GetOutput

        #endregion

        #endregion
    }	// class BPAManagementService_REST
}	// namespace BelveNex.Communications.Server
