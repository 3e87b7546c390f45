using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    /// <summary>
    /// The fields common to every construct of the repository.
    /// </summary>
    [DataContract]
    public class AutomationConstruct
    {
        #region Public Properties

        [DataMember] public string ID { get; set; }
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
            ParentID = Name = Path = Notes = CreatedBy = LockedBy = ResultText = string.Empty;
            Enabled = true;
            CreatedOn = ModifiedOn = VersionDate = DateTime.UtcNow;
            StartedOn = EndedOn = DateTime.MinValue.ToUniversalTime();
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
}
