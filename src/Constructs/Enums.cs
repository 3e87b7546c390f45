using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    #region Enumerations

    /// <summary>
    /// The kind of program on the other end of a session.
    /// </summary>
    [DataContract]
    public enum ClientType
    {
        [EnumMember] POV = 0,
        [EnumMember] BPAAgent = 1,
        [EnumMember] WindowsApp = 2,
        [EnumMember] WebClient = 3,
        [EnumMember] TrackerService = 4
    }

    /// <summary>
    /// Outcome of a session open or authentication. The execution side reads the success value
    /// as AuthenticationOK and the management side as Success: one value under both names.
    /// </summary>
    [DataContract]
    public enum AuthenticationResult
    {
        [EnumMember] AuthenticationOK = 0,
        [EnumMember] Success = AuthenticationOK,
        [EnumMember] InvalidCredentials = 1,
        [EnumMember] Failure = 2
    }

    /// <summary>
    /// The kind of a construct in the repository.
    /// </summary>
    [DataContract]
    public enum ConstructType
    {
        [EnumMember] Workflow = 0,
        [EnumMember] WorkFlow = Workflow,
        [EnumMember] Task = 1,
        [EnumMember] Process = 2,
        [EnumMember] Trigger = 3,
        [EnumMember] Condition = Trigger,
        [EnumMember] Folder = 4,
        [EnumMember] Agent = 5,
        [EnumMember] AgentGroup = 6,
        [EnumMember] User = 7,
        [EnumMember] UserGroup = 8,
        [EnumMember] Instance = 9
    }

    /// <summary>
    /// Where a construct's run stands.
    /// </summary>
    [DataContract]
    public enum CompletionState
    {
        [EnumMember] Unknown = 0,
        [EnumMember] Running = 1,
        [EnumMember] Complete = 2,
        [EnumMember] Failed = 3,
        [EnumMember] Stopped = 4
    }

    #endregion
}

namespace BelveNex.Constructs.v11
{
    #region Instance status

    /// <summary>
    /// Run state of an instance, as InstanceConstruct.Status holds it. InstanceStatus names the
    /// same values as the agent reports them; both are compared with that field, so equal
    /// meanings share one value.
    /// </summary>
    [DataContract]
    public enum Status
    {
        [EnumMember] Unknown = 0,
        [EnumMember] Initializing = 1,
        [EnumMember] Running = 2,
        [EnumMember] WaitingsForTrigger = 3,
        [EnumMember] UserPrompt = 3,
        [EnumMember] DeviceWaitingsForIdle = 3,
        [EnumMember] Paused = 6,
        [EnumMember] Completed = 7,
        [EnumMember] Failed = 8,
        [EnumMember] Stopped = 10
    }

    [DataContract]
    public enum InstanceStatus
    {
        [EnumMember] iUnknown = Status.Unknown,
        [EnumMember] iLaunched = Status.Initializing,
        [EnumMember] iRunning = Status.Running,
        [EnumMember] iWaiting = Status.WaitingsForTrigger,
        [EnumMember] iScheduled = 4,
        [EnumMember] iDisabled = 5,
        [EnumMember] iPaused = Status.Paused,
        [EnumMember] iSuccess = Status.Completed,
        [EnumMember] iFailure = Status.Failed,
        [EnumMember] iIncomplete = 9,
        [EnumMember] iCancelled = Status.Stopped,
        [EnumMember] iWarning = 11
    }

    #endregion
}

namespace BelveNex.Constructs.v11
{
    /// <summary>
    /// How a run ended, as ResultCode holds it.
    /// </summary>
    [DataContract]
    public enum ResultCodeType
    {
        [EnumMember] None = 0,
        [EnumMember] Completed = 1,
        [EnumMember] Failed = 2,
        [EnumMember] Faulted = 3,
        [EnumMember] DependencyFailed = 4,
        [EnumMember] Terminated = 5,
        [EnumMember] Skipped = 6
    }
}

namespace BelveNex.Constructs.v11
{
    #region Requests and permissions

    /// <summary>
    /// What a modify request asks the server to do. Callers name a read View, Get or GetDetails,
    /// a creation Create or Insert and a change Update or Modify; each meaning has one value.
    /// </summary>
    [DataContract]
    public enum ActionType
    {
        [EnumMember] View = 0,
        [EnumMember] Get = View,
        [EnumMember] GetDetails = View,
        [EnumMember] Create = 1,
        [EnumMember] Insert = Create,
        [EnumMember] Update = 2,
        [EnumMember] Modify = Update,
        [EnumMember] Delete = 3,
        [EnumMember] IndexOfItemPermissions = 4
    }

    /// <summary>
    /// A right on one item of the repository. View, AllowedToView, Read and ReadItems all mean
    /// the right to see the item and what it holds: one value under every name.
    /// </summary>
    [DataContract]
    public enum ItemPermissionType
    {
        [EnumMember] View = 0,
        [EnumMember] AllowedToView = View,
        [EnumMember] Read = View,
        [EnumMember] ReadItems = View,
        [EnumMember] Edit = 1,
        [EnumMember] Delete = 2,
        [EnumMember] RunAndPause = 3,
        [EnumMember] ResumeFromFailure = 4
    }

    /// <summary>
    /// A right on the server as a whole.
    /// </summary>
    [DataContract]
    public enum SystemPermissionType
    {
        [EnumMember] BPAEventLogConfiguration = 0,
        [EnumMember] ServerMetrics = 1
    }

    /// <summary>
    /// A right to list one kind of construct through the REST API.
    /// </summary>
    [DataContract]
    public enum ApiPermissionType
    {
        [EnumMember] GetWFList = 0,
        [EnumMember] GetFolderList = 1,
        [EnumMember] GetTaskList = 2,
        [EnumMember] GetPSList = 3,
        [EnumMember] GetTriggerList = 4,
        [EnumMember] GetAgentList = 5,
        [EnumMember] GetUserList = 6,
        [EnumMember] GetUserGroupList = 7,
        [EnumMember] GetAgentGroupList = 8
    }

    #endregion

    #region Triggers

    /// <summary>
    /// The kind of a trigger (condition). Schedule and Recurring both name the timed trigger:
    /// one value under both names. Every other kind reacts to an event on the agent.
    /// </summary>
    [DataContract]
    public enum TriggerType
    {
        [EnumMember] Unknown = 0,
        [EnumMember] Schedule = 1,
        [EnumMember] Recurring = Schedule,
        [EnumMember] EventLog = 2,
        [EnumMember] File = 3,
        [EnumMember] Idle = 4,
        [EnumMember] Key = 5,
        [EnumMember] Performance = 6,
        [EnumMember] Process = 7,
        [EnumMember] Service = 8,
        [EnumMember] SNMP = 9,
        [EnumMember] Window = 10,
        [EnumMember] Startup = 11,
        [EnumMember] WMI = 12,
        [EnumMember] Database = 13,
        [EnumMember] SharePoint = 14
    }

    #endregion
}
