/*
 * Builds the filtered, sorted and paged list responses that the REST service returns for one
 * construct type, and defines the serializable response envelope plus an extended workflow type.
 * GetList checks the caller's permission and starts building a full ID-to-name lookup table on a
 * background task. It then fetches every construct of the type and wraps workflows, tasks,
 * processes and agents in extended types that carry a computed duration, trigger flags or live
 * metrics, before filtering by expression and by folder. After waiting for the lookup task it cuts
 * the table down to the IDs the remaining items reference, sorts, pages and fills Response<T>.
 * Response, Paging and Pair are data contracts whose Order values fix their serialized element
 * order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

using BelveNex.Constructs.v11;
using BelveNex.Utilities.v11;
using System.Linq.Dynamic.Core;
using System.IO;
using System.ServiceModel.Web;
using System.Linq;
using Swagger;

namespace BelveNex.Communications.Server
{
    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        #region BPAManagementService_REST implementation

        #pragma warning disable 612, 618
        /// <summary>
        /// theResponse is the output. On a bad filter, a failed sort or a denied permission the
        /// method sets an error response and returns early, leaving Data, Paging and LookupTable
        /// unset. Only a full run sets Result to SUCCESS.
        /// </summary>
        public void GetList<T>(ConstructType theType, Response<List<T>> theResponse, BPAManagementServerSession theSession, string FilterSets = "", string SortFieldName = "ID", string SortOrder = "ASC",
                               string FolderID = null, int PageStartIndex = 0, int PageSize = 0)
        {

            #region validation

            try
            {
                // Blank or whitespace-only arguments are replaced with defaults. For example,
                // SortOrder "  " becomes "ASC" and FolderID "" becomes null, so later steps see
                // one form of "not given".
                FilterSets = string.IsNullOrWhiteSpace(FilterSets) ? string.Empty : FilterSets;
                SortFieldName = string.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
                SortOrder = string.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;
                FolderID = string.IsNullOrWhiteSpace(FolderID) ? null : FolderID;
            }
            catch (Exception)
            {
                SetBadParametersResponse(theResponse);
                return;
            }

            // The permission check runs before any data is fetched or the lookup task is started,
            // so a denied caller triggers no list work. theSession.User must be set, because its
            // ID is read here.
            var neededPermission = this.getListPermissionType(theType);

            if (!AuthorizeApiOperaion(theSession.User.ID, neededPermission))
            {
                SetUserUnAuthorizedReponse(theResponse);
                return;
            }

            #endregion validation

            #region lookup table generation

            Dictionary<string, string> CompleteLookupTable = null;
            // The lookup table is built in parallel with collecting and filtering constructs.
            // CompleteLookupTable is written inside the task and must only be read after the Wait
            // call further down; reading it earlier could see null.
            var lookupTaskGenerator = Task.Factory.StartNew(() =>
            {
                CompleteLookupTable = GenerateCompleteLookupTable();
            });

            #endregion lookup table generation

            #region initial comps collection

            // Every construct of the requested type is loaded. Filtering, sorting and paging then
            // all happen in memory on this list.
            List<AutomationConstruct> base_comps = m_ServerImplementor.GetAllConstructsOfAType(theType);
            List<AutomationConstruct> myComps = new List<AutomationConstruct>();

            switch (theType)
            {
                case ConstructType.WorkFlow:
                    // The typed foreach casts each element, so every item this call returns for
                    // ConstructType.WorkFlow must be a WorkFlowConstruct or the loop throws
                    // InvalidCastException.
                    foreach (WorkFlowConstruct w in base_comps)
                    {
                        WorkFlowConstructEx myWorkFlow = new WorkFlowConstructEx(w);
                        myComps.Add(myWorkFlow);

                        // Only items that have a start time later than the minimum date get a
                        // duration. Items that never started keep the wrapper's default
                        // DurationInSeconds of 0.
                        if (myWorkFlow.StartedOn > InfoManager.GetMinDateTime())
                        {
                            // Finished result codes measure from StartedOn to EndedOn. Any other
                            // code counts as still running and measures up to the current UTC
                            // time, so its duration grows on each call.
                            if (myWorkFlow.ResultCode == (int)ResultCodeType.Completed ||
                                myWorkFlow.ResultCode == (int)ResultCodeType.Faulted ||
                                myWorkFlow.ResultCode == (int)ResultCodeType.Failed ||
                                myWorkFlow.ResultCode == (int)ResultCodeType.DependencyFailed ||
                                myWorkFlow.ResultCode == (int)ResultCodeType.Terminated ||
                                myWorkFlow.ResultCode == (int)ResultCodeType.Skipped)
                            {
                                // Ceiling rounds partial seconds up, e.g. a run from 10:00:00.0 to
                                // 10:00:01.2 gives 1.2 s and reports 2, while an exact 3.0 s stays
                                // 3.
                                myWorkFlow.DurationInSeconds = (long)Math.Ceiling((myWorkFlow.EndedOn - myWorkFlow.StartedOn).TotalSeconds);
                            }
                            else
                            {
                                // StartedOn is subtracted from DateTime.UtcNow, so it is treated
                                // as a UTC time here.
                                myWorkFlow.DurationInSeconds = (long)Math.Ceiling((DateTime.UtcNow - myWorkFlow.StartedOn).TotalSeconds);
                            }
                        }
                        // Both flags are reset, then set from the triggers. A schedule trigger
                        // marks Scheduled and any other trigger type marks Reactive, so a workflow
                        // with both kinds is both, and one with no triggers is neither.
                        myWorkFlow.Scheduled = false;
                        myWorkFlow.Reactive = false;
                        foreach (var trig in myWorkFlow.Triggers)
                        {
                            if (trig.TriggerType == TriggerType.Schedule)
                                myWorkFlow.Scheduled = true;
                            else
                                myWorkFlow.Reactive = true;
                        }

                    }
                    // From here base_comps holds the wrappers, so the final Cast<T> yields
                    // WorkFlowConstructEx objects carrying the computed fields.
                    base_comps = myComps;        //To help cast.ToList down below - done this way so I don't have to rework ToList with specific casting
                    break;
                case ConstructType.Task:
                    foreach (TaskConstruct t in base_comps)
                    {
                        TaskConstructEx myTask = new TaskConstructEx(t);
                        myComps.Add(myTask);
                        // Same duration rules as for workflows; tasks get no Scheduled or Reactive
                        // flags.
                        if (myTask.StartedOn > InfoManager.GetMinDateTime())
                        {
                            if (myTask.ResultCode == (int)ResultCodeType.Completed ||
                                myTask.ResultCode == (int)ResultCodeType.Faulted ||
                                myTask.ResultCode == (int)ResultCodeType.Failed ||
                                myTask.ResultCode == (int)ResultCodeType.DependencyFailed ||
                                myTask.ResultCode == (int)ResultCodeType.Terminated ||
                                myTask.ResultCode == (int)ResultCodeType.Skipped)
                            {
                                myTask.DurationInSeconds = (long)Math.Ceiling((myTask.EndedOn - myTask.StartedOn).TotalSeconds);
                            }
                            else
                            {
                                myTask.DurationInSeconds = (long)Math.Ceiling((DateTime.UtcNow - myTask.StartedOn).TotalSeconds);
                            }
                        }
                    }
                    base_comps = myComps;       //To help cast.ToList down below - done this way so I don't have to rework ToList with specific casting
                    break;
                case ConstructType.Process:
                    foreach (ProcessConstruct p in base_comps)
                    {
                        ProcessConstructEx myProcess = new ProcessConstructEx(p);
                        myComps.Add(myProcess);
                        // Same duration rules as for workflows and tasks.
                        if (myProcess.StartedOn > InfoManager.GetMinDateTime())
                        {
                            if (myProcess.ResultCode == (int)ResultCodeType.Completed ||
                                myProcess.ResultCode == (int)ResultCodeType.Faulted ||
                                myProcess.ResultCode == (int)ResultCodeType.Failed ||
                                myProcess.ResultCode == (int)ResultCodeType.DependencyFailed ||
                                myProcess.ResultCode == (int)ResultCodeType.Terminated ||
                                myProcess.ResultCode == (int)ResultCodeType.Skipped)
                            {
                                myProcess.DurationInSeconds = (long)Math.Ceiling((myProcess.EndedOn - myProcess.StartedOn).TotalSeconds);
                            }
                            else
                            {
                                myProcess.DurationInSeconds = (long)Math.Ceiling((DateTime.UtcNow - myProcess.StartedOn).TotalSeconds);
                            }
                        }
                    }
                    base_comps = myComps;       //To help cast.ToList down below - done this way so I don't have to rework ToList with specific casting
                    break;
                case ConstructType.Agent:
                    // Metrics for all agents are fetched in one call and indexed by AgentID. Each
                    // AgentID must appear once, since Dictionary.Add throws ArgumentException on a
                    // repeat.
                    var myAgentMetrics = m_ServerImplementor.GetMetricsForAllAgents();
                    var AgentIDtoMetrics = new Dictionary<string, AgentMetrics>();
                    foreach (var amet in myAgentMetrics) AgentIDtoMetrics.Add(amet.AgentID, amet);
                    foreach (AgentConstruct a in base_comps)
                    {
                        AgentConstructEx myAgent = new AgentConstructEx(a);
                        myComps.Add(myAgent);
                        AgentMetrics ag = null;
                        // An agent with no metrics entry keeps the values from the copy
                        // constructor. Online is only ever set to true here, never false.
                        if (AgentIDtoMetrics.ContainsKey(myAgent.ID)) ag = AgentIDtoMetrics[myAgent.ID];

                        if (ag != null)
                        {
                            myAgent.Online = true;
                            myAgent.CpuPercentage = ag.TotalCPUPercentage;
                            myAgent.PrivateMemory = ag.PrivateMemory;
                            myAgent.Threads = ag.ThreadCount;
                            myAgent.Handles = ag.HandleCount;
                            myAgent.TriggersMonitored = ag.TriggersMonitoredCount;
                            myAgent.ActiveInstances = ag.TaskInstanceCount;
                        }
                    }
                    // The source list and the temporary metric collections are emptied before
                    // base_comps is pointed at the wrappers.
                    base_comps.Clear();
                    myAgentMetrics.Clear();
                    AgentIDtoMetrics.Clear();
                    base_comps = myComps;            //To help cast.ToList down below - done this way so I don't have to rework ToList with specific casting
                    break;
                // Other types, such as AgentGroup and UserGroup, pass through as the base
                // constructs with no wrapping.
                default:
                    break;

            }

            #endregion initial comps collection

            #region filtering

            // An empty filter string skips expression filtering entirely. Folder filtering below
            // still runs.
            if (FilterSets != string.Empty)
            {
                // Filter_List_All works on a list of objects, so the constructs are cast to object
                // for it and cast back to AutomationConstruct afterwards.
                var temp_listed = base_comps.Cast<object>().ToList();
                try
                {
                    temp_listed = Filter_List_All(FilterSets, temp_listed);
                }
                catch (Exception)
                {
                    // Any exception raised while evaluating the filter is reported to the client
                    // as a bad filter response rather than being thrown.
                    SetBadFilterResponse(theResponse);
                    return;
                }
                base_comps = temp_listed.Cast<AutomationConstruct>().ToList();
            }

            // Folder filtering always runs. FolderID is null here whenever the caller gave no
            // folder or only whitespace.
            base_comps = FilterByFolder(FolderID, base_comps);

            #endregion filtering

            //Required for GetList
            lookupTaskGenerator.Wait();   //Make sure the table is done for the condensed list

            #region condense look up table

            // The dictionary is used as a set of referenced IDs: only the keys matter and the
            // values stay null. An ID seen many times collapses to one entry.
            var CondensedLookupIDs = new Dictionary<string, string>();
            foreach (var item in base_comps)
            {
                // Every construct contributes its creator and locker IDs, so those names can be
                // shown for each item.
                CondensedLookupIDs[item.CreatedBy] = null;
                CondensedLookupIDs[item.LockedBy] = null;
                switch (theType)
                {
                    case ConstructType.WorkFlow:
                        // The cast also succeeds for the WorkFlowConstructEx wrappers, because
                        // they derive from WorkFlowConstruct.
                        var myWF = (WorkFlowConstruct)item;
                        foreach (var trigitem in myWF.Triggers)
                        {
                            // Both trigger items and flow items add their agent and target
                            // construct IDs, so the client can resolve every reference in the
                            // diagram.
                            CondensedLookupIDs[trigitem.AgentID] = null;
                            CondensedLookupIDs[trigitem.ConstructID] = null;
                        }

                        foreach (var flowitem in myWF.Items)
                        {
                            CondensedLookupIDs[flowitem.AgentID] = null;
                            CondensedLookupIDs[flowitem.ConstructID] = null;
                        }

                        break;
                    case ConstructType.AgentGroup:
                        // Agent and user groups were not wrapped above, so these items are the
                        // base group constructs; their member IDs are added for name lookup.
                        var myAg = (AgentGroupConstruct)item;
                        foreach (var id in myAg.AgentIDs) CondensedLookupIDs[id] = null;
                        break;
                    case ConstructType.UserGroup:
                        var myUg = (UserGroupConstruct)item;
                        foreach (var id in myUg.UserIDs) CondensedLookupIDs[id] = null;
                        break;
                    default:
                        break;
                };
            }

            // The complete table is reduced to the collected IDs, giving the ID/Name pairs that
            // are sorted below and returned as LookupTable.
            var condensedLookupTable = this.CondenseLookupTable(CondensedLookupIDs, CompleteLookupTable);

            #endregion condense look up table

            #region sort

            try
            {
                // Sorting by a display column orders items by the owner's resolved name rather
                // than by the raw ID stored on the construct.
                if (SortFieldName == "CreatedByDisplay" || SortFieldName == "LockedByDisplay")
                {

                    // The lookup pairs are sorted by Name in the requested order. Because
                    // condensedLookupTable is reassigned, the LookupTable returned to the client
                    // comes out in this order too.
                    condensedLookupTable = Sort_List(SortOrder, "Name", condensedLookupTable);   //Organize children by Name

                    var childMap = new Dictionary<string, List<AutomationConstruct>>();
                    List<AutomationConstruct> childList = null;
                    string sortValue = string.Empty;
                    // Constructs are grouped by owner ID and keep their current relative order
                    // inside each group. A null owner is grouped under the empty string.
                    foreach (var comp in base_comps)  //Create list of children according to Created or Locked By
                    {
                        if (SortFieldName == "CreatedByDisplay") sortValue = comp.CreatedBy ?? string.Empty;
                        if (SortFieldName == "LockedByDisplay") sortValue = comp.LockedBy ?? string.Empty;
                        // A group list is created the first time an owner ID appears. The lookup
                        // that follows then fetches that owner's list for every item.
                        if (!childMap.ContainsKey(sortValue))
                        {
                            childList = new List<AutomationConstruct>();
                            childMap.Add(sortValue, childList);
                        }
                        childList = childMap[sortValue];
                        childList.Add(comp);
                    }

                    //Create new overall list
                    var sortedConstructs = new List<AutomationConstruct>();
                    // Groups are emitted in the sorted name order. For example, pairs u1 "Zed" and
                    // u2 "Amy" with ASC, and constructs A(u1), B(u2), C(u1), give B, A, C.
                    foreach (var pair in condensedLookupTable)
                    {
                        sortValue = pair.ID;
                        if (childMap.ContainsKey(sortValue))
                        {
                            childList = childMap[sortValue];
                            sortedConstructs.AddRange(childList);
                            // Removing each emitted group leaves only the groups with no matching
                            // pair for the loop that follows.
                            childMap.Remove(sortValue);
                        }
                    }
                    // Items whose owner ID resolves to no name, unlocked ones among them, follow.
                    foreach (var pair in childMap)
                        sortedConstructs.AddRange(pair.Value);
                    base_comps = sortedConstructs;
                }
                else
                    base_comps = Sort_List(SortOrder, SortFieldName, base_comps);
            }
            catch (Exception)
            {
                // Any exception from either sort path, such as one Sort_List raises for the given
                // field or order, becomes a bad sort response.
                SetBadSortResponse(theResponse);
                return;
            }

            #endregion sort

            #region paging

            Paging paging;
            // Paging is applied last, after filtering and sorting, so a page index refers to
            // positions in the final sorted list. Page_List also returns the Paging details
            // through its out parameter.
            base_comps = Page_List(PageStartIndex, PageSize, base_comps, out paging);

            #endregion paging

            // T must be a type that every remaining element can be cast to (for workflows,
            // WorkFlowConstructEx or a base of it); otherwise Cast<T> throws InvalidCastException
            // here.
            theResponse.Data = base_comps.Cast<T>().ToList();
            theResponse.Result = SUCCESS;
            theResponse.Paging = paging;
            theResponse.LookupTable = condensedLookupTable;
        }

        #pragma warning restore 612, 618

        #endregion BPAManagementService_REST implementation

    }

    // DataContractSerializer must be told in advance which runtime types may appear where a base
    // or generic type is declared, such as a WorkFlowConstructEx inside Data or a
    // ScheduleTriggerConstruct in a trigger list. Each type returned through Response<T> needs an
    // entry here.
    [KnownType(typeof(Deviation))]
    [KnownType(typeof(SystemOutput))]
    [KnownType(typeof(DependentItem))]
    [KnownType(typeof(List<DependentItem>))]
    [KnownType(typeof(AgentConstructEx))]
    [KnownType(typeof(CompletedIntervalMetrics))]
    [KnownType(typeof(RunIntervalMetrics))]
    [KnownType(typeof(ProcessConstructEx))]
    [KnownType(typeof(TaskConstructEx))]
    [KnownType(typeof(WorkFlowConstructEx))]
    [KnownType(typeof(ManagementServerMetrics))]
    [KnownType(typeof(ExecutionServerMetrics))]
    [KnownType(typeof(AgentMetrics))]
    [KnownType(typeof(InstanceConstruct))]
    [KnownType(typeof(SystemInfo))]
    [KnownType(typeof(CalendarEventConstruct))]
    [KnownType(typeof(TriggerConstruct))]
    [KnownType(typeof(EventLogTriggerConstruct))]
    [KnownType(typeof(FileTriggerConstruct))]
    [KnownType(typeof(IdleTriggerConstruct))]
    [KnownType(typeof(KeyTriggerConstruct))]
    [KnownType(typeof(PerformanceTriggerConstruct))]
    [KnownType(typeof(ProcessTriggerConstruct))]
    [KnownType(typeof(ScheduleTriggerConstruct))]
    [KnownType(typeof(ServiceTriggerConstruct))]
    [KnownType(typeof(SNMPTriggerConstruct))]
    [KnownType(typeof(PerformanceTriggerConstruct))]
    [KnownType(typeof(WindowTriggerConstruct))]
    [KnownType(typeof(StartupTriggerConstruct))]
    [KnownType(typeof(ScheduleTriggerConstruct))]
    [KnownType(typeof(WMITriggerConstruct))]
    [KnownType(typeof(DatabaseTriggerConstruct))]
    [KnownType(typeof(SharePointTriggerConstruct))]
    [KnownType(typeof(AgentPropertiesConstruct))]
    [KnownType(typeof(AgentConstruct))]
    [KnownType(typeof(AgentGroupConstruct))]
    [KnownType(typeof(UserConstruct))]
    [KnownType(typeof(UserGroupConstruct))]
    [KnownType(typeof(FolderConstruct))]
    [KnownType(typeof(ProcessConstruct))]
    [KnownType(typeof(TaskConstruct))]
    [KnownType(typeof(TaskPropertiesConstruct))]
    [KnownType(typeof(WorkFlowConstruct))]
    [KnownType(typeof(WorkflowPropertiesConstruct))]
    [KnownType(typeof(ItemPermissionsConstruct))]
    [KnownType(typeof(GeneralEventConstruct))]
    [KnownType(typeof(ExecutionEventConstruct))]
    [KnownType(typeof(ExcludeSchedule))]
    [KnownType(typeof(ExclusionPeriod))]
    [KnownType(typeof(SystemPermissionsConstruct))]

    [KnownType(typeof(List<Deviation>))]
    [KnownType(typeof(List<AgentConstructEx>))]
    [KnownType(typeof(List<CompletedIntervalMetrics>))]
    [KnownType(typeof(List<RunIntervalMetrics>))]
    [KnownType(typeof(List<AgentMetrics>))]
    [KnownType(typeof(List<ProcessConstructEx>))]
    [KnownType(typeof(List<TaskConstructEx>))]
    [KnownType(typeof(List<WorkFlowConstructEx>))]
    [KnownType(typeof(List<Pair>))]
    [KnownType(typeof(List<InstanceConstruct>))]
    [KnownType(typeof(List<CalendarEventConstruct>))]
    [KnownType(typeof(List<string>))]
    [KnownType(typeof(List<TriggerConstruct>))]
    [KnownType(typeof(List<AgentConstruct>))]
    [KnownType(typeof(List<AgentGroupConstruct>))]
    [KnownType(typeof(List<UserConstruct>))]
    [KnownType(typeof(List<UserGroupConstruct>))]
    [KnownType(typeof(List<FolderConstruct>))]
    [KnownType(typeof(List<ProcessConstruct>))]
    [KnownType(typeof(List<TaskConstruct>))]
    [KnownType(typeof(List<WorkFlowConstruct>))]
    [KnownType(typeof(List<ItemPermissionsConstruct>))]
    [KnownType(typeof(List<GeneralEventConstruct>))]
    [KnownType(typeof(List<ExecutionEventConstruct>))]
    [KnownType(typeof(List<SystemPermissionsConstruct>))]

    [DataContract]
    public class Response<T>
    {
        [DataMember(Order = 0)]
        public string Result { get; set; }  // success, fail, expired
        // Info is not set anywhere in GetList; the error-response helpers it calls set the failure
        // results.
        [DataMember(Order = 1)]
        public string Info { get; set; }
        // Data holds the payload, for GetList the page of constructs. It stays at its default on
        // the early-return error paths.
        [DataMember(Order = 2)]
        public T Data { get; set; }
        [DataMember(Order = 3)]
        public Paging Paging { get; set; }
        // LookupTable carries ID/Name pairs so the client can show names for the IDs inside Data
        // without a further call.
        [DataMember(Order = 4)]
        public List<Pair> LookupTable { get; set; }

    }

    /// <summary>
    /// Paging describes which slice of the full result was returned. GetList fills it from
    /// Page_List.
    /// </summary>
    [DataContract]
    public class Paging
    {
        [DataMember(Order = 0)]
        public int TotalSetSize { get; set; }
        [DataMember(Order = 1)]
        public int PageStartIndex { get; set; }
        [DataMember(Order = 2)]
        public int PageSize { get; set; }
    }

    /// <summary>
    /// Pair maps an ID to a display name. GetList matches Pair.ID against CreatedBy or LockedBy and
    /// sorts on Name.
    /// </summary>
    [DataContract]
    public class Pair
    {
        [DataMember(Order = 0)]
        public string ID { get; set; }
        [DataMember(Order = 1)]
        public string Name { get; set; }
    }

    #region extended constructs

    /// <summary>
    /// WorkFlowConstructEx extends a workflow with values that GetList computes per request and
    /// does not store on the base construct.
    /// </summary>
    [DataContract]
    public class WorkFlowConstructEx : WorkFlowConstruct
    {
        /// <summary>
        /// With no Order given, DataContractSerializer writes these members after the base class
        /// members, in alphabetical order.
        /// </summary>
        [DataMember]
        public long DurationInSeconds { get; set; }

        /// <summary>
        /// Scheduled and Reactive are set from the trigger types in GetList and can both be true
        /// for the same workflow.
        /// </summary>
        [DataMember]
        public bool Scheduled { get; set; }
        [DataMember]
        public bool Reactive { get; set; }

        #region Constructors

        /// <summary>
        /// The parameterless constructor leaves every member at its default.
        /// </summary>
        public WorkFlowConstructEx()
        {

        }
        /// <summary>
        /// The copy constructor assigns the members one by one. A property added to
        /// WorkFlowConstruct must also be added here, or the wrapper returned by GetList will not
        /// carry it.
        /// </summary>
        public WorkFlowConstructEx(WorkFlowConstruct theWorkflow)
        {
            this.CompletionState = theWorkflow.CompletionState;
            this.CreatedBy = theWorkflow.CreatedBy;
            this.CreatedOn = theWorkflow.CreatedOn;
            this.Empty = theWorkflow.Empty;
            this.Enabled = theWorkflow.Enabled;
            this.EndedOn = theWorkflow.EndedOn;
            this.ExclusionSchedules = theWorkflow.ExclusionSchedules;
            this.ID = theWorkflow.ID;
            this.LockedBy = theWorkflow.LockedBy;
            this.ModifiedOn = theWorkflow.ModifiedOn;
            this.Name = theWorkflow.Name;
            this.Notes = theWorkflow.Notes;
            this.ParentID = theWorkflow.ParentID;
            this.Path = theWorkflow.Path;
            this.Removed = theWorkflow.Removed;
            this.ResultCode = theWorkflow.ResultCode;
            this.ResultText = theWorkflow.ResultText;
            this.StartedOn = theWorkflow.StartedOn;
            this.Type = theWorkflow.Type;
            this.Version = theWorkflow.Version;
            this.VersionDate = theWorkflow.VersionDate;

            // The item, link and trigger maps and lists are assigned from the source workflow, so
            // GetList can walk Triggers and Items on the wrapper.
            this.ItemIDToInboundLinks = theWorkflow.ItemIDToInboundLinks;
            this.ItemIDToItem = theWorkflow.ItemIDToItem;
            this.ItemIDToOutboundLinks = theWorkflow.ItemIDToOutboundLinks;
            this.Items = theWorkflow.Items;
            this.LinkIDToLink = theWorkflow.LinkIDToLink;
            this.Links = theWorkflow.Links;
            this.LinkType = theWorkflow.LinkType;
            this.TriggerItemIDToInboundLinks = theWorkflow.TriggerItemIDToInboundLinks;
            this.TriggerItemIDToOutboundLinks = theWorkflow.TriggerItemIDToOutboundLinks;
            this.TriggerItemIDToTriggerItem = theWorkflow.TriggerItemIDToTriggerItem;
            this.Triggers = theWorkflow.Triggers;
            this.Variables = theWorkflow.Variables;
            this.ZoomFactor = theWorkflow.ZoomFactor;
        }

        #endregion Constructors

    }
    #endregion
}
