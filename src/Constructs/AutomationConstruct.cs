/*
 * Sets out the base data-contract hierarchy. ObjectConstruct gives every record a braced GUID
 * string ID. AutomationConstruct adds the shared repository, state and timing fields, gives them
 * non-null defaults and lists the derived types the serializer must recognise when a value is
 * declared as AutomationConstruct. Each construct holds its exclusion schedules as a list, and
 * each schedule holds start/end periods. AutomationObjectInfoConstruct copies only the identity
 * and enabled state of a construct, and OperationResult holds the two response strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    #region Base constructs

    /// <summary>
    /// Anything the server keeps under an ID: repository constructs, permissions and events.
    /// </summary>
    [DataContract]
    public class ObjectConstruct
    {
        #region Public Properties

        [DataMember] public string ID { get; set; }

        #endregion

        public ObjectConstruct()
        {
            // Each new object gets a fresh GUID in the default hyphenated lowercase form, 36
            // characters, wrapped in braces for 38 in all. Derived constructors run after this one
            // and may overwrite it.
            ID = "{" + Guid.NewGuid().ToString() + "}";
        }
    }

    /// <summary>
    /// The fields common to every construct of the repository.
    /// </summary>
    [DataContract]
    [KnownType(typeof(FolderConstruct))]
    [KnownType(typeof(WorkFlowConstruct))]
    [KnownType(typeof(TaskConstruct))]
    [KnownType(typeof(ProcessConstruct))]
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
    [KnownType(typeof(WindowTriggerConstruct))]
    [KnownType(typeof(StartupTriggerConstruct))]
    [KnownType(typeof(WMITriggerConstruct))]
    [KnownType(typeof(DatabaseTriggerConstruct))]
    [KnownType(typeof(SharePointTriggerConstruct))]
    [KnownType(typeof(AgentConstruct))]
    [KnownType(typeof(AgentGroupConstruct))]
    [KnownType(typeof(UserConstruct))]
    [KnownType(typeof(UserGroupConstruct))]
    [KnownType(typeof(InstanceConstruct))]
    public class AutomationConstruct : ObjectConstruct
    {
        #region Public Properties

        [DataMember] public string ParentID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Path { get; set; }
        [DataMember] public string Notes { get; set; }
        [DataMember] public ConstructType Type { get; set; }
        [DataMember] public bool Enabled { get; set; }
        [DataMember] public bool Empty { get; set; }
        [DataMember] public bool Removed { get; set; }
        [DataMember] public string CreatedBy { get; set; }
        [DataMember] public DateTime CreatedOn { get; set; }
        [DataMember] public DateTime ModifiedOn { get; set; }
        [DataMember] public string LockedBy { get; set; }
        [DataMember] public DateTime StartedOn { get; set; }
        [DataMember] public DateTime EndedOn { get; set; }
        [DataMember] public CompletionState CompletionState { get; set; }
        [DataMember] public int ResultCode { get; set; }
        [DataMember] public string ResultText { get; set; }
        [DataMember] public int Version { get; set; }
        [DataMember] public DateTime VersionDate { get; set; }
        [DataMember] public List<ExcludeSchedule> ExclusionSchedules { get; set; }

        #endregion

        public AutomationConstruct()
        {
            ID = "{" + Guid.NewGuid().ToString() + "}";
            // The chained assignment leaves every one of these strings empty, not null, on
            // construction. An instance that came from deserialization skips this constructor, so
            // its strings may still be null.
            ParentID = Name = Path = Notes = CreatedBy = LockedBy = ResultText = string.Empty;
            // Only Enabled starts true. Empty and Removed keep the bool default of false.
            Enabled = true;
            // The right-hand side is evaluated once, so all three timestamps hold the same UTC
            // instant.
            CreatedOn = ModifiedOn = VersionDate = DateTime.UtcNow;
            // MinValue marks not yet started or ended. Setting its Kind to Utc matches the other
            // timestamps, so comparisons and serialized text treat all of them as UTC.
            StartedOn = EndedOn = DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Utc);
            // Starts as an empty list, so a new construct can take schedules without a null check.
            ExclusionSchedules = new List<ExcludeSchedule>();
        }
    }

    /// <summary>
    /// A period during which a construct does not run.
    /// </summary>
    [DataContract]
    public class ExcludeSchedule
    {
        [DataMember] public string ID { get; set; }
        /// <summary>
        /// ExcludeSchedule has no constructor, so Periods stays null until assigned, unlike a
        /// construct's own ExclusionSchedules list.
        /// </summary>
        [DataMember] public List<ExclusionPeriod> Periods { get; set; }
    }

    /// <summary>
    /// One excluded span of time.
    /// </summary>
    [DataContract]
    public class ExclusionPeriod
    {
        [DataMember] public DateTime Start { get; set; }
        [DataMember] public DateTime End { get; set; }
    }

    #endregion

    #region Construct infos

    /// <summary>
    /// The summary fields of a construct, sent to change them without sending the whole
    /// construct (for example to enable or disable it).
    /// </summary>
    [DataContract]
    public class AutomationObjectInfoConstruct : ObjectConstruct
    {
        #region Public Properties

        [DataMember] public string ParentID { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public ConstructType Type { get; set; }
        [DataMember] public bool Enabled { get; set; }

        #endregion

        public AutomationObjectInfoConstruct()
        {
            // Only the two strings get defaults here. Type keeps the enum's zero value and Enabled
            // is false, whereas AutomationConstruct starts enabled.
            ParentID = Name = string.Empty;
        }

        /// <summary>
        /// Takes the summary fields of the given construct.
        /// </summary>
        public AutomationObjectInfoConstruct(AutomationConstruct theConstruct)
        {
            // The base constructor has already made a new ID, and this line replaces it so the
            // info names the same construct as its source. A null argument throws
            // NullReferenceException at this point.
            ID = theConstruct.ID;
            ParentID = theConstruct.ParentID;
            Name = theConstruct.Name;
            Type = theConstruct.Type;
            Enabled = theConstruct.Enabled;
        }
    }

    #endregion

    #region Operation results

    /// <summary>
    /// The result strings of a REST response; the same text the REST service base compares.
    /// </summary>
    public static class OperationResult
    {
        /// <summary>
        /// Constants are copied into calling assemblies at compile time, so a changed value reaches
        /// a caller only once that caller is rebuilt. Matching relies on this exact lowercase text.
        /// </summary>
        public const string SUCCESS = "success";
        public const string FAILURE = "failure";
    }

    #endregion
}
