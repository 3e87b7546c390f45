using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    #region Folders

    /// <summary>
    /// A folder of the repository; other constructs point to it through their ParentID.
    /// </summary>
    [DataContract]
    public class FolderConstruct : AutomationConstruct
    {
        public FolderConstruct()
        {
            Type = ConstructType.Folder;
        }
    }

    #endregion

    #region Tasks

    /// <summary>
    /// A task: the steps an agent runs.
    /// </summary>
    [DataContract]
    public class TaskConstruct : AutomationConstruct
    {
        #region Public Properties

        /// <summary>The steps of the task, as text.</summary>
        [DataMember] public string AML { get; set; }
        [DataMember] public TaskPropertiesConstruct TaskProperties { get; set; }

        #endregion

        public TaskConstruct()
        {
            Type = ConstructType.Task;
            AML = string.Empty;
        }
    }

    /// <summary>
    /// The settings a task runs with, kept and changed apart from the task itself.
    /// </summary>
    [DataContract]
    public class TaskPropertiesConstruct
    {
        [DataMember] public string TaskID { get; set; }
        [DataMember] public Dictionary<string, string> Properties { get; set; }

        public TaskPropertiesConstruct()
        {
            Properties = new Dictionary<string, string>();
        }
    }

    #endregion

    #region Processes

    /// <summary>
    /// A process: a program an agent starts.
    /// </summary>
    [DataContract]
    public class ProcessConstruct : AutomationConstruct
    {
        #region Public Properties

        [DataMember] public string CommandLine { get; set; }
        [DataMember] public string WorkingDirectory { get; set; }
        [DataMember] public string RunProcessAs { get; set; }
        [DataMember] public Dictionary<string, string> EnvironmentVariables { get; set; }

        #endregion

        public ProcessConstruct()
        {
            Type = ConstructType.Process;
            CommandLine = WorkingDirectory = RunProcessAs = string.Empty;
            EnvironmentVariables = new Dictionary<string, string>();
        }
    }

    #endregion

    #region Groups

    /// <summary>
    /// A named set of agents.
    /// </summary>
    [DataContract]
    public class AgentGroupConstruct : AutomationConstruct
    {
        [DataMember] public List<string> AgentIDs { get; set; }

        public AgentGroupConstruct()
        {
            Type = ConstructType.AgentGroup;
            AgentIDs = new List<string>();
        }
    }

    /// <summary>
    /// A named set of users.
    /// </summary>
    [DataContract]
    public class UserGroupConstruct : AutomationConstruct
    {
        [DataMember] public List<string> UserIDs { get; set; }

        public UserGroupConstruct()
        {
            Type = ConstructType.UserGroup;
            UserIDs = new List<string>();
        }
    }

    #endregion
}
