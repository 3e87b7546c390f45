// STAND-IN: the in-memory stand-in for the server engine (repository database, scheduler and
// dispatch of work to agents on other machines), which is not part of this program. It keeps
// constructs, instances, events and metrics in memory, answers only from what it was sent or
// holds, and loses everything when the program stops.
using System;
using System.Collections.Generic;
using System.Linq;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;

namespace BelveNex.Communications.Server.StandIn
{
    /// <summary>
    /// The stand-in engine: the store every request is applied to.
    /// </summary>
    public partial class StandInEngine
    {
        #region Root folders

        public const string RepositoryRootID = "{B1114A8C-6429-49ca-85AA-B09711BBCAB6}";
        public const string WorkflowsRootID = "{589D12C2-1282-4466-B7E3-FE547509AF31}";
        public const string TasksRootID = "{E893A7FD-2758-4315-9181-93F8728332E5}";
        public const string ConditionsRootID = "{5B00CA35-3EFB-41ea-95C0-D8B50B9BFA9F}";
        public const string ProcessesRootID = "{8E19BEB0-9625-4810-AF6E-5EAD7069E83C}";
        public const string UsersRootID = "{CF0A8EFD-08A7-47b1-9A2A-335B743D284A}";
        public const string UserGroupsRootID = "{E6B6C664-3B87-43a1-AD19-4B60191B8F3C}";
        public const string TaskAgentsRootID = "{A5B6AF52-5DAC-45a0-8B26-602E3E3BBC59}";
        public const string AgentGroupsRootID = "{65B26C46-C286-45d8-88AE-2E16774F0DAB}";
        public const string ProcessAgentsRootID = "{84334DCF-3643-4988-83CA-79019097AA7D}";

        #endregion

        #region Private Fields

        private readonly object m_Lock = new object();
        private readonly Dictionary<string, AutomationConstruct> m_Constructs = new Dictionary<string, AutomationConstruct>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, InstanceConstruct> m_Instances = new Dictionary<string, InstanceConstruct>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, AgentMetrics> m_Metrics = new Dictionary<string, AgentMetrics>(StringComparer.OrdinalIgnoreCase);
        private readonly List<EngineEvent> m_Events = new List<EngineEvent>();
        private readonly List<OutputLineItem> m_Output = new List<OutputLineItem>();
        private BPAExecutionServerWCFServer m_ExecutionServer = null;
        private readonly string m_AdministratorID;

        #endregion

        #region Public Properties

        /// <summary>
        /// The execution server, through which commands reach the agents.
        /// </summary>
        public BPAExecutionServerWCFServer ExecutionServer { set { m_ExecutionServer = value; } }

        #endregion

        /// <summary>
        /// Seeds the store with the administrator from the settings and the fixed root folders.
        /// </summary>
        public StandInEngine(string AdministratorName, string AdministratorPassword)
        {
            var admin = new UserConstruct { Name = AdministratorName, Username = AdministratorName, Password = AdministratorPassword, ParentID = UsersRootID };
            m_Constructs[admin.ID] = admin;
            m_AdministratorID = admin.ID;

            var roots = new Dictionary<string, string>
            {
                { RepositoryRootID, "REPOSITORY" }, { WorkflowsRootID, "WORKFLOWS" }, { TasksRootID, "TASKS" },
                { ConditionsRootID, "CONDITIONS" }, { ProcessesRootID, "PROCESSES" }, { UsersRootID, "USERS" },
                { UserGroupsRootID, "USERGROUPS" }, { TaskAgentsRootID, "TASKAGENTS" }, { AgentGroupsRootID, "AGENTGROUPS" },
                { ProcessAgentsRootID, "PROCESSAGENTS" }
            };
            foreach (var root in roots)
            {
                m_Constructs[root.Key] = new FolderConstruct
                {
                    ID = root.Key,
                    Name = root.Value,
                    ParentID = root.Key == RepositoryRootID ? string.Empty : RepositoryRootID,
                    CreatedBy = admin.ID
                };
            }
        }

        #region Store

        private T Find<T>(string ID) where T : AutomationConstruct
        {
            AutomationConstruct theConstruct = null;
            lock (m_Lock)
            {
                if (ID != null) m_Constructs.TryGetValue(ID, out theConstruct);
            }
            return theConstruct as T;
        }

        private List<T> All<T>() where T : AutomationConstruct
        {
            lock (m_Lock)
            {
                return m_Constructs.Values.OfType<T>().ToList();
            }
        }

        private void Store(AutomationConstruct theConstruct)
        {
            lock (m_Lock)
            {
                m_Constructs[theConstruct.ID] = theConstruct;
            }
        }

        private InstanceConstruct FindInstance(string InstanceID)
        {
            InstanceConstruct theInstance = null;
            lock (m_Lock)
            {
                if (InstanceID != null) m_Instances.TryGetValue(InstanceID, out theInstance);
            }
            return theInstance;
        }

        /// <summary>
        /// Logs an execution event, as an output line too (an error line for a run that ended
        /// failed), and queues it for the sessions that subscribed.
        /// </summary>
        private void Record(string ConstructID, string InstanceID, string Text, bool RunFailed = false)
        {
            lock (m_Lock)
            {
                var theEvent = new EngineEvent { ConstructID = ConstructID, InstanceID = InstanceID, Text = Text, On = DateTime.UtcNow };
                m_Events.Add(theEvent);
                m_Output.Add(new OutputLineItem { TimeStamp = theEvent.On, Text = Text, Type = RunFailed ? 1 : 0 });
                foreach (var theSubscriber in m_Subscribers)
                    theSubscriber.MessagesToClient.Add(new NotifyOfExecutionEventLoggedRequestMessage { ExecutionEvent = ExecutionEventOf(theEvent) });
            }
        }

        #endregion
    }

    /// <summary>
    /// Something that happened: a trigger firing, a logged step, a run that ended.
    /// </summary>
    public class EngineEvent
    {
        public string ID { get; set; } = "{" + Guid.NewGuid().ToString() + "}";
        public string ConstructID { get; set; }
        public string InstanceID { get; set; }
        public string Text { get; set; }
        public DateTime On { get; set; }
    }
}
