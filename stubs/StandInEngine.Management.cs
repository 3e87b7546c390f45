// STAND-IN: the management side of the in-memory stand-in engine (see StandInEngine.cs):
// sessions, repository changes, properties, run control, licence and administration. Requests
// whose message carries nothing to act on are answered plainly: a change fails with the reason,
// a query succeeds with nothing in it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;

namespace BelveNex.Communications.Server.StandIn
{
    public partial class StandInEngine : IBPAManagementServer, IServiceImplementor
    {
        #region Private Fields

        private readonly List<EngineEvent> m_AuditEvents = new List<EngineEvent>();
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<AutomationConstruct> m_RecycleBin = new List<AutomationConstruct>();
        private readonly HashSet<BPAManagementServerSession> m_Subscribers = new HashSet<BPAManagementServerSession>();
        private ServerPropertiesConstruct m_ServerProperties = new ServerPropertiesConstruct { DefaultHolidays = string.Empty };
        private readonly Dictionary<string, VaultConnectionConstruct> m_VaultConnections = new Dictionary<string, VaultConnectionConstruct>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<string> m_Breakpoints = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Dictionary<string, string>> m_AtBreakpoint = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> m_WorkflowItemOfInstance = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly HashSet<BPAManagementServerSession> m_OpenSessions = new HashSet<BPAManagementServerSession>();

        #endregion

        #region Public Properties

        /// <summary>
        /// The answer to IsValidAPILicense. Nothing in the program sets it; only a test does.
        /// </summary>
        public bool APILicenseValid { get; set; }

        /// <summary>
        /// The answer to APIEnabled: the API is on unless a test turns it off.
        /// </summary>
        public bool APIIsEnabled { get; set; } = true;

        #endregion

        #region Service implementor

        public UserConstruct GetUserRequest(string UserName)
        {
            return All<UserConstruct>().FirstOrDefault(u => string.Equals(u.Username, UserName, StringComparison.OrdinalIgnoreCase));
        }

        public bool APIEnabled()
        {
            return APIIsEnabled;
        }

        public bool IsValidAPILicense()
        {
            return APILicenseValid;
        }

        /// <summary>
        /// The administrator, and a user who holds (or whose group holds) an API permission.
        /// </summary>
        public bool IsValidAPIUser(string UserName)
        {
            var theUser = GetUserRequest(UserName);
            if (theUser == null)
                return false;
            lock (m_Lock)
            {
                return IsAdministrator(theUser.ID) || m_ApiPermissions.Values.Any(p => IsGrantee(p.UserID, theUser.ID));
            }
        }

        #endregion

        #region Sessions

        /// <summary>
        /// Checks the user name and the password (already decrypted by the server) against the stored users.
        /// </summary>
        public OpenSessionResponseMessage OpenSessionRequest(OpenSessionRequestMessage Request, ref BPAManagementServerSession theSession)
        {
            var theUser = GetUserRequest(Request.UserName);
            if (theUser == null || !theUser.ValidatePassword(Request.Password))
            {
                return new OpenSessionResponseMessage
                {
                    ResponseResult = false,
                    ResponseResultType = ResponseResultTypes.AuthenticationFailure,
                    ResponseErrorText = "invalid credentials",
                    AuthenticationResultCode = AuthenticationResult.InvalidCredentials
                };
            }

            theSession.User = theUser;
            lock (m_Lock)
            {
                m_OpenSessions.Add(theSession);
            }
            Audit(theUser.ID, theSession, "Session opened");
            return new OpenSessionResponseMessage { ResponseResult = true, AuthenticationResultCode = AuthenticationResult.Success };
        }

        public void CloseSessionRequest(BPAManagementServerSession theSession)
        {
            if (theSession?.User != null)
                Audit(theSession.User.ID, theSession, "Session closed");
            lock (m_Lock)
            {
                m_Subscribers.Remove(theSession);
                m_OpenSessions.Remove(theSession);
            }
        }

        /// <summary>
        /// Changes the session user's password. Both passwords arrive encrypted as at session
        /// open; the current one must match.
        /// </summary>
        public ModifyCredentialsResponseMessage ModifyCredentialsRequest(ModifyCredentialsRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theUser = Find<UserConstruct>(theSession?.User?.ID);
            if (theUser == null || !theUser.ValidatePassword(StringManager.DecryptWithMostAdvanced(Request.Password)))
            {
                var theRefusal = Answer<ModifyCredentialsResponseMessage>(false, "invalid credentials");
                theRefusal.ResponseResultType = ResponseResultTypes.AuthenticationFailure;
                return theRefusal;
            }
            string theNewPassword = StringManager.DecryptWithMostAdvanced(Request.NewPassword);
            if (theNewPassword.Length == 0)
                return Answer<ModifyCredentialsResponseMessage>(false, "the new password is empty or does not decrypt");

            lock (m_Lock)
            {
                theUser.Password = theNewPassword;
                theUser.ModifiedOn = DateTime.UtcNow;
            }
            Audit(theUser.ID, theSession, "Credentials changed");
            return Answer<ModifyCredentialsResponseMessage>(true);
        }

        #endregion

        #region Repository

        public ModifyFolderResponseMessage ModifyFolderRequest(ModifyFolderRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.Folder, theSession, (ModifyFolderResponseMessage r, FolderConstruct c) => r.Folder = c);
        }

        public ModifyTaskResponseMessage ModifyTaskRequest(ModifyTaskRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.Task, theSession, (ModifyTaskResponseMessage r, TaskConstruct c) => r.Task = c);
        }

        public ModifyTriggerResponseMessage ModifyTriggerRequest(ModifyTriggerRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.Trigger, theSession, (ModifyTriggerResponseMessage r, TriggerConstruct c) => r.Trigger = c);
        }

        public ModifyWorkflowResponseMessage ModifyWorkflowRequest(ModifyWorkflowRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.Workflow, theSession, (ModifyWorkflowResponseMessage r, WorkFlowConstruct c) => r.Workflow = c);
        }

        public ModifyProcessResponseMessage ModifyProcessRequest(ModifyProcessRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.Process, theSession, (ModifyProcessResponseMessage r, ProcessConstruct c) => r.Process = c);
        }

        public ModifyAgentResponseMessage ModifyAgentRequest(ModifyAgentRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.Agent, theSession, (ModifyAgentResponseMessage r, AgentConstruct c) => r.Agent = c);
        }

        public ModifyAgentGroupResponseMessage ModifyAgentGroupRequest(ModifyAgentGroupRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.AgentGroup, theSession, (ModifyAgentGroupResponseMessage r, AgentGroupConstruct c) => r.AgentGroup = c);
        }

        public ModifyUserResponseMessage ModifyUserRequest(ModifyUserRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.User, theSession, (ModifyUserResponseMessage r, UserConstruct c) => r.User = c);
        }

        public ModifyUserGroupResponseMessage ModifyUserGroupRequest(ModifyUserGroupRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Modify(Request.Action, Request.UserGroup, theSession, (ModifyUserGroupResponseMessage r, UserGroupConstruct c) => r.UserGroup = c);
        }

        /// <summary>
        /// Changes the name, folder or enabled state of stored constructs. Each needs Edit.
        /// </summary>
        public ModifyConstructInfosResponseMessage ModifyConstructInfosRequest(ModifyConstructInfosRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theInfos = (Request.ConstructInfos ?? new List<AutomationObjectInfoConstruct>()).Where(i => i != null).ToList();
            foreach (var theInfo in theInfos)
            {
                var theConstruct = Find<AutomationConstruct>(theInfo.ID);
                if (theConstruct == null)
                    return Answer<ModifyConstructInfosResponseMessage>(false, "no such construct: " + theInfo.ID);
                if (!AuthorizeAction(theSession?.User?.ID, theConstruct.ID, theConstruct.Type, ItemPermissionType.Edit))
                    return Refused<ModifyConstructInfosResponseMessage>();
            }
            foreach (var theInfo in theInfos)
            {
                var theConstruct = Find<AutomationConstruct>(theInfo.ID);
                lock (m_Lock)
                {
                    theConstruct.Name = theInfo.Name ?? theConstruct.Name;
                    theConstruct.ParentID = theInfo.ParentID ?? theConstruct.ParentID;
                    theConstruct.Enabled = theInfo.Enabled;
                    theConstruct.ModifiedOn = DateTime.UtcNow;
                }
                Audit(theConstruct.ID, theSession, "Infos changed");
                TellAgent(theConstruct, null);
            }
            return Answer<ModifyConstructInfosResponseMessage>(true);
        }

        /// <summary>
        /// Deletes the constructs named, whatever their kind. Each needs Delete.
        /// </summary>
        public DeleteConstructsResponseMessage DeleteConstructsRequest(DeleteConstructsRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theIDs = (Request.ConstructIDs ?? new List<string>()).ToList();
            foreach (var theID in theIDs)
            {
                var theConstruct = Find<AutomationConstruct>(theID);
                if (theConstruct == null)
                    return Answer<DeleteConstructsResponseMessage>(false, "no such construct: " + theID);
                if (!AuthorizeAction(theSession?.User?.ID, theConstruct.ID, theConstruct.Type, ItemPermissionType.Delete))
                    return Refused<DeleteConstructsResponseMessage>();
            }
            foreach (var theID in theIDs)
            {
                Remove(theID);
                Audit(theID, theSession, "Deleted");
            }
            return Answer<DeleteConstructsResponseMessage>(true);
        }

        /// <summary>
        /// Moves the constructs named into a folder. Each needs Edit, and so does the folder.
        /// </summary>
        public MoveConstructsResponseMessage MoveConstructsRequest(MoveConstructsRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theConstructs = new List<AutomationConstruct>();
            string theError = CheckConstructs(Request.ConstructIDs, ItemPermissionType.Edit, Request.DestinationFolderID, theSession, theConstructs);
            if (theError != null)
                return theError.Length == 0 ? Refused<MoveConstructsResponseMessage>() : Answer<MoveConstructsResponseMessage>(false, theError);

            foreach (var theConstruct in theConstructs)
            {
                lock (m_Lock)
                {
                    theConstruct.ParentID = Request.DestinationFolderID;
                    theConstruct.ModifiedOn = DateTime.UtcNow;
                }
                Audit(theConstruct.ID, theSession, "Moved");
            }
            return Answer<MoveConstructsResponseMessage>(true);
        }

        /// <summary>
        /// Copies the constructs named into a folder, each under a new ID. Each needs View, the folder Edit.
        /// </summary>
        public CopyConstructsResponseMessage CopyConstructsRequest(CopyConstructsRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theConstructs = new List<AutomationConstruct>();
            string theError = CheckConstructs(Request.ConstructIDs, ItemPermissionType.View, Request.DestinationFolderID, theSession, theConstructs);
            if (theError != null)
                return theError.Length == 0 ? Refused<CopyConstructsResponseMessage>() : Answer<CopyConstructsResponseMessage>(false, theError);

            var theResponse = Answer<CopyConstructsResponseMessage>(true);
            theResponse.ConstructIDs = new List<string>();
            foreach (var theConstruct in theConstructs)
            {
                AutomationConstruct theCopy;
                lock (m_Lock)
                {
                    theCopy = Clone(theConstruct);
                }
                theCopy.ID = "{" + Guid.NewGuid().ToString() + "}";
                theCopy.ParentID = Request.DestinationFolderID;
                theCopy.CreatedBy = theSession?.User?.ID ?? string.Empty;
                theCopy.CreatedOn = theCopy.ModifiedOn = DateTime.UtcNow;
                Store(theCopy);
                Audit(theCopy.ID, theSession, "Copied from " + theConstruct.ID);
                theResponse.ConstructIDs.Add(theCopy.ID);
            }
            return theResponse;
        }

        /// <summary>
        /// Gives a stored construct a new name. Needs Edit; a renamed agent is told its new name.
        /// </summary>
        public RenameConstructResponseMessage RenameConstructRequest(RenameConstructRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theConstruct = Find<AutomationConstruct>(Request.ConstructID);
            if (theConstruct == null)
                return Answer<RenameConstructResponseMessage>(false, "no such construct: " + Request.ConstructID);
            if (string.IsNullOrWhiteSpace(Request.NewName))
                return Answer<RenameConstructResponseMessage>(false, "the request names no new name");
            if (!AuthorizeAction(theSession?.User?.ID, theConstruct.ID, theConstruct.Type, ItemPermissionType.Edit))
                return Refused<RenameConstructResponseMessage>();

            AutomationConstruct thePrevious;
            lock (m_Lock)
            {
                thePrevious = Clone(theConstruct);
                theConstruct.Name = Request.NewName;
                theConstruct.ModifiedOn = DateTime.UtcNow;
            }
            Audit(theConstruct.ID, theSession, "Renamed from " + thePrevious.Name);
            TellAgent(theConstruct, thePrevious);
            return Answer<RenameConstructResponseMessage>(true);
        }

        /// <summary>
        /// Applies the action to each construct in turn as the modify request of its kind does
        /// (same checks); the first that fails ends the request with its answer.
        /// </summary>
        public ModifyConstructsResponseMessage ModifyConstructsRequest(ModifyConstructsRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theConstructs = (Request.Constructs ?? new List<AutomationConstruct>()).Where(c => c != null).ToList();
            if (theConstructs.Count == 0)
                return Answer<ModifyConstructsResponseMessage>(false, "the request carries no constructs");

            var theResponse = Answer<ModifyConstructsResponseMessage>(true);
            theResponse.Constructs = new List<AutomationConstruct>();
            Action<ModifyConstructsResponseMessage, AutomationConstruct> Keep = (r, c) => theResponse.Constructs.Add(c);
            foreach (var theConstruct in theConstructs)
            {
                ModifyConstructsResponseMessage theAnswer;
                switch (theConstruct)
                {
                    case FolderConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, FolderConstruct>(Request.Action, c, theSession, Keep); break;
                    case TaskConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, TaskConstruct>(Request.Action, c, theSession, Keep); break;
                    case TriggerConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, TriggerConstruct>(Request.Action, c, theSession, Keep); break;
                    case WorkFlowConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, WorkFlowConstruct>(Request.Action, c, theSession, Keep); break;
                    case ProcessConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, ProcessConstruct>(Request.Action, c, theSession, Keep); break;
                    case AgentConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, AgentConstruct>(Request.Action, c, theSession, Keep); break;
                    case AgentGroupConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, AgentGroupConstruct>(Request.Action, c, theSession, Keep); break;
                    case UserConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, UserConstruct>(Request.Action, c, theSession, Keep); break;
                    case UserGroupConstruct c: theAnswer = Modify<ModifyConstructsResponseMessage, UserGroupConstruct>(Request.Action, c, theSession, Keep); break;
                    default: theAnswer = Answer<ModifyConstructsResponseMessage>(false, "not a construct of the repository: " + theConstruct.ID); break;
                }
                if (!theAnswer.ResponseResult)
                {
                    theAnswer.Constructs = theResponse.Constructs;
                    return theAnswer;
                }
            }
            return theResponse;
        }

        /// <summary>
        /// Packages the constructs named, with everything the folders among them hold, as the XML
        /// of a list of constructs. Each needs View.
        /// </summary>
        public ExportConstructsResponseMessage ExportConstructsRequest(ExportConstructsRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theConstructs = new List<AutomationConstruct>();
            string theError = CheckConstructs(Request.ConstructIDs, ItemPermissionType.View, null, theSession, theConstructs);
            if (theError != null)
                return theError.Length == 0 ? Refused<ExportConstructsResponseMessage>() : Answer<ExportConstructsResponseMessage>(false, theError);

            var thePackage = new List<AutomationConstruct>();
            lock (m_Lock)
            {
                var theQueue = new Queue<AutomationConstruct>(theConstructs);
                while (theQueue.Count > 0)
                {
                    var theConstruct = theQueue.Dequeue();
                    if (thePackage.Any(c => c.ID == theConstruct.ID))
                        continue;
                    thePackage.Add(Clone(theConstruct));
                    foreach (var theChild in m_Constructs.Values.Where(c => c.ParentID == theConstruct.ID))
                        theQueue.Enqueue(theChild);
                }
            }

            var theResponse = Answer<ExportConstructsResponseMessage>(true);
            using (var theWriter = new StringWriter())
            using (var theXml = System.Xml.XmlWriter.Create(theWriter))
            {
                new DataContractSerializer(typeof(List<AutomationConstruct>)).WriteObject(theXml, thePackage);
                theXml.Flush();
                theResponse.Package = theWriter.ToString();
            }
            return theResponse;
        }

        /// <summary>
        /// Reads a package made by an export into a folder (needs Edit there). Every construct gets
        /// a new ID; the ones whose folder is not in the package go into the destination folder.
        /// </summary>
        public ImportPackagesResponseMessage ImportPackagesRequest(ImportPackagesRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (!(Find<AutomationConstruct>(Request.DestinationFolderID) is FolderConstruct))
                return Answer<ImportPackagesResponseMessage>(false, "no such folder: " + Request.DestinationFolderID);
            if (!AuthorizeAction(theSession?.User?.ID, Request.DestinationFolderID, ConstructType.Folder, ItemPermissionType.Edit))
                return Refused<ImportPackagesResponseMessage>();

            List<AutomationConstruct> thePackage;
            try
            {
                using (var theReader = System.Xml.XmlReader.Create(new StringReader(Request.Package ?? string.Empty)))
                    thePackage = (List<AutomationConstruct>)new DataContractSerializer(typeof(List<AutomationConstruct>)).ReadObject(theReader);
            }
            catch (Exception theException)
            {
                return Answer<ImportPackagesResponseMessage>(false, "the package cannot be read: " + theException.Message);
            }

            var theNewIDs = thePackage.ToDictionary(c => c.ID, c => "{" + Guid.NewGuid().ToString() + "}");
            var theResponse = Answer<ImportPackagesResponseMessage>(true);
            theResponse.ConstructIDs = new List<string>();
            foreach (var theConstruct in thePackage)
            {
                FillNulls(theConstruct);
                theConstruct.ID = theNewIDs[theConstruct.ID];
                theConstruct.ParentID = theNewIDs.ContainsKey(theConstruct.ParentID) ? theNewIDs[theConstruct.ParentID] : Request.DestinationFolderID;
                theConstruct.CreatedBy = theSession?.User?.ID ?? string.Empty;
                theConstruct.CreatedOn = theConstruct.ModifiedOn = DateTime.UtcNow;
                Store(theConstruct);
                Audit(theConstruct.ID, theSession, "Imported");
                theResponse.ConstructIDs.Add(theConstruct.ID);
            }
            return theResponse;
        }

        /// <summary>
        /// Finds the constructs named and checks the permission on each, and Edit on the
        /// destination folder when one is given. Answers null when all is well, the reason
        /// otherwise, and an empty reason when a permission is missing.
        /// </summary>
        private string CheckConstructs(List<string> IDs, ItemPermissionType Needed, string DestinationFolderID, BPAManagementServerSession theSession, List<AutomationConstruct> Found)
        {
            if (IDs == null || IDs.Count == 0)
                return "the request names no constructs";
            string userID = theSession?.User?.ID;
            if (DestinationFolderID != null)
            {
                if (!(Find<AutomationConstruct>(DestinationFolderID) is FolderConstruct))
                    return "no such folder: " + DestinationFolderID;
                if (!AuthorizeAction(userID, DestinationFolderID, ConstructType.Folder, ItemPermissionType.Edit))
                    return string.Empty;
            }
            foreach (var theID in IDs)
            {
                var theConstruct = Find<AutomationConstruct>(theID);
                if (theConstruct == null)
                    return "no such construct: " + theID;
                if (!AuthorizeAction(userID, theConstruct.ID, theConstruct.Type, Needed))
                    return string.Empty;
                Found.Add(theConstruct);
            }
            return null;
        }

        /// <summary>
        /// One modify request of a construct kind: View (needs View), Create (needs Edit on the
        /// folder it goes in), Update (needs Edit), Delete (needs Delete).
        /// </summary>
        private R Modify<R, C>(ActionType theAction, C theConstruct, BPAManagementServerSession theSession, Action<R, C> SetConstruct)
            where R : ResponseMessageBase, new()
            where C : AutomationConstruct, new()
        {
            if (theConstruct == null)
                return Answer<R>(false, "the request carries no construct");

            string userID = theSession?.User?.ID;
            C stored = Find<C>(theConstruct.ID);
            if (theAction != ActionType.Create && stored == null)
                return Answer<R>(false, "no such construct: " + theConstruct.ID);

            ItemPermissionType needed = theAction == ActionType.View ? ItemPermissionType.View
                : theAction == ActionType.Delete ? ItemPermissionType.Delete : ItemPermissionType.Edit;
            string checkedID = theAction == ActionType.Create ? theConstruct.ParentID : stored.ID;
            if (!AuthorizeAction(userID, checkedID, TypeOf(checkedID), needed))
                return Refused<R>();

            DateTime now = DateTime.UtcNow;
            switch (theAction)
            {
                case ActionType.View:
                    break;
                case ActionType.Create:
                    FillNulls(theConstruct);
                    if (theConstruct.ID.Length == 0)
                        theConstruct.ID = "{" + Guid.NewGuid().ToString() + "}";
                    if (Find<AutomationConstruct>(theConstruct.ID) != null)
                        return Answer<R>(false, "the construct exists already: " + theConstruct.ID);
                    theConstruct.Type = new C().Type;
                    theConstruct.CreatedBy = userID ?? string.Empty;
                    theConstruct.CreatedOn = theConstruct.ModifiedOn = now;
                    Store(theConstruct);
                    Audit(theConstruct.ID, theSession, "Created");
                    TellAgent(theConstruct, null);
                    stored = theConstruct;
                    break;
                case ActionType.Update:
                    FillNulls(theConstruct);
                    theConstruct.ID = stored.ID;
                    theConstruct.Type = new C().Type;
                    theConstruct.CreatedBy = stored.CreatedBy;
                    theConstruct.CreatedOn = stored.CreatedOn;
                    theConstruct.ModifiedOn = now;
                    theConstruct.Version = stored.Version + 1;
                    Store(theConstruct);
                    Audit(theConstruct.ID, theSession, "Updated");
                    TellAgent(theConstruct, stored);
                    stored = theConstruct;
                    break;
                case ActionType.Delete:
                    Remove(stored.ID);
                    Audit(stored.ID, theSession, "Deleted");
                    break;
                default:
                    return Answer<R>(false, "the action is not one of View, Create, Update, Delete");
            }

            var theResponse = Answer<R>(true);
            SetConstruct(theResponse, stored);
            return theResponse;
        }

        /// <summary>
        /// Passes a trigger change to the agent that watches the trigger, and a new agent name to the agent.
        /// </summary>
        private void TellAgent(AutomationConstruct theConstruct, AutomationConstruct thePrevious)
        {
            var theTrigger = theConstruct as TriggerConstruct;
            if (theTrigger != null && AgentSession(theTrigger.AgentID) != null)
                m_ExecutionServer.UpdateTriggerOnAgentRequestAsync(new UpdateTriggerOnAgentRequestMessage { Trigger = theTrigger }, AgentSession(theTrigger.AgentID));

            if (theConstruct is AgentConstruct && thePrevious != null && thePrevious.Name != theConstruct.Name && AgentSession(theConstruct.ID) != null)
                m_ExecutionServer.RenameAgentRequestAsync(new RenameAgentRequestMessage { NewName = theConstruct.Name }, AgentSession(theConstruct.ID));
        }

        /// <summary>
        /// Takes a construct out of the store; it is kept in the recycle bin.
        /// </summary>
        private void Remove(string ID)
        {
            lock (m_Lock)
            {
                AutomationConstruct theConstruct;
                if (m_Constructs.TryGetValue(ID, out theConstruct))
                    m_RecycleBin.Add(theConstruct);
                m_Constructs.Remove(ID);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// With server properties given they are stored (the administrator only); the stored ones
        /// are answered, as a copy, since the server compresses the holidays of the answer.
        /// </summary>
        public ModifyServerPropertiesResponseMessage ModifyServerPropertiesRequest(ModifyServerPropertiesRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (!IsAdministrator(theSession?.User?.ID))
                return Refused<ModifyServerPropertiesResponseMessage>();

            lock (m_Lock)
            {
                if (Request.ServerProperties != null)
                    m_ServerProperties = Clone(Request.ServerProperties);
            }
            if (Request.ServerProperties != null)
                Audit(string.Empty, theSession, "Server properties updated");

            var theResponse = Answer<ModifyServerPropertiesResponseMessage>(true);
            lock (m_Lock)
            {
                theResponse.ServerProperties = Clone(m_ServerProperties);
            }
            return theResponse;
        }

        public ModifyWorkflowPropertiesResponseMessage ModifyWorkflowPropertiesRequest(ModifyWorkflowPropertiesRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (Request.WorkflowProperties != null) Request.WorkflowProperties.WorkflowID = Request.WorkflowID;
            return Properties(Request.Action, Request.WorkflowID, ConstructType.Workflow, Request.WorkflowProperties, theSession,
                () => new WorkflowPropertiesConstruct { WorkflowID = Request.WorkflowID },
                (ModifyWorkflowPropertiesResponseMessage r, WorkflowPropertiesConstruct p) => r.WorkflowProperties = p);
        }

        public ModifyTaskPropertiesResponseMessage ModifyTaskPropertiesRequest(ModifyTaskPropertiesRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (Request.TaskProperties != null) Request.TaskProperties.TaskID = Request.TaskID;
            return Properties(Request.Action, Request.TaskID, ConstructType.Task, Request.TaskProperties, theSession,
                () => new TaskPropertiesConstruct { TaskID = Request.TaskID },
                (ModifyTaskPropertiesResponseMessage r, TaskPropertiesConstruct p) => r.TaskProperties = p);
        }

        /// <summary>
        /// Changed agent properties are passed on to the agent when it is connected.
        /// </summary>
        public ModifyAgentPropertiesResponseMessage ModifyAgentPropertiesRequest(ModifyAgentPropertiesRequestMessage Request, BPAManagementServerSession theSession)
        {
            string theAgentID = Request.AgentID ?? Request.AgentProperties?.AgentID;
            if (Request.AgentProperties != null) Request.AgentProperties.AgentID = theAgentID;
            var theResponse = Properties(Request.Action, theAgentID, ConstructType.Agent, Request.AgentProperties, theSession,
                () => new AgentPropertiesConstruct { AgentID = theAgentID },
                (ModifyAgentPropertiesResponseMessage r, AgentPropertiesConstruct p) => r.AgentProperties = p);

            if (theResponse.ResponseResult && Request.Action == ActionType.Update && AgentSession(theAgentID) != null)
                m_ExecutionServer.UpdateAgentPropertiesOnAgentRequestAsync(new UpdateAgentPropertiesOnAgentRequestMessage { AgentProperties = theResponse.AgentProperties }, AgentSession(theAgentID));
            return theResponse;
        }

        /// <summary>
        /// The properties of one item of a workflow, kept per item under the workflow's rights.
        /// </summary>
        public ModifyWorkflowItemPropertiesResponseMessage ModifyWorkflowItemPropertiesRequest(ModifyWorkflowItemPropertiesRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theWorkflow = Find<WorkFlowConstruct>(Request.WorkflowID);
            if (theWorkflow != null && !HasItem(theWorkflow, Request.WorkflowItemID))
                return Answer<ModifyWorkflowItemPropertiesResponseMessage>(false, "no such workflow item: " + Request.WorkflowItemID);
            if (Request.WorkflowProperties != null) Request.WorkflowProperties.WorkflowID = Request.WorkflowID;
            return Properties(Request.Action, Request.WorkflowID, ConstructType.Workflow, Request.WorkflowProperties, theSession,
                () => new WorkflowPropertiesConstruct { WorkflowID = Request.WorkflowID },
                (ModifyWorkflowItemPropertiesResponseMessage r, WorkflowPropertiesConstruct p) => r.WorkflowProperties = p, Request.WorkflowItemID);
        }

        private static bool HasItem(WorkFlowConstruct theWorkflow, string WorkflowItemID)
        {
            return (theWorkflow.Items ?? new List<WorkFlowItemConstruct>()).Any(i => i != null && string.Equals(i.ID, WorkflowItemID, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Reads (View, needs View) or replaces (Update, needs Edit) the properties kept for one
        /// construct, or for one part of it (Key); properties never set read as empty.
        /// </summary>
        private R Properties<R, P>(ActionType theAction, string OwnerID, ConstructType theType, P theProperties, BPAManagementServerSession theSession, Func<P> MakeEmpty, Action<R, P> SetProperties, string Key = null)
            where R : ResponseMessageBase, new()
            where P : class
        {
            var theOwner = Find<AutomationConstruct>(OwnerID);
            if (theOwner == null || theOwner.Type != theType)
                return Answer<R>(false, "no such " + theType + ": " + OwnerID);
            if (theAction != ActionType.View && theAction != ActionType.Update)
                return Answer<R>(false, "the action is not one of View, Update");
            if (!AuthorizeAction(theSession?.User?.ID, OwnerID, theType, theAction == ActionType.View ? ItemPermissionType.View : ItemPermissionType.Edit))
                return Refused<R>();
            if (theAction == ActionType.Update && theProperties == null)
                return Answer<R>(false, "the request carries no properties");

            lock (m_Lock)
            {
                object held;
                if (theAction == ActionType.Update)
                    m_Properties[Key ?? OwnerID] = theProperties;
                else
                    theProperties = m_Properties.TryGetValue(Key ?? OwnerID, out held) ? (P)held : MakeEmpty();
            }
            if (theAction == ActionType.Update)
                Audit(OwnerID, theSession, "Properties updated");

            var theResponse = Answer<R>(true);
            SetProperties(theResponse, theProperties);
            return theResponse;
        }

        #endregion

        #region Run control

        public RunTasksResponseMessage RunTasksRequest(RunTasksRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theResponse = new RunTasksResponseMessage();
            theResponse.InstanceIDs = Run(Request.TaskIDs, ConstructType.Task, Request.AgentID, Request.AgentGroupID, Request.Variables, theSession, theResponse);
            return theResponse;
        }

        public RunProcessesResponseMessage RunProcessesRequest(RunProcessesRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theResponse = new RunProcessesResponseMessage();
            theResponse.InstanceIDs = Run(Request.ProcessIDs, ConstructType.Process, Request.AgentID, Request.AgentGroupID, null, theSession, theResponse);
            return theResponse;
        }

        /// <summary>
        /// Runs the workflow's task and process items, each on its agent, under one workflow
        /// instance; a workflow without such items only gets the instance. Every agent the items
        /// name must be connected. An item with a breakpoint is not sent: it waits paused for a step.
        /// </summary>
        public RunWorkflowResponseMessage RunWorkflowRequest(RunWorkflowRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theWorkflow = Find<WorkFlowConstruct>(Request.WorkFlowID);
            if (theWorkflow == null)
                return Answer<RunWorkflowResponseMessage>(false, "no such workflow: " + Request.WorkFlowID);
            if (!AuthorizeAction(theSession?.User?.ID, theWorkflow.ID, ConstructType.Workflow, ItemPermissionType.RunAndPause))
                return Refused<RunWorkflowResponseMessage>();

            var theItems = (theWorkflow.Items ?? new List<WorkFlowItemConstruct>())
                .Where(i => i != null && !string.IsNullOrEmpty(i.AgentID) && (Find<TaskConstruct>(i.ConstructID) != null || Find<ProcessConstruct>(i.ConstructID) != null)).ToList();
            if (theItems.Any(i => AgentSession(i.AgentID) == null))
                return Answer<RunWorkflowResponseMessage>(false, "agent not connected");

            var theInstance = NewInstance(theWorkflow, string.Empty, null, theSession);
            var theVariables = Request.Variables ?? theWorkflow.Variables;
            foreach (var theItem in theItems)
            {
                bool held;
                lock (m_Lock)
                {
                    held = m_Breakpoints.Contains(theItem.ID);
                }
                var theConstruct = Find<AutomationConstruct>(theItem.ConstructID);
                var theItemInstance = held ? NewInstance(theConstruct, theItem.AgentID, theInstance.ID, theSession) : Launch(theConstruct, theItem.AgentID, theVariables, theInstance.ID, theSession);
                lock (m_Lock)
                {
                    m_WorkflowItemOfInstance[theItemInstance.ID] = theItem.ID;
                    if (held) m_AtBreakpoint[theItemInstance.ID] = theVariables;
                }
                if (held)
                {
                    SetInstanceStatus(theItemInstance.ID, Status.Paused);
                    Record(theConstruct.ID, theItemInstance.ID, "Waiting at a breakpoint");
                }
            }

            var theResponse = Answer<RunWorkflowResponseMessage>(true);
            theResponse.InstanceIDs = new List<string> { theInstance.ID };
            return theResponse;
        }

        public StopWorkflowsResponseMessage StopWorkflowsRequest(StopWorkflowsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Control<StopWorkflowsResponseMessage>(Request.WorkflowInstanceIDs, Status.Stopped, theSession);
        }

        public StopAllWorkflowsResponseMessage StopAllWorkflowsRequest(StopAllWorkflowsRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theIDs = Instances().Where(i => i.ConstructType == ConstructType.Workflow && i.CompletionState == CompletionState.Running).Select(i => i.ID).ToList();
            return theIDs.Count == 0 ? Answer<StopAllWorkflowsResponseMessage>(true) : Control<StopAllWorkflowsResponseMessage>(theIDs, Status.Stopped, theSession);
        }

        public StopWorkflowItemsResponseMessage StopWorkflowItemsRequest(StopWorkflowItemsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Control<StopWorkflowItemsResponseMessage>(Request.InstanceIDs, Status.Stopped, theSession);
        }

        public PauseWorkflowResponseMessage PauseWorkflowRequest(PauseWorkflowRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Control<PauseWorkflowResponseMessage>(new List<string> { Request.InstanceID }, Status.Paused, theSession);
        }

        public PauseWorkflowItemsResponseMessage PauseWorkflowItemsRequest(PauseWorkflowItemsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Control<PauseWorkflowItemsResponseMessage>(Request.InstanceIDs, Status.Paused, theSession);
        }

        public ResumeWorkflowResponseMessage ResumeWorkflowRequest(ResumeWorkflowRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Control<ResumeWorkflowResponseMessage>(new List<string> { Request.InstanceID }, Status.Running, theSession);
        }

        public ResumeWorkflowItemsResponseMessage ResumeWorkflowItemsRequest(ResumeWorkflowItemsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Control<ResumeWorkflowItemsResponseMessage>(Request.InstanceIDs, Status.Running, theSession);
        }

        /// <summary>
        /// Runs again, on the same agents, the items of the workflow's latest failed instance whose
        /// latest run failed.
        /// </summary>
        public ResumeFailedWorkflowResponseMessage ResumeFailedWorkflowRequest(ResumeFailedWorkflowRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (Find<WorkFlowConstruct>(Request.WorkflowID) == null)
                return Answer<ResumeFailedWorkflowResponseMessage>(false, "no such workflow: " + Request.WorkflowID);
            if (!AuthorizeAction(theSession?.User?.ID, Request.WorkflowID, ConstructType.Workflow, ItemPermissionType.ResumeFromFailure))
                return Refused<ResumeFailedWorkflowResponseMessage>();

            var theFailed = Instances().Where(i => string.Equals(i.ConstructID, Request.WorkflowID, StringComparison.OrdinalIgnoreCase) && i.CompletionState == CompletionState.Failed)
                .OrderByDescending(i => i.StartedOn).FirstOrDefault();
            if (theFailed == null)
                return Answer<ResumeFailedWorkflowResponseMessage>(false, "the workflow has no failed instance");

            List<InstanceConstruct> theItems;
            lock (m_Lock)
            {
                theItems = LatestItemRuns(theFailed.ID).Where(i => i.CompletionState == CompletionState.Failed).ToList();
            }
            if (theItems.Any(i => AgentSession(i.AgentID) == null))
                return Answer<ResumeFailedWorkflowResponseMessage>(false, "agent not connected");

            foreach (var theItem in theItems)
            {
                var theRun = Launch(Find<AutomationConstruct>(theItem.ConstructID), theItem.AgentID, null, theFailed.ID, theSession);
                lock (m_Lock)
                {
                    string theItemID;
                    if (m_WorkflowItemOfInstance.TryGetValue(theItem.ID, out theItemID))
                        m_WorkflowItemOfInstance[theRun.ID] = theItemID;
                }
            }
            lock (m_Lock)
            {
                theFailed.Status = (int)Status.Running;
                theFailed.CompletionState = CompletionState.Running;
            }
            Record(theFailed.ConstructID, theFailed.ID, "Resumed from failure");
            return Answer<ResumeFailedWorkflowResponseMessage>(true);
        }

        /// <summary>
        /// Sends an item instance waiting at a breakpoint to its agent, as the run would have, and
        /// sets it running. Needs RunAndPause on what it runs.
        /// </summary>
        public StepWorkflowItemResponseMessage StepWorkflowItemRequest(StepWorkflowItemRequestMessage Request, BPAManagementServerSession theSession)
        {
            var theInstance = FindInstance(Request.InstanceID);
            if (theInstance == null)
                return Answer<StepWorkflowItemResponseMessage>(false, "no such instance: " + Request.InstanceID);
            if (!AuthorizeAction(theSession?.User?.ID, theInstance.ConstructID, theInstance.ConstructType, ItemPermissionType.RunAndPause))
                return Refused<StepWorkflowItemResponseMessage>();
            if (AgentSession(theInstance.AgentID) == null)
                return Answer<StepWorkflowItemResponseMessage>(false, "agent not connected");

            Dictionary<string, string> theVariables;
            lock (m_Lock)
            {
                if (!m_AtBreakpoint.TryGetValue(theInstance.ID, out theVariables))
                    return Answer<StepWorkflowItemResponseMessage>(false, "the instance is not waiting at a breakpoint");
                m_AtBreakpoint.Remove(theInstance.ID);
            }
            Send(theInstance, Find<AutomationConstruct>(theInstance.ConstructID), theVariables);
            SetInstanceStatus(theInstance.ID, Status.Running);
            Record(theInstance.ConstructID, theInstance.ID, "Stepped");
            return Answer<StepWorkflowItemResponseMessage>(true);
        }

        public AddWorkflowBreakpointResponseMessage AddWorkflowBreakpointRequest(AddWorkflowBreakpointRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Breakpoint<AddWorkflowBreakpointResponseMessage>(Request.WorkflowID, Request.WorkflowItemID, true, theSession);
        }

        public RemoveWorkflowBreakpointResponseMessage RemoveWorkflowBreakpointRequest(RemoveWorkflowBreakpointRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Breakpoint<RemoveWorkflowBreakpointResponseMessage>(Request.WorkflowID, Request.WorkflowItemID, false, theSession);
        }

        /// <summary>
        /// Sets or clears the breakpoint of an item of a workflow; needs Edit on the workflow.
        /// </summary>
        private R Breakpoint<R>(string WorkflowID, string WorkflowItemID, bool Set, BPAManagementServerSession theSession) where R : ResponseMessageBase, new()
        {
            var theWorkflow = Find<WorkFlowConstruct>(WorkflowID);
            if (theWorkflow == null)
                return Answer<R>(false, "no such workflow: " + WorkflowID);
            if (!HasItem(theWorkflow, WorkflowItemID))
                return Answer<R>(false, "no such workflow item: " + WorkflowItemID);
            if (!AuthorizeAction(theSession?.User?.ID, WorkflowID, ConstructType.Workflow, ItemPermissionType.Edit))
                return Refused<R>();

            lock (m_Lock)
            {
                if (Set) m_Breakpoints.Add(WorkflowItemID);
                else m_Breakpoints.Remove(WorkflowItemID);
            }
            return Answer<R>(true);
        }

        /// <summary>
        /// Runs each named task or process on the agent given, or else on the first connected
        /// agent of the group given; answers the IDs of the instances started.
        /// </summary>
        private List<string> Run(List<string> ConstructIDs, ConstructType theType, string AgentID, string AgentGroupID, Dictionary<string, string> Variables, BPAManagementServerSession theSession, ResponseMessageBase theResponse)
        {
            var theConstructs = (ConstructIDs ?? new List<string>()).Select(id => Find<AutomationConstruct>(id)).ToList();
            if (theConstructs.Count == 0 || theConstructs.Any(c => c == null || c.Type != theType))
                return Fail(theResponse, "no such " + theType);
            if (theConstructs.Any(c => !AuthorizeAction(theSession?.User?.ID, c.ID, theType, ItemPermissionType.RunAndPause)))
            {
                Fail(theResponse, "not authorized");
                theResponse.ResponseResultType = ResponseResultTypes.Unauthorized;
                return new List<string>();
            }

            string theAgentID = !string.IsNullOrEmpty(AgentID) ? AgentID
                : Find<AgentGroupConstruct>(AgentGroupID)?.AgentIDs?.FirstOrDefault(id => AgentSession(id) != null);
            if (AgentSession(theAgentID) == null)
                return Fail(theResponse, "agent not connected");

            theResponse.ResponseResult = true;
            return theConstructs.Select(c => Launch(c, theAgentID, Variables, null, theSession).ID).ToList();
        }

        private static List<string> Fail(ResponseMessageBase theResponse, string Text)
        {
            theResponse.ResponseResult = false;
            theResponse.ResponseResultType = ResponseResultTypes.Failure;
            theResponse.ResponseErrorText = Text;
            return new List<string>();
        }

        /// <summary>
        /// Makes the instance of a task or process run and queues the run command for its agent.
        /// </summary>
        private InstanceConstruct Launch(AutomationConstruct theConstruct, string AgentID, Dictionary<string, string> Variables, string TransactionID, BPAManagementServerSession theSession)
        {
            var theInstance = NewInstance(theConstruct, AgentID, TransactionID, theSession);
            Send(theInstance, theConstruct, Variables);
            return theInstance;
        }

        /// <summary>
        /// Queues the run command of an instance for its agent.
        /// </summary>
        private void Send(InstanceConstruct theInstance, AutomationConstruct theConstruct, Dictionary<string, string> Variables)
        {
            string AgentID = theInstance.AgentID;
            if (theConstruct.Type == ConstructType.Process)
                m_ExecutionServer.RunProcessOnAgentRequestAsync(new RunProcessOnAgentRequestMessage { InstanceID = theInstance.ID, ProcessID = theConstruct.ID }, AgentSession(AgentID));
            else
                m_ExecutionServer.RunTaskOnAgentRequestAsync(new RunTaskOnAgentRequestMessage
                {
                    InstanceID = theInstance.ID,
                    TaskID = theConstruct.ID,
                    AgentProperties = new AgentPropertiesConstruct { AgentID = AgentID },
                    Variables = Variables ?? new Dictionary<string, string>()
                }, AgentSession(AgentID));
        }

        private InstanceConstruct NewInstance(AutomationConstruct theConstruct, string AgentID, string TransactionID, BPAManagementServerSession theSession)
        {
            var theInstance = new InstanceConstruct
            {
                Name = theConstruct.Name ?? string.Empty,
                ParentID = theConstruct.ParentID ?? string.Empty,
                ConstructID = theConstruct.ID,
                ConstructType = theConstruct.Type,
                AgentID = AgentID ?? string.Empty,
                Status = (int)Status.Initializing,
                CompletionState = CompletionState.Running,
                CreatedBy = theSession?.User?.ID ?? string.Empty
            };
            theInstance.TransactionID = TransactionID ?? theInstance.ID;
            lock (m_Lock)
            {
                m_Instances[theInstance.ID] = theInstance;
                // A workflow instance starts at once; a task or process one when its agent starts it.
                if (theConstruct.Type == ConstructType.Workflow)
                {
                    theInstance.StartedOn = theInstance.CreatedOn;
                    ShowRunState(theInstance);
                }
            }
            Record(theConstruct.ID, theInstance.ID, "Run started");
            return theInstance;
        }

        /// <summary>
        /// Stops, pauses or resumes instances (needs RunAndPause on what they run). A task or
        /// process instance gets the command on its agent, which reports the new state; a workflow
        /// instance passes it to its running items and takes the new state at once.
        /// </summary>
        private R Control<R>(List<string> InstanceIDs, Status theCommand, BPAManagementServerSession theSession) where R : ResponseMessageBase, new()
        {
            var all = Instances();
            var theInstances = (InstanceIDs ?? new List<string>()).Select(id => FindInstance(id)).ToList();
            if (theInstances.Count == 0 || theInstances.Any(i => i == null))
                return Answer<R>(false, "no such instance");
            if (theInstances.Any(i => !AuthorizeAction(theSession?.User?.ID, i.ConstructID, i.ConstructType, ItemPermissionType.RunAndPause)))
                return Refused<R>();

            var theTargets = theInstances.Where(i => i.ConstructType != ConstructType.Workflow)
                .Concat(all.Where(i => i.ConstructType != ConstructType.Workflow && i.CompletionState == CompletionState.Running
                    && theInstances.Any(w => w.ConstructType == ConstructType.Workflow && w.ID == i.TransactionID)))
                .Distinct().ToList();
            if (theTargets.Any(i => AgentSession(i.AgentID) == null))
                return Answer<R>(false, "agent not connected");

            foreach (var theInstance in theTargets)
            {
                var theAgent = AgentSession(theInstance.AgentID);
                bool isProcess = theInstance.ConstructType == ConstructType.Process;
                if (theCommand == Status.Stopped && isProcess) m_ExecutionServer.StopProcessOnAgentRequestAsync(new StopProcessOnAgentRequestMessage { InstanceID = theInstance.ID }, theAgent);
                else if (theCommand == Status.Stopped) m_ExecutionServer.StopTaskOnAgentRequestAsync(new StopTaskOnAgentRequestMessage { InstanceID = theInstance.ID }, theAgent);
                else if (theCommand == Status.Paused && isProcess) m_ExecutionServer.PauseProcessOnAgentRequestAsync(new PauseProcessOnAgentRequestMessage { InstanceID = theInstance.ID }, theAgent);
                else if (theCommand == Status.Paused) m_ExecutionServer.PauseTaskOnAgentRequestAsync(new PauseTaskOnAgentRequestMessage { InstanceID = theInstance.ID }, theAgent);
                else if (isProcess) m_ExecutionServer.ResumeProcessOnAgentRequestAsync(new ResumeProcessOnAgentRequestMessage { InstanceID = theInstance.ID }, theAgent);
                else m_ExecutionServer.ResumeTaskOnAgentRequestAsync(new ResumeTaskOnAgentRequestMessage { InstanceID = theInstance.ID }, theAgent);
            }
            foreach (var theWorkflow in theInstances.Where(i => i.ConstructType == ConstructType.Workflow))
            {
                SetInstanceStatus(theWorkflow.ID, theCommand);
                Record(theWorkflow.ConstructID, theWorkflow.ID, "Workflow instance " + theCommand);
            }
            return Answer<R>(true);
        }

        private BPAExecutionServerSession AgentSession(string AgentID)
        {
            return string.IsNullOrEmpty(AgentID) || m_ExecutionServer == null ? null : m_ExecutionServer.GetSessionFromAgentID(AgentID);
        }

        #endregion

        #region Agents

        /// <summary>
        /// The request names no agent, so every connected agent is told to upgrade to the version given.
        /// </summary>
        public UpgradeAgentResponseMessage UpgradeAgentRequest(UpgradeAgentRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (!AuthorizeAction(theSession?.User?.ID, ConstructType.Agent, ActionType.Update))
                return Refused<UpgradeAgentResponseMessage>();
            if (string.IsNullOrEmpty(Request.Version))
                return Answer<UpgradeAgentResponseMessage>(false, "the request names no version");

            var theAgents = m_ExecutionServer == null ? new List<ConnectionInformation>() : m_ExecutionServer.GetConnectedAgentInformationList();
            foreach (var theAgent in theAgents.Where(a => AgentSession(a.AgentID) != null))
                m_ExecutionServer.UpgradeAgentRequest(new UpgradeAgentRequestMessage { Version = Request.Version }, AgentSession(theAgent.AgentID));

            var theResponse = Answer<UpgradeAgentResponseMessage>(true);
            theResponse.Version = Request.Version;
            return theResponse;
        }

        #endregion

        #region Licence

        public ApplyLicenseKeyResponseMessage ApplyLicenseKeyRequest(ApplyLicenseKeyRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<ApplyLicenseKeyResponseMessage>(false, "licensing is not available");
        }

        public GetLicenseKeyInfoResponseMessage GetLicenseKeyInfoRequest(GetLicenseKeyInfoRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<GetLicenseKeyInfoResponseMessage>(false, "no licence is installed");
        }

        public GetTrialLicenseKeyResponseMessage GetTrialLicenseKeyRequest(GetTrialLicenseKeyRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<GetTrialLicenseKeyResponseMessage>(false, "licensing is not available");
        }

        #endregion

        #region Administration

        /// <summary>
        /// Lists (View), adds, changes or deletes the server's vault connections (the administrator
        /// only); answers the list after the change.
        /// </summary>
        public ModifyVaultConnectionsResponseMessage ModifyVaultConnectionsRequest(ModifyVaultConnectionsRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (!IsAdministrator(theSession?.User?.ID))
                return Refused<ModifyVaultConnectionsResponseMessage>();

            string error = Request.Action == ActionType.View ? null
                : ChangeEntries(m_VaultConnections, Request.Action, (Request.VaultConnections ?? new List<VaultConnectionConstruct>()).Where(c => c != null).ToList(), "vault connection");
            if (error == null && Request.Action != ActionType.View)
                Audit(string.Empty, theSession, Request.Action + " of vault connections");
            var theResponse = Answer<ModifyVaultConnectionsResponseMessage>(error == null, error);
            lock (m_Lock)
            {
                theResponse.VaultConnections = m_VaultConnections.Values.ToList();
            }
            return theResponse;
        }

        /// <summary>
        /// Adds the session to (or takes it from) the sessions that are sent the audit and
        /// execution events, which they pick up with QueryMessageQueueRequest.
        /// </summary>
        public ModifyEventSubscriptionResponseMessage ModifyEventSubscriptionRequest(ModifyEventSubscriptionRequestMessage Request, BPAManagementServerSession theSession)
        {
            lock (m_Lock)
            {
                if (Request.Subscribe) m_Subscribers.Add(theSession);
                else m_Subscribers.Remove(theSession);
            }
            return Answer<ModifyEventSubscriptionResponseMessage>(true);
        }

        /// <summary>
        /// Removes the audit and execution events logged before the time given (the administrator only).
        /// </summary>
        public TrimLoggingTableResponseMessage TrimLoggingTableRequest(TrimLoggingTableRequestMessage Request, BPAManagementServerSession theSession)
        {
            if (!IsAdministrator(theSession?.User?.ID))
                return Refused<TrimLoggingTableResponseMessage>();
            if (Request.OlderThan == default(DateTime))
                return Answer<TrimLoggingTableResponseMessage>(false, "the request names nothing to trim");
            lock (m_Lock)
            {
                m_AuditEvents.RemoveAll(e => e.On < Request.OlderThan.ToUniversalTime());
                m_Events.RemoveAll(e => e.On < Request.OlderThan.ToUniversalTime());
            }
            return Answer<TrimLoggingTableResponseMessage>(true);
        }

        public TrimRevisionResponseMessage TrimRevisionRequest(TrimRevisionRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<TrimRevisionResponseMessage>(true);
        }

        /// <summary>
        /// The store lives in memory: there are no tables to create and nothing to connect to.
        /// </summary>
        public QueryDoTablesExistResponseMessage QueryDoTablesExistRequest(QueryDoTablesExistRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<QueryDoTablesExistResponseMessage>(true);
        }

        public CreateDatabaseTablesResponseMessage CreateDatabaseTablesRequest(CreateDatabaseTablesRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<CreateDatabaseTablesResponseMessage>(true);
        }

        public MigrateFromPreviousToCurrentDataStoreResponseMessage MigrateFromPreviousToCurrentDataStoreRequest(MigrateFromPreviousToCurrentDataStoreRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<MigrateFromPreviousToCurrentDataStoreResponseMessage>(false, "there is no previous data store");
        }

        public TestConnectionToDataStoreResponseMessage TestConnectionToDataStoreRequest(TestConnectionToDataStoreRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<TestConnectionToDataStoreResponseMessage>(true);
        }

        #endregion

        #region Snapshots and revisions

        public GetSnapshotInfosResponseMessage GetSnapshotInfosRequest(GetSnapshotInfosRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<GetSnapshotInfosResponseMessage>(true);
        }

        public GetSnapshotResponseMessage GetSnapshotRequest(GetSnapshotRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<GetSnapshotResponseMessage>(false, "no snapshots are kept");
        }

        public DeleteSnapshotResponseMessage DeleteSnapshotRequest(DeleteSnapshotRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<DeleteSnapshotResponseMessage>(false, "no snapshots are kept");
        }

        public DeleteSnapshotsResponseMessage DeleteSnapshotsRequest(DeleteSnapshotsRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<DeleteSnapshotsResponseMessage>(false, "no snapshots are kept");
        }

        public RestoreSnapshotResponseMessage RestoreSnapshotRequest(RestoreSnapshotRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<RestoreSnapshotResponseMessage>(false, "no snapshots are kept");
        }

        public GetDifferenceReportResponseMessage GetDifferenceReportRequest(GetDifferenceReportRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<GetDifferenceReportResponseMessage>(false, "no revisions are kept");
        }

        public UpdateRevisionResponseMessage UpdateRevisionRequest(UpdateRevisionRequestMessage Request, BPAManagementServerSession theSession)
        {
            return Answer<UpdateRevisionResponseMessage>(false, "no revisions are kept");
        }

        #endregion

        #region Helpers

        private static R Answer<R>(bool Result, string ErrorText = null) where R : ResponseMessageBase, new()
        {
            return new R
            {
                ResponseResult = Result,
                ResponseResultType = Result ? ResponseResultTypes.Success : ResponseResultTypes.Failure,
                ResponseErrorText = ErrorText ?? string.Empty
            };
        }

        private static R Refused<R>() where R : ResponseMessageBase, new()
        {
            var theResponse = Answer<R>(false, "not authorized");
            theResponse.ResponseResultType = ResponseResultTypes.Unauthorized;
            return theResponse;
        }

        /// <summary>
        /// Records who changed what, and when, for the audit events, and queues the event for
        /// the sessions that subscribed.
        /// </summary>
        private void Audit(string ConstructID, BPAManagementServerSession theSession, string What)
        {
            lock (m_Lock)
            {
                var theEvent = new EngineEvent { ConstructID = ConstructID ?? string.Empty, Text = What + " by " + (theSession?.User?.Username ?? "the server"), On = DateTime.UtcNow };
                m_AuditEvents.Add(theEvent);
                m_Output.Add(new OutputLineItem { TimeStamp = theEvent.On, Text = theEvent.Text });
                foreach (var theSubscriber in m_Subscribers)
                    theSubscriber.MessagesToClient.Add(new NotifyOfGeneralEventLoggedRequestMessage { GeneralEvent = GeneralEventOf(theEvent) });
            }
        }

        private static GeneralEventConstruct GeneralEventOf(EngineEvent e)
        {
            return new GeneralEventConstruct { ID = e.ID, PrimaryConstructID = e.ConstructID ?? string.Empty, TimeStamp = e.On, Text = e.Text ?? string.Empty };
        }

        /// <summary>
        /// Gives the null strings and collections of an object that arrived over the wire (where
        /// no constructor runs) their empty value, and those of a workflow's items.
        /// </summary>
        private static void FillNulls(object theObject)
        {
            foreach (var theProperty in theObject.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!theProperty.CanRead || !theProperty.CanWrite || theProperty.GetIndexParameters().Length > 0 || theProperty.GetValue(theObject) != null)
                    continue;
                if (theProperty.PropertyType == typeof(string))
                    theProperty.SetValue(theObject, string.Empty);
                else if (typeof(IEnumerable).IsAssignableFrom(theProperty.PropertyType) && theProperty.PropertyType.GetConstructor(Type.EmptyTypes) != null)
                    theProperty.SetValue(theObject, Activator.CreateInstance(theProperty.PropertyType));
            }
            foreach (var theItem in (theObject as WorkFlowConstruct)?.Items?.Where(i => i != null) ?? Enumerable.Empty<WorkFlowItemConstruct>())
                FillNulls(theItem);
        }

        private static T Clone<T>(T theObject)
        {
            var theSerializer = new DataContractSerializer(typeof(T));
            using (var theStream = new MemoryStream())
            {
                theSerializer.WriteObject(theStream, theObject);
                theStream.Position = 0;
                return (T)theSerializer.ReadObject(theStream);
            }
        }

        #endregion
    }
}
