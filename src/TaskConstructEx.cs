/*
 * Extends a task record with a duration in seconds so it can be sent as a data contract. The copy
 * constructor takes the shared record fields and the task's AML and TaskProperties from an
 * existing TaskConstruct. DurationInSeconds stays 0 until the caller sets it.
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
    public class TaskConstructEx : TaskConstruct
    {
        [DataMember]
        public long DurationInSeconds { get; set; }

        public TaskConstructEx() { }

        /// <summary>
        /// Copies each listed property by plain assignment after the implicit base constructor. A
        /// null theTask throws NullReferenceException at the first read. Any TaskConstruct property
        /// not assigned here keeps its base default.
        /// </summary>
        public TaskConstructEx(TaskConstruct theTask)
        {
            this.CompletionState = theTask.CompletionState;
            this.CreatedBy = theTask.CreatedBy;
            this.CreatedOn = theTask.CreatedOn;
            this.Empty = theTask.Empty;
            this.Enabled = theTask.Enabled;
            this.EndedOn = theTask.EndedOn;
            this.ExclusionSchedules = theTask.ExclusionSchedules;
            this.ID = theTask.ID;
            this.LockedBy = theTask.LockedBy;
            this.ModifiedOn = theTask.ModifiedOn;
            this.Name = theTask.Name;
            this.Notes = theTask.Notes;
            this.ParentID = theTask.ParentID;
            this.Path = theTask.Path;
            this.Removed = theTask.Removed;
            this.ResultCode = theTask.ResultCode;
            this.ResultText = theTask.ResultText;
            this.StartedOn = theTask.StartedOn;
            this.Type = theTask.Type;
            this.Version = theTask.Version;
            this.VersionDate = theTask.VersionDate;
            this.AML = theTask.AML;
            this.TaskProperties = theTask.TaskProperties;
        }
    }
}
