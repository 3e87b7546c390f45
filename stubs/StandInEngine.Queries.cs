// STAND-IN: the listings and queries of the in-memory stand-in engine (see StandInEngine.cs),
// answered from what the store holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Text.RegularExpressions;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;

namespace BelveNex.Communications.Server.StandIn
{
    public partial class StandInEngine
    {
        #region Listings

        // Each listing holds what the session's user may view.

        public GetAllFoldersResponseMessage GetAllFoldersRequest(GetAllFoldersRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllFoldersResponseMessage>(r => r.Folders = Visible<FolderConstruct>(theSession));
        }

        public GetFolderContentsResponseMessage GetFolderContentsRequest(GetFolderContentsRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (!(Find<AutomationConstruct>(Request.FolderID) is FolderConstruct))
                return Answer<GetFolderContentsResponseMessage>(false, "no such folder: " + Request.FolderID);
            var theResponse = Answer<GetFolderContentsResponseMessage>(true);
            theResponse.ConstructInfos = Infos(Visible<AutomationConstruct>(theSession).Where(c => c.ParentID == Request.FolderID));
            return theResponse;
        }

        public GetAllRepositoryContentsResponseMessage GetAllRepositoryContentsRequest(GetAllRepositoryContentsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllRepositoryContentsResponseMessage>(r => r.ConstructInfos = Infos(Visible<AutomationConstruct>(theSession)));
        }

        public GetAllConnectedAgentsResponseMessage GetAllConnectedAgentsRequest(GetAllConnectedAgentsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllConnectedAgentsResponseMessage>(r => r.Agents = m_ExecutionServer == null ? new List<ConnectionInformation>() : m_ExecutionServer.GetConnectedAgentInformationList());
        }

        public GetAllAgentsResponseMessage GetAllAgentsRequest(GetAllAgentsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllAgentsResponseMessage>(r => r.Agents = Visible<AgentConstruct>(theSession));
        }

        public GetAllAgentGroupsResponseMessage GetAllAgentGroupsRequest(GetAllAgentGroupsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllAgentGroupsResponseMessage>(r => r.AgentGroups = Visible<AgentGroupConstruct>(theSession));
        }

        public GetAllUsersResponseMessage GetAllUsersRequest(GetAllUsersRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllUsersResponseMessage>(r => r.Users = Visible<UserConstruct>(theSession));
        }

        public GetAllUserGroupsResponseMessage GetAllUserGroupsRequest(GetAllUserGroupsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllUserGroupsResponseMessage>(r => r.UserGroups = Visible<UserGroupConstruct>(theSession));
        }

        public GetAllRunningWorkflowsResponseMessage GetAllRunningWorkflowsRequest(GetAllRunningWorkflowsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllRunningWorkflowsResponseMessage>(r => r.Instances = Running(ConstructType.Workflow));
        }

        public GetAllRunningTasksResponseMessage GetAllRunningTasksRequest(GetAllRunningTasksRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllRunningTasksResponseMessage>(r => r.Instances = Running(ConstructType.Task));
        }

        public GetAllRunningProcessesResponseMessage GetAllRunningProcessesRequest(GetAllRunningProcessesRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<GetAllRunningProcessesResponseMessage>(r => r.Instances = Running(ConstructType.Process));
        }

        /// <summary>
        /// The calendar of the period: the workflows in the folder (empty: all) that are scheduled in it.
        /// </summary>
        public QueryScheduleForecastResponseMessage QueryScheduleForecastRequest(QueryScheduleForecastRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (!string.IsNullOrEmpty(Request.FolderID) && !(Find<AutomationConstruct>(Request.FolderID) is FolderConstruct))
                return Answer<QueryScheduleForecastResponseMessage>(false, "no such folder: " + Request.FolderID);
            return Listing<QueryScheduleForecastResponseMessage>(r => r.CalendarEvents = QueryCalendar(Request.BeginPeriod, Request.EndPeriod, Request.FolderID, Request.ScheduleType));
        }

        /// <summary>
        /// Hands over the messages queued for the session (the events it subscribed to) and empties the queue.
        /// </summary>
        public QueryMessageQueueResponseMessage QueryMessageQueueRequest(QueryMessageQueueRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theResponse = Answer<QueryMessageQueueResponseMessage>(true);
            lock (m_Lock)
            {
                theResponse.Messages = theSession.MessagesToClient.ToList();
                theSession.MessagesToClient.Clear();
            }
            return theResponse;
        }

        /// <summary>
        /// The constructs whose name or notes contain the text, case aside.
        /// </summary>
        public SearchResponseMessage SearchRequest(SearchRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (string.IsNullOrEmpty(Request.SearchText))
                return Answer<SearchResponseMessage>(false, "the request names nothing to search for");
            var theResponse = Answer<SearchResponseMessage>(true);
            theResponse.ConstructInfos = Infos(Visible<AutomationConstruct>(theSession).Where(c =>
                (c.Name ?? string.Empty).IndexOf(Request.SearchText, StringComparison.OrdinalIgnoreCase) >= 0
                || (c.Notes ?? string.Empty).IndexOf(Request.SearchText, StringComparison.OrdinalIgnoreCase) >= 0));
            return theResponse;
        }

        public GetRecycleBinContentsResponseMessage GetRecycleBinContentsRequest(GetRecycleBinContentsRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theResponse = Answer<GetRecycleBinContentsResponseMessage>(true);
            lock (m_Lock)
            {
                theResponse.ConstructInfos = Infos(m_RecycleBin);
            }
            return theResponse;
        }

        public QueryDoesObjectExistResponseMessage QueryDoesObjectExistRequest(QueryDoesObjectExistRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Listing<QueryDoesObjectExistResponseMessage>(r => r.Exists = Find<AutomationConstruct>(Request.ConstructID) != null);
        }

        private static R Listing<R>(Action<R> Fill) where R : ResponseMessageBase, new()
        {
            var theResponse = Answer<R>(true);
            Fill(theResponse);
            return theResponse;
        }

        private List<T> Visible<T>(BPAManagementServerSession theSession) where T : AutomationConstruct
        {
            return All<T>().Where(c => AuthorizeAction(theSession?.User?.ID, c.ID, c.Type, ItemPermissionType.View)).ToList();
        }

        private static List<AutomationObjectInfoConstruct> Infos(IEnumerable<AutomationConstruct> theConstructs)
        {
            return theConstructs.Select(c => new AutomationObjectInfoConstruct { ID = c.ID, ParentID = c.ParentID, Name = c.Name, Type = c.Type, Enabled = c.Enabled }).ToList();
        }

        /// <summary>
        /// The instances of a kind that have not ended.
        /// </summary>
        private List<InstanceConstruct> Running(ConstructType theType)
        {
            return Instances().Where(i => i.ConstructType == theType && i.Status != (int)Status.Completed && i.Status != (int)Status.Failed && i.Status != (int)Status.Stopped).ToList();
        }

        #endregion

        #region Reports

        // A report lists the execution events that name the construct, as what ran or as the agent it
        // ran on; an agent group's, those of its agents' runs; a user's, those of the runs the user started.

        public GetReportForTaskResponseMessage GetReportForTaskRequest(GetReportForTaskRequestMessage Request, BPAManagementServerSession theSession) { return Report<GetReportForTaskResponseMessage>(Request.ConstructID, (r, e) => r.ExecutionEvents = e); }

        public GetReportForProcessResponseMessage GetReportForProcessRequest(GetReportForProcessRequestMessage Request, BPAManagementServerSession theSession) { return Report<GetReportForProcessResponseMessage>(Request.ConstructID, (r, e) => r.ExecutionEvents = e); }

        public GetReportForWorkflowResponseMessage GetReportForWorkflowRequest(GetReportForWorkflowRequestMessage Request, BPAManagementServerSession theSession) { return Report<GetReportForWorkflowResponseMessage>(Request.ConstructID, (r, e) => r.ExecutionEvents = e); }

        public GetReportForTriggerResponseMessage GetReportForTriggerRequest(GetReportForTriggerRequestMessage Request, BPAManagementServerSession theSession) { return Report<GetReportForTriggerResponseMessage>(Request.ConstructID, (r, e) => r.ExecutionEvents = e); }

        public GetReportForAgentResponseMessage GetReportForAgentRequest(GetReportForAgentRequestMessage Request, BPAManagementServerSession theSession) { return Report<GetReportForAgentResponseMessage>(Request.ConstructID, (r, e) => r.ExecutionEvents = e); }

        public GetReportForAgentGroupResponseMessage GetReportForAgentGroupRequest(GetReportForAgentGroupRequestMessage Request, BPAManagementServerSession theSession) { return Report<GetReportForAgentGroupResponseMessage>(Request.ConstructID, (r, e) => r.ExecutionEvents = e); }

        public GetReportForUserResponseMessage GetReportForUserRequest(GetReportForUserRequestMessage Request, BPAManagementServerSession theSession) { return Report<GetReportForUserResponseMessage>(Request.ConstructID, (r, e) => r.ExecutionEvents = e); }

        private R Report<R>(string ConstructID, Action<R, List<ExecutionEventConstruct>> SetEvents) where R : ResponseMessageBase, new()
        {
            if (Find<AutomationConstruct>(ConstructID) == null)
                return Answer<R>(false, "no such construct: " + ConstructID);
            var theAgentIDs = Find<AgentGroupConstruct>(ConstructID)?.AgentIDs ?? new List<string>();
            var theResponse = Answer<R>(true);
            lock (m_Lock)
            {
                SetEvents(theResponse, m_Events.Select(ExecutionEventOf).Where(e => e.ConstructID == ConstructID || e.AgentID == ConstructID
                    || theAgentIDs.Contains(e.AgentID, StringComparer.OrdinalIgnoreCase)
                    || (m_Instances.ContainsKey(e.InstanceID) && m_Instances[e.InstanceID].CreatedBy == ConstructID)).ToList());
            }
            return theResponse;
        }

        #endregion


        #region Events

        /// <summary>
        /// One page of the audit events that match the where clause (empty: all), oldest first.
        /// </summary>
        public GetLogEventsResponseMessage GetLogEventsRequest(GetLogEventsRequestMessage Request, BPAManagementServerSession theSession)
        {
            List<GeneralEventConstruct> theEvents;
            lock (m_Lock)
            {
                theEvents = m_AuditEvents.Select(GeneralEventOf).ToList();
            }

            var theResponse = new GetLogEventsResponseMessage();
            theResponse.GeneralEvents = Page(theEvents, Request.WhereClause, Request.MinimumIndex, Request.PageSize, theResponse);
            return theResponse;
        }

        /// <summary>
        /// One page of the execution events (runs started and ended, steps logged, triggers fired)
        /// that match the where clause (empty: all), oldest first.
        /// </summary>
        public GetExecutedConstructsEventsResponseMessage GetExecutedConstructsEventsRequest(GetExecutedConstructsEventsRequestMessage Request, BPAManagementServerSession theSession)
        {
            List<ExecutionEventConstruct> theEvents;
            lock (m_Lock)
            {
                theEvents = m_Events.Select(ExecutionEventOf).ToList();
            }

            var theResponse = new GetExecutedConstructsEventsResponseMessage();
            theResponse.ExecutionEvents = Page(theEvents, Request.WhereClause, Request.MinimumIndex, Request.PageSize, theResponse);
            return theResponse;
        }

        /// <summary>
        /// The wire form of an execution event. Called under the lock.
        /// </summary>
        private ExecutionEventConstruct ExecutionEventOf(EngineEvent e)
        {
            return new ExecutionEventConstruct
            {
                ID = e.ID,
                InstanceID = e.InstanceID ?? string.Empty,
                ConstructID = e.ConstructID ?? string.Empty,
                AgentID = (e.InstanceID != null && m_Instances.ContainsKey(e.InstanceID)) ? m_Instances[e.InstanceID].AgentID : string.Empty,
                TimeStamp = e.On,
                Text = e.Text ?? string.Empty
            };
        }

        /// <summary>
        /// Applies the where clause (dynamic LINQ) and the page; a clause that does not parse
        /// answers BadParameters. The callers quote values in single quotes, doubled inside;
        /// dynamic LINQ reads single quotes as a character, so they become double-quoted strings.
        /// </summary>
        private static List<T> Page<T>(List<T> theList, string WhereClause, int MinimumIndex, int PageSize, ResponseMessageBase theResponse)
        {
            IQueryable<T> theQuery = theList.AsQueryable();
            try
            {
                if (!string.IsNullOrWhiteSpace(WhereClause))
                    theQuery = theQuery.Where(Regex.Replace(WhereClause, "'((?:[^']|'')*)'",
                        m => "\"" + m.Groups[1].Value.Replace("''", "'").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""));
                theQuery = theQuery.Skip(Math.Max(0, MinimumIndex));
                if (PageSize > 0)
                    theQuery = theQuery.Take(PageSize);
                var thePage = theQuery.ToList();
                theResponse.ResponseResult = true;
                theResponse.ResponseErrorText = string.Empty;
                return thePage;
            }
            catch (Exception ex)
            {
                theResponse.ResponseResult = false;
                theResponse.ResponseResultType = ResponseResultTypes.BadParameters;
                theResponse.ResponseErrorText = "bad where clause: " + ex.Message;
                return new List<T>();
            }
        }

        /// <summary>
        /// The output lines (numbered from 1) after StartIndex, at most PageSize, only the error
        /// lines (Type 1) when asked; LastIndexReturned is the number of the last line answered.
        /// </summary>
        public List<OutputLineItem> GetOutputMessages(uint StartIndex, uint PageSize, bool ErrorsOnly, out uint LastIndexReturned)
        {
            var theLines = new List<OutputLineItem>();
            LastIndexReturned = StartIndex;
            lock (m_Lock)
            {
                for (int i = (int)Math.Min(StartIndex, (uint)m_Output.Count); i < m_Output.Count && theLines.Count < PageSize; i++)
                {
                    if (ErrorsOnly && m_Output[i].Type != 1)
                        continue;
                    theLines.Add(m_Output[i]);
                    LastIndexReturned = (uint)(i + 1);
                }
            }
            return theLines;
        }

        #endregion

        #region Constructs

        public List<AutomationConstruct> GetAllConstructsOfAType(ConstructType theType)
        {
            return All<AutomationConstruct>().Where(c => c.Type == theType).ToList();
        }

        /// <summary>
        /// The folder itself and every folder below it.
        /// </summary>
        public List<string> GetListOfSubfolderIDs(string FolderID)
        {
            var theFolders = All<FolderConstruct>();
            var theIDs = new List<string> { FolderID };
            for (int i = 0; i < theIDs.Count; i++)
                theIDs.AddRange(theFolders.Where(f => string.Equals(f.ParentID, theIDs[i], StringComparison.OrdinalIgnoreCase) && !theIDs.Contains(f.ID, StringComparer.OrdinalIgnoreCase)).Select(f => f.ID));
            return theIDs;
        }

        /// <summary>
        /// The workflows in the folder that are scheduled in the period: one entry for each of
        /// their schedule triggers whose next launch falls in it.
        /// </summary>
        public List<CalendarEventConstruct> QueryCalendar(DateTime BeginPeriod, DateTime EndPeriod, string FolderID, string ScheduleType)
        {
            var theFolders = string.IsNullOrEmpty(FolderID) ? null : GetListOfSubfolderIDs(FolderID);
            var theEvents = new List<CalendarEventConstruct>();
            foreach (var theWorkflow in All<WorkFlowConstruct>().Where(w => w.Enabled && (theFolders == null || theFolders.Contains(w.ParentID, StringComparer.OrdinalIgnoreCase))))
            {
                var theTriggers = (theWorkflow.Triggers ?? new List<WorkFlowTriggerConstruct>()).Select(t => Find<ScheduleTriggerConstruct>(t?.ConstructID));
                foreach (var theTrigger in theTriggers.Where(t => t != null && t.Enabled))
                {
                    DateTime theNext;
                    if (DateTime.TryParse(theTrigger.NextLaunchDate, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out theNext) && theNext >= BeginPeriod && theNext <= EndPeriod)
                        theEvents.Add(new CalendarEventConstruct { NextRunTime = theNext, ConstructID = theWorkflow.ID, Name = theWorkflow.Name });
                }
            }
            return theEvents;
        }

        public List<Dictionary<string, AutomationConstruct>> GetWhereConstructIsUsed(string ConstructID)
        {
            return WhereUsed(ConstructID);
        }

        public List<Dictionary<string, AutomationConstruct>> GetWhereTriggerIsUsed(string TriggerID)
        {
            return WhereUsed(TriggerID);
        }

        public List<TriggerConstruct> GetWhereTriggerIsUsedByAgent(string AgentID)
        {
            return All<TriggerConstruct>().Where(t => string.Equals(t.AgentID, AgentID, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// Four maps by ID: the workflows that use the construct as an item or trigger, then the
        /// processes, tasks and triggers (conditions) those workflows use.
        /// </summary>
        private List<Dictionary<string, AutomationConstruct>> WhereUsed(string ConstructID)
        {
            var theMaps = Enumerable.Range(0, 4).Select(i => new Dictionary<string, AutomationConstruct>(StringComparer.OrdinalIgnoreCase)).ToList();
            foreach (var theWorkflow in All<WorkFlowConstruct>())
            {
                var theUsed = (theWorkflow.Items ?? new List<WorkFlowItemConstruct>()).Select(i => i.ConstructID)
                    .Concat((theWorkflow.Triggers ?? new List<WorkFlowTriggerConstruct>()).Select(t => t.ConstructID)).ToList();
                if (!theUsed.Contains(ConstructID, StringComparer.OrdinalIgnoreCase))
                    continue;

                theMaps[0][theWorkflow.ID] = theWorkflow;
                foreach (var theConstruct in theUsed.Select(id => Find<AutomationConstruct>(id)).Where(c => c != null))
                {
                    int index = theConstruct.Type == ConstructType.Process ? 1 : theConstruct.Type == ConstructType.Task ? 2 : theConstruct.Type == ConstructType.Trigger ? 3 : -1;
                    if (index > 0)
                        theMaps[index][theConstruct.ID] = theConstruct;
                }
            }
            return theMaps;
        }

        #endregion

        #region Instances

        public List<InstanceConstruct> GetInstances(string FolderID, DateTime RangeStart, DateTime RangeEnd)
        {
            return GetInstances(null, FolderID, RangeStart, RangeEnd);
        }

        /// <summary>
        /// Instances started (or, not started yet, queued) in the range, of the construct (when
        /// given) and in the folder (when given).
        /// </summary>
        public List<InstanceConstruct> GetInstances(string ConstructID, string FolderID, DateTime RangeStart, DateTime RangeEnd)
        {
            var theFolders = string.IsNullOrEmpty(FolderID) ? null : GetListOfSubfolderIDs(FolderID);
            Func<InstanceConstruct, DateTime> Start = i => i.StartedOn > InfoManager.GetMinDateTime() ? i.StartedOn : i.CreatedOn;
            return Instances().Where(i => Start(i) >= RangeStart && Start(i) <= RangeEnd
                && (string.IsNullOrEmpty(ConstructID) || string.Equals(i.ConstructID, ConstructID, StringComparison.OrdinalIgnoreCase))
                && (theFolders == null || theFolders.Contains(i.ParentID, StringComparer.OrdinalIgnoreCase))).ToList();
        }

        public List<InstanceConstruct> GetInstances(List<string> TransactionIDs)
        {
            var theIDs = TransactionIDs ?? new List<string>();
            return Instances().Where(i => theIDs.Contains(i.TransactionID, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        /// <summary>
        /// Instances in the folder that waited in the range for their agent to start them: queued
        /// before its end and not started before its start.
        /// </summary>
        public List<InstanceConstruct> GetQueuedInstances(string FolderID, DateTime RangeStart, DateTime RangeEnd)
        {
            var theFolders = string.IsNullOrEmpty(FolderID) ? null : GetListOfSubfolderIDs(FolderID);
            return Instances().Where(i => i.CreatedOn <= RangeEnd && (i.StartedOn <= InfoManager.GetMinDateTime() || i.StartedOn >= RangeStart)
                && (theFolders == null || theFolders.Contains(i.ParentID, StringComparer.OrdinalIgnoreCase))).ToList();
        }

        /// <summary>
        /// The agent's instances that have not ended.
        /// </summary>
        public List<InstanceConstruct> GetAgentInstances(string AgentID)
        {
            return Instances().Where(i => string.Equals(i.AgentID, AgentID, StringComparison.OrdinalIgnoreCase) && i.CompletionState == CompletionState.Running).ToList();
        }

        /// <summary>
        /// All instances. A running workflow instance whose items have all ended (their latest
        /// runs) takes their outcome first: stopped if one stopped, else failed if one failed,
        /// else completed.
        /// </summary>
        private List<InstanceConstruct> Instances()
        {
            lock (m_Lock)
            {
                foreach (var theWorkflow in m_Instances.Values.Where(i => i.ConstructType == ConstructType.Workflow && i.CompletionState == CompletionState.Running))
                {
                    var theItems = LatestItemRuns(theWorkflow.ID);
                    if (theItems.Count == 0 || theItems.Any(i => i.CompletionState == CompletionState.Running || i.CompletionState == CompletionState.Unknown))
                        continue;

                    theWorkflow.CompletionState = theItems.Max(i => i.CompletionState);
                    theWorkflow.Status = (int)(theWorkflow.CompletionState == CompletionState.Stopped ? Status.Stopped
                        : theWorkflow.CompletionState == CompletionState.Failed ? Status.Failed : Status.Completed);
                    theWorkflow.EndedOn = theItems.Max(i => i.EndedOn);
                    theWorkflow.ResultCode = (int)ResultCodeOf(theWorkflow.CompletionState);
                    ShowRunState(theWorkflow);
                }
                return m_Instances.Values.ToList();
            }
        }

        /// <summary>
        /// The latest run of each item of a workflow instance: a resumed item's earlier runs are
        /// superseded. Called under the lock.
        /// </summary>
        private List<InstanceConstruct> LatestItemRuns(string WorkflowInstanceID)
        {
            string theItemID;
            return m_Instances.Values.Where(i => i.TransactionID == WorkflowInstanceID && i.ID != WorkflowInstanceID)
                .GroupBy(i => m_WorkflowItemOfInstance.TryGetValue(i.ID, out theItemID) ? theItemID : i.ID)
                .Select(g => g.OrderBy(i => i.CreatedOn).Last()).ToList();
        }

        #endregion

        #region Metrics

        public ExecutionServerMetrics GetMetricsFromExecutionServer()
        {
            return new ExecutionServerMetrics
            {
                ConnectedAgents = m_ExecutionServer == null ? 0 : m_ExecutionServer.GetConnectedAgentInformationList().Count,
                RunningInstances = Instances().Count(i => i.CompletionState == CompletionState.Running)
            };
        }

        public ManagementServerMetrics GetMetricsFromManagementServer()
        {
            lock (m_Lock)
            {
                return new ManagementServerMetrics { OpenSessions = m_OpenSessions.Count };
            }
        }

        /// <summary>
        /// A new list each call: callers clear it.
        /// </summary>
        public List<AgentMetrics> GetMetricsForAllAgents()
        {
            lock (m_Lock)
            {
                return m_Metrics.Values.ToList();
            }
        }

        public AgentMetrics GetMetricsForAgent(string AgentID)
        {
            AgentMetrics theMetrics = null;
            lock (m_Lock)
            {
                if (AgentID != null) m_Metrics.TryGetValue(AgentID, out theMetrics);
            }
            return theMetrics;
        }

        #endregion
    }
}
