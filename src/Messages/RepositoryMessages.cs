using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;

// Changes to the repository: one construct of a kind at a time, and groups of constructs by ID.
namespace BelveNex.Messages.WCF
{
    #region Folders

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes a folder.
    /// </summary>
    [DataContract]
    public class ModifyFolderRequestMessage : MessageBase
    {
        /// <summary>What to do with the folder.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public FolderConstruct Folder { get; set; }
    }

    /// <summary>
    /// Reply to a folder change; carries the folder.
    /// </summary>
    [DataContract]
    public class ModifyFolderResponseMessage : ResponseMessageBase
    {
        [DataMember] public FolderConstruct Folder { get; set; }
    }

    #endregion

    #region Tasks

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes a task.
    /// </summary>
    [DataContract]
    public class ModifyTaskRequestMessage : MessageBase
    {
        /// <summary>What to do with the task.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public TaskConstruct Task { get; set; }
    }

    /// <summary>
    /// Reply to a task change; carries the task.
    /// </summary>
    [DataContract]
    public class ModifyTaskResponseMessage : ResponseMessageBase
    {
        [DataMember] public TaskConstruct Task { get; set; }
    }

    #endregion

    #region Triggers

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes a trigger (condition).
    /// </summary>
    [DataContract]
    public class ModifyTriggerRequestMessage : MessageBase
    {
        /// <summary>What to do with the trigger.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public TriggerConstruct Trigger { get; set; }
        /// <summary>True to have the credentials held by the trigger travel in plain text.</summary>
        [DataMember] public bool UnsecureCredentials { get; set; }
    }

    /// <summary>
    /// Reply to a trigger change; carries the trigger.
    /// </summary>
    [DataContract]
    public class ModifyTriggerResponseMessage : ResponseMessageBase
    {
        [DataMember] public TriggerConstruct Trigger { get; set; }
    }

    #endregion

    #region Workflows

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes a workflow.
    /// </summary>
    [DataContract]
    public class ModifyWorkflowRequestMessage : MessageBase
    {
        /// <summary>What to do with the workflow.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public WorkFlowConstruct Workflow { get; set; }
    }

    /// <summary>
    /// Reply to a workflow change; carries the workflow.
    /// </summary>
    [DataContract]
    public class ModifyWorkflowResponseMessage : ResponseMessageBase
    {
        [DataMember] public WorkFlowConstruct Workflow { get; set; }
    }

    #endregion

    #region Processes

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes a process.
    /// </summary>
    [DataContract]
    public class ModifyProcessRequestMessage : MessageBase
    {
        /// <summary>What to do with the process.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public ProcessConstruct Process { get; set; }
    }

    /// <summary>
    /// Reply to a process change; carries the process.
    /// </summary>
    [DataContract]
    public class ModifyProcessResponseMessage : ResponseMessageBase
    {
        [DataMember] public ProcessConstruct Process { get; set; }
    }

    #endregion

    #region Agents and agent groups

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes an agent.
    /// </summary>
    [DataContract]
    public class ModifyAgentRequestMessage : MessageBase
    {
        /// <summary>What to do with the agent.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public AgentConstruct Agent { get; set; }
    }

    /// <summary>
    /// Reply to an agent change; carries the agent.
    /// </summary>
    [DataContract]
    public class ModifyAgentResponseMessage : ResponseMessageBase
    {
        [DataMember] public AgentConstruct Agent { get; set; }
    }

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes an agent group.
    /// </summary>
    [DataContract]
    public class ModifyAgentGroupRequestMessage : MessageBase
    {
        /// <summary>What to do with the agent group.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public AgentGroupConstruct AgentGroup { get; set; }
    }

    /// <summary>
    /// Reply to an agent group change; carries the group.
    /// </summary>
    [DataContract]
    public class ModifyAgentGroupResponseMessage : ResponseMessageBase
    {
        [DataMember] public AgentGroupConstruct AgentGroup { get; set; }
    }

    #endregion

    #region Users and user groups

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes a user.
    /// </summary>
    [DataContract]
    public class ModifyUserRequestMessage : MessageBase
    {
        /// <summary>What to do with the user.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public UserConstruct User { get; set; }
    }

    /// <summary>
    /// Reply to a user change; carries the user.
    /// </summary>
    [DataContract]
    public class ModifyUserResponseMessage : ResponseMessageBase
    {
        [DataMember] public UserConstruct User { get; set; }
    }

    /// <summary>
    /// Creates, views, updates, moves, renames or deletes a user group.
    /// </summary>
    [DataContract]
    public class ModifyUserGroupRequestMessage : MessageBase
    {
        /// <summary>What to do with the user group.</summary>
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public UserGroupConstruct UserGroup { get; set; }
    }

    /// <summary>
    /// Reply to a user group change; carries the group.
    /// </summary>
    [DataContract]
    public class ModifyUserGroupResponseMessage : ResponseMessageBase
    {
        [DataMember] public UserGroupConstruct UserGroup { get; set; }
    }

    #endregion

    #region Constructs

    /// <summary>
    /// Moves constructs from one folder to another.
    /// </summary>
    [DataContract]
    public class MoveConstructsRequestMessage : MessageBase
    {
        /// <summary>IDs of the constructs to move. Starts empty.</summary>
        [DataMember] public List<string> ConstructIDs { get; set; }
        /// <summary>The folder they go to.</summary>
        [DataMember] public string DestinationFolderID { get; set; }

        public MoveConstructsRequestMessage()
        {
            ConstructIDs = new List<string>();
        }
    }

    /// <summary>
    /// Reply to a move.
    /// </summary>
    [DataContract]
    public class MoveConstructsResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Copies constructs from one folder to another.
    /// </summary>
    [DataContract]
    public class CopyConstructsRequestMessage : MessageBase
    {
        /// <summary>IDs of the constructs to copy. Starts empty.</summary>
        [DataMember] public List<string> ConstructIDs { get; set; }
        /// <summary>The folder the copies go to.</summary>
        [DataMember] public string DestinationFolderID { get; set; }

        public CopyConstructsRequestMessage()
        {
            ConstructIDs = new List<string>();
        }
    }

    /// <summary>
    /// Reply to a copy.
    /// </summary>
    [DataContract]
    public class CopyConstructsResponseMessage : ResponseMessageBase
    {
        /// <summary>IDs of the copies, in the order of the request.</summary>
        [DataMember] public List<string> ConstructIDs { get; set; }
    }

    /// <summary>
    /// Renames a construct.
    /// </summary>
    [DataContract]
    public class RenameConstructRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
        [DataMember] public string NewName { get; set; }
    }

    /// <summary>
    /// Reply to a rename.
    /// </summary>
    [DataContract]
    public class RenameConstructResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Changes the common fields (name, enabled, notes, ...) of several constructs at once.
    /// </summary>
    [DataContract]
    public class ModifyConstructInfosRequestMessage : MessageBase
    {
        /// <summary>What to do with the infos.</summary>
        [DataMember] public ActionType Action { get; set; }
        /// <summary>The infos to apply, one a construct. Starts empty.</summary>
        [DataMember] public List<AutomationObjectInfoConstruct> ConstructInfos { get; set; }

        public ModifyConstructInfosRequestMessage()
        {
            ConstructInfos = new List<AutomationObjectInfoConstruct>();
        }
    }

    /// <summary>
    /// Reply to a construct infos change.
    /// </summary>
    [DataContract]
    public class ModifyConstructInfosResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Changes several constructs at once.
    /// </summary>
    [DataContract]
    public class ModifyConstructsRequestMessage : MessageBase
    {
        [DataMember] public ActionType Action { get; set; }
        /// <summary>The constructs, of any kind. Starts empty.</summary>
        [DataMember] public List<AutomationConstruct> Constructs { get; set; }

        public ModifyConstructsRequestMessage()
        {
            Constructs = new List<AutomationConstruct>();
        }
    }

    /// <summary>
    /// Reply to a constructs change.
    /// </summary>
    [DataContract]
    public class ModifyConstructsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<AutomationConstruct> Constructs { get; set; }
    }

    /// <summary>
    /// Deletes the constructs named by ID, whatever their kind.
    /// </summary>
    [DataContract]
    public class DeleteConstructsRequestMessage : MessageBase
    {
        /// <summary>IDs of the constructs to delete. Starts empty.</summary>
        [DataMember] public List<string> ConstructIDs { get; set; }

        public DeleteConstructsRequestMessage()
        {
            ConstructIDs = new List<string>();
        }
    }

    /// <summary>
    /// Reply to a delete.
    /// </summary>
    [DataContract]
    public class DeleteConstructsResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Packages constructs, with what they contain, for export.
    /// </summary>
    [DataContract]
    public class ExportConstructsRequestMessage : MessageBase
    {
        /// <summary>IDs of the constructs to export. Starts empty.</summary>
        [DataMember] public List<string> ConstructIDs { get; set; }

        public ExportConstructsRequestMessage()
        {
            ConstructIDs = new List<string>();
        }
    }

    /// <summary>
    /// Reply to an export.
    /// </summary>
    [DataContract]
    public class ExportConstructsResponseMessage : ResponseMessageBase
    {
        /// <summary>The package: the constructs and what the folders among them hold, as XML.</summary>
        [DataMember] public string Package { get; set; }
    }

    /// <summary>
    /// Imports packages and task, process and workflow blocks.
    /// </summary>
    [DataContract]
    public class ImportPackagesRequestMessage : MessageBase
    {
        /// <summary>A package made by an export.</summary>
        [DataMember] public string Package { get; set; }
        /// <summary>The folder the package goes to.</summary>
        [DataMember] public string DestinationFolderID { get; set; }
    }

    /// <summary>
    /// Reply to an import.
    /// </summary>
    [DataContract]
    public class ImportPackagesResponseMessage : ResponseMessageBase
    {
        /// <summary>IDs of the constructs made from the package.</summary>
        [DataMember] public List<string> ConstructIDs { get; set; }
    }

    #endregion
}
