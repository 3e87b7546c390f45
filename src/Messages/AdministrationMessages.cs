using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;

// Reports, database, snapshots, revisions, licence and event subscription.
namespace BelveNex.Messages.WCF
{
    #region Reports

    /// <summary>
    /// Asks for the report of a task.
    /// </summary>
    [DataContract]
    public class GetReportForTaskRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
    }

    /// <summary>
    /// The report of a task.
    /// </summary>
    [DataContract]
    public class GetReportForTaskResponseMessage : ResponseMessageBase
    {
        /// <summary>The execution events that name the construct.</summary>
        [DataMember] public List<ExecutionEventConstruct> ExecutionEvents { get; set; }
    }

    /// <summary>
    /// Asks for the report of a process.
    /// </summary>
    [DataContract]
    public class GetReportForProcessRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
    }

    /// <summary>
    /// The report of a process.
    /// </summary>
    [DataContract]
    public class GetReportForProcessResponseMessage : ResponseMessageBase
    {
        /// <summary>The execution events that name the construct.</summary>
        [DataMember] public List<ExecutionEventConstruct> ExecutionEvents { get; set; }
    }

    /// <summary>
    /// Asks for the report of a workflow.
    /// </summary>
    [DataContract]
    public class GetReportForWorkflowRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
    }

    /// <summary>
    /// The report of a workflow.
    /// </summary>
    [DataContract]
    public class GetReportForWorkflowResponseMessage : ResponseMessageBase
    {
        /// <summary>The execution events that name the construct.</summary>
        [DataMember] public List<ExecutionEventConstruct> ExecutionEvents { get; set; }
    }

    /// <summary>
    /// Asks for the report of a trigger.
    /// </summary>
    [DataContract]
    public class GetReportForTriggerRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
    }

    /// <summary>
    /// The report of a trigger.
    /// </summary>
    [DataContract]
    public class GetReportForTriggerResponseMessage : ResponseMessageBase
    {
        /// <summary>The execution events that name the construct.</summary>
        [DataMember] public List<ExecutionEventConstruct> ExecutionEvents { get; set; }
    }

    /// <summary>
    /// Asks for the report of an agent.
    /// </summary>
    [DataContract]
    public class GetReportForAgentRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
    }

    /// <summary>
    /// The report of an agent.
    /// </summary>
    [DataContract]
    public class GetReportForAgentResponseMessage : ResponseMessageBase
    {
        /// <summary>The execution events that name the construct.</summary>
        [DataMember] public List<ExecutionEventConstruct> ExecutionEvents { get; set; }
    }

    /// <summary>
    /// Asks for the report of an agent group.
    /// </summary>
    [DataContract]
    public class GetReportForAgentGroupRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
    }

    /// <summary>
    /// The report of an agent group.
    /// </summary>
    [DataContract]
    public class GetReportForAgentGroupResponseMessage : ResponseMessageBase
    {
        /// <summary>The execution events that name the construct.</summary>
        [DataMember] public List<ExecutionEventConstruct> ExecutionEvents { get; set; }
    }

    /// <summary>
    /// Asks for the report of a user.
    /// </summary>
    [DataContract]
    public class GetReportForUserRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
    }

    /// <summary>
    /// The report of a user.
    /// </summary>
    [DataContract]
    public class GetReportForUserResponseMessage : ResponseMessageBase
    {
        /// <summary>The execution events that name the construct.</summary>
        [DataMember] public List<ExecutionEventConstruct> ExecutionEvents { get; set; }
    }

    #endregion

    #region Database

    /// <summary>
    /// Changes the list of vault connections available on the server.
    /// </summary>
    [DataContract]
    public class ModifyVaultConnectionsRequestMessage : MessageBase
    {
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public List<VaultConnectionConstruct> VaultConnections { get; set; }
    }

    /// <summary>
    /// Reply to a vault connections change.
    /// </summary>
    [DataContract]
    public class ModifyVaultConnectionsResponseMessage : ResponseMessageBase
    {
        /// <summary>The server's vault connections after the change.</summary>
        [DataMember] public List<VaultConnectionConstruct> VaultConnections { get; set; }
    }

    /// <summary>
    /// Removes old rows from the logging table.
    /// </summary>
    [DataContract]
    public class TrimLoggingTableRequestMessage : MessageBase
    {
        /// <summary>Events logged before this time are removed.</summary>
        [DataMember] public DateTime OlderThan { get; set; }
    }

    /// <summary>
    /// Reply to a logging table trim.
    /// </summary>
    [DataContract]
    public class TrimLoggingTableResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Asks whether the database tables exist.
    /// </summary>
    [DataContract]
    public class QueryDoTablesExistRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Whether the database tables exist.
    /// </summary>
    [DataContract]
    public class QueryDoTablesExistResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Creates the database tables.
    /// </summary>
    [DataContract]
    public class CreateDatabaseTablesRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a table creation.
    /// </summary>
    [DataContract]
    public class CreateDatabaseTablesResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Moves the data of the previous data store into the current one.
    /// </summary>
    [DataContract]
    public class MigrateFromPreviousToCurrentDataStoreRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a migration.
    /// </summary>
    [DataContract]
    public class MigrateFromPreviousToCurrentDataStoreResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Tests the connection to the data store.
    /// </summary>
    [DataContract]
    public class TestConnectionToDataStoreRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Result of the connection test.
    /// </summary>
    [DataContract]
    public class TestConnectionToDataStoreResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Snapshots

    /// <summary>
    /// Asks for the snapshot infos.
    /// </summary>
    [DataContract]
    public class GetSnapshotInfosRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The snapshot infos.
    /// </summary>
    [DataContract]
    public class GetSnapshotInfosResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Asks for one snapshot.
    /// </summary>
    [DataContract]
    public class GetSnapshotRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// One snapshot.
    /// </summary>
    [DataContract]
    public class GetSnapshotResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Deletes one snapshot.
    /// </summary>
    [DataContract]
    public class DeleteSnapshotRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a snapshot delete.
    /// </summary>
    [DataContract]
    public class DeleteSnapshotResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Deletes several snapshots.
    /// </summary>
    [DataContract]
    public class DeleteSnapshotsRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a snapshots delete.
    /// </summary>
    [DataContract]
    public class DeleteSnapshotsResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Restores a snapshot.
    /// </summary>
    [DataContract]
    public class RestoreSnapshotRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a snapshot restore.
    /// </summary>
    [DataContract]
    public class RestoreSnapshotResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Revisions

    /// <summary>
    /// Removes old revisions.
    /// </summary>
    [DataContract]
    public class TrimRevisionRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a revision trim.
    /// </summary>
    [DataContract]
    public class TrimRevisionResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Asks for the differences between revisions.
    /// </summary>
    [DataContract]
    public class GetDifferenceReportRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The differences between revisions.
    /// </summary>
    [DataContract]
    public class GetDifferenceReportResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Changes a revision.
    /// </summary>
    [DataContract]
    public class UpdateRevisionRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a revision change.
    /// </summary>
    [DataContract]
    public class UpdateRevisionResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Licence

    /// <summary>
    /// Applies a licence key on the server.
    /// </summary>
    [DataContract]
    public class ApplyLicenseKeyRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a licence key.
    /// </summary>
    [DataContract]
    public class ApplyLicenseKeyResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Asks for the licence of the server.
    /// </summary>
    [DataContract]
    public class GetLicenseKeyInfoRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// The licence of the server.
    /// </summary>
    [DataContract]
    public class GetLicenseKeyInfoResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Asks for a trial licence key.
    /// </summary>
    [DataContract]
    public class GetTrialLicenseKeyRequestMessage : MessageBase
    {
    }

    /// <summary>
    /// Reply to a trial licence request.
    /// </summary>
    [DataContract]
    public class GetTrialLicenseKeyResponseMessage : ResponseMessageBase
    {
    }

    #endregion

    #region Event subscription

    /// <summary>
    /// Changes the events the session is sent.
    /// </summary>
    [DataContract]
    public class ModifyEventSubscriptionRequestMessage : MessageBase
    {
        /// <summary>True to be sent the events logged from now on, false to stop.</summary>
        [DataMember] public bool Subscribe { get; set; }
    }

    /// <summary>
    /// Reply to a subscription change.
    /// </summary>
    [DataContract]
    public class ModifyEventSubscriptionResponseMessage : ResponseMessageBase
    {
    }

    #endregion
}
