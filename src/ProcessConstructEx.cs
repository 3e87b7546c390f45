/*
 * Extends a process record with a duration in seconds so it can be sent as a data contract. The
 * copy constructor takes the shared record fields and the process-specific settings (command line,
 * environment variables, run-as and working directory) from an existing ProcessConstruct.
 * DurationInSeconds stays 0 until the caller sets it.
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
    public class ProcessConstructEx : ProcessConstruct
    {
        [DataMember]
        public long DurationInSeconds { get; set; }

        public ProcessConstructEx() { }

        /// <summary>
        /// Calls the base constructor implicitly, then copies each listed property by plain
        /// assignment. A null theProcess throws NullReferenceException at the first read. Any
        /// ProcessConstruct property not assigned here keeps its base default, so a new base
        /// property has to be added here for the copy to carry it.
        /// </summary>
        public ProcessConstructEx(ProcessConstruct theProcess)
        {
            this.CompletionState = theProcess.CompletionState;
            this.CreatedBy = theProcess.CreatedBy;
            this.CreatedOn = theProcess.CreatedOn;
            this.Empty = theProcess.Empty;
            this.Enabled = theProcess.Enabled;
            this.EndedOn = theProcess.EndedOn;
            this.ExclusionSchedules = theProcess.ExclusionSchedules;
            this.ID = theProcess.ID;
            this.LockedBy = theProcess.LockedBy;
            this.ModifiedOn = theProcess.ModifiedOn;
            this.Name = theProcess.Name;
            this.Notes = theProcess.Notes;
            this.ParentID = theProcess.ParentID;
            this.Path = theProcess.Path;
            this.Removed = theProcess.Removed;
            this.ResultCode = theProcess.ResultCode;
            this.ResultText = theProcess.ResultText;
            this.StartedOn = theProcess.StartedOn;
            this.Type = theProcess.Type;
            this.Version = theProcess.Version;
            this.VersionDate = theProcess.VersionDate;
            // These four properties are specific to processes; the properties above match those
            // copied in the agent and task wrappers.
            this.EnvironmentVariables = theProcess.EnvironmentVariables;
            this.CommandLine = theProcess.CommandLine;
            this.RunProcessAs = theProcess.RunProcessAs;
            this.WorkingDirectory = theProcess.WorkingDirectory;
        }
    }
}
