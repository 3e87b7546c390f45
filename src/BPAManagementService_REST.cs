/*
 * Exposes a management server's automation constructs over a REST service by running every request
 * through BaseMethod. BaseMethod logs the call, then gates it on whether the API is enabled, on
 * authentication, on the API licence and on whether the user is an API user, before it runs the
 * operation's work delegate. The list operations fetch every construct of one type from the server
 * implementor, narrow the list by filter sets and by folder subtree, then sort and page it. They
 * return either bare IDs or one dictionary-backed object per item. The single-item operation sends
 * the server a View request for that construct type. WCF keeps one service instance and lets it
 * handle one call at a time, and every path dereferences m_ServerImplementor, so ServerImplementor
 * must be set before the first request arrives.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net;
using System.Timers;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Reflection;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;
using System.Threading.Tasks;

namespace BelveNex.Communications.Server
{
    #region	Call Operations

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    [Guid("98E7604F-1A2B-4E9F-94FD-12243283D467")]
    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        #region Server Class Interface
        /// <summary>
        /// Sets the interface to the server implementation upon startup
        /// </summary>
        /// <value>IBPAManagementServer</value>
        public IBPAManagementServer ServerImplementor
        {
            // Write-only: there is no getter, so code outside this class cannot read the server
            // back through this property.
            set
            {
                m_ServerImplementor = value;
                // The same object is also stored in the inherited m_ServiceImplementor field, so
                // the typed field and the base field always refer to one server.
                this.m_ServiceImplementor = value;
            }
        }
        /// <summary>
        /// Stays null until ServerImplementor is assigned; every authorization, list and fetch path
        /// calls through it, so a request served before that assignment fails with a null
        /// dereference inside BaseMethod's try block.
        /// </summary>
        private IBPAManagementServer m_ServerImplementor = null;
        #endregion

        /// <summary>
        /// Only sets the inherited settings for event logging, the service's URI name and the log
        /// file path; the server implementor is supplied later through ServerImplementor.
        /// </summary>
        public BPAManagementService_REST()
        {
            m_EventLogSourceName = "Belvenex Management Server 2022";
            m_URIServiceName = "BPAManagement";
            // The log file sits in the directory that InfoManager.GetExePath reports, not in the
            // current working directory.
            m_LogFilePathAndName = System.IO.Path.Combine(InfoManager.GetExePath(), "API_log.txt");
        }

        #region Authorization Methods

        /// <summary>
        /// Chooses which AuthorizeAction overload to call from the permissions that are present.
        /// Item-based checks need theConstructType to have a value and constructID to be non-null,
        /// because both are dereferenced in those branches. With both permissions null, the call is
        /// denied and the server is never asked.
        /// </summary>
        private bool AuthorizeOperation(string userID, string constructID, ConstructType? theConstructType, SystemPermissionType? sysPermission, ItemPermissionType? itemPermision)
        {
            bool sysPermissionGiven = sysPermission.HasValue;
            bool itemPermissionGiven = itemPermision.HasValue;        //	  Does an item permission apply to this method?

            // When both kinds of permission are given, one server call checks the system
            // permission and the item permission together for this construct.
            if (sysPermissionGiven && itemPermissionGiven)
                return m_ServerImplementor.AuthorizeAction(userID, constructID.ToString(), theConstructType.Value, sysPermission.Value, itemPermision.Value);   //	authorize for item and user
            else if (sysPermissionGiven && !itemPermissionGiven)
                return m_ServerImplementor.AuthorizeAction(userID, sysPermission.Value);				//	just authorize for sys permission
            else if (!sysPermissionGiven && itemPermissionGiven)
                return m_ServerImplementor.AuthorizeAction(userID, constructID.ToString(), theConstructType.Value, itemPermision.Value);	//	just authorize for item permission
            else
                return false;   //	No permissions; this shouldn't happen
        }

        /// <summary>
        /// Checks one per-operation API permission for the user, separate from the system and item
        /// permissions that AuthorizeOperation handles.
        /// </summary>
        private bool AuthorizeApiOperaion(string userID, ApiPermissionType apiPermission)
        {
            return m_ServerImplementor.AuthorizeAction(userID, apiPermission);
        }

        #endregion

        #region Helper Method

        /// <summary>
        /// Maps a construct type to the API permission its list endpoints require, so each list of
        /// users, folders and so on is gated by its own permission.
        /// </summary>
        private ApiPermissionType getListPermissionType(ConstructType theType) 
        { 
            switch (theType)
            {
                case ConstructType.WorkFlow:
                    return ApiPermissionType.GetWFList;
                case ConstructType.Folder:
                    return ApiPermissionType.GetFolderList;
                case ConstructType.Task:
                    return ApiPermissionType.GetTaskList;
                case ConstructType.Process:
                    return ApiPermissionType.GetPSList;
                case ConstructType.Trigger:
                    return ApiPermissionType.GetTriggerList;
                case ConstructType.Agent:
                    return ApiPermissionType.GetAgentList;
                case ConstructType.User:
                    return ApiPermissionType.GetUserList;
                case ConstructType.UserGroup:
                    return ApiPermissionType.GetUserGroupList;
                case ConstructType.AgentGroup:
                    return ApiPermissionType.GetAgentGroupList;
                // Any type that is not listed falls back to the workflow-list permission.
                default:
                    return ApiPermissionType.GetWFList;
            }
        
        }
        #endregion

        #region Generic Helper Methods

        /// <summary>
        /// Keeps only the constructs whose ParentID equals one of the IDs the server returns for
        /// FolderID, and keeps them in their original order. Every ParentID must be non-null,
        /// because it is lowercased before the comparison. The cost is one comparison per construct
        /// and subfolder ID pair.
        /// </summary>
        private List<AutomationConstruct> FilterByFolder(string FolderID, List<AutomationConstruct> theList)
        {
            List<AutomationConstruct> filteredList = new List<AutomationConstruct>();
            // A null FolderID means no folder restriction; callers map blank input to null before
            // calling.
            if (FolderID != null)
            {
                // Whether this list holds FolderID itself is up to the server, so direct children
                // of FolderID are kept only if the server includes it.
                List<string> allIDs = m_ServerImplementor.GetListOfSubfolderIDs(FolderID);
                foreach (AutomationConstruct theConstruct in theList)
                {
                    foreach (string theID in allIDs)
                    {
                        // Both sides are lowercased, so "{AB12}" matches "{ab12}"; GUID-style IDs
                        // can arrive in either case.
                        if (theConstruct.ParentID.ToLower() == theID.ToLower())
                        {
                            filteredList.Add(theConstruct);
                            // The break stops the inner loop after the first match, so a construct
                            // is added once even when several subfolder IDs would match it.
                            break;
                        }
                    }
                }
            }
            else
            {
                // The caller's list is returned as is, not a copy, so the sorting and paging that
                // follow work on the same list object.
                filteredList = theList;
            }
            return filteredList;
        }

        /// <summary>
        /// The name one output field is given, as GetListOfAllConstructs writes it into each item.
        /// </summary>
        private class OutputFieldName
        {
            /// <summary>
            /// Holds the key that each item's dictionary receives in GetListOfAllConstructs: either
            /// a DataMember name or the CLR property name.
            /// </summary>
            public string Value { get; set; }
        }

        /// <summary>
        /// Pairs the requested properties with the properties of theConstruct's runtime type that
        /// read them: every data member, under its DataMember name where one is set, and any other
        /// property that SortFieldName or FilterSets names, under its own name.
        /// </summary>
        private List<KeyValuePair<OutputFieldName, PropertyInfo>> FilterProperties(string FilterSets, string SortFieldName, AutomationConstruct theConstruct)
        {
            // The pairs come from the runtime type of the one construct passed in, and the caller
            // applies them to every item in the page.
            List<KeyValuePair<OutputFieldName, PropertyInfo>> thePairs = new List<KeyValuePair<OutputFieldName, PropertyInfo>>();
            foreach (PropertyInfo theProperty in theConstruct.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Write-only properties cannot be read, and indexers would need index arguments
                // for GetValue, so both are skipped.
                if (!theProperty.CanRead || theProperty.GetIndexParameters().Length > 0)
                    continue;
                // This is null when the property has no DataMember attribute; such a property is
                // output only if the request names it.
                var theMember = (System.Runtime.Serialization.DataMemberAttribute)Attribute.GetCustomAttribute(theProperty, typeof(System.Runtime.Serialization.DataMemberAttribute));
                // The filter text is matched by plain substring search for the name wrapped in
                // double quotes. For example, FilterSets holding "Status" in quotes anywhere
                // includes a Status property even without DataMember. SortFieldName has to match
                // the property name exactly, with the same case.
                bool isNamed = theProperty.Name == SortFieldName || (FilterSets ?? string.Empty).Contains("\"" + theProperty.Name + "\"");
                if (theMember == null && !isNamed)
                    continue;
                OutputFieldName theName = new OutputFieldName();
                // A DataMember Name overrides the property name. For example, [DataMember(Name =
                // "id")] on ID gives the output key "id". An attribute with no Name keeps "ID".
                theName.Value = (theMember != null && !string.IsNullOrEmpty(theMember.Name)) ? theMember.Name : theProperty.Name;
                thePairs.Add(new KeyValuePair<OutputFieldName, PropertyInfo>(theName, theProperty));
            }
            return thePairs;
        }
        
        #endregion

        #region Lookup Table Helper Methods
        /// <summary>
        /// Parses text of the form {"a, 1"|"b,2"} into a name/value map. Only the text between the
        /// first '{' and the next '}' (or the end) is kept, and all double quotes are dropped. That example
        /// gives a-&gt;"1" and b-&gt;"2". Spaces are removed anywhere in a name, but only at the
        /// ends of a value. A value that contains a comma gives three parts and throws
        /// FormatException. If a name repeats, the first value is kept, and blank names are
        /// skipped. Null or whitespace input returns an empty map.
        /// </summary>
        private Dictionary<string, string> ExtractVariables(string Variables)
        {
            // Both null and whitespace-only input return an empty map, so callers can pass the raw
            // parameter without checking it first.
            if (string.IsNullOrWhiteSpace(Variables)) return new Dictionary<string, string>();

            // If the text has no '{', IndexOf gives -1 and Remove(0, 0) changes nothing, so the
            // whole string is parsed.
            int braceIndex = Variables.IndexOf('{');
            Variables = Variables.Remove(0, braceIndex+1);
            braceIndex = Variables.IndexOf('}');
            // Without a closing brace, everything after '{' is kept and parsed.
            if (braceIndex >= 0) Variables = Variables.Remove(braceIndex, Variables.Length - braceIndex);
            Variables = Variables.Replace("\"", string.Empty);

            Dictionary<string, string> VariablesDic = new Dictionary<string, string>();
            // Each '|' starts a new pair. An empty segment, such as the one after a trailing '|'
            // in {"a,1"|}, has no comma, splits into one part and throws FormatException.
            string[] VariablesArray = Variables.Split('|');
            foreach (string v in VariablesArray)
            {
                string[] Pair = v.Split(',');
                if (Pair.Length != 2)
                    throw new System.FormatException("Variables");
                string Name = Pair[0].Replace(" ", string.Empty);
                // Only space characters are trimmed here; tabs and other whitespace at either end
                // stay in the value.
                string Value = Pair[1].TrimStart(' ').TrimEnd(' ');
                if (!string.IsNullOrWhiteSpace(Name) && !VariablesDic.ContainsKey(Name))
                    VariablesDic.Add(Name, Value);
            }
            return VariablesDic;
        }

        /// <summary>
        /// Builds an ID-to-name map from three sources. Three tasks fetch users, agents and agent
        /// groups at the same time and add their entries, while this thread adds fixed folder and
        /// agent entries. The Dictionary is not thread-safe, so every writer takes a lock on the
        /// dictionary itself. A list the server returns as null adds nothing.
        /// </summary>
        private Dictionary<string, string> GenerateCompleteLookupTable()
        {
            Dictionary<string, string> LookupTable = new Dictionary<string, string>();  //  maps IDs to names
            List<AutomationConstruct> ListOfUsers = null;
            List<AutomationConstruct> ListOfAgents = null;
            List<AutomationConstruct> ListOfAgentGroups = null;

            // Each task writes only inside lock(LookupTable). Add throws on a key that is already
            // present, so an ID that appears in two lists, or that equals a fixed key, faults that
            // task.
            Task thread1 = Task.Factory.StartNew(()=>
                {
                    ListOfUsers = this.m_ServerImplementor.GetAllConstructsOfAType(ConstructType.User);
                    if (ListOfUsers != null)
                    {
                        lock (LookupTable)
                        {
                            foreach (AutomationConstruct theConstruct in ListOfUsers)
                            {
                                LookupTable.Add(theConstruct.ID, theConstruct.Name);
                            }
                        }
                    }
                }
            );
            Task thread2 = Task.Factory.StartNew(()=>
                {
                    ListOfAgents = this.m_ServerImplementor.GetAllConstructsOfAType(ConstructType.Agent);
                    if (ListOfAgents != null)
                    {
                        lock (LookupTable)
                        {
                            foreach (AutomationConstruct theConstruct in ListOfAgents)
                            {
                                LookupTable.Add(theConstruct.ID, theConstruct.Name);
                            }
                        }
                    }
                }
            );
            Task thread3 = Task.Factory.StartNew(()=>
                {
                    ListOfAgentGroups = this.m_ServerImplementor.GetAllConstructsOfAType(ConstructType.AgentGroup);
                    if (ListOfAgentGroups != null)
                    {
                        lock (LookupTable)
                        {
                            foreach (AutomationConstruct theConstruct in ListOfAgentGroups)
                            {
                                LookupTable.Add(theConstruct.ID, theConstruct.Name);
                            }
                        }
                    }
                }
            );

            // The fixed entries are added under the same lock while the fetches run, which
            // overlaps this work with the server calls.
            lock (LookupTable)
            {
                // Root folder names here use a leading backslash. They line up with the path text
                // made by the fixup at the end of GetConstructByID, such as "PROCESSES" and "TASKS".
                LookupTable.Add("{B1114A8C-6429-49ca-85AA-B09711BBCAB6}", "\\REPOSITORY");
                LookupTable.Add("{589D12C2-1282-4466-B7E3-FE547509AF31}", "\\WORKFLOWS");
                LookupTable.Add("{E893A7FD-2758-4315-9181-93F8728332E5}", "\\TASKS");
                LookupTable.Add("{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}", "\\CONDITIONS");
                LookupTable.Add("{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}", "\\PROCESSES");
                LookupTable.Add("{CF0A8EFD-08A7-47b1-9A2A-335B743D284A}", "\\USERS");
                LookupTable.Add("{E6B6C664-3B87-43a1-AD19-4B60191B8F3C}", "\\USERGROUPS");
                LookupTable.Add("{A5B6AF52-5DAC-45a0-8B26-602E3E3BBC59}", "\\TASKAGENTS");
                LookupTable.Add("{65B26C46-C286-45d8-88AE-2E16774F0DAB}", "\\AGENTGROUPS");
                LookupTable.Add("{84334DCF-3643-4988-83CA-79019097AA7D}", "\\PROCESSAGENTS");
                LookupTable.Add("{7A6D4D66-90FF-404D-807B-97C403F6198A}", "Meta Workflow");  //  bogus but sometimes it shows
                LookupTable.Add("{F910794D-0969-409d-9096-BB9A5BF3D5FE}", "Server"); // bogus but sometimes it shows
                LookupTable.Add("{C1E0C335-CF54-42f0-AA90-BB2854E37E8A}", "Trigger Agent"); //Bogus but sometimes it shows
                LookupTable.Add("{2C046FDD-97A9-4a79-B34F-0C7A97E9CE69}", "Condition Agent"); //Bogus but sometimes it shows
                LookupTable.Add("{AC557F76-ABFF-4860-9ED4-259CC8758C76}", "Previous Agent"); //Bogus but sometimes it shows
                LookupTable.Add("{CC3AD52F-C1DC-4d24-B6BE-32467159C86C}", "Default Agent"); //Bogus but sometimes it shows
                LookupTable.Add("{EEF25965-316C-4a47-98F7-8D113F76333D}", "Variable Agent"); //Bogus but sometimes it shows
            }

            //Make sure all threads are done executing
            thread1.Wait();
            // Wait also rethrows a fault from its task, wrapped in an AggregateException.
            thread2.Wait();
            thread3.Wait();

            // The map is returned only after all three tasks have finished, so no task is still
            // writing when a caller reads it.
            return LookupTable;
        }

        /// <summary>
        /// Collects the IDs a construct refers to, namely its creator and the holder of its lock,
        /// to look up in the complete table. The dictionary acts as a set: values stay null, and
        /// only the keys matter.
        /// </summary>
        private Dictionary<string, string> FindUsedIDs(AutomationConstruct theConstruct)
        {
            Dictionary<string, string> usedIDs = new Dictionary<string, string>();

            // Indexer assignment, unlike Add, does not throw when CreatedBy and LockedBy are the
            // same ID; the two collapse into one key. A null ID here throws ArgumentNullException,
            // because Dictionary keys cannot be null.
            usedIDs[theConstruct.CreatedBy] = null;
            usedIDs[theConstruct.LockedBy] = null;
          
            return usedIDs;      
        }

        /// <summary>
        /// Same as the single-construct overload, run over the whole list. For example, construct 1
        /// created by U1 and locked by U2, plus construct 2 created by U1, yields the keys {U1,
        /// U2}.
        /// </summary>
        private Dictionary<string, string> FindUsedIDs(List<AutomationConstruct> ListOfconstructs)
        {
            Dictionary<string, string> usedIDs = new Dictionary<string, string>();

            // An empty list gives an empty set, which in turn condenses to an empty table.
            foreach (AutomationConstruct theConstruct in ListOfconstructs)
            {
                usedIDs[theConstruct.CreatedBy] = null;
                usedIDs[theConstruct.LockedBy] = null;
            }
            return usedIDs;
        }
        
      
        /// <summary>
        /// Turns a set of used IDs into ID/name pairs, so a response carries names only for the IDs
        /// it mentions. For example, used IDs {U1, X} against a table that holds only U1 gives the
        /// single pair (U1, its name).
        /// </summary>
        private List<Pair> CondenseLookupTable(Dictionary<string,string> UsedIDs, Dictionary<string,string> CompleteLookupTable)
        {
            List<Pair> condensedLookupTable = new List<Pair>();
            foreach (string ID in UsedIDs.Keys)
            {
                // IDs that the complete table does not know, such as an empty lock holder, are
                // dropped instead of being paired with a null name.
                if (CompleteLookupTable.ContainsKey(ID))
                {
                    Pair thePair = new Pair();
                    thePair.ID = ID;
                    thePair.Name = CompleteLookupTable[ID];
                    condensedLookupTable.Add(thePair);
                }
            }
            // The order of the pairs follows the key enumeration of UsedIDs.
            return condensedLookupTable;
        }
        #endregion

        #region Base Method

        /// <summary>
        /// Runs every API call in a fixed order: log the request, check that the API is enabled,
        /// authenticate, check the licence, check that the user is an API user, then run DoWork.
        /// Authentication has to come before the user check and DoWork, because both use the
        /// session it produces. Any exception is caught and turned into a generic error response,
        /// and the finally block writes the log entry on every path.
        /// </summary>
        private Response<T> BaseMethod<T>(Action<StringBuilder> Logging, Action<Response<T>,BPAManagementServerSession> DoWork)
        {
            
            Response<T> theResponse = new Response<T>();//	This is the wrapper for the one true response for this method call
            StringBuilder LogEntry = new StringBuilder();

            try
            {
                Stopwatch timer = new Stopwatch();
                // Restart on a new Stopwatch simply starts it from zero.
                timer.Restart();

                // Request details are logged before any check, so even calls that are rejected
                // record what was asked.
                Logging(LogEntry);

                // A disabled API yields HTTP 403 before credentials are even checked.
                if (!m_ServerImplementor.APIEnabled())
                {
                    WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.Forbidden;
                    SetAPIDisabledReponse<T>(theResponse);
                    timer.Stop();
                    LogEntry.AppendFormat("Call aborted: API disabled\r\n");
                    return theResponse;

                }
                //	validate all credential data supplied with message
                BPAManagementServerSession theSession = null;
                // theSession is assigned only when this returns true; every later step relies on
                // it being non-null.
                if (!ValidateAuthenticationData(out theSession))
                {
                    SetAuthFailureResponse<T>(theResponse);
                    timer.Stop();
                    LogEntry.AppendFormat("Call aborted: Authentication failed\r\n");
                    return theResponse;
                }

                //Check for valid license
                if (!m_ServerImplementor.IsValidAPILicense())
                {
                    // A licence that is missing or invalid yields HTTP 402 Payment Required.
                    WebOperationContext.Current.OutgoingResponse.StatusCode = HttpStatusCode.PaymentRequired;
                    SetInvalidLicenseResponse<T>(theResponse);
                    timer.Stop();
                    LogEntry.AppendFormat("Call aborted: invalid license\r\n");
                    return theResponse;
                }
                else if (!m_ServerImplementor.IsValidAPIUser(theSession.User.Username))
                {
                    // The user is authenticated but is not allowed to use the API. This branch
                    // sets no status code of its own, unlike the 403 and 402 branches above.
                    SetUserUnAuthorizedReponse<T>(theResponse);
                    timer.Stop();
                    LogEntry.AppendFormat("Call aborted: unAuthorized user\r\n");
                    return theResponse; 
                }

                // DoWork fills in Result, Data and Paging. It may also set an error response and
                // return early, in which case it leaves Result as whatever that setter wrote.
                DoWork(theResponse,theSession);

                timer.Stop();
                LogEntry.AppendFormat("Duration: {0} ms\r\n", timer.ElapsedMilliseconds);

                // Only failed results add Result and Info to the log. A successful call logs just
                // its duration.
                if (theResponse.Result == FAILURE)
                {
                    LogEntry.AppendFormat("Result: {0}\r\n", theResponse.Result);
                    LogEntry.AppendFormat("Info: {0}\r\n", theResponse.Info);
                }
            }
            catch (Exception exc)
            {
                // The full exception text goes only to the Windows event log; the API log file and
                // the caller get generic text.
                StringManager.GuardedWriteToEventLog(m_EventLogSourceName, exc.ToString(), EventLogEntryType.Error);
                LogEntry.AppendFormat("Call aborted: Unexpected error. See the Windows Event Log for more details.\r\n");
                SetUnexpectedErrorResponse<T>(theResponse);
                return theResponse;
            }
            finally
            {
                // The finally block runs after each early return as well, so every call, aborted
                // or not, appends exactly one entry to the log file.
                WriteToFileEx(LogEntry);
            }

            return theResponse;
        }

        /// <summary>
        /// Returns one page of IDs for a construct type. The steps run in order: check the list
        /// permission, apply parameter defaults, fetch the whole list, apply filter sets, restrict
        /// to the folder, sort, then page. Paging comes last so that page boundaries follow the
        /// sorted order.
        /// </summary>
        private Response<List<string>> GetListOfIDsOfAllConstructs(ConstructType theType, string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<string>>((Entry) =>
                {
                    #region Logging
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    // A type without a case here adds no operation name to the log; the parameters
                    // below are still logged.
                    switch (theType)
                    {
                        case ConstructType.WorkFlow:
                            Entry.AppendLine("GetListOfIDsOfAllWorkflows (/workflows/index)");
                            break;
                        case ConstructType.Task:
                            Entry.AppendLine("GetListOfIDsOfAllTasks (/tasks/index)");
                            break;
                        case ConstructType.Process:
                            Entry.AppendLine("GetListOfIDsOfAllProcesses (/processes/index)");
                            break;
                        case ConstructType.Trigger:
                            Entry.AppendLine("GetListOfIDsOfAllConditions (/conditions/index)");
                            break;
                        case ConstructType.Folder:
                            Entry.AppendLine("GetListOfIDsOfAllFolders (/folders/index)");
                            break;
                        case ConstructType.Agent:
                            Entry.AppendLine("GetListOfIDsOfAllAgents (/agents/index)");
                            break;
                        case ConstructType.AgentGroup:
                            Entry.AppendLine("GetListOfIDsOfAllAgentGroups (/agent_groups/index)");
                            break;
                        case ConstructType.User:
                            Entry.AppendLine("GetListOfIDsOfAllUsers (/users/index)");
                            break;
                        case ConstructType.UserGroup:
                        Entry.AppendLine("GetListOfIDsOfAllUserGroups (/user_groups/index)");
                            break;
                    }

                    Entry.AppendFormat("\tFilterSets:     {0}\r\n", FilterSets);
                    Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
                    Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
                    Entry.AppendFormat("\tFolderID:       {0}\r\n", FolderID);
                    Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
                    Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);

                    
                    #endregion
                },
                (theResponse,theSession) => {
                    #region work 

                        // The permission depends on theType through getListPermissionType, so each
                        // type's index endpoint is gated separately.
                        if (!AuthorizeApiOperaion(theSession.User.ID, getListPermissionType(theType)))
                        {
                            SetUserUnAuthorizedReponse<List<string>>(theResponse);
                            return;
                        }

                        #region param validation
                        // Defaults: no filter, sort by ID in ascending order, and no folder
                        // restriction.
                        string FilterSetsParam = string.Empty;
                        string SortFieldNameParam = "ID";
                        string SortOrderParam = "ASC";
                        string FolderIDParam = null;
                        try
                        {

                            // Whitespace-only input counts as absent. For example, SortFieldName "
                            // " becomes "ID" and FolderID " " becomes null, which turns off folder
                            // filtering.
                            FilterSetsParam = string.IsNullOrWhiteSpace(FilterSets) ? FilterSetsParam : FilterSets;
                            SortFieldNameParam = string.IsNullOrWhiteSpace(SortFieldName) ? SortFieldNameParam : SortFieldName;
                            SortOrderParam = string.IsNullOrWhiteSpace(SortOrder) ? SortOrderParam : SortOrder;
                            FolderIDParam = string.IsNullOrWhiteSpace(FolderID) ? FolderIDParam : FolderID;
                        }
                        catch (Exception)
                        {
                            SetBadParametersResponse<List<string>>(theResponse);
                            return;
                        }
                        #endregion

                        //  gather list
                        List<string> listOfIDs = new List<string>();
                        // Every construct of the type is fetched before any filtering, so the cost
                        // grows with the total count, not with the page size.
                        List<AutomationConstruct> theConstructList = m_ServerImplementor.GetAllConstructsOfAType(theType);
                        
                        #region filter, sort, page
                        // The filter helper works on List<object>, so the constructs are cast to
                        // object for it and cast back to AutomationConstruct afterwards.
                        if (FilterSetsParam != string.Empty)
                        {
                            List<object> theFilterConstructList = theConstructList.Cast<object>().ToList();
                            try
                            {
                                // Any exception thrown while filtering becomes the bad-filter
                                // response, and the work stops there.
                                theFilterConstructList = Filter_List_All(FilterSets, theFilterConstructList);
                            }
                            catch (Exception)
                            {
                                SetBadFilterResponse<List<string>>(theResponse);
                                return;
                            }
                            theConstructList = theFilterConstructList.Cast<AutomationConstruct>().ToList();
                        }
                        // Here the folder restriction is applied after the filter sets;
                        // GetListOfAllConstructs applies it before them.
                        theConstructList = FilterByFolder(FolderIDParam, theConstructList);
                        try
                        {
                            // An exception from the sort helper, for instance from a field name it
                            // cannot sort on, becomes the bad-sort response.
                            theConstructList = Sort_List(SortOrderParam,SortFieldNameParam,theConstructList);
                        }
                        catch (Exception)
                        {
                            SetBadSortResponse<List<string>>(theResponse);
                            return;
                        }
                        
                        Paging retPaging;   //   this is set by the method; all we have to do is make sure it is passed in the response
                        // Page_List returns the requested slice and sets retPaging, which goes
                        // back to the client unchanged.
                        theConstructList = Page_List(PageStartIndex, PageSize, theConstructList, out retPaging);
                        #endregion

                        #region return data
                        // The IDs keep the sorted order of the page.
                        foreach(AutomationConstruct theConstruct in theConstructList)
                        {
                            listOfIDs.Add(theConstruct.ID);
                        }
                        theResponse.Data = listOfIDs;
                        
                        theResponse.Paging = retPaging;
                        theResponse.Result = SUCCESS;
                    #endregion 

                    #endregion 
                }
                );
        }

        /// <summary>
        /// Works like GetListOfIDsOfAllConstructs, but each item in the page becomes an
        /// ExpandoObject keyed by output field name. T must be a type an ExpandoObject can be cast
        /// to, such as object; any other T makes the cast throw, and BaseMethod reports an
        /// unexpected error.
        /// </summary>
        private Response<List<T>> GetListOfAllConstructs<T>(ConstructType theType, string FilterSets, string SortFieldName, string SortOrder, string FolderID, int PageStartIndex, int PageSize)
        {
            return BaseMethod<List<T>>((Entry) =>
                {
                    #region Logging
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    switch (theType)
                    {
                        case ConstructType.WorkFlow:
                            Entry.AppendLine("GetListOfAllWorkflows (/workflows/all)");
                            break;
                        case ConstructType.Task:
                            Entry.AppendLine("GetListOfAllTasks (/tasks/all)");
                            break;
                        case ConstructType.Process:
                            Entry.AppendLine("GetListOfAllProcesses (/processes/all)");
                            break;
                        case ConstructType.Trigger:
                            Entry.AppendLine("GetListOfAllConditions (/conditions/all)");
                            break;
                        case ConstructType.Folder:
                            Entry.AppendLine("GetListOfAllFolders (/folders/all)");
                            break;
                        case ConstructType.Agent:
                            Entry.AppendLine("GetListOfAllAgents (/agents/all)");
                            break;
                        case ConstructType.AgentGroup:
                            Entry.AppendLine("GetListOfAllAgentGroups (/agent_groups/all)");
                            break;
                        case ConstructType.User:
                            Entry.AppendLine("GetListOfAllUsers (/users/all)");
                            break;
                        case ConstructType.UserGroup:
                            Entry.AppendLine("GetListOfAllUserGroups (/user_groups/all)");
                            break;
                    }

                    Entry.AppendFormat("\tFilterSets:     {0}\r\n", FilterSets);
                    Entry.AppendFormat("\tSortFieldName:  {0}\r\n", SortFieldName);
                    Entry.AppendFormat("\tSortOrder:      {0}\r\n", SortOrder);
                    Entry.AppendFormat("\tFolderID:       {0}\r\n", FolderID);
                    Entry.AppendFormat("\tPageStartIndex: {0}\r\n", PageStartIndex);
                    Entry.AppendFormat("\tPageSize:       {0}\r\n", PageSize);

                    #endregion
                },
                (theResponse,theSession) => {
                    #region work 

                    // Uses the same per-type list permission as the index endpoint.
                    if (!AuthorizeApiOperaion(theSession.User.ID, getListPermissionType(theType)))
                    {
                        SetUserUnAuthorizedReponse<List<T>>(theResponse);
                        return;
                    }

                    #region parameter validation
                    string FilterSetsParam = string.Empty;
                    string SortFieldNameParam = "ID";
                    string SortOrderParam = "ASC";
                    string FolderIDParam = null;
                    try
                    {
                        FilterSetsParam = string.IsNullOrWhiteSpace(FilterSets) ? FilterSetsParam : FilterSets;
                        SortFieldNameParam = string.IsNullOrWhiteSpace(SortFieldName) ? SortFieldNameParam : SortFieldName;
                        SortOrderParam = string.IsNullOrWhiteSpace(SortOrder) ? SortOrderParam : SortOrder;
                        FolderIDParam = string.IsNullOrWhiteSpace(FolderID) ? FolderIDParam : FolderID;
                    }
                    catch (Exception)
                    {
                        SetBadParametersResponse<List<T>>(theResponse);
                        return;
                    }
                    #endregion

                    //  gather list
                    List<AutomationConstruct> theConstructList = m_ServerImplementor.GetAllConstructsOfAType(theType);
                    // Here the folder restriction runs before the filter sets, so the filter
                    // helper sees only constructs under FolderID.
                    theConstructList = FilterByFolder(FolderIDParam, theConstructList);
                   
                    #region Filter, sort, page
                    Paging retPaging;   //   this is set by the method; all we have to do is make sure it is passed in the response
                    // Filter and sort errors are reported separately, so the client can tell a bad
                    // filter from a bad sort.
                    if (FilterSetsParam != string.Empty)
                    {
                        List<object> theFilterConstructList = theConstructList.Cast<object>().ToList();
                        try
                        {
                            theFilterConstructList = Filter_List_All(FilterSets, theFilterConstructList);
                        }
                        catch (Exception)
                        {
                            SetBadFilterResponse<List<T>>(theResponse);
                            return;
                        }
                        theConstructList = theFilterConstructList.Cast<AutomationConstruct>().ToList();
                    }
                    try
                    {
                        theConstructList = Sort_List(SortOrderParam, SortFieldNameParam, theConstructList);
                    }
                    catch (Exception)
                    {
                        SetBadSortResponse<List<T>>(theResponse);
                        return;
                    }
                   // Paging runs last, on the filtered and sorted list.
                   theConstructList = Page_List(PageStartIndex, PageSize, theConstructList, out retPaging);
                    #endregion

                    #region return data
                    // Field names are taken from the first item of the page only. An empty page
                    // skips the reflection and returns an empty list.
                    List<T> retList = new List<T>();

                    //pair off requested properties with corresponding properties of returned object
                    List<KeyValuePair<OutputFieldName, PropertyInfo>> listOfPropertyPairs = theConstructList.Count == 0 ?
                        new List<KeyValuePair<OutputFieldName, PropertyInfo>>() :
                        FilterProperties(FilterSetsParam, SortFieldNameParam, theConstructList.First());

                    //	it is not really necessary to create a  new list of anonymous item; rather we could just 
                    //	return the original list. In earlier versions of the REST service this code was used to 
                    //	strip out all unwanted properties, but now this is handled by the encoding service as 
                    //	configured in the web.configfile.
                    foreach (var theConstruct in theConstructList)
                    {   
                        // Each item becomes a dictionary-backed object, so the output keys are the
                        // output field names rather than the CLR property names. A repeated key
                        // would make Add throw.
                        var newObj = new ExpandoObject();
                        // Through the IDictionary view, keys can be set by string name at run
                        // time, which is how DataMember names become output keys.
                        var newObjDictionary = (IDictionary<string, object>)newObj;

                        foreach (var thePair in listOfPropertyPairs)
                        {
                            // Each value is read by reflection with the PropertyInfo taken from
                            // the first item, so every item must be an instance of the type that
                            // declares that property.
                            var theFieldValue = thePair.Value.GetValue(theConstruct);
                            newObjDictionary.Add(thePair.Key.Value, theFieldValue);
                        }
                        // The double cast goes through object because an ExpandoObject cannot be
                        // cast directly to an open generic T.
                        retList.Add((T)(object)newObj);
                    }
                    theResponse.Data = retList;
                    theResponse.Paging = retPaging;
                    theResponse.Result = SUCCESS;
                    #endregion

                    #endregion 
                }
                );
        }

        /// <summary>
        /// Fetches one construct by sending the server a View request that carries only the ID.
        /// Before that, it checks the item-level AllowedToView permission for this user and this
        /// construct. The type decides which request and response message types are used.
        /// </summary>
        private Response<T> GetConstructByID<T>(ConstructType theType, string ConstructID)
        {
            return BaseMethod<T>((Entry) =>
                {
                    #region Logging
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    switch (theType)
                    {
                        case ConstructType.WorkFlow:
                            Entry.AppendLine("GetWorkflowByID (/workflows/{id}/get)");
                            break;
                        case ConstructType.Task:
                            Entry.AppendLine("GetTaskByID (/tasks/{id}/get)");
                            break;
                        case ConstructType.Process:
                            Entry.AppendLine("GetProcessByID (/processes/{id}/get)");
                            break;
                        case ConstructType.Trigger:
                            Entry.AppendLine("GetConditionByID (/conditions/{id}/get)");
                            break;
                        case ConstructType.Folder:
                            Entry.AppendLine("GetFolderByID (/folders/{id}/get)");
                            break;
                        case ConstructType.Agent:
                            Entry.AppendLine("GetAgentByID (/agents/{id}/get)");
                            break;
                        case ConstructType.AgentGroup:
                            Entry.AppendLine("GetAgentGroupByID (/agent_groups/{id}/get)");
                            break;
                        case ConstructType.User:
                            Entry.AppendLine("GetUserByID (/users/{id}/get)");
                            break;
                        case ConstructType.UserGroup:
                            Entry.AppendLine("GetUserGroupByID (/user_groups/{id}/get)");
                            break;
                    }

                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));

                    #endregion
                },
                (theResponse,theSession) => {
                    // A null system permission with an item permission selects the item-only
                    // AuthorizeAction overload.
                    if (!AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.AllowedToView))
                    {
                        SetUserUnAuthorizedReponse<T>(theResponse);
                        return;
                    }

                    #region work 

                    AutomationConstruct theGenericReturn = null;
                    ResponseMessageBase theWorkResponse = null;

                    // Each case builds an empty construct of the matching class, sets only its ID,
                    // and sends it with Action View. The full construct comes back in the typed
                    // response message, but only when ResponseResult is true.
                    switch (theType)
                    {
                        case ConstructType.WorkFlow:
                            ModifyWorkflowRequestMessage inputWdata = new ModifyWorkflowRequestMessage();
                            inputWdata.Action = ActionType.View;
                            inputWdata.Workflow = new WorkFlowConstruct();
                            inputWdata.Workflow.ID = ConstructID;

                            theWorkResponse = m_ServerImplementor.ModifyWorkflowRequest(inputWdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyWorkflowResponseMessage).Workflow;

                            break;
                        case ConstructType.Task:
                            ModifyTaskRequestMessage inputTdata = new ModifyTaskRequestMessage();
                            inputTdata.Action = ActionType.View;
                            inputTdata.Task = new TaskConstruct();
                            inputTdata.Task.ID = ConstructID;

                            theWorkResponse = m_ServerImplementor.ModifyTaskRequest(inputTdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyTaskResponseMessage).Task;

                            break;
                        case ConstructType.Process:
                            ModifyProcessRequestMessage inputPSdata = new ModifyProcessRequestMessage();
                            inputPSdata.Action = ActionType.View;
                            inputPSdata.Process = new ProcessConstruct();
                            inputPSdata.Process.ID = ConstructID;

                            theWorkResponse = m_ServerImplementor.ModifyProcessRequest(inputPSdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyProcessResponseMessage).Process;

                            break;
                        case ConstructType.Trigger:
                            ModifyTriggerRequestMessage inputTriggerdata = new ModifyTriggerRequestMessage();
                            inputTriggerdata.Action = ActionType.View;
                            inputTriggerdata.Trigger = new TriggerConstruct();
                            inputTriggerdata.Trigger.ID = ConstructID;
                            // Of all the request types, only the trigger request sets
                            // UnsecureCredentials.
                            inputTriggerdata.UnsecureCredentials = true;

                            theWorkResponse = m_ServerImplementor.ModifyTriggerRequest(inputTriggerdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyTriggerResponseMessage).Trigger;

                            break;
                        case ConstructType.Folder:
                            ModifyFolderRequestMessage inputFolderdata = new ModifyFolderRequestMessage();
                            inputFolderdata.Action = ActionType.View;
                            inputFolderdata.Folder = new FolderConstruct();
                            inputFolderdata.Folder.ID = ConstructID;

                            theWorkResponse = m_ServerImplementor.ModifyFolderRequest(inputFolderdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyFolderResponseMessage).Folder;

                            break;

                        case ConstructType.Agent:
                            ModifyAgentRequestMessage inputAgentdata = new ModifyAgentRequestMessage();
                            inputAgentdata.Action = ActionType.View;
                            inputAgentdata.Agent = new AgentConstruct();
                            inputAgentdata.Agent.ID = ConstructID;

                            theWorkResponse = m_ServerImplementor.ModifyAgentRequest(inputAgentdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyAgentResponseMessage).Agent;

                            break;
                        case ConstructType.AgentGroup:
                            ModifyAgentGroupRequestMessage inputAgentGroupdata = new ModifyAgentGroupRequestMessage();
                            inputAgentGroupdata.Action = ActionType.View;
                            inputAgentGroupdata.AgentGroup = new AgentGroupConstruct();
                            inputAgentGroupdata.AgentGroup.ID = ConstructID;

                            theWorkResponse = m_ServerImplementor.ModifyAgentGroupRequest(inputAgentGroupdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyAgentGroupResponseMessage).AgentGroup;

                            break;
                        case ConstructType.User:
                            ModifyUserRequestMessage inputUserdata = new ModifyUserRequestMessage();
                            inputUserdata.Action = ActionType.View;
                            inputUserdata.User = new UserConstruct();
                            inputUserdata.User.ID = ConstructID;

                            theWorkResponse = m_ServerImplementor.ModifyUserRequest(inputUserdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyUserResponseMessage).User;

                            break;
                        case ConstructType.UserGroup:
                            ModifyUserGroupRequestMessage inputUserGroupdata = new ModifyUserGroupRequestMessage();
                            inputUserGroupdata.Action = ActionType.View;
                            inputUserGroupdata.UserGroup = new UserGroupConstruct();
                            inputUserGroupdata.UserGroup.ID = ConstructID;

                            theWorkResponse = m_ServerImplementor.ModifyUserGroupRequest(inputUserGroupdata, theSession);
                            if (theWorkResponse.ResponseResult)
                                theGenericReturn = (theWorkResponse as ModifyUserGroupResponseMessage).UserGroup;

                            break;
                    }

                    // A type with no case above leaves theWorkResponse null, so this line throws
                    // and BaseMethod turns that into its unexpected-error response.
                    if (!theWorkResponse.ResponseResult)
                    {
                        // An authorization failure reported by the server gives the same response
                        // as failed authentication; any other failure passes the server's error
                        // text through.
                        if (theWorkResponse.ResponseResultType == ResponseResultTypes.AuthorizationFailure)
                        {
                            SetAuthFailureResponse<T>(theResponse);
                        }
                        else
                        {
                            SetFailureResponse<T>(theResponse, theWorkResponse.ResponseErrorText);
                        }
                    }
                    else
                    {
                        //  process specific fixup. all processed are returned as type 42 (process) even
                        //  if they are folders or repositories; client is using this to determine
                        //  icons etc. so we have to fake it out here
                        if (!string.IsNullOrEmpty(theGenericReturn.Path))
                        {
                            // Every "_ROOT" in the path is replaced. For example,
                            // "\PROCESS_ROOT\X" becomes "\PROCESSES\X", and "\TASK_ROOT\Y" becomes
                            // "\TASKS\Y". The fetched construct is changed in place before it is
                            // returned.
                            if (theGenericReturn.Path.Contains("PROCESS_ROOT"))
                                theGenericReturn.Path = theGenericReturn.Path.Replace("_ROOT", "ES");
                            else
                                theGenericReturn.Path = theGenericReturn.Path.Replace("_ROOT", "S");
                        }
                        theResponse.Result = SUCCESS;
                        // The construct is cast through object to T, so a T that the construct's
                        // class cannot be cast to throws here.
                        theResponse.Data = (T)(object)theGenericReturn;
                    }
                    #endregion 
                }
                );
        }
        #endregion

    }
    #endregion
}
