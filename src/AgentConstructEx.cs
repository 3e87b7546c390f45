/*
 * Wraps an agent record with runtime figures so it can be sent as a data contract. The copy
 * constructor takes the base agent fields from an existing AgentConstruct. The added counters and
 * the Online flag are left at 0 and false for the caller to fill in.
 */
using System;
using System.Runtime.Serialization;
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using System.IO;
using System.Xml.Serialization;
using BelveNex.Utilities;
using System.Security.Cryptography;

namespace BelveNex.Communications.Server
{
    [DataContract]
    public class AgentConstructEx : AgentConstruct
    {
        /// <summary>
        /// These members have no Order, so the data contract serializer writes them alphabetically,
        /// after the members of the base class.
        /// </summary>
        [DataMember]
        public long TriggersMonitored { get; set; }
        [DataMember]
        public long ActiveInstances { get; set; }
        [DataMember]
        public long CpuPercentage { get; set; }
        [DataMember]
        public long PrivateMemory { get; set; }
        [DataMember]
        public long Threads { get; set; }
        [DataMember]
        public long Handles { get; set; }
        [DataMember]
        public bool Online { get; set; }

        public AgentConstructEx() : base() { }

        /// <summary>
        /// Copies each listed property by plain assignment, so reference-typed values end up shared
        /// with theAgent. A null theAgent throws NullReferenceException at the first read. Any
        /// AgentConstruct property not listed here keeps whatever base() gave it, so a property
        /// added to the base type must also be added here or it is lost in the copy.
        /// </summary>
        public AgentConstructEx(AgentConstruct theAgent) : base()
        {
            this.CompletionState = theAgent.CompletionState;
            this.CreatedBy = theAgent.CreatedBy;
            this.CreatedOn = theAgent.CreatedOn;
            this.Empty = theAgent.Empty;
            this.Enabled = theAgent.Enabled;
            this.EndedOn = theAgent.EndedOn;
            this.ExclusionSchedules = theAgent.ExclusionSchedules;
            this.ID = theAgent.ID;
            this.LockedBy = theAgent.LockedBy;
            this.ModifiedOn = theAgent.ModifiedOn;
            this.Name = theAgent.Name;
            this.Notes = theAgent.Notes;
            this.ParentID = theAgent.ParentID;
            this.Path = theAgent.Path;
            this.Removed = theAgent.Removed;
            this.ResultCode = theAgent.ResultCode;
            this.ResultText = theAgent.ResultText;
            this.StartedOn = theAgent.StartedOn;
            this.Type = theAgent.Type;
            this.Version = theAgent.Version;
            this.VersionDate = theAgent.VersionDate;
            // From here on the properties are agent-specific; the ones above are the fields shared
            // with the process and task copies.
            this.AgentType = theAgent.AgentType;
            this.AgentUpgradeStep = theAgent.AgentUpgradeStep;
            this.Blocked = theAgent.Blocked;
            this.DST = theAgent.DST;
            this.IDWhenLastConnected = theAgent.IDWhenLastConnected;
            this.MachineNameWhenLastConnected = theAgent.MachineNameWhenLastConnected;
            this.SubstitutionID = theAgent.SubstitutionID;
            this.UTCHourOffset = theAgent.UTCHourOffset;
            this.UTCMinuteOffset = theAgent.UTCMinuteOffset;
            this.VersionWhenLastConnected = theAgent.VersionWhenLastConnected;
        }
    }
}
