using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;

// Listings and queries: folders, repository, agents, users, logs, events, search, recycle bin, message queue.
namespace BelveNex.Messages.WCF
{
    #region Listings

    /// <summary>
    /// Asks for all folders.
    /// </summary>
    [DataContract]
    public class GetAllFoldersRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// All folders.
    /// </summary>
    [DataContract]
    public class GetAllFoldersResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<FolderConstruct> Folders { get; set; }
    }

    /// <summary>
    /// Asks for the contents of a folder.
    /// </summary>
    [DataContract]
    public class GetFolderContentsRequestMessage : MessageBase
    {
        [DataMember] public string FolderID { get; set; }
    }

    /// <summary>
    /// The contents of a folder.
    /// </summary>
    [DataContract]
    public class GetFolderContentsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<AutomationObjectInfoConstruct> ConstructInfos { get; set; }
    }

    /// <summary>
    /// Asks for every item of the repository.
    /// </summary>
    [DataContract]
    public class GetAllRepositoryContentsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Every item of the repository.
    /// </summary>
    [DataContract]
    public class GetAllRepositoryContentsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<AutomationObjectInfoConstruct> ConstructInfos { get; set; }
    }

    /// <summary>
    /// Asks for the connected agents.
    /// </summary>
    [DataContract]
    public class GetAllConnectedAgentsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The connected agents.
    /// </summary>
    [DataContract]
    public class GetAllConnectedAgentsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<ConnectionInformation> Agents { get; set; }
    }

    /// <summary>
    /// Asks for all agents.
    /// </summary>
    [DataContract]
    public class GetAllAgentsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// All agents.
    /// </summary>
    [DataContract]
    public class GetAllAgentsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<AgentConstruct> Agents { get; set; }
    }

    /// <summary>
    /// Asks for all agent groups.
    /// </summary>
    [DataContract]
    public class GetAllAgentGroupsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// All agent groups.
    /// </summary>
    [DataContract]
    public class GetAllAgentGroupsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<AgentGroupConstruct> AgentGroups { get; set; }
    }

    /// <summary>
    /// Asks for all users.
    /// </summary>
    [DataContract]
    public class GetAllUsersRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// All users.
    /// </summary>
    [DataContract]
    public class GetAllUsersResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<UserConstruct> Users { get; set; }
    }

    /// <summary>
    /// Asks for all user groups.
    /// </summary>
    [DataContract]
    public class GetAllUserGroupsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// All user groups.
    /// </summary>
    [DataContract]
    public class GetAllUserGroupsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<UserGroupConstruct> UserGroups { get; set; }
    }

    #endregion

    #region Logs and events

    /// <summary>
    /// Asks for one page of the general (audit) events that match a where clause.
    /// </summary>
    [DataContract]
    public class GetLogEventsRequestMessage : MessageBase
    {
        /// <summary>Filter on the event fields, e.g. <c>ID = '...'</c>; quotes in values are doubled.</summary>
        [DataMember] public string WhereClause { get; set; }
        /// <summary>Index of the first event of the page.</summary>
        [DataMember] public int MinimumIndex { get; set; }
        /// <summary>Most events to return.</summary>
        [DataMember] public int PageSize { get; set; }
    }

    /// <summary>
    /// One page of general events.
    /// </summary>
    [DataContract]
    public class GetLogEventsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<GeneralEventConstruct> GeneralEvents { get; set; }
    }

    /// <summary>
    /// Asks for one page of the execution events that match a where clause.
    /// </summary>
    [DataContract]
    public class GetExecutedConstructsEventsRequestMessage : MessageBase
    {
        /// <summary>Filter on the event fields, e.g. <c>ConstructID = '...'</c>; quotes in values are doubled.</summary>
        [DataMember] public string WhereClause { get; set; }
        /// <summary>Index of the first event of the page.</summary>
        [DataMember] public int MinimumIndex { get; set; }
        /// <summary>Most events to return.</summary>
        [DataMember] public int PageSize { get; set; }
    }

    /// <summary>
    /// One page of execution events.
    /// </summary>
    [DataContract]
    public class GetExecutedConstructsEventsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<ExecutionEventConstruct> ExecutionEvents { get; set; }
    }

    #endregion

    #region Queries

    /// <summary>
    /// Asks whether an object exists.
    /// </summary>
    [DataContract]
    public class QueryDoesObjectExistRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
    }

    /// <summary>
    /// Whether the object exists.
    /// </summary>
    [DataContract]
    public class QueryDoesObjectExistResponseMessage : ResponseMessageBase
    {
        [DataMember] public bool Exists { get; set; }
    }

    /// <summary>
    /// Asks when schedules will fire.
    /// </summary>
    [DataContract]
    public class QueryScheduleForecastRequestMessage : MessageBase
    {
        [DataMember] public DateTime BeginPeriod { get; set; }
        [DataMember] public DateTime EndPeriod { get; set; }
        /// <summary>The folder whose schedules are forecast (empty: all).</summary>
        [DataMember] public string FolderID { get; set; }
        [DataMember] public string ScheduleType { get; set; }
    }

    /// <summary>
    /// The schedule forecast.
    /// </summary>
    [DataContract]
    public class QueryScheduleForecastResponseMessage : ResponseMessageBase
    {
        /// <summary>The runs scheduled in the period.</summary>
        [DataMember] public List<CalendarEventConstruct> CalendarEvents { get; set; }
    }

    /// <summary>
    /// Polls the messages queued for the session.
    /// </summary>
    [DataContract]
    public class QueryMessageQueueRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The messages queued for the session.
    /// </summary>
    [DataContract]
    public class QueryMessageQueueResponseMessage : ResponseMessageBase
    {
        /// <summary>The messages queued for the session since its last poll.</summary>
        [DataMember] public List<MessageBase> Messages { get; set; }
    }

    /// <summary>
    /// Searches the repository.
    /// </summary>
    [DataContract]
    public class SearchRequestMessage : MessageBase
    {
        /// <summary>Text that the name or the notes of a construct contain.</summary>
        [DataMember] public string SearchText { get; set; }
    }

    /// <summary>
    /// What the search found.
    /// </summary>
    [DataContract]
    public class SearchResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<AutomationObjectInfoConstruct> ConstructInfos { get; set; }
    }

    /// <summary>
    /// Asks for the deleted constructs.
    /// </summary>
    [DataContract]
    public class GetRecycleBinContentsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The deleted constructs.
    /// </summary>
    [DataContract]
    public class GetRecycleBinContentsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<AutomationObjectInfoConstruct> ConstructInfos { get; set; }
    }

    #endregion
}
