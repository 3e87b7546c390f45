using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    /// <summary>
    /// A condition that an agent watches for and reports when it fires.
    /// </summary>
    [DataContract]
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
    public class TriggerConstruct : AutomationConstruct
    {
        #region Public Properties

        /// <summary>The agent that watches the trigger.</summary>
        [DataMember] public string AgentID { get; set; }
        /// <summary>The kind of trigger; each subclass sets its own.</summary>
        [DataMember] public TriggerType TriggerType { get; set; }

        #endregion

        public TriggerConstruct()
        {
            Type = ConstructType.Trigger;
        }
    }
}

namespace BelveNex.Constructs.v11
{
    #region Trigger kinds

    /// <summary>
    /// A trigger that fires on a timetable.
    /// </summary>
    [DataContract]
    public class ScheduleTriggerConstruct : TriggerConstruct
    {
        /// <summary>When the trigger fires next, as date-time text; DateTime.MinValue when never.</summary>
        [DataMember] public string NextLaunchDate { get; set; }

        public ScheduleTriggerConstruct()
        {
            TriggerType = TriggerType.Schedule;
            NextLaunchDate = DateTime.MinValue.ToString("o", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A trigger that fires on a new entry in an event log.
    /// </summary>
    [DataContract]
    public class EventLogTriggerConstruct : TriggerConstruct
    {
        public EventLogTriggerConstruct()
        {
            TriggerType = TriggerType.EventLog;
        }
    }

    /// <summary>
    /// A trigger that fires on a change to a file or folder.
    /// </summary>
    [DataContract]
    public class FileTriggerConstruct : TriggerConstruct
    {
        public FileTriggerConstruct()
        {
            TriggerType = TriggerType.File;
        }
    }

    /// <summary>
    /// A trigger that fires on the machine becoming idle.
    /// </summary>
    [DataContract]
    public class IdleTriggerConstruct : TriggerConstruct
    {
        public IdleTriggerConstruct()
        {
            TriggerType = TriggerType.Idle;
        }
    }

    /// <summary>
    /// A trigger that fires on a key press.
    /// </summary>
    [DataContract]
    public class KeyTriggerConstruct : TriggerConstruct
    {
        public KeyTriggerConstruct()
        {
            TriggerType = TriggerType.Key;
        }
    }

    /// <summary>
    /// A trigger that fires on a performance counter crossing a threshold.
    /// </summary>
    [DataContract]
    public class PerformanceTriggerConstruct : TriggerConstruct
    {
        public PerformanceTriggerConstruct()
        {
            TriggerType = TriggerType.Performance;
        }
    }

    /// <summary>
    /// A trigger that fires on a program starting or stopping.
    /// </summary>
    [DataContract]
    public class ProcessTriggerConstruct : TriggerConstruct
    {
        public ProcessTriggerConstruct()
        {
            TriggerType = TriggerType.Process;
        }
    }

    /// <summary>
    /// A trigger that fires on a service changing state.
    /// </summary>
    [DataContract]
    public class ServiceTriggerConstruct : TriggerConstruct
    {
        public ServiceTriggerConstruct()
        {
            TriggerType = TriggerType.Service;
        }
    }

    /// <summary>
    /// A trigger that fires on an SNMP trap.
    /// </summary>
    [DataContract]
    public class SNMPTriggerConstruct : TriggerConstruct
    {
        public SNMPTriggerConstruct()
        {
            TriggerType = TriggerType.SNMP;
        }
    }

    /// <summary>
    /// A trigger that fires on a window opening or closing.
    /// </summary>
    [DataContract]
    public class WindowTriggerConstruct : TriggerConstruct
    {
        public WindowTriggerConstruct()
        {
            TriggerType = TriggerType.Window;
        }
    }

    /// <summary>
    /// A trigger that fires on the agent starting.
    /// </summary>
    [DataContract]
    public class StartupTriggerConstruct : TriggerConstruct
    {
        public StartupTriggerConstruct()
        {
            TriggerType = TriggerType.Startup;
        }
    }

    /// <summary>
    /// A trigger that fires on a WMI event.
    /// </summary>
    [DataContract]
    public class WMITriggerConstruct : TriggerConstruct
    {
        public WMITriggerConstruct()
        {
            TriggerType = TriggerType.WMI;
        }
    }

    /// <summary>
    /// A trigger that fires on a change in a database.
    /// </summary>
    [DataContract]
    public class DatabaseTriggerConstruct : TriggerConstruct
    {
        public DatabaseTriggerConstruct()
        {
            TriggerType = TriggerType.Database;
        }
    }

    /// <summary>
    /// A trigger that fires on a change in a SharePoint list.
    /// </summary>
    [DataContract]
    public class SharePointTriggerConstruct : TriggerConstruct
    {
        public SharePointTriggerConstruct()
        {
            TriggerType = TriggerType.SharePoint;
        }
    }

    #endregion
}
