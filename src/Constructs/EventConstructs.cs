using System;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    #region Events

    /// <summary>
    /// One audit event: something done to a construct of the repository.
    /// </summary>
    [DataContract]
    public class GeneralEventConstruct : ObjectConstruct
    {
        /// <summary>The construct the event is about.</summary>
        [DataMember] public string PrimaryConstructID { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
        /// <summary>What happened.</summary>
        [DataMember] public string Text { get; set; }

        public GeneralEventConstruct()
        {
            PrimaryConstructID = Text = string.Empty;
        }
    }

    /// <summary>
    /// One execution event: a step of a run of a construct on an agent.
    /// </summary>
    [DataContract]
    public class ExecutionEventConstruct : ObjectConstruct
    {
        [DataMember] public string InstanceID { get; set; }
        [DataMember] public string ConstructID { get; set; }
        [DataMember] public string AgentID { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
        /// <summary>What happened.</summary>
        [DataMember] public string Text { get; set; }

        public ExecutionEventConstruct()
        {
            InstanceID = ConstructID = AgentID = Text = string.Empty;
        }
    }

    /// <summary>
    /// One scheduled run shown on the calendar.
    /// </summary>
    [DataContract]
    public class CalendarEventConstruct
    {
        [DataMember] public DateTime NextRunTime { get; set; }
        /// <summary>The workflow that is scheduled.</summary>
        [DataMember] public string ConstructID { get; set; }
        [DataMember] public string Name { get; set; }
    }

    #endregion
}
