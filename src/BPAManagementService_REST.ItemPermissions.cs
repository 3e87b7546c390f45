/*
 * Exposes REST operations that list, read, create, update and delete the permission entries
 * attached to a construct such as a workflow, task, process, condition, folder, agent, agent
 * group, user or user group. Each public method passes BaseMethod two anonymous delegates: the
 * first writes a log entry with a timestamp, a route label chosen by construct type, and the IDs
 * involved; the second checks the caller's right on the construct through AuthorizeOperation,
 * builds a ModifyItemPermissionsRequestMessage holding one ItemPermissionsConstruct, and sends it
 * with the session to m_ServerImplementor.ModifyItemPermissionsRequest. The server's reply is then
 * mapped onto the Response: authentication failures and other failures are reported differently,
 * and success sets SUCCESS plus any data. Reads require View, create and update require Edit, and
 * delete requires Delete on the construct. All three reads send the same IndexOfItemPermissions
 * request and differ only in how they shape the returned list.
 */
using System;
using System.Text;
using System.Collections.Generic;

using System.ServiceModel;

using BelveNex.Constructs.v11;
using BelveNex.Messages.WCF;

using BelveNex.Utilities.v11;

namespace BelveNex.Communications.Server
{
    #region Service

    public partial class BPAManagementService_REST : RESTServiceBase, IBPAManagementService_REST
    {
        #region Permissions Methods

        /// <summary>
        /// Returns only the ID strings of every permission entry on the construct, in the order the
        /// server returns them, by running an index request and projecting each returned entry to
        /// its ID.
        /// </summary>
        public Response<List<string>> GetListOfIDsOfAllConstructPermissions(ConstructType theType, string ConstructID)
        {
            // BaseMethod receives a logging delegate that fills a StringBuilder and an operation
            // delegate that fills the typed Response using the server session.
            return BaseMethod<List<string>>(
                delegate(StringBuilder Entry)
                {
                    Entry.AppendLine();
                    // The timestamp uses the server's local time, followed by an explicit CR LF so
                    // each field of the log entry sits on its own line.
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    // A ConstructType value with no case here writes no route line, but the ID
                    // line below is still appended, so the entry is never empty.
                    switch (theType)
                    {
                        case ConstructType.Workflow: Entry.AppendLine("GetListOfIDsOfAllWorkflowPermissions (/workflows/{id}/permissions/index)"); break;
                        case ConstructType.Task: Entry.AppendLine("GetListOfIDsOfAllTaskPermissions (/tasks/{id}/permissions/index)"); break;
                        case ConstructType.Process: Entry.AppendLine("GetListOfIDsOfAllProcessPermissions (/processes/{id}/permissions/index)"); break;
                        case ConstructType.Condition: Entry.AppendLine("GetListOfIDsOfAllConditionPermissions (/conditions/{id}/permissions/index)"); break;
                        case ConstructType.Folder: Entry.AppendLine("GetListOfIDsOfAllFolderPermissions (/folders/{id}/permissions/index)"); break;
                        case ConstructType.Agent: Entry.AppendLine("GetListOfIDsOfAllAgentPermissions (/agents/{id}/permissions/index)"); break;
                        case ConstructType.AgentGroup: Entry.AppendLine("GetListOfIDsOfAllAgentGroupPermissions (/agent_groups/{id}/permissions/index)"); break;
                        case ConstructType.User: Entry.AppendLine("GetListOfIDsOfAllUserPermissions (/users/{id}/permissions/index)"); break;
                        case ConstructType.UserGroup: Entry.AppendLine("GetListOfIDsOfAllUserGroupPermissions (/user_groups/{id}/permissions/index)"); break;
                    }
                    // The construct ID is logged exactly as received from the route; a null value
                    // formats as an empty string.
                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
                },
                delegate(Response<List<string>> theResponse, BPAManagementServerSession theSession)
                {
                    // Authenticate the user

                    if (AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.View) == false)
                    {
                        // Returning here means no request reaches the server when the caller lacks
                        // View rights on the construct.
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Create a new request message for the Server to process

                    ItemPermissionsConstruct aItemPermissions = new ItemPermissionsConstruct();
                    // Only ConstructID is set; this entry serves as a template telling the server
                    // which construct's permissions to index, and its own ID stays unset.
                    aItemPermissions.ConstructID = ConstructID;

                    // Execute the operation request on the server

                    ModifyItemPermissionsRequestMessage Request = new ModifyItemPermissionsRequestMessage();
                    // IndexOfItemPermissions asks the server for all entries on the construct
                    // instead of changing anything, despite the request message type's name.
                    Request.Action = ActionType.IndexOfItemPermissions;
                    Request.ItemPermissions.Add(aItemPermissions);

                    ModifyItemPermissionsResponseMessage Response = null;
                    // The reply is dereferenced immediately below, so this code relies on
                    // ModifyItemPermissionsRequest returning a message rather than null.
                    Response = m_ServerImplementor.ModifyItemPermissionsRequest(Request, theSession);

                    // If the operation failed, then set a failure message and return to the caller

                    if (Response.ResponseResult == false)
                    {
                        // An authentication failure from the server gets its own response type,
                        // separate from the user-unauthorized response used when
                        // AuthorizeOperation refuses the call; every other failure passes the
                        // server's error text through.
                        if (Response.ResponseResultType == ResponseResultTypes.AuthenticationFailure)
                            SetAuthFailureResponse(theResponse);
                        else
                            SetFailureResponse(theResponse, Response.ResponseErrorText);

                        // Returning keeps Data unset and Result not SUCCESS for any failed
                        // request.
                        return;
                    }

                    // The operation succeeded, set a success message and return to the caller along with any response data

                    List<string> aIDs = new List<string>();

                    // Projection example: if the server returns three entries with IDs "p1", "p2"
                    // and "p3", Data becomes ["p1", "p2", "p3"]; an empty reply gives an empty
                    // list, not null.
                    foreach (ItemPermissionsConstruct aPermission in Response.ItemPermissions)
                        aIDs.Add(aPermission.ID);

                    // Data is a new list built here, so later changes to it do not touch the reply
                    // message's collection.
                    theResponse.Data = aIDs;
                    // Result is set only after Data is filled, so a SUCCESS response always
                    // carries the ID list.
                    theResponse.Result = SUCCESS;
                });
        }

        /// <summary>
        /// Same index request and authorization as the ID list above, but the full permission
        /// entries are returned instead of just their IDs.
        /// </summary>
        public Response<List<ItemPermissionsConstruct>> GetListOfAllConstructPermissions(ConstructType theType, string ConstructID)
        {
            return BaseMethod<List<ItemPermissionsConstruct>>(
                delegate(StringBuilder Entry)
                {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    switch (theType)
                    {
                        case ConstructType.Workflow: Entry.AppendLine("GetListOfAllWorkflowPermissions (/workflows/{id}/permissions/list)"); break;
                        case ConstructType.Task: Entry.AppendLine("GetListOfAllTaskPermissions (/tasks/{id}/permissions/list)"); break;
                        case ConstructType.Process: Entry.AppendLine("GetListOfAllProcessPermissions (/processes/{id}/permissions/list)"); break;
                        case ConstructType.Condition: Entry.AppendLine("GetListOfAllConditionPermissions (/conditions/{id}/permissions/list)"); break;
                        case ConstructType.Folder: Entry.AppendLine("GetListOfAllFolderPermissions (/folders/{id}/permissions/list)"); break;
                        case ConstructType.Agent: Entry.AppendLine("GetListOfAllAgentPermissions (/agents/{id}/permissions/list)"); break;
                        case ConstructType.AgentGroup: Entry.AppendLine("GetListOfAllAgentGroupPermissions (/agent_groups/{id}/permissions/list)"); break;
                        case ConstructType.User: Entry.AppendLine("GetListOfAllUserPermissions (/users/{id}/permissions/list)"); break;
                        case ConstructType.UserGroup: Entry.AppendLine("GetListOfAllUserGroupPermissions (/user_groups/{id}/permissions/list)"); break;
                    }
                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
                },
                delegate(Response<List<ItemPermissionsConstruct>> theResponse, BPAManagementServerSession theSession)
                {
                    // Authenticate the user

                    if (AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.View) == false)
                    {
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Create a new request message for the Server to process

                    ItemPermissionsConstruct aItemPermissions = new ItemPermissionsConstruct();
                    // As in the ID listing, only ConstructID is filled so the server indexes that
                    // construct's entries.
                    aItemPermissions.ConstructID = ConstructID;

                    // Execute the operation request on the server

                    ModifyItemPermissionsRequestMessage Request = new ModifyItemPermissionsRequestMessage();
                    // Same IndexOfItemPermissions action as the other read operations; the request
                    // itself does not differ by operation.
                    Request.Action = ActionType.IndexOfItemPermissions;
                    Request.ItemPermissions.Add(aItemPermissions);

                    ModifyItemPermissionsResponseMessage Response = null;
                    // The call runs under the caller's session, so the server can apply its own
                    // checks on top of AuthorizeOperation.
                    Response = m_ServerImplementor.ModifyItemPermissionsRequest(Request, theSession);

                    // If the operation failed, then set a failure message and return to the caller

                    if (Response.ResponseResult == false)
                    {
                        if (Response.ResponseResultType == ResponseResultTypes.AuthenticationFailure)
                            SetAuthFailureResponse(theResponse);
                        else
                            SetFailureResponse(theResponse, Response.ResponseErrorText);

                        // Stops here on failure so the success branch below never runs with an
                        // unusable reply.
                        return;
                    }

                    // The operation succeeded, set a success message and return to the caller along with any response data

                    theResponse.Data = Response.ItemPermissions;
                    // Data was set to the reply's own ItemPermissions list object, so the caller
                    // receives the server's entries directly with no filtering or copying.
                    theResponse.Result = SUCCESS;
                });
        }

        /// <summary>
        /// Adds a new permission entry to the construct named in the route; the caller needs Edit
        /// rights on that construct, not on any existing permission.
        /// </summary>
        public Response<object> CreateConstructPermission(ConstructType theType, string ConstructID, ItemPermissionsConstruct newPermission)
        {
            return BaseMethod<object>(
                delegate(StringBuilder Entry)
                {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    switch (theType)
                    {
                        case ConstructType.Workflow: Entry.AppendLine("CreateWorkflowPermission (/workflows/{id}/permissions/create)"); break;
                        case ConstructType.Task: Entry.AppendLine("CreateTaskPermission (/tasks/{id}/permissions/create)"); break;
                        case ConstructType.Process: Entry.AppendLine("CreateProcessPermission (/processes/{id}/permissions/create)"); break;
                        case ConstructType.Condition: Entry.AppendLine("CreateConditionPermission (/conditions/{id}/permissions/create)"); break;
                        case ConstructType.Folder: Entry.AppendLine("CreateFolderPermission (/folders/{id}/permissions/create)"); break;
                        case ConstructType.Agent: Entry.AppendLine("CreateAgentPermission (/agents/{id}/permissions/create)"); break;
                        case ConstructType.AgentGroup: Entry.AppendLine("CreateAgentGroupPermission (/agent_groups/{id}/permissions/create)"); break;
                        case ConstructType.User: Entry.AppendLine("CreateUserPermission (/users/{id}/permissions/create)"); break;
                        case ConstructType.UserGroup: Entry.AppendLine("CreateUserGroupPermission (/user_groups/{id}/permissions/create)"); break;
                    }
                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
                },
                delegate(Response<object> theResponse, BPAManagementServerSession theSession)
                {
                    // Authenticate the user

                    if (AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.Edit) == false)
                    {
                        // Denied callers get the unauthorized response and no insert request is
                        // built.
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Create a new request message for the Server to process

                    ModifyItemPermissionsRequestMessage Request = new ModifyItemPermissionsRequestMessage();
                    // Insert tells the server to add the single entry carried in the message.
                    Request.Action = ActionType.Insert;
                    // The route's construct ID overwrites whatever ConstructID the request body
                    // carried, so the body cannot attach a permission to a different construct;
                    // this mutates the caller's object in place.
                    newPermission.ConstructID = ConstructID;
                    // The caller's own object is sent as the single entry, including any ID or
                    // other fields it already holds.
                    Request.ItemPermissions.Add(newPermission);

                    // Execute the operation request on the server

                    ModifyItemPermissionsResponseMessage Response = null;
                    // The outcome depends only on ResponseResult; no data from the reply is passed
                    // back to the caller.
                    Response = m_ServerImplementor.ModifyItemPermissionsRequest(Request, theSession);

                    // If the operation failed, then set a failure message and return to the caller

                    if (Response.ResponseResult == false)
                    {
                        // Failure mapping matches the read operations; on success no Data is set
                        // because Response<object> carries only the result here.
                        if (Response.ResponseResultType == ResponseResultTypes.AuthenticationFailure)
                            SetAuthFailureResponse(theResponse);
                        else
                            SetFailureResponse(theResponse, Response.ResponseErrorText);
                    }
                    else
                        // The operation succeeded, set a success message and return to the caller along with any response data
                        theResponse.Result = SUCCESS;
                });
        }

        /// <summary>
        /// Looks up one permission entry by fetching the construct's whole index from the server
        /// and scanning it for a case-insensitive ID match, since no single-item request is sent.
        /// </summary>
        public Response<ItemPermissionsConstruct> GetConstructPermissionByID(ConstructType theType, string ConstructID, string PermissionID)
        {
            // Both the construct ID and the permission ID are logged below so a lookup can be
            // traced back to its route.
            return BaseMethod<ItemPermissionsConstruct>(
                delegate(StringBuilder Entry)
                {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    switch (theType)
                    {
                        case ConstructType.Workflow: Entry.AppendLine("GetWorkflowPermissionByID (/workflows/{id}/permissions/{id2}/get)"); break;
                        case ConstructType.Task: Entry.AppendLine("GetTaskPermissionByID (/tasks/{id}/permissions/{id2}/get)"); break;
                        case ConstructType.Process: Entry.AppendLine("GetProcessPermissionByID (/processes/{id}/permissions/{id2}/get)"); break;
                        case ConstructType.Condition: Entry.AppendLine("GetConditionPermissionByID (/conditions/{id}/permissions/{id2}/get)"); break;
                        case ConstructType.Folder: Entry.AppendLine("GetFolderPermissionByID (/folders/{id}/permissions/{id2}/get)"); break;
                        case ConstructType.Agent: Entry.AppendLine("GetAgentPermissionByID (/agents/{id}/permissions/{id2}/get)"); break;
                        case ConstructType.AgentGroup: Entry.AppendLine("GetAgentGroupPermissionByID (/agent_groups/{id}/permissions/{id2}/get)"); break;
                        case ConstructType.User: Entry.AppendLine("GetUserPermissionByID (/users/{id}/permissions/{id2}/get)"); break;
                        case ConstructType.UserGroup: Entry.AppendLine("GetUserGroupPermissionByID (/user_groups/{id}/permissions/{id2}/get)"); break;
                    }
                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
                    // The permission ID is logged before any lookup, so it appears even when no
                    // matching entry exists.
                    Entry.AppendLine(string.Format("\tPermission ID: {0}", PermissionID));
                },
                delegate(Response<ItemPermissionsConstruct> theResponse, BPAManagementServerSession theSession)
                {
                    // Authenticate the user

                    if (AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.View) == false)
                    {
                        // View rights on the construct are enough to read any one of its
                        // permissions.
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Create a new request message for the Server to process

                    ItemPermissionsConstruct aItemPermissions = new ItemPermissionsConstruct();
                    // The template carries only the construct ID; PermissionID is not sent to the
                    // server and is used only in the local scan below.
                    aItemPermissions.ConstructID = ConstructID;

                    // Execute the operation request on the server

                    ModifyItemPermissionsRequestMessage Request = new ModifyItemPermissionsRequestMessage();
                    // Reuses the index action rather than a by-ID request, so the cost grows with
                    // the number of permissions on the construct.
                    Request.Action = ActionType.IndexOfItemPermissions;
                    Request.ItemPermissions.Add(aItemPermissions);

                    ModifyItemPermissionsResponseMessage Response = null;
                    // Same server call and failure handling as the list operations, under the
                    // caller's session.
                    Response = m_ServerImplementor.ModifyItemPermissionsRequest(Request, theSession);

                    // If the operation failed, then set a failure message and return to the caller

                    if (Response.ResponseResult == false)
                    {
                        if (Response.ResponseResultType == ResponseResultTypes.AuthenticationFailure)
                            SetAuthFailureResponse(theResponse);
                        else
                            SetFailureResponse(theResponse, Response.ResponseErrorText);

                        // On failure the lookup below is skipped and Data stays unset.
                        return;
                    }

                    // Try and locate the item permissions by ID

                    aItemPermissions = null;

                    // Both sides are lowercased with ToLower, so a route value "Perm-A1" matches a
                    // stored ID "perm-a1".
                    string aID = PermissionID.ToLower();

                    // The first entry whose ID matches wins and the loop stops; any later
                    // duplicates with the same ID are ignored.
                    foreach (ItemPermissionsConstruct aPermissions in Response.ItemPermissions)
                        if (aPermissions.ID.ToLower() == aID)
                        {
                            // The reply's own entry object is returned, not a copy.
                            aItemPermissions = aPermissions;
                            break;
                        }

                    // The operation succeeded, set a success message and return to the caller along with any response data

                    theResponse.Data = aItemPermissions;
                    // A missing permission is still reported as SUCCESS, with Data left null from
                    // the reset before the loop, rather than as a failure.
                    theResponse.Result = SUCCESS;
                });
        }

        /// <summary>
        /// Replaces an existing permission entry on the construct; the caller needs Edit rights on
        /// the construct, and both IDs come from the route.
        /// </summary>
        public Response<object> UpdateConstructPermission(ConstructType theType, string ConstructID, string PermissionID, ItemPermissionsConstruct thePermission)
        {
            return BaseMethod<object>(
                delegate(StringBuilder Entry)
                {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    switch (theType)
                    {
                        case ConstructType.Workflow: Entry.AppendLine("UpdateWorkflowPermission (/workflows/{id}/permissions/{id2}/update)"); break;
                        case ConstructType.Task: Entry.AppendLine("UpdateTaskPermission (/tasks/{id}/permissions/{id2}/update)"); break;
                        case ConstructType.Process: Entry.AppendLine("UpdateProcessPermission (/processes/{id}/permissions/{id2}/update)"); break;
                        case ConstructType.Condition: Entry.AppendLine("UpdateConditionPermission (/conditions/{id}/permissions/{id2}/update)"); break;
                        case ConstructType.Folder: Entry.AppendLine("UpdateFolderPermission (/folders/{id}/permissions/{id2}/update)"); break;
                        case ConstructType.Agent: Entry.AppendLine("UpdateAgentPermission (/agents/{id}/permissions/{id2}/update)"); break;
                        case ConstructType.AgentGroup: Entry.AppendLine("UpdateAgentGroupPermission (/agent_groups/{id}/permissions/{id2}/update)"); break;
                        case ConstructType.User: Entry.AppendLine("UpdateUserPermission (/users/{id}/permissions/{id2}/update)"); break;
                        case ConstructType.UserGroup: Entry.AppendLine("UpdateUserGroupPermission (/user_groups/{id}/permissions/{id2}/update)"); break;
                    }
                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
                    Entry.AppendLine(string.Format("\tPermission ID: {0}", PermissionID));
                },
                delegate(Response<object> theResponse, BPAManagementServerSession theSession)
                {
                    // Authenticate the user

                    if (AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.Edit) == false)
                    {
                        // Denied callers get the unauthorized response and no modify request is
                        // sent.
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Create a new request message for the Server to process

                    ModifyItemPermissionsRequestMessage Request = new ModifyItemPermissionsRequestMessage();
                    // Modify tells the server to update the entry identified by the ID set just
                    // below.
                    Request.Action = ActionType.Modify;
                    // The route's permission and construct IDs overwrite any IDs in the body, so
                    // the update targets exactly the entry named in the route; the caller's object
                    // is changed in place.
                    thePermission.ID = PermissionID;
                    thePermission.ConstructID = ConstructID;
                    // The whole body is sent, so every field it carries is passed to the server
                    // along with the two route IDs.
                    Request.ItemPermissions.Add(thePermission);

                    // Execute the operation request on the server

                    ModifyItemPermissionsResponseMessage Response = null;
                    // The server decides whether the entry exists; this method only reports its
                    // result.
                    Response = m_ServerImplementor.ModifyItemPermissionsRequest(Request, theSession);

                    // If the operation failed, then set a failure message and return to the caller

                    if (Response.ResponseResult == false)
                    {
                        // Same mapping as elsewhere: authentication failure, or failure with the
                        // server's text, else SUCCESS with no Data.
                        if (Response.ResponseResultType == ResponseResultTypes.AuthenticationFailure)
                            SetAuthFailureResponse(theResponse);
                        else
                            SetFailureResponse(theResponse, Response.ResponseErrorText);
                    }
                    else
                        // The operation succeeded, set a success message and return to the caller along with any response data
                        theResponse.Result = SUCCESS;
                });
        }

        /// <summary>
        /// Removes one permission entry from the construct; this is the only operation here that
        /// checks for Delete rather than View or Edit.
        /// </summary>
        public Response<object> DeleteConstructPermission(ConstructType theType, string ConstructID, string PermissionID)
        {
            // As with create and update, the result type is object and carries no payload.
            return BaseMethod<object>(
                delegate(StringBuilder Entry)
                {
                    Entry.AppendLine();
                    Entry.AppendFormat("{0}\r\n", DateTime.Now);
                    switch (theType)
                    {
                        case ConstructType.Workflow: Entry.AppendLine("DeleteWorkflowPermission (/workflows/{id}/permissions/{id2}/delete)"); break;
                        case ConstructType.Task: Entry.AppendLine("DeleteTaskPermission (/tasks/{id}/permissions/{id2}/delete)"); break;
                        case ConstructType.Process: Entry.AppendLine("DeleteProcessPermission (/processes/{id}/permissions/{id2}/delete)"); break;
                        case ConstructType.Condition: Entry.AppendLine("DeleteConditionPermission (/conditions/{id}/permissions/{id2}/delete)"); break;
                        case ConstructType.Folder: Entry.AppendLine("DeleteFolderPermission (/folders/{id}/permissions/{id2}/delete)"); break;
                        case ConstructType.Agent: Entry.AppendLine("DeleteAgentPermission (/agents/{id}/permissions/{id2}/delete)"); break;
                        case ConstructType.AgentGroup: Entry.AppendLine("DeleteAgentGroupPermission (/agent_groups/{id}/permissions/{id2}/delete)"); break;
                        case ConstructType.User: Entry.AppendLine("DeleteUserPermission (/users/{id}/permissions/{id2}/delete)"); break;
                        case ConstructType.UserGroup: Entry.AppendLine("DeleteUserGroupPermission (/user_groups/{id}/permissions/{id2}/delete)"); break;
                    }
                    Entry.AppendLine(string.Format("\tID: {0}", ConstructID));
                    // Both IDs are written to the log before authorization, so refused deletes are
                    // also recorded.
                    Entry.AppendLine(string.Format("\tPermission ID: {0}", PermissionID));
                },
                delegate(Response<object> theResponse, BPAManagementServerSession theSession)
                {
                    // Authenticate the user

                    if (AuthorizeOperation(theSession.User.ID, ConstructID, theType, null, ItemPermissionType.Delete) == false)
                    {
                        // Denied callers get the unauthorized response and nothing is deleted.
                        SetUserUnAuthorizedReponse(theResponse);
                        return;
                    }

                    // Create a new request message for the Server to process

                    ItemPermissionsConstruct aItemPermissions = new ItemPermissionsConstruct();
                    // Only the two IDs are filled, since a delete needs nothing else to identify
                    // the entry.
                    aItemPermissions.ID = PermissionID;
                    aItemPermissions.ConstructID = ConstructID;

                    // Execute the operation request on the server

                    ModifyItemPermissionsRequestMessage Request = new ModifyItemPermissionsRequestMessage();
                    // Delete tells the server to remove the entry matching the IDs in the single
                    // item.
                    Request.Action = ActionType.Delete;
                    Request.ItemPermissions.Add(aItemPermissions);

                    ModifyItemPermissionsResponseMessage Response = null;
                    // Whether a missing entry counts as failure is decided by the server through
                    // ResponseResult.
                    Response = m_ServerImplementor.ModifyItemPermissionsRequest(Request, theSession);

                    // If the operation failed, then set a failure message and return to the caller

                    if (Response.ResponseResult == false)
                    {
                        // Failure mapping is the same as the other operations; success sets
                        // SUCCESS with no Data.
                        if (Response.ResponseResultType == ResponseResultTypes.AuthenticationFailure)
                            SetAuthFailureResponse(theResponse);
                        else
                            SetFailureResponse(theResponse, Response.ResponseErrorText);
                    }
                    else
                        // The operation succeeded, set a success message and return to the caller along with any response data
                        theResponse.Result = SUCCESS;
                });

        }

        #endregion
    }

    #endregion
}
