/*
 * Serves the REST operations for instance metrics over time, the audit and execution event logs,
 * system permissions and server output messages. The running, queued and completed metric lists
 * share GetIntervalMetricsList, which parses the range, checks the ServerMetrics permission,
 * fetches and filters instances, cuts the range into intervals and calls a per-interval builder;
 * CountRunning is the builder for the running and queued counts. The deviation list compares each
 * finished instance's duration, from DurationInSeconds, with the average for its construct. The
 * two event lists fetch from the server and apply the time range in memory before FilterSortPage.
 * Every system permission operation goes through ModifySystemPermission, and both permission lists
 * share GetSystemPermissionsPage.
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
    /// The metric lists, the audit and execution event lists of all constructs, the system
    /// permissions and the output of IBPAManagementService_REST.
    /// </summary>
    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        #region BPAManagementServer_REST methods

        #region Metrics Lists

        ///GetMetricsRunList
        public Response<List<RunIntervalMetrics>> GetMetricsRunList(string RangeStart, string RangeEnd, int IntervalSize, string FilterSets, string FolderID, int PageStartIndex, int PageSize)
        {
            // An instance counts as running from StartedOn until EndedOn, or until the sample time
            // while EndedOn is unset; Queued false fetches all instances of the folder.
            return GetIntervalMetricsList<RunIntervalMetrics>("GetMetricsRunList (/metrics/run/list)", RangeStart, RangeEnd, IntervalSize, FilterSets, FolderID, PageStartIndex, PageSize,
                (theInstances, dtStart, dtEnd) => CountRunning(theInstances, dtStart, dtEnd, theInstance => theInstance.StartedOn, theInstance => theInstance.EndedOn), false);
        }	// GetMetricsRunList

        ///GetMetricsQueuedList
        public Response<List<RunIntervalMetrics>> GetMetricsQueuedList(string RangeStart, string RangeEnd, int IntervalSize, string FilterSets, string FolderID, int PageStartIndex, int PageSize)
        {
            // Queued true fetches queued instances, and an instance counts from CreatedOn until
            // StartedOn, so waiting time is measured with the same counting as running time.
            return GetIntervalMetricsList<RunIntervalMetrics>("GetMetricsQueuedList (/metrics/queued/list)", RangeStart, RangeEnd, IntervalSize, FilterSets, FolderID, PageStartIndex, PageSize,
                (theInstances, dtStart, dtEnd) => CountRunning(theInstances, dtStart, dtEnd, theInstance => theInstance.CreatedOn, theInstance => theInstance.StartedOn), true);
        }	// GetMetricsQueuedList

        ///GetMetricsCompletedList
        public Response<List<CompletedIntervalMetrics>> GetMetricsCompletedList(string RangeStart, string RangeEnd, int IntervalSize, string FilterSets, string FolderID, int PageStartIndex, int PageSize)
        {
            // The completed list counts instances by when they ended rather than sampling a state,
            // so it builds its own metrics object.
            return GetIntervalMetricsList<CompletedIntervalMetrics>("GetMetricsCompletedList (/metrics/completed/list)", RangeStart, RangeEnd, IntervalSize, FilterSets, FolderID, PageStartIndex, PageSize,
                (theInstances, dtStart, dtEnd) =>
                {
                    // Each interval gets a fresh metrics object, so counts never carry over
                    // between intervals.
                    CompletedIntervalMetrics theMetrics = new CompletedIntervalMetrics();
                    theMetrics.IntervalStart = dtStart;
                    theMetrics.IntervalEnd = dtEnd;
                    foreach (InstanceConstruct theInstance in theInstances)
                    {
                        // Intervals are half-open: an instance ending at 10:01:00 falls in the
                        // interval starting 10:01:00, not the one ending then; the last interval
                        // ends at range_end, so an instance ending exactly at range_end is in
                        // none.
                        if (theInstance.EndedOn < dtStart || theInstance.EndedOn >= dtEnd)
                            continue;
                        // Only iSuccess and iFailure are counted; instances ending with any other
                        // status in the interval add to neither count.
                        if (theInstance.Status == (int)InstanceStatus.iSuccess)
                            theMetrics.SuccessfulCountInInterval++;
                        else if (theInstance.Status == (int)InstanceStatus.iFailure)
                            theMetrics.FailedCountInInterval++;
                    }
                    // An interval with no endings still yields an item, with both counts at their
                    // initial values.
                    return theMetrics;
                }, false);
        }	// GetMetricsCompletedList

        ///GetMetricsDeviationList
        public Response<List<Deviation>> GetMetricsDeviationList(string RangeStart, string RangeEnd, string FilterSets, string FolderID, int DeviationPercentage, string DeviationDirection, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            // Lists finished instances whose duration strays from their construct's average by
            // more than a set percentage.
            return this.BaseMethod<List<Deviation>>(
                delegate(StringBuilder Entry) {
                    // The shared list log lines come first; the range and deviation settings are
                    // appended after them.
                    LogListCall(Entry, "GetMetricsDeviationList (/metrics/deviations/list)", FilterSets, SortFieldName, SortOrder, FolderID, PageStartIndex, PageSize);
                    Entry.AppendFormat("\tRangeStart:     {0}\r\n", RangeStart);
                    Entry.AppendFormat("\tRangeEnd:       {0}\r\n", RangeEnd);
                    Entry.AppendFormat("\tDeviationPercentage: {0}\r\n", DeviationPercentage);
                    Entry.AppendFormat("\tDeviationDirection:  {0}\r\n", DeviationDirection);
                },
                delegate(Response<List<Deviation>> theResponse, BPAManagementServerSession theSession) {
                    // ParseRange returning false ends the call without SUCCESS; this method does
                    // not check that the end follows the start.
                    DateTime range_start;
                    DateTime range_end;
                    if (!ParseRange(theResponse, RangeStart, RangeEnd, out range_start, out range_end))
                        return;
                    // A blank FolderID is replaced with a fixed folder ID, the same value the
                    // interval lists use.
                    string folder_id = String.IsNullOrWhiteSpace(FolderID) ? "{589D12C2-1282-4466-B7E3-FE547509AF31}" : FolderID;
                    string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
                    string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;
                    // Zero or a negative percentage falls back to 50.
                    int percentage = DeviationPercentage <= 0 ? 50 : DeviationPercentage;
                    // Direction is compared upper-cased, so "above" becomes ABOVE; blank means
                    // BOTH and any other word is a bad parameter.
                    string direction = String.IsNullOrWhiteSpace(DeviationDirection) ? "BOTH" : DeviationDirection.ToUpper();
                    if (direction != "BOTH" && direction != "ABOVE" && direction != "BELOW")
                    {
                        this.SetBadParametersResponse(theResponse);
                        return;
                    }

                    // Parameter errors are reported before the permission check, so a caller
                    // without ServerMetrics can still get a bad-parameters response.
                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.ServerMetrics))
                        return;

                    // Completed instances in the range, filtered as the instance lists filter them.
                    List<InstanceConstruct> theInstances = new List<InstanceConstruct>();
                    // Only instances in these six statuses are kept; instances in any other status
                    // are dropped before averaging.
                    foreach (InstanceConstruct theInstance in m_ServerImplementor.GetInstances(folder_id, range_start, range_end))
                    {
                        if (theInstance.Status == (int)InstanceStatus.iSuccess || theInstance.Status == (int)InstanceStatus.iFailure
                            || theInstance.Status == (int)InstanceStatus.iIncomplete || theInstance.Status == (int)InstanceStatus.iCancelled
                            || theInstance.Status == (int)InstanceStatus.iUnknown || theInstance.Status == (int)InstanceStatus.iWarning)
                            theInstances.Add(theInstance);
                    }
                    // A filter that throws is reported as a bad filter; a blank filter keeps every
                    // kept instance.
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
                        // The lookup cannot miss, because the averages were built from this same
                        // list with the same null-to-empty key.
                        long average = averages[theInstance.ConstructID ?? string.Empty];
                        long duration = DurationInSeconds(theInstance);
                        // Integer math: with an average of 100 and 50 percent, above means over
                        // 150 and below means under 50; with an average of 7, 7 * 50 / 100 is 3,
                        // so the bounds are 10 and 4.
                        bool above = duration > average + average * percentage / 100;
                        bool below = duration < average - average * percentage / 100;
                        // BOTH keeps both sides, ABOVE drops the below cases and BELOW drops the
                        // above cases; an instance inside the band is never listed.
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
                        // Reflection decides the sort target: a property name on Deviation sorts
                        // the deviations themselves, any other name is tried on InstanceConstruct.
                        if (typeof(Deviation).GetProperty(sort_field) != null)
                            theArray = Sort_List<Deviation>(sort_order, sort_field, theArray);
                        else
                        {
                            // Sorting the instances loses their deviations, so each sorted
                            // instance is matched back to its deviation by reference; each
                            // instance appears in at most one deviation, so the first match is the
                            // only one.
                            List<InstanceConstruct> theSorted = Sort_List<InstanceConstruct>(sort_order, sort_field, theArray.Select(theDeviation => theDeviation.Instance).ToList());
                            theArray = theSorted.Select(theInstance => theArray.First(theDeviation => theDeviation.Instance == theInstance)).ToList();
                        }
                    } catch (Exception) {
                        // An unknown field or order that makes either sort throw gives a bad-sort
                        // response.
                        SetBadSortResponse(theResponse);
                        return;
                    }

                    Paging thePaging = null;
                    // Filtering was already done on instances and sorting above, so only paging is
                    // left here.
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
            // The wrapper logs, validates and builds the interval list; T and BuildInterval decide
            // what each interval holds.
            return this.BaseMethod<List<T>>(
                delegate(StringBuilder Entry) {
                    // These lists are ordered by time and never sorted, so null is logged for both
                    // sort arguments.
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
                    // Zero or a negative interval size falls back to 60 seconds.
                    int interval_size = IntervalSize <= 0 ? 60 : IntervalSize;
                    string folder_id = String.IsNullOrWhiteSpace(FolderID) ? "{589D12C2-1282-4466-B7E3-FE547509AF31}" : FolderID;
                    // An end before the start is a bad parameter; equal ends pass and produce an
                    // empty list, since the loop below never runs.
                    if (range_end < range_start)
                    {
                        this.SetBadParametersResponse(theResponse);
                        return;
                    }

                    // The permission check follows parameter validation, so malformed ranges are
                    // reported before access is checked.
                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.ServerMetrics))
                        return;

                    List<InstanceConstruct> theInstances = Queued
                        ? m_ServerImplementor.GetQueuedInstances(folder_id, range_start, range_end)
                        : m_ServerImplementor.GetInstances(folder_id, range_start, range_end);
                    // A null fetch counts as no instances, so every interval still gets an item
                    // with zero counts.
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
                    // For 10:00:00 to 10:02:30 with 60 seconds the intervals are 10:00 to 10:01,
                    // 10:01 to 10:02 and 10:02 to 10:02:30, the last one cut short at range_end.
                    for (DateTime dtStart = range_start; dtStart < range_end; dtStart = dtStart.AddSeconds(interval_size))
                    {
                        DateTime dtEnd = dtStart.AddSeconds(interval_size);
                        // Every builder call receives the whole instance list, and each builder
                        // picks out what belongs to its interval.
                        theArray.Add(BuildInterval(theInstances, dtStart, dtEnd < range_end ? dtEnd : range_end));
                    }

                    Paging thePaging = null;
                    // Paging counts intervals, so PageStartIndex and PageSize select intervals
                    // rather than instances.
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
            // Dates at or below minDate mean unset, so an instance with no From is never in the
            // state and one with no To stays in it.
            DateTime minDate = InfoManager.GetMinDateTime();
            // At time t an instance is in the state when From has been reached (From <= t) and To
            // is unset or still ahead (To > t).
            Func<InstanceConstruct, DateTime, bool> inState = (theInstance, theTime) =>
                From(theInstance) > minDate && From(theInstance) <= theTime && (To(theInstance) <= minDate || To(theInstance) > theTime);

            // The count can only change at a From or To date, so sampling the interval start plus
            // every such date strictly inside the interval finds every level the count reaches
            // there.
            List<DateTime> samples = new List<DateTime>();
            samples.Add(dtStart);
            foreach (InstanceConstruct theInstance in theInstances)
            {
                if (From(theInstance) > dtStart && From(theInstance) < dtEnd)
                    samples.Add(From(theInstance));
                // A change exactly at dtEnd is not sampled here; the next interval picks it up as
                // its start sample.
                if (To(theInstance) > dtStart && To(theInstance) < dtEnd)
                    samples.Add(To(theInstance));
            }
            // Sorting puts the latest sample last, which is why the last count is Current.
            samples.Sort();
            // Each sample recounts every instance, so the cost grows with instances times samples.
            List<int> counts = samples.Select(theTime => theInstances.Count(theInstance => inState(theInstance, theTime))).ToList();

            RunIntervalMetrics theMetrics = new RunIntervalMetrics();
            theMetrics.IntervalStart = dtStart;
            theMetrics.IntervalEnd = dtEnd;
            // counts is never empty, because the interval start is always sampled.
            theMetrics.CurrentCount = counts[counts.Count - 1];
            theMetrics.MaxCountInInterval = counts.Max();
            theMetrics.MinCountInInterval = counts.Min();
            // The average is over samples, not weighted by time, and uses integer division: counts
            // 2, 3 and 3 give 8 / 3 = 2.
            theMetrics.AverageCountInInterval = counts.Sum() / counts.Count;
            return theMetrics;
        }

        /// <summary>
        /// How long an instance ran, rounded up to whole seconds, as the lists compute durations.
        /// </summary>
        private long DurationInSeconds(InstanceConstruct theInstance)
        {
            // An unset StartedOn, or an EndedOn before StartedOn, as with an unset EndedOn, gives
            // 0.
            if (theInstance.StartedOn <= InfoManager.GetMinDateTime() || theInstance.EndedOn < theInstance.StartedOn)
                return 0;
            // Partial seconds round up: 2.1 seconds becomes 3, and exactly 2.0 stays 2.
            return (long)Math.Ceiling((theInstance.EndedOn - theInstance.StartedOn).TotalSeconds);
        }

        #endregion

        #endregion

        #region All Events

        ///GetAllAuditEvents
        public Response<List<GeneralEventConstruct>> GetAllAuditEvents(string RangeStart, string RangeEnd, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize)
        {
            // Lists audit events in a time range, filtered, sorted and paged in memory.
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

                    // Reading the audit log needs the BPAEventLogConfiguration system permission;
                    // the execution event list uses the same permission.
                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.BPAEventLogConfiguration))
                        return;

                    // No where clause: every event is fetched, and the range is applied here.
                    GetLogEventsRequestMessage theRequest = new GetLogEventsRequestMessage();
                    // At most DEFAULT_MAX_QUERYLIMIT events from index 0 are requested, so the
                    // range and filter below only see that many.
                    theRequest.WhereClause = string.Empty;
                    theRequest.MinimumIndex = 0;
                    theRequest.PageSize = DEFAULT_MAX_QUERYLIMIT;
                    GetLogEventsResponseMessage theResponseMessage = null;

                    theResponseMessage = m_ServerImplementor.GetLogEventsRequest(theRequest, theSession);
                    // A server failure is passed on through SetServerFailureResponse and ends the
                    // call.
                    if (!theResponseMessage.ResponseResult)
                    {
                        SetServerFailureResponse(theResponse, theResponseMessage);
                        return;
                    }

                    // The range is inclusive at both ends here, unlike the half-open metric
                    // intervals.
                    List<GeneralEventConstruct> theArray = (theResponseMessage.GeneralEvents ?? new List<GeneralEventConstruct>())
                        .Where(theEvent => theEvent.TimeStamp >= range_start && theEvent.TimeStamp <= range_end).ToList();

                    Paging thePaging = null;
                    // Filtering and sorting use the event fields; a null result means
                    // FilterSortPage has stopped the call.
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
            // Same flow as GetAllAuditEvents, using the executed-construct event request instead
            // of the log event request.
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

                    // The same BPAEventLogConfiguration permission guards execution events.
                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.BPAEventLogConfiguration))
                        return;

                    // No where clause: every event is fetched, and the range is applied here.
                    GetExecutedConstructsEventsRequestMessage theRequest = new GetExecutedConstructsEventsRequestMessage();
                    // As with audit events, the request has no where clause and is capped at
                    // DEFAULT_MAX_QUERYLIMIT from index 0.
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

                    // A null event list counts as empty, and the same inclusive range applies.
                    List<ExecutionEventConstruct> theArray = (theResponseMessage.ExecutionEvents ?? new List<ExecutionEventConstruct>())
                        .Where(theEvent => theEvent.TimeStamp >= range_start && theEvent.TimeStamp <= range_end).ToList();

                    Paging thePaging = null;
                    // The defaults above, ID and ASC, apply when the caller gives no sort.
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
            // Both system permission lists share GetSystemPermissionsPage and differ only in what
            // goes into Data.
            return BaseMethod<List<string>>(
                delegate(StringBuilder Entry) {
                    LogListCall(Entry, "GetListOfIDsOfAllSystemPermissions (/system_permissions/index)", FilterSets, SortFieldName, SortOrder, null, PageStartIndex, PageSize);
                },
                delegate(Response<List<string>> theResponse, BPAManagementServerSession theSession) {
                    Paging thePaging = null;
                    // A null result means the helper has stopped the call with a failure or bad
                    // filter or sort response.
                    List<SystemPermissionsConstruct> theArray = GetSystemPermissionsPage(theResponse, theSession, FilterSets, SortFieldName, SortOrder, PageStartIndex, PageSize, out thePaging);
                    if (theArray == null)
                        return;

                    // IDs are taken after paging, so they keep the page's sort order.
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
                    // The full constructs of the page are returned as Data.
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
            // The construct from the body is sent as a single Insert with no local check; failures
            // come back through the server response.
            return BaseMethod<object>(
                delegate(StringBuilder Entry) {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    Entry.AppendLine("CreateSystemPermission (/system_permissions/create)");
                },
                delegate(Response<object> theResponse, BPAManagementServerSession theSession) {
                    // ResponseResult false carries the server's failure into the REST response.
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
                    // There is no single-item get: every system permission is fetched and the ID
                    // is searched for here.
                    ModifySystemPermissionsResponseMessage Response = ModifySystemPermission(theSession, ActionType.Get, null);
                    if (Response.ResponseResult == false)
                    {
                        SetServerFailureResponse(theResponse, Response);
                        return;
                    }

                    // No match gives SUCCESS with null Data, as the item permission lookup does.
                    string aID = (systemPermissionID ?? string.Empty).ToLower();
                    // Both IDs are lower-cased, so the match ignores case; entries with a null ID
                    // are skipped.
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
                    // The route ID overwrites any ID in the body before the Modify is sent, on the
                    // same object the caller passed in.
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
                    // Deletion sends a new construct that carries only the ID.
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
            // Every action sends a list; it holds the one permission given, or nothing when none
            // is given.
            ModifySystemPermissionsRequestMessage Request = new ModifySystemPermissionsRequestMessage();
            Request.Action = theAction;
            Request.SystemPermissions = new List<SystemPermissionsConstruct>();
            if (thePermission != null)
                Request.SystemPermissions.Add(thePermission);

            // The server response is returned unchanged, and each caller checks ResponseResult
            // itself.
            return m_ServerImplementor.ModifySystemPermissionsRequest(Request, theSession);
        }

        /// <summary>
        /// Lists the system permissions, then filters, sorts (on ID unless told) and pages them.
        /// Returns null when the response has been set.
        /// </summary>
        private List<SystemPermissionsConstruct> GetSystemPermissionsPage<T>(Response<T> theResponse, BPAManagementServerSession theSession, string FilterSets, string SortFieldName, string SortOrder, int PageStartIndex, int PageSize, out Paging thePaging)
        {
            // thePaging must be assigned before the early return, so it starts as null.
            thePaging = null;
            ModifySystemPermissionsResponseMessage Response = ModifySystemPermission(theSession, ActionType.Get, null);
            // A failed fetch is reported here, and null tells the caller to stop.
            if (Response.ResponseResult == false)
            {
                SetServerFailureResponse(theResponse, Response);
                return null;
            }

            // Blank sort arguments fall back to ID and ASC.
            string sort_field = String.IsNullOrWhiteSpace(SortFieldName) ? "ID" : SortFieldName;
            string sort_order = String.IsNullOrWhiteSpace(SortOrder) ? "ASC" : SortOrder;
            // A null permission list counts as empty, so an empty page is returned rather than an
            // error.
            return FilterSortPage(theResponse, Response.SystemPermissions ?? new List<SystemPermissionsConstruct>(), FilterSets, sort_field, sort_order, PageStartIndex, PageSize, out thePaging);
        }

        #endregion

        #endregion

        #region Output

        ///GetOutput
        public Response<SystemOutput> GetOutput(int PageStartIndex, int PageSize, string Filter)
        {
            // Returns one page of server output messages with the index of the last message, so a
            // caller can track where it read up to.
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
                    // Reading output needs the ServerMetrics system permission, the same as the
                    // metric lists.
                    if (!ValidateSystemPermission(theResponse, theSession, SystemPermissionType.ServerMetrics))
                        return;

                    // A page size of 0 or less asks for every message from the start index on.
                    uint start_index = PageStartIndex < 0 ? 0 : (uint)PageStartIndex;
                    // A page size of 0 or less becomes uint.MaxValue, so the server is asked for
                    // as many messages as it has from the start index on.
                    uint page_size = PageSize <= 0 ? uint.MaxValue : (uint)PageSize;
                    // Only the word ERRORS, in any case, selects error messages; null or any other
                    // text selects every message.
                    bool errors_only = String.Equals(Filter, "ERRORS", StringComparison.OrdinalIgnoreCase);

                    uint last_index;
                    SystemOutput theOutput = new SystemOutput();
                    // A null message list counts as empty, while last_index is still passed back.
                    theOutput.Messages = m_ServerImplementor.GetOutputMessages(start_index, page_size, errors_only, out last_index) ?? new List<OutputLineItem>();
                    // IndexOfLastMessage comes from the server's out value, not from the count of
                    // messages on this page.
                    theOutput.IndexOfLastMessage = last_index;

                    theResponse.Data = theOutput;
                    theResponse.Result = SUCCESS;
                });
        }	// GetOutput

        #endregion

        #endregion
    }	// class BPAManagementService_REST
}	// namespace BelveNex.Communications.Server
