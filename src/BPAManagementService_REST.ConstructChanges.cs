/*
 * Handles REST create, update, delete, enable and disable requests for automation constructs:
 * workflows, tasks, processes, triggers, folders, agents, agent groups, users and user groups.
 * Every request runs through BaseMethod with two callbacks. The first writes a timestamped log
 * entry naming the operation and its route. The second does the work against m_ServerImplementor
 * using the caller's session. The work callbacks choose a type-specific request message by
 * ConstructType, set its action and send it, then map the reply onto the REST response: AuthFailed
 * gives an auth-failure reply, other failures carry the server's error text, and success sets
 * SUCCESS.
 */
using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using System.Security;
using System.Security.Permissions;
using System.Linq.Expressions;
using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;
using BelveNex.Utilities.v11;
using BelveNex.Communications.Server;

namespace BelveNex.Communications.Server
{
    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        /// <summary>
        /// Updates one construct of any of the nine handled types by sending that type's Modify
        /// request with ActionType.Update. The construct's Type property picks the log text, the
        /// message class and the server call, so Type must agree with the construct's runtime class
        /// or the downcast in the work callback throws InvalidCastException.
        /// </summary>
        private Response<object> UpdateConstruct(string ConstructID, AutomationConstruct theConstruct)
        {
            // The first callback only builds log text. The second receives the response to fill
            // and the caller's session, and passes the session on to the server call.
            return this.BaseMethod<object>(
                Entry =>
                {
                    // A blank line, then the local time and a CRLF, head the entry before the
                    // operation name; every method in this file writes the same header.
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);

                    // A Type outside the nine cases adds no operation line, so the entry then
                    // holds only the blank line and the timestamp.
                    switch (theConstruct.Type)
                    {
                        case ConstructType.Workflow:
                            Entry.AppendLine("UpdateWorkflow (/workflows/update)");
                            break;

                        case ConstructType.Task:
                            Entry.AppendLine("UpdateTask (/tasks/update)");
                            break;

                        case ConstructType.Process:
                            Entry.AppendLine("UpdateProcess (/processes/update)");
                            break;

                        // Trigger constructs are logged under the condition name and the
                        // /conditions/ route, the same wording used for triggers throughout this
                        // file.
                        case ConstructType.Trigger:
                            Entry.AppendLine("UpdateCondition (/conditions/update)");
                            break;

                        case ConstructType.Folder:
                            Entry.AppendLine("UpdateFolder (/folders/update)");
                            break;

                        case ConstructType.Agent:
                            Entry.AppendLine("UpdateAgent (/agents/update)");
                            break;

                        case ConstructType.AgentGroup:
                            Entry.AppendLine("UpdateAgentGroup (/agent_groups/update)");
                            break;

                        case ConstructType.User:
                            Entry.AppendLine("UpdateUser (/users/update)");
                            break;

                        case ConstructType.UserGroup:
                            Entry.AppendLine("UpdateUserGroup (/user_groups/update)");
                            break;
                    } //end switch 
                },
                (theResponse, theSession) =>
                {
                    ResponseMessageBase theResult = null;
                    // The route ID is written onto the submitted construct before dispatch, so any
                    // ID in the body is replaced and the server updates the construct the URL
                    // names. This changes the caller's object in place.
                    theConstruct.ID = ConstructID;

                    // Each case wraps the construct in its own request message with
                    // ActionType.Update. The reply is stored as the common base type so that one
                    // result check below covers all nine types.
                    switch (theConstruct.Type)
                    {
                        case ConstructType.Workflow:
                            ModifyWorkflowRequestMessage mwrm = new ModifyWorkflowRequestMessage();
                            mwrm.Action = ActionType.Update;
                            // This downcast depends on Type matching the actual class; for
                            // example, Type Workflow on a TaskConstruct throws here before any
                            // server call.
                            mwrm.Workflow = (WorkFlowConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyWorkflowRequest(mwrm, theSession);
                            break;

                        case ConstructType.Task:
                            ModifyTaskRequestMessage mtrm = new ModifyTaskRequestMessage();
                            mtrm.Action = ActionType.Update;
                            mtrm.Task = (TaskConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyTaskRequest(mtrm, theSession);
                            break;

                        case ConstructType.Process:
                            ModifyProcessRequestMessage mprm = new ModifyProcessRequestMessage();
                            mprm.Action = ActionType.Update;
                            mprm.Process = (ProcessConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyProcessRequest(mprm, theSession);
                            break;

                        case ConstructType.Trigger:
                            // Only trigger requests set UnsecureCredentials before sending; the
                            // other eight message types carry no such flag in this file.
                            ModifyTriggerRequestMessage mcrm = new ModifyTriggerRequestMessage();
                            mcrm.Action = ActionType.Update;
                            mcrm.Trigger = (TriggerConstruct)theConstruct;
                            //need to unsecure the password
                            mcrm.UnsecureCredentials = true;
                            theResult = this.m_ServerImplementor.ModifyTriggerRequest(mcrm, theSession);
                            break;

                        case ConstructType.Folder:
                            ModifyFolderRequestMessage mfrm = new ModifyFolderRequestMessage();
                            mfrm.Action = ActionType.Update;
                            mfrm.Folder = (FolderConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyFolderRequest(mfrm, theSession);
                            break;

                        case ConstructType.Agent:
                            ModifyAgentRequestMessage marm = new ModifyAgentRequestMessage();
                            marm.Action = ActionType.Update;
                            marm.Agent = (AgentConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyAgentRequest(marm, theSession);
                            break;

                        case ConstructType.AgentGroup:
                            ModifyAgentGroupRequestMessage magrm = new ModifyAgentGroupRequestMessage();
                            magrm.Action = ActionType.Update;
                            magrm.AgentGroup = (AgentGroupConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyAgentGroupRequest(magrm, theSession);
                            break;

                        case ConstructType.User:
                            ModifyUserRequestMessage murm = new ModifyUserRequestMessage();
                            murm.Action = ActionType.Update;
                            murm.User = (UserConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyUserRequest(murm, theSession);
                            break;

                        case ConstructType.UserGroup:
                            ModifyUserGroupRequestMessage mugrm = new ModifyUserGroupRequestMessage();
                            mugrm.Action = ActionType.Update;
                            mugrm.UserGroup = (UserGroupConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyUserGroupRequest(mugrm, theSession);
                            break;
                    } //end switch 

                    // A false ResponseResult is split on ResponseResultType: AuthFailed gets the
                    // dedicated auth-failure reply, and any other failure passes ResponseErrorText
                    // through to the client. A true result sets SUCCESS on the response.
                    if (!theResult.ResponseResult)
                    {
                        if (theResult.ResponseResultType == ResponseResultTypes.AuthFailed)
                        {
                            SetAuthFailureResponse(theResponse);
                        }
                        else
                        {
                            SetFailureResponse(theResponse, theResult.ResponseErrorText);
                        }
                    }
                    else
                        theResponse.Result = SUCCESS;
                }
            );
        } //end method 'UpdateConstruct'

        /// <summary>
        /// Deletes one construct by ID, after checking that the session's user holds Delete
        /// permission on it. The type is used only for the log text and the permission check,
        /// because the delete message itself carries just the ID.
        /// </summary>
        private Response<object> DeleteConstruct(ConstructType theType, string ConstructID)
        {
            return this.BaseMethod<object>(
                Entry =>
                {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);

                    // The switch only picks log wording; the delete call below is the same for
                    // every type.
                    switch (theType)
                    {
                        case ConstructType.Workflow:
                            Entry.AppendLine("DeleteWorkflow (/workflows/{id}/delete)");
                            break;

                        case ConstructType.Task:
                            Entry.AppendLine("DeleteTask (/tasks/{id}/delete)");
                            break;

                        case ConstructType.Process:
                            Entry.AppendLine("DeleteProcess (/processes/{id}/delete)");
                            break;

                        case ConstructType.Trigger:
                            Entry.AppendLine("DeleteCondition (/conditions/{id}/delete)");
                            break;

                        case ConstructType.Folder:
                            Entry.AppendLine("DeleteFolder (/folders/{id}/delete)");
                            break;

                        case ConstructType.Agent:
                            Entry.AppendLine("DeleteAgent (/agents/{id}/delete)");
                            break;

                        case ConstructType.AgentGroup:
                            Entry.AppendLine("DeleteAgentGroup (/agent_groups/{id}/delete)");
                            break;

                        case ConstructType.User:
                            Entry.AppendLine("DeleteUser (/users/{id}/delete)");
                            break;

                        case ConstructType.UserGroup:
                            Entry.AppendLine("DeleteUserGroup (/user_groups/{id}/delete)");
                            break;
                    } //end switch 

                    // The ID follows the operation name on its own tab-indented line, so for ID 42
                    // the entry ends with "\tID: 42".
                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
                },
                (theResponse, theSession) =>
                {
                    // Permission is checked before any delete call, using the session user's ID,
                    // the route ID, the type and the Delete permission; the fourth argument is
                    // passed as null here and in ToggleConstructEnableState.
                    if (!AuthorizeOperation(
                        theSession.User.ID,
                        ConstructID,
                        theType,
                        null,
                        ItemPermissionType.Delete))
                    {
                        // A refusal writes the unauthorized response and returns at once, so
                        // nothing reaches the server and SUCCESS is never set.
                        this.SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // The delete message holds a collection of IDs. Here it always holds exactly
                    // one, the route's ID.
                    DeleteConstructsRequestMessage data = new DeleteConstructsRequestMessage();
                    data.ConstructIDs.Add(ConstructID);
                    DeleteConstructsResponseMessage response = null;
                    response = this.m_ServerImplementor.DeleteConstructsRequest(data, theSession);

                    // Failures are mapped the same way as in the other methods: AuthFailed gets
                    // the auth-failure reply, and other failures carry the server's error text.
                    if (!response.ResponseResult)
                    {
                        if (response.ResponseResultType == ResponseResultTypes.AuthFailed)
                        {
                            SetAuthFailureResponse(theResponse);
                        }
                        else
                        {
                            SetFailureResponse(theResponse, response.ResponseErrorText);
                        }
                    }
                    else
                        theResponse.Result = SUCCESS;
                }
            );
        } //end method 'DeleteConstruct'

        /// <summary>
        /// Creates one construct. It follows the same pattern as UpdateConstruct, but with
        /// ActionType.Create, and no AuthorizeOperation call is made here.
        /// </summary>
        private Response<object> CreateConstruct(AutomationConstruct theConstruct)
        {
            // The log text differs from UpdateConstruct only in the Create verb and the /create
            // route; no ID line is written because the request carries no route ID.
            return this.BaseMethod<object>(
                Entry =>
                {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);

                    switch (theConstruct.Type)
                    {
                        case ConstructType.Workflow:
                            Entry.AppendLine("CreateWorkflow (/workflows/create)");
                            break;

                        case ConstructType.Task:
                            Entry.AppendLine("CreateTask (/tasks/create)");
                            break;

                        case ConstructType.Process:
                            Entry.AppendLine("CreateProcess (/processes/create)");
                            break;

                        case ConstructType.Trigger:
                            Entry.AppendLine("CreateCondition (/conditions/create)");
                            break;

                        case ConstructType.Folder:
                            Entry.AppendLine("CreateFolder (/folders/create)");
                            break;

                        case ConstructType.Agent:
                            Entry.AppendLine("CreateAgent (/agents/create)");
                            break;

                        case ConstructType.AgentGroup:
                            Entry.AppendLine("CreateAgentGroup (/agent_groups/create)");
                            break;

                        case ConstructType.User:
                            Entry.AppendLine("CreateUser (/users/create)");
                            break;

                        case ConstructType.UserGroup:
                            Entry.AppendLine("CreateUserGroup (/user_groups/create)");
                            break;
                    } //end switch 
                },
                (theResponse, theSession) =>
                {
                    // Unlike UpdateConstruct, no ID is assigned here, so whatever ID the submitted
                    // construct carries goes to the server unchanged.
                    ResponseMessageBase theResult = null;

                    // The cases match UpdateConstruct except that each message uses
                    // ActionType.Create, so the same Type-to-class agreement is needed for the
                    // downcasts.
                    switch (theConstruct.Type)
                    {
                        case ConstructType.Workflow:
                            ModifyWorkflowRequestMessage mwrm = new ModifyWorkflowRequestMessage();
                            mwrm.Action = ActionType.Create;
                            mwrm.Workflow = (WorkFlowConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyWorkflowRequest(mwrm, theSession);
                            break;

                        case ConstructType.Task:
                            ModifyTaskRequestMessage mtrm = new ModifyTaskRequestMessage();
                            mtrm.Action = ActionType.Create;
                            mtrm.Task = (TaskConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyTaskRequest(mtrm, theSession);
                            break;

                        case ConstructType.Process:
                            ModifyProcessRequestMessage mprm = new ModifyProcessRequestMessage();
                            mprm.Action = ActionType.Create;
                            mprm.Process = (ProcessConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyProcessRequest(mprm, theSession);
                            break;

                        // As in UpdateConstruct, only the trigger request sets
                        // UnsecureCredentials.
                        case ConstructType.Trigger:
                            ModifyTriggerRequestMessage mcrm = new ModifyTriggerRequestMessage();
                            mcrm.Action = ActionType.Create;
                            mcrm.Trigger = (TriggerConstruct)theConstruct;
                            //need to unsecure the password
                            mcrm.UnsecureCredentials = true;
                            theResult = this.m_ServerImplementor.ModifyTriggerRequest(mcrm, theSession);
                            break;

                        case ConstructType.Folder:
                            ModifyFolderRequestMessage mfrm = new ModifyFolderRequestMessage();
                            mfrm.Action = ActionType.Create;
                            mfrm.Folder = (FolderConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyFolderRequest(mfrm, theSession);
                            break;

                        case ConstructType.Agent:
                            ModifyAgentRequestMessage marm = new ModifyAgentRequestMessage();
                            marm.Action = ActionType.Create;
                            marm.Agent = (AgentConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyAgentRequest(marm, theSession);
                            break;

                        case ConstructType.AgentGroup:
                            ModifyAgentGroupRequestMessage magrm = new ModifyAgentGroupRequestMessage();
                            magrm.Action = ActionType.Create;
                            magrm.AgentGroup = (AgentGroupConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyAgentGroupRequest(magrm, theSession);
                            break;

                        case ConstructType.User:
                            ModifyUserRequestMessage murm = new ModifyUserRequestMessage();
                            murm.Action = ActionType.Create;
                            murm.User = (UserConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyUserRequest(murm, theSession);
                            break;

                        case ConstructType.UserGroup:
                            ModifyUserGroupRequestMessage mugrm = new ModifyUserGroupRequestMessage();
                            mugrm.Action = ActionType.Create;
                            mugrm.UserGroup = (UserGroupConstruct)theConstruct;
                            theResult = this.m_ServerImplementor.ModifyUserGroupRequest(mugrm, theSession);
                            break;
                    } //end switch 

                    // The outcome mapping is the same as in UpdateConstruct: AuthFailed, other
                    // failures with error text, or SUCCESS.
                    if (!theResult.ResponseResult)
                    {
                        if (theResult.ResponseResultType == ResponseResultTypes.AuthFailed)
                        {
                            SetAuthFailureResponse(theResponse);
                        }
                        else
                        {
                            SetFailureResponse(theResponse, theResult.ResponseErrorText);
                        }
                    }
                    else
                        theResponse.Result = SUCCESS;
                }
            );
        }

        /// <summary>
        /// A thin wrapper that passes true, so ToggleConstructEnableState turns the construct on.
        /// </summary>
        private Response<object> EnableConstruct(ConstructType theType, string ConstructID)
        {
            return this.ToggleConstructEnableState(theType, ConstructID, true);
        }

        /// <summary>
        /// A thin wrapper that passes false, so ToggleConstructEnableState turns the construct off.
        /// </summary>
        private Response<object> DisableConstruct(ConstructType theType, string ConstructID)
        {
            return this.ToggleConstructEnableState(theType, ConstructID, false);
        }

        /// <summary>
        /// Sets a construct's Enabled flag in three steps. It checks Edit permission, fetches the
        /// current details with ActionType.GetDetails, and sends an info update carrying the new
        /// flag only when the stored flag differs from ShouldEnable. Two calls with the same value
        /// therefore write once and report SUCCESS both times.
        /// </summary>
        private Response<object> ToggleConstructEnableState(ConstructType theType, string ConstructID, bool ShouldEnable)
        {
            return this.BaseMethod<object>(
                Entry =>
                {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);

                    // ShouldEnable picks Enable or Disable wording; both switches list the same
                    // eight types and log triggers under the condition name.
                    if (ShouldEnable)
                    {
                        switch (theType)
                        {
                            case ConstructType.Workflow:
                                Entry.AppendLine("EnableWorkflow (/workflows/{id}/enable)");
                                break;

                            case ConstructType.Task:
                                Entry.AppendLine("EnableTask (/tasks/{id}/enable)");
                                break;

                            case ConstructType.Process:
                                Entry.AppendLine("EnableProcess (/processes/{id}/enable)");
                                break;

                            case ConstructType.Trigger:
                                Entry.AppendLine("EnableCondition (/conditions/{id}/enable)");
                                break;

                            case ConstructType.Agent:
                                Entry.AppendLine("EnableAgent (/agents/{id}/enable)");
                                break;

                            case ConstructType.AgentGroup:
                                Entry.AppendLine("EnableAgentGroup (/agent_groups/{id}/enable)");
                                break;

                            case ConstructType.User:
                                Entry.AppendLine("EnableUser (/users/{id}/enable)");
                                break;

                            case ConstructType.UserGroup:
                                Entry.AppendLine("EnableUserGroup (/user_groups/{id}/enable)");
                                break;
                        } //end switch 
                    }
                    else
                    {
                        switch (theType)
                        {
                            case ConstructType.Workflow:
                                Entry.AppendLine("DisableWorkflow (/workflows/{id}/disable)");
                                break;

                            case ConstructType.Task:
                                Entry.AppendLine("DisableTask (/tasks/{id}/disable)");
                                break;

                            case ConstructType.Process:
                                Entry.AppendLine("DisableProcess (/processes/{id}/disable)");
                                break;

                            case ConstructType.Trigger:
                                Entry.AppendLine("DisableCondition (/conditions/{id}/disable)");
                                break;

                            case ConstructType.Agent:
                                Entry.AppendLine("DisableAgent (/agents/{id}/disable)");
                                break;

                            case ConstructType.AgentGroup:
                                Entry.AppendLine("DisableAgentGroup (/agent_groups/{id}/disable)");
                                break;

                            case ConstructType.User:
                                Entry.AppendLine("DisableUser (/users/{id}/disable)");
                                break;

                            case ConstructType.UserGroup:
                                Entry.AppendLine("DisableUserGroup (/user_groups/{id}/disable)");
                                break;
                        } //end switch 
                    }

                    // As in DeleteConstruct, the route ID closes the entry on a tab-indented line.
                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
                },
                (theResponse, theSession) =>
                {
                    // Enabling or disabling requires Edit permission, not Delete. A refusal
                    // returns before any server call is made.
                    if (!AuthorizeOperation(
                        theSession.User.ID,
                        ConstructID,
                        theType,
                        null,
                        ItemPermissionType.Edit))
                    {
                        this.SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // theConstruct stays null unless the detail fetch succeeds; theResult keeps
                    // the reply for the shared failure check after the switch.
                    AutomationConstruct theConstruct = null;
                    ResponseMessageBase theResult = null;

                    // Each case sends a GetDetails request holding a new construct with only the
                    // ID set. On success it downcasts the reply to the type-specific response
                    // message to read the full stored construct.
                    switch (theType)
                    {
                        case ConstructType.Workflow:
                            ModifyWorkflowRequestMessage mwrm = new ModifyWorkflowRequestMessage();
                            mwrm.Action = ActionType.GetDetails;
                            mwrm.Workflow = new WorkFlowConstruct();
                            mwrm.Workflow.ID = ConstructID;
                            theResult = this.m_ServerImplementor.ModifyWorkflowRequest(mwrm, theSession);
                            // The cast to ModifyWorkflowResponseMessage relies on the server
                            // returning that class for a workflow request; each case below makes
                            // the same assumption for its own type.
                            if (theResult.ResponseResult)
                                theConstruct = ((ModifyWorkflowResponseMessage)theResult).Workflow;
                            break;

                        case ConstructType.Task:
                            ModifyTaskRequestMessage mtrm = new ModifyTaskRequestMessage();
                            mtrm.Action = ActionType.GetDetails;
                            mtrm.Task = new TaskConstruct();
                            mtrm.Task.ID = ConstructID;
                            theResult = this.m_ServerImplementor.ModifyTaskRequest(mtrm, theSession);
                            if (theResult.ResponseResult)
                                theConstruct = ((ModifyTaskResponseMessage)theResult).Task;
                            break;

                        case ConstructType.Process:
                            ModifyProcessRequestMessage mprm = new ModifyProcessRequestMessage();
                            mprm.Action = ActionType.GetDetails;
                            mprm.Process = new ProcessConstruct();
                            mprm.Process.ID = ConstructID;
                            theResult = this.m_ServerImplementor.ModifyProcessRequest(mprm, theSession);
                            if (theResult.ResponseResult)
                                theConstruct = ((ModifyProcessResponseMessage)theResult).Process;
                            break;

                        // The trigger detail fetch sets UnsecureCredentials, as the trigger create
                        // and update calls do.
                        case ConstructType.Trigger:
                            ModifyTriggerRequestMessage mcrm = new ModifyTriggerRequestMessage();
                            mcrm.Action = ActionType.GetDetails;
                            mcrm.Trigger = new TriggerConstruct();
                            mcrm.Trigger.ID = ConstructID;
                            //need to unsecure the password
                            mcrm.UnsecureCredentials = true;
                            theResult = this.m_ServerImplementor.ModifyTriggerRequest(mcrm, theSession);
                            if (theResult.ResponseResult)
                                theConstruct = ((ModifyTriggerResponseMessage)theResult).Trigger;
                            break;
                            
                        case ConstructType.Agent:
                            ModifyAgentRequestMessage marm = new ModifyAgentRequestMessage();
                            marm.Action = ActionType.GetDetails;
                            marm.Agent = new AgentConstruct();
                            marm.Agent.ID = ConstructID;
                            theResult = this.m_ServerImplementor.ModifyAgentRequest(marm, theSession);
                            if (theResult.ResponseResult)
                                theConstruct = ((ModifyAgentResponseMessage)theResult).Agent;
                            break;

                        case ConstructType.AgentGroup:
                            ModifyAgentGroupRequestMessage magrm = new ModifyAgentGroupRequestMessage();
                            magrm.Action = ActionType.GetDetails;
                            magrm.AgentGroup = new AgentGroupConstruct();
                            magrm.AgentGroup.ID = ConstructID;
                            theResult = this.m_ServerImplementor.ModifyAgentGroupRequest(magrm, theSession);
                            if (theResult.ResponseResult)
                                theConstruct = ((ModifyAgentGroupResponseMessage)theResult).AgentGroup;
                            break;

                        case ConstructType.User:
                            ModifyUserRequestMessage murm = new ModifyUserRequestMessage();
                            murm.Action = ActionType.GetDetails;
                            murm.User = new UserConstruct();
                            murm.User.ID = ConstructID;
                            theResult = this.m_ServerImplementor.ModifyUserRequest(murm, theSession);
                            if (theResult.ResponseResult)
                                theConstruct = ((ModifyUserResponseMessage)theResult).User;
                            break;

                        case ConstructType.UserGroup:
                            ModifyUserGroupRequestMessage mugrm = new ModifyUserGroupRequestMessage();
                            mugrm.Action = ActionType.GetDetails;
                            mugrm.UserGroup = new UserGroupConstruct();
                            mugrm.UserGroup.ID = ConstructID;
                            theResult = this.m_ServerImplementor.ModifyUserGroupRequest(mugrm, theSession);
                            if (theResult.ResponseResult)
                                theConstruct = ((ModifyUserGroupResponseMessage)theResult).UserGroup;
                            break;
                    } //end switch 

                    // A failed fetch ends the request here with the auth-failure or error
                    // response, so no update is attempted.
                    if (!theResult.ResponseResult)
                    {
                        if (theResult.ResponseResultType == ResponseResultTypes.AuthFailed)
                        {
                            SetAuthFailureResponse(theResponse);
                        }
                        else
                        {
                            SetFailureResponse(theResponse, theResult.ResponseErrorText);
                        }
                        return;
                    }

                    // The update runs only when the stored flag is the opposite of the wanted one.
                    // For example, with ShouldEnable true and Enabled false, the test is false ==
                    // !true, so the update is sent; with Enabled already true, it is true ==
                    // false, so the update is skipped and SUCCESS is still returned. A null
                    // construct also skips the update.
                    if ((theConstruct != null)
                        && (theConstruct.Enabled == !ShouldEnable))
                    {
                        // An info construct built from the fetched construct is sent with only
                        // Enabled changed; the full construct is not resent.
                        AutomationObjectInfoConstruct theInfo = new AutomationObjectInfoConstruct(theConstruct);
                        theInfo.Enabled = ShouldEnable;
                        // The info request uses ActionType.Update and holds exactly one entry, the
                        // construct being toggled.
                        ModifyConstructInfosRequestMessage data = new ModifyConstructInfosRequestMessage();
                        data.Action = ActionType.Update;
                        data.ConstructInfos.Add(theInfo);

                        ModifyConstructInfosResponseMessage response = null;
                        response = this.m_ServerImplementor.ModifyConstructInfosRequest(data, theSession);
                        // A failed info update returns its own auth-failure or error response and
                        // skips SUCCESS.
                        if (!response.ResponseResult)
                        {
                            if (response.ResponseResultType == ResponseResultTypes.AuthFailed)
                            {
                                SetAuthFailureResponse(theResponse);
                            }
                            else
                            {
                                SetFailureResponse(theResponse, response.ResponseErrorText);
                            }

                            return;
                        }
                    }

                    // Reached when the flag was changed, or when it already had the wanted value.
                    theResponse.Result = SUCCESS;
                }
            );
        } //end method 'ToggleConstructEnableState'
    }
}
