/*
 * Defines the data-contract types that describe an agent machine: its repository record, its
 * settings dictionary, its last reported load figures and one entry of a connection listing. Only
 * AgentConstruct sits in the construct hierarchy, so it inherits its ID, name, state and timing
 * defaults from AutomationConstruct. The other three types stand alone and each carries an AgentID
 * string instead of a reference. None of these properties is validated.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    /// <summary>
    /// A machine that runs tasks and processes for the server.
    /// </summary>
    [DataContract]
    public class AgentConstruct : AutomationConstruct
    {
        #region Public Properties

        [DataMember] public int AgentType { get; set; }
        [DataMember] public int AgentUpgradeStep { get; set; }
        [DataMember] public bool Blocked { get; set; }
        [DataMember] public bool DST { get; set; }
        [DataMember] public string IDWhenLastConnected { get; set; }
        [DataMember] public string MachineNameWhenLastConnected { get; set; }
        [DataMember] public string SubstitutionID { get; set; }
        [DataMember] public int UTCHourOffset { get; set; }
        [DataMember] public int UTCMinuteOffset { get; set; }
        [DataMember] public string VersionWhenLastConnected { get; set; }

        #endregion

        /// <summary>
        /// The base constructor runs first and fills the ID, empty strings, Enabled and timestamps,
        /// and this one then marks the instance as an agent. DataContractSerializer does not run
        /// constructors when it reads data, so a deserialized agent's Type is whatever the payload
        /// held.
        /// </summary>
        public AgentConstruct()
        {
            Type = ConstructType.Agent;
        }
    }

    /// <summary>
    /// The settings an agent runs with.
    /// </summary>
    [DataContract]
    public class AgentPropertiesConstruct
    {
        [DataMember] public string AgentID { get; set; }
        [DataMember] public Dictionary<string, string> Properties { get; set; }

        public AgentPropertiesConstruct()
        {
            // Properties starts empty rather than null, so a new instance can take entries at
            // once. Keys use the default case-sensitive string comparison. Deserialization skips
            // this constructor, so incoming data without the member leaves Properties null.
            Properties = new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// The most recent load figures an agent reported.
    /// </summary>
    [DataContract]
    public class AgentMetrics
    {
        /// <summary>
        /// AgentMetrics has no constructor, so until they are set its strings are null and
        /// ReportedOn is DateTime.MinValue with an unspecified Kind.
        /// </summary>
        [DataMember] public string AgentID { get; set; }
        [DataMember] public DateTime ReportedOn { get; set; }
        [DataMember] public long TotalCPUPercentage { get; set; }
        [DataMember] public long PrivateMemory { get; set; }
        [DataMember] public long ThreadCount { get; set; }
        [DataMember] public long HandleCount { get; set; }
        [DataMember] public long TriggersMonitoredCount { get; set; }
        [DataMember] public long TaskInstanceCount { get; set; }
    }

    /// <summary>
    /// One connected client as the execution server lists it.
    /// </summary>
    [DataContract]
    public class ConnectionInformation
    {
        [DataMember] public string IP { get; set; }
        [DataMember] public string SystemName { get; set; }
        /// <summary>
        /// Type is a plain int, not the ConstructType enum the construct classes use, and nothing
        /// here converts between the two.
        /// </summary>
        [DataMember] public int Type { get; set; }
        [DataMember] public string Version { get; set; }
        [DataMember] public string AgentID { get; set; }
        [DataMember] public string Name { get; set; }
    }
}
