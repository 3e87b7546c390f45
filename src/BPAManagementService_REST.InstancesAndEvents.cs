/*
 * Serves the REST read operations for construct instances and for the audit and execution events
 * recorded against a construct. Each method hands BaseMethod two lambdas. The first appends a
 * timestamped description of the call and its arguments to a log entry, and the second fills the
 * typed Response. GetInstancesByStatus pulls instances for a folder and time window from
 * m_ServerImplementor and keeps those whose status is in the requested running or completed group.
 * It then filters, sorts and pages them, and can optionally add every instance that shares a
 * transaction ID. The four event methods first check Read permission on the construct, then query
 * the event store with an escaped where clause limited to DEFAULT_MAX_QUERYLIMIT rows.
 */
namespace BelveNex.Communications.Server
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using BelveNex.Messages.WCF;

	public partial class BPAManagementService_REST
		: RESTServiceBase
		, IBPAManagementService_REST
	{
		/// <summary>
		/// Builds the instance list for the list, completed and running endpoints. Completed and
		/// Running choose which status groups survive. The string parameters arrive raw from the
		/// request and fall back to defaults when blank, and PageStartIndex and PageSize go to
		/// Page_List. When IncludeRelatives is true, paging counts transaction groups rather than
		/// single instances.
		/// </summary>
		private Response<List<BelveNex.Constructs.v11.InstanceConstruct>> GetInstancesByStatus(bool Completed, bool Running, string RangeStart, string RangeEnd, string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize, bool IncludeRelatives)
		{
			return
				this.BaseMethod<List<BelveNex.Constructs.v11.InstanceConstruct>>(
				(Entry) =>
				{
					// The logging lambda only describes the call; it reads the raw parameters, not
					// the defaults chosen later.
					Entry.AppendLine();
					Entry.AppendFormat("{0}\r\n", DateTime.Now);
					// The flag pair picks the operation name that is logged. With both flags false
					// no name line is written, but the parameter lines still are.
					if ((Completed && Running))
						Entry.AppendLine("GetInstances (/instances/list)");
					else if ((Completed && !Running))
						Entry.AppendLine("GetCompletedInstances (/instances/completed/list)");
					else if ((!Completed))
					{
						if (Running)
						{
							Entry.AppendLine("GetRunningInstances (/instances/running/list)");
						}
					}
					Entry.AppendFormat("\tRangeStart:     {0}\r\n", RangeStart);
					Entry.AppendFormat("\tRangeEnd:       {0}\r\n", RangeEnd);
					Entry.AppendFormat("\tFilterSets:     {0}\r\n", FilterSets);
					Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
					Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
					Entry.AppendFormat("\tFolderID:       {0}\r\n", FolderID);
					Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
					// IncludeRelatives is not written to the log entry.
					Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);
				},
				(theResponse, theSession) =>
				{
					// These defaults apply when a parameter is blank: the last 24 hours measured
					// in UTC, no filter, ascending by StartDateTime, and a null folder ID.
					DateTime dtRangeStart=DateTime.UtcNow.AddDays(-1);
					DateTime dtRangeEnd=DateTime.UtcNow;
					string sFilterSets = string.Empty;
					string sSortFieldName = "StartDateTime";
					string sSortOrder = "ASC";
					string sFolderID=null;

                    DateTime tempRangeStart;
                    DateTime tempRangeEnd;
                    // Both range strings are parsed before anything else. A parse exception ends
                    // the call with FAILURE and an Info naming the query parameter, before any
                    // data is fetched.
                    try
                    {
                        tempRangeStart = ParseDateTimeAsString(RangeStart);
                    }
                    catch (Exception)
                    {
                        theResponse.Result = BelveNex.Constructs.v11.OperationResult.FAILURE;
                        theResponse.Info= "Invalid format of parameter 'range_start'";
                        return;
                    }
                    try
                    {
                        tempRangeEnd = ParseDateTimeAsString(RangeEnd);
                    }
                    catch (Exception)
                    {
                        theResponse.Result = BelveNex.Constructs.v11.OperationResult.FAILURE;
                        theResponse.Info = "Invalid format of parameter 'range_end'";
                        return;
                    }

                    try
					{
						// A parsed value replaces the default only when the raw string has
						// content. So a blank range_start keeps the UtcNow minus one day default,
						// whatever the parser returned for it.
						dtRangeStart = String.IsNullOrWhiteSpace(RangeStart) ? dtRangeStart : tempRangeStart;
						dtRangeEnd = String.IsNullOrWhiteSpace(RangeEnd) ? dtRangeEnd : tempRangeEnd;
						sFilterSets = String.IsNullOrWhiteSpace(FilterSets) ? sFilterSets : FilterSets;
						sSortFieldName = String.IsNullOrWhiteSpace(SortFieldName) ? sSortFieldName : SortFieldName;
						sSortOrder = String.IsNullOrWhiteSpace(SortOrder) ? sSortOrder : SortOrder;
						sFolderID = String.IsNullOrWhiteSpace(FolderID) ? sFolderID : FolderID;
					}
					catch (Exception)
					{
						this.SetBadParametersResponse<List<BelveNex.Constructs.v11.InstanceConstruct>>(theResponse);
						return;
					}

                    #region "get full list, filter and sort"
					// The store narrows only by folder and time window; status, filter text and
					// sort are all applied in memory below.
					List<BelveNex.Constructs.v11.InstanceConstruct> lstPreFiltered = m_ServerImplementor.GetInstances(sFolderID, dtRangeStart, dtRangeEnd);
					List<BelveNex.Constructs.v11.InstanceConstruct> lstFull = new List<BelveNex.Constructs.v11.InstanceConstruct>();
					foreach (BelveNex.Constructs.v11.InstanceConstruct node in lstPreFiltered)
					{
                        // Running and Completed are tested independently, so with both true a node
                        // is kept by whichever status group it matches. A status in neither group,
                        // or any node when both flags are false, is dropped.
                        if(Running)
                        {
                            if ((node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iLaunched ||
                                 node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iRunning ||
                                 node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iWaiting ||
                                 node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iScheduled ||
                                 node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iDisabled)
                                 || node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iPaused)
                            {
                                lstFull.Add(node);
                            }
                        }
                        if(Completed)
                        {
                            if ((node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iSuccess ||
                                 node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iFailure ||
                                 node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iIncomplete ||
                                 node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iCancelled ||
                                 node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iUnknown)
                                 || node.Status == (int)BelveNex.Constructs.v11.InstanceStatus.iWarning)
                            {
                                lstFull.Add(node);
                            }
                        }
                    }
					lstPreFiltered = lstFull;

					// Filter_List runs only when a filter string was supplied, and any exception
					// from it becomes the bad-filter response.
					if (sFilterSets != string.Empty)
					{
						try
						{
							lstFull = this.Filter_List<BelveNex.Constructs.v11.InstanceConstruct>(sFilterSets, lstFull);
						}
						catch (Exception)
						{
							this.SetBadFilterResponse<List<BelveNex.Constructs.v11.InstanceConstruct>>(theResponse);
							return;
						}
					}

					try
					{
						// Sorting always runs, by StartDateTime ASC unless overridden. A field
						// name or order that makes Sort_List throw yields the bad-sort response.
						lstFull = this.Sort_List<BelveNex.Constructs.v11.InstanceConstruct>(sSortOrder, sSortFieldName, lstFull);
					}
					catch (Exception)
					{
						this.SetBadSortResponse<List<BelveNex.Constructs.v11.InstanceConstruct>>(theResponse);
						return;
					}
                    #endregion


					#region "paginate and create returned list"
					// Starts as an empty Paging, so the response still carries a paging object
					// when IncludeRelatives is set and nothing matched.
					Paging thePagingInfo = new Paging();

					if(!IncludeRelatives)
					{
						// Without relatives, paging applies directly to the filtered and sorted
						// instances.
						lstFull = this.Page_List<BelveNex.Constructs.v11.InstanceConstruct>(PageStartIndex, PageSize, lstFull, out thePagingInfo);
					}
					else
					{
                            //compile a list of all transactiond id contained within lstFulll.
                            //this list will fetch all relative construct instances
                        if (lstFull.Count > 0)
                        {
                            // Distinct transaction IDs of the matched instances, kept in
                            // first-seen order.
                            List<string> lsTransactionIDsForAllRelatives = new List<string>();
                            foreach (Constructs.v11.InstanceConstruct node in lstFull)
                            {
                                if (!lsTransactionIDsForAllRelatives.Contains(node.TransactionID))
                                    lsTransactionIDsForAllRelatives.Add(node.TransactionID);
                            }

                            //lstUnsortedFull is an unsorted list of all relatives
                            List<BelveNex.Constructs.v11.InstanceConstruct> lstUnsortedFull = m_ServerImplementor.GetInstances(lsTransactionIDsForAllRelatives);
                            //this is the lstFull but as a list of lists
                            List<List<BelveNex.Constructs.v11.InstanceConstruct>> lstGroupedFull = new List<List<BelveNex.Constructs.v11.InstanceConstruct>>();
                            //a dictionary with transactionid as key and a list of InstanceConstructs as values
                            Dictionary<string, List<BelveNex.Constructs.v11.InstanceConstruct>> dicOfRelatives = new Dictionary<string, List<BelveNex.Constructs.v11.InstanceConstruct>>();
                            //organizes relatives together by instance transaction id. this loop also establishes a lists of lists
                            foreach (BelveNex.Constructs.v11.InstanceConstruct aNode in lstUnsortedFull)
                            {
                                // Each new transaction ID gets one list, stored both in the
                                // dictionary and in lstGroupedFull. So lstGroupedFull holds the
                                // groups in the order the store first returned each ID, and every
                                // group has at least one instance.
                                List<BelveNex.Constructs.v11.InstanceConstruct> lstTemp = null;
                                if (!dicOfRelatives.ContainsKey(aNode.TransactionID))
                                {
                                    lstTemp = new List<BelveNex.Constructs.v11.InstanceConstruct>();
                                    dicOfRelatives.Add(aNode.TransactionID, lstTemp);
                                    lstGroupedFull.Add(lstTemp);
                                }
                                lstTemp = dicOfRelatives[aNode.TransactionID];
                                lstTemp.Add(aNode);
                            }

                            // Only the lookup is cleared; the group lists stay reachable through
                            // lstGroupedFull.
                            dicOfRelatives.Clear();

                            //create the variable to house the sorted list of lists
                            List<List<BelveNex.Constructs.v11.InstanceConstruct>> lstGroupFulldSorted = new List<List<BelveNex.Constructs.v11.InstanceConstruct>>();
                            //Sorts all relatives within the list of instances as a list of lists
                            foreach (List<BelveNex.Constructs.v11.InstanceConstruct> aListOfInstances in lstGroupedFull)
                            {
                                // Each group is sorted on its own with the caller's sort field and
                                // order, so relatives inside a group follow the same ordering rule
                                // as the main list.
                                List<BelveNex.Constructs.v11.InstanceConstruct> lstGroupedInstances = this.Sort_List<BelveNex.Constructs.v11.InstanceConstruct>(sSortOrder, sSortFieldName, aListOfInstances);
                                lstGroupFulldSorted.Add(lstGroupedInstances);
                            }
                            lstGroupedFull = lstGroupFulldSorted;

                            //reset this variable as we will be repopulating it with a sorted list of lists
                            lstGroupFulldSorted = new List<List<BelveNex.Constructs.v11.InstanceConstruct>>();

                            //this will be a helper variable that will track the transactionids that have already been added to lstGroupFullSorted
                            List<string> lstSortedTransactionIDs = new List<string>();

                            //this loops thru lstFull, takes each item in lstFull, gets the corresponding TransactionID
                            //finds the TransactionID in lstGroupedFull, and tests for the transaction id within the helper variable lstSortedTransactionIDs
                            //if not found in the helper variable the lstGroupFulldSorte will add the list of lists with the searched transactionid and then
                            //add the searched transactionid to the lstSortedTransactionIDs.  This will maintain the order of lstFull because the loop is 
                            //driven by the ordered items in lstFull.
                            foreach (BelveNex.Constructs.v11.InstanceConstruct aConstructInstance in lstFull)
                            {
                                // The first occurrence of a transaction ID in the sorted, filtered
                                // list fixes where its whole group lands in the result.
                                string searchedTransactionID = aConstructInstance.TransactionID;

                                //if the transactionID has already been added to the sorted list then skip it and move to the next item in lstFull
                                if (lstSortedTransactionIDs.Contains(searchedTransactionID))
                                    continue;

                                lstSortedTransactionIDs.Add(searchedTransactionID);
                                
                                // A linear search finds the group whose first instance has this
                                // transaction ID. If the store returned no relatives for the ID,
                                // no group is added and that transaction is absent from the
                                // result.
                                foreach (List<BelveNex.Constructs.v11.InstanceConstruct> lstOfInstancesFromLstGroupedFull in lstGroupedFull)
                                {
                                    // Indexing [0] cannot go out of range, because a group list is
                                    // only created in the same step that adds an instance to it.
                                    BelveNex.Constructs.v11.InstanceConstruct tempConstruct = lstOfInstancesFromLstGroupedFull[0];
                                    if (tempConstruct.TransactionID == searchedTransactionID)
                                    {
                                        lstGroupFulldSorted.Add(lstOfInstancesFromLstGroupedFull);
                                        break;
                                    }
                                }
                            }
                            // Example: if the sorted list is A(T2), B(T1), C(T2), the groups come
                            // out ordered T2 then T1. A page holding one item then returns every
                            // relative of T2, however many there are, and T1 falls to the next
                            // page.
                            lstSortedTransactionIDs.Clear();

                            //this houses the list of lists resulting from the paginatation
                            lstGroupFulldSorted = this.Page_List<List<BelveNex.Constructs.v11.InstanceConstruct>>(PageStartIndex, PageSize, lstGroupFulldSorted, out thePagingInfo);

                            // lstFull is emptied and refilled with the paged groups in order, so
                            // Data holds every instance of each group on the page.
                            lstFull.Clear();
                            //puts the list of lists resulting from the paging back together into opne single list
                            foreach (List<BelveNex.Constructs.v11.InstanceConstruct> aListOfInstances in lstGroupFulldSorted)
                            {
                                lstFull.AddRange(aListOfInstances);
                            }
                        }
					}

					// Data, Paging and SUCCESS are set only on this path. Every earlier return
					// leaves the response as its error branch set it.
					theResponse.Data = lstFull;
					theResponse.Paging = thePagingInfo;
					theResponse.Result = BelveNex.Constructs.v11.OperationResult.SUCCESS;
					#endregion
				});
		}

		/// <summary>
		/// Returns the IDs of the log events whose PrimaryConstructID equals ConstructID, for
		/// whichever construct type the caller routes here.
		/// </summary>
		private Response<List<string>> GetListOfIDsOfAllConstructAuditEvents(BelveNex.Constructs.v11.ConstructType theType, string ConstructID)
		{
			return
				this.BaseMethod<List<string>>(
				(Entry) =>
				{
					Entry.AppendLine();
					Entry.AppendFormat("{0}\r\n", DateTime.Now);
					// A type with no case here logs no operation name, only the ID line.
					switch (theType)
					{
						case (BelveNex.Constructs.v11.ConstructType.Workflow):
							Entry.AppendLine("GetListOfIDsOfAllWorkflowAuditEvents (/workflows/{id}/audit_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Task):
							Entry.AppendLine("GetListOfIDsOfAllTaskAuditEvents (/tasks/{id}/audit_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Process):
							Entry.AppendLine("GetListOfIDsOfAllProcessAuditEvents (/processes/{id}/audit_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Condition):
							Entry.AppendLine("GetListOfIDsOfAllConditionAuditEvents (/conditions/{id}/audit_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Folder):
							Entry.AppendLine("GetListOfIDsOfAllFolderAuditEvents (/folders/{id}/audit_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Agent):
							Entry.AppendLine("GetListOfIDsOfAllAgentAuditEvents (/agents/{id}/audit_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.AgentGroup):
							Entry.AppendLine("GetListOfIDsOfAllAgentGroupAuditEvents (/agent_groups/{id}/audit_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.User):
							Entry.AppendLine("GetListOfIDsOfAllUserAuditEvents (/users/{id}/audit_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.UserGroup):
							Entry.AppendLine("GetListOfIDsOfAllUserGroupAuditEvents (/user_groups/{id}/audit_events/index)");
							break;
					}
					Entry.AppendLine(String.Format("\tID: {0}",ConstructID));
				},
				(theResponse, theSession) =>
				{
                    // Read permission on the construct is checked for the session's user before
                    // the store is queried. A refusal returns the unauthorized response with no
                    // data.
                    if(!AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, Constructs.v11.ItemPermissionType.Read))
                    {
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    List<string> theResult = new List<string>();
					
					BelveNex.Messages.WCF.GetLogEventsRequestMessage theRequest = new GetLogEventsRequestMessage();
					// ConstructID is passed through EscapeSingleQuotes because it is placed inside
					// a single-quoted literal in the where clause.
					theRequest.WhereClause = String.Format("PrimaryConstructID = '{0}'", EscapeChar.EscapeSingleQuotes(ConstructID));
					theRequest.MinimumIndex = 0;
					// A single request reads from index 0 with DEFAULT_MAX_QUERYLIMIT rows, so at
					// most that many IDs come back and no further pages are requested.
					theRequest.PageSize = DEFAULT_MAX_QUERYLIMIT;
					GetLogEventsResponseMessage theResponseMessage= null;

					theResponseMessage = m_ServerImplementor.GetLogEventsRequest(theRequest, theSession);
					// A failed reply marked Unauthenticated becomes the auth-failure response; any
					// other failure carries the store's error text.
					if (!theResponseMessage.ResponseResult)
					{
						if (theResponseMessage.ResponseResultType == BelveNex.Messages.WCF.ResponseResultTypes.Unauthenticated)
						{
							this.SetAuthFailureResponse<List<string>>(theResponse);
						}
						else
						{
							this.SetFailureResponse<List<string>>(theResponse,theResponseMessage.ResponseErrorText);
						}
						return;
					}

					// Only the ID of each event is kept, in the order the store returned them. No
					// events gives SUCCESS with an empty list.
					foreach (BelveNex.Constructs.v11.GeneralEventConstruct theGeneralEvent in theResponseMessage.GeneralEvents)
					{
						theResult.Add(theGeneralEvent.ID);
					}
					theResponse.Data = theResult;
					theResponse.Result = BelveNex.Constructs.v11.OperationResult.SUCCESS;
				});
		}

		/// <summary>
		/// Fetches one audit event by its ID and returns it only when that event is filed against
		/// ConstructID.
		/// </summary>
		private Response<BelveNex.Constructs.v11.GeneralEventConstruct> GetConstructAuditEventByID(BelveNex.Constructs.v11.ConstructType theType,string ConstructID,string AuditEventID)
		{
			return
				this.BaseMethod<BelveNex.Constructs.v11.GeneralEventConstruct>(
				(Entry) =>
				{
					Entry.AppendLine();
					Entry.AppendFormat("{0}\r\n", DateTime.Now);
					switch (theType)
					{
						case (BelveNex.Constructs.v11.ConstructType.Workflow):
							Entry.AppendLine("GetWorkflowAuditEventByID (/workflows/{WorkflowID}/audit_events/{AuditEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Task):
							Entry.AppendLine("GetTaskAuditEventByID (/tasks/{TaskID}/audit_events/{AuditEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Process):
							Entry.AppendLine("GetProcessAuditEventByID (/processes/{ProcessID}/audit_events/{AuditEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Condition):
							Entry.AppendLine("GetConditionAuditEventByID (/conditions/{ConditionID}/audit_events/{AuditEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Folder):
							Entry.AppendLine("GetFolderAuditEventByID (/folders/{FolderID}/audit_events/{AuditEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Agent):
							Entry.AppendLine("GetAgentAuditEventByID (/agents/{AgentID}/audit_events/{AuditEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.AgentGroup):
							Entry.AppendLine("GetAgentGroupuditEventByID (/agent_groups/{AgentGroupID}/audit_events/{AuditEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.User):
							Entry.AppendLine("GetUserAuditEventByID (/users/{UserID}/audit_events/{AuditEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.UserGroup):
							Entry.AppendLine("GetUserGroupAuditEventByID (/user_groups/{UserGroupID}/audit_events/{AuditEventID}/get)");
							break;
					}
					Entry.AppendLine(String.Format("\tID: {0}", ConstructID));
					Entry.AppendLine(String.Format("\tAuditEventID: {0}", AuditEventID));
				},
				(theResponse, theSession) =>
				{
                    // The permission check is on ConstructID, not on the event, which is why the
                    // event's owner is compared after the fetch.
                    if(!AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, Constructs.v11.ItemPermissionType.Read))
                    {
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    BelveNex.Constructs.v11.GeneralEventConstruct theResult = null;
					BelveNex.Messages.WCF.GetLogEventsRequestMessage theRequest = new GetLogEventsRequestMessage();
					// The query matches on the event ID alone; the link to the construct is
					// checked only after the fetch.
					theRequest.WhereClause = String.Format("ID = '{0}'", EscapeChar.EscapeSingleQuotes(AuditEventID));
					theRequest.MinimumIndex = 0;
					theRequest.PageSize = DEFAULT_MAX_QUERYLIMIT;
					GetLogEventsResponseMessage theResponseMessage = null;

					theResponseMessage = m_ServerImplementor.GetLogEventsRequest(theRequest, theSession);
					if (!theResponseMessage.ResponseResult)
					{
						if (theResponseMessage.ResponseResultType == BelveNex.Messages.WCF.ResponseResultTypes.Unauthenticated)
						{
							this.SetAuthFailureResponse<BelveNex.Constructs.v11.GeneralEventConstruct>(theResponse);
						}
						else
						{
							this.SetFailureResponse<BelveNex.Constructs.v11.GeneralEventConstruct>(theResponse, theResponseMessage.ResponseErrorText);
						}
						return;
					}

					// A match needs exactly one event and a PrimaryConstructID equal to
					// ConstructID. Zero events, several events, or an event owned by another
					// construct all give SUCCESS with null Data rather than a failure. An event ID
					// that belongs to a different construct is therefore never returned through a
					// construct the user may read.
					if(theResponseMessage.GeneralEvents.Count==1)
					{
						BelveNex.Constructs.v11.GeneralEventConstruct theEvent = theResponseMessage.GeneralEvents[0];
						// Comparing the ToLower forms makes the match case-insensitive under the
						// current culture.
						if (theEvent.PrimaryConstructID.ToLower() == ConstructID.ToLower())
							theResult = theEvent;
					}
					
					theResponse.Data = theResult;
					theResponse.Result = BelveNex.Constructs.v11.OperationResult.SUCCESS;
				});
		}

		/// <summary>
		/// Returns the IDs of the execution events recorded for a construct, or for an agent when
		/// theType is Agent.
		/// </summary>
		private Response<List<string>> GetListOfIDsOfAllConstructExecutionEvents(BelveNex.Constructs.v11.ConstructType theType, string ConstructID)
		{
			return
				this.BaseMethod<List<string>>(
				(Entry) =>
				{
					Entry.AppendLine();
					Entry.AppendFormat("{0}\r\n", DateTime.Now);
					// There are no Folder, AgentGroup or UserGroup cases here, so those types log
					// only the ID line.
					switch (theType)
					{
						case (BelveNex.Constructs.v11.ConstructType.Workflow):
							Entry.AppendLine("GetListOfIDsOfAllWorkflowExecutionEvents (/workflows/{id}/Execution_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Task):
							Entry.AppendLine("GetListOfIDsOfAllTaskExecutionEvents (/tasks/{id}/Execution_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Process):
							Entry.AppendLine("GetListOfIDsOfAllProcessExecutionEvents (/processes/{id}/Execution_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Condition):
							Entry.AppendLine("GetListOfIDsOfAllConditionExecutionEvents (/conditions/{id}/Execution_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Agent):
							Entry.AppendLine("GetListOfIDsOfAllAgentExecutionEvents (/agents/{id}/Execution_events/index)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.User):
							Entry.AppendLine("GetListOfIDsOfAllUserExecutionEvents (/users/{id}/Execution_events/index)");
							break;
					}
					Entry.AppendLine(String.Format("\tID: {0}", ConstructID));
				},
				(theResponse, theSession) =>
				{
                    // Read permission on the construct is required before any events are queried.
                    if(!AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, Constructs.v11.ItemPermissionType.Read))
                    {
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    List<string> theResult = new List<string>();

					BelveNex.Messages.WCF.GetExecutedConstructsEventsRequestMessage theRequest = new GetExecutedConstructsEventsRequestMessage();
					// Agents are matched on the AgentID column and every other type on
					// ConstructID, so for an agent the list is selected by the agent recorded on
					// each event.
					if(theType==Constructs.v11.ConstructType.Agent)
						theRequest.WhereClause = String.Format("AgentID = '{0}'", EscapeChar.EscapeSingleQuotes(ConstructID));
					else
						theRequest.WhereClause = String.Format("ConstructID = '{0}'", EscapeChar.EscapeSingleQuotes(ConstructID));
					theRequest.MinimumIndex = 0;
					// As with audit events, one page of at most DEFAULT_MAX_QUERYLIMIT rows is
					// read from index 0.
					theRequest.PageSize = DEFAULT_MAX_QUERYLIMIT;
					GetExecutedConstructsEventsResponseMessage theResponseMessage = null;

					theResponseMessage = m_ServerImplementor.GetExecutedConstructsEventsRequest(theRequest, theSession);
					// Unauthenticated replies map to the auth-failure response, and other failures
					// to a failure carrying the store's error text.
					if (!theResponseMessage.ResponseResult)
					{
						if (theResponseMessage.ResponseResultType == BelveNex.Messages.WCF.ResponseResultTypes.Unauthenticated)
						{
							this.SetAuthFailureResponse<List<string>>(theResponse);
						}
						else
						{
							this.SetFailureResponse<List<string>>(theResponse,theResponseMessage.ResponseErrorText);
						}
						return;
					}

					// Only event IDs are returned, in store order. An empty reply still succeeds
					// with an empty list.
					foreach (BelveNex.Constructs.v11.ExecutionEventConstruct theExecutionEvent in theResponseMessage.ExecutionEvents)
					{
						theResult.Add(theExecutionEvent.ID);
					}
					theResponse.Data = theResult;
					theResponse.Result = BelveNex.Constructs.v11.OperationResult.SUCCESS;
				});
		}

		/// <summary>
		/// Fetches one execution event by ID and returns it only when it belongs to ConstructID,
		/// judged by AgentID for agents and by ConstructID otherwise.
		/// </summary>
		private Response<BelveNex.Constructs.v11.ExecutionEventConstruct> GetConstructExecutionEventByID(BelveNex.Constructs.v11.ConstructType theType, string ConstructID, string ExecutionEventID)
		{
			return
				this.BaseMethod<BelveNex.Constructs.v11.ExecutionEventConstruct>(
				(Entry) =>
				{
					Entry.AppendLine();
					Entry.AppendFormat("{0}\r\n", DateTime.Now);
					switch (theType)
					{
						case (BelveNex.Constructs.v11.ConstructType.Workflow):
							Entry.AppendLine("GetWorkflowExecutionEventByID (/workflows/{WorkflowID}/Execution_events/{ExecutionEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Task):
							Entry.AppendLine("GetTaskExecutionEventByID (/tasks/{TaskID}/Execution_events/{ExecutionEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Process):
							Entry.AppendLine("GetProcessExecutionEventByID (/processes/{ProcessID}/Execution_events/{ExecutionEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Condition):
							Entry.AppendLine("GetConditionExecutionEventByID (/conditions/{ConditionID}/Execution_events/{ExecutionEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Folder):
							Entry.AppendLine("GetFolderExecutionEventByID (/folders/{FolderID}/Execution_events/{ExecutionEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.Agent):
							Entry.AppendLine("GetAgentExecutionEventByID (/agents/{AgentID}/Execution_events/{ExecutionEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.AgentGroup):
							Entry.AppendLine("GetAgentGroupuditEventByID (/agent_groups/{AgentGroupID}/Execution_events/{ExecutionEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.User):
							Entry.AppendLine("GetUserExecutionEventByID (/users/{UserID}/Execution_events/{ExecutionEventID}/get)");
							break;
						case (BelveNex.Constructs.v11.ConstructType.UserGroup):
							Entry.AppendLine("GetUserGroupExecutionEventByID (/user_groups/{UserGroupID}/Execution_events/{ExecutionEventID}/get)");
							break;
					}
					Entry.AppendLine(String.Format("\tID: {0}", ConstructID));
					Entry.AppendLine(String.Format("\tExecutionEventID: {0}", ExecutionEventID));
				},
				(theResponse, theSession) =>
				{
                    if(!AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, Constructs.v11.ItemPermissionType.Read))
                    {
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    BelveNex.Constructs.v11.ExecutionEventConstruct theResult = null;
					BelveNex.Messages.WCF.GetExecutedConstructsEventsRequestMessage theRequest = new GetExecutedConstructsEventsRequestMessage();
					// The lookup uses the event ID alone, escaped for the single-quoted literal;
					// ownership is checked after the reply arrives.
					theRequest.WhereClause = String.Format("ID = '{0}'", EscapeChar.EscapeSingleQuotes(ExecutionEventID));
					theRequest.MinimumIndex = 0;
					theRequest.PageSize = DEFAULT_MAX_QUERYLIMIT;
					GetExecutedConstructsEventsResponseMessage theResponseMessage = null;

					theResponseMessage = m_ServerImplementor.GetExecutedConstructsEventsRequest(theRequest, theSession);
					// Failure replies are mapped the same way as in the other event methods.
					if (!theResponseMessage.ResponseResult)
					{
						if (theResponseMessage.ResponseResultType == BelveNex.Messages.WCF.ResponseResultTypes.Unauthenticated)
						{
							this.SetAuthFailureResponse<BelveNex.Constructs.v11.ExecutionEventConstruct>(theResponse);
						}
						else
						{
							this.SetFailureResponse<BelveNex.Constructs.v11.ExecutionEventConstruct>(theResponse,theResponseMessage.ResponseErrorText);
						}
						return;
					}

					// Exactly one event must come back; zero or several give SUCCESS with null
					// Data.
					if(theResponseMessage.ExecutionEvents.Count==1)
					{
						BelveNex.Constructs.v11.ExecutionEventConstruct theEvent = theResponseMessage.ExecutionEvents[0];
						// The ownership test mirrors the list query. Agents compare AgentID and
						// other types compare ConstructID, both case-insensitively through
						// ToLower. A mismatch leaves Data null while Result is still SUCCESS.
						if(theType!=Constructs.v11.ConstructType.Agent)
						{
							if (theEvent.ConstructID.ToLower() == ConstructID.ToLower())
								theResult = theEvent;
						}
						else
						{
							if (theEvent.AgentID.ToLower() == ConstructID.ToLower())
								theResult = theEvent;
						}
					}
					theResponse.Data = theResult;
					theResponse.Result = BelveNex.Constructs.v11.OperationResult.SUCCESS;
				});
		}
    }
}
