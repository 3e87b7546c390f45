/*
 * Declares the management server's HTTP/JSON interface as a WCF service contract, with one method
 * per endpoint and no behaviour of its own. WCF picks a method by matching the request's verb and
 * path against that method's WebInvoke template. Braced variables in the path or query bind by
 * name to the string, int or bool parameters. The one parameter not named in a template is read
 * from the JSON request body. Each resource family repeats a similar shape: index and list queries
 * with filter, sort and paging, then create, get, update and delete. Most also have child
 * collections for permissions and audit events, and some add execution events, instances,
 * properties and run, enable or disable actions. Every method returns the same generic Response
 * wrapper, whose payload type differs by operation.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using BelveNex.Constructs.v11;
using Swagger.Attributes;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// ServiceContract exposes this interface to WCF, and the OperationContract plus WebInvoke pair
    /// on each member makes it reachable over a web HTTP endpoint. The Swagger attributes here and
    /// on the members feed generated API documentation. They take no part in request dispatch or
    /// parameter binding, so editing their text changes only what the documentation shows. All
    /// templates below are relative to whatever base address the host assigns to this contract.
    /// </summary>
    [ServiceContract]
    [Swagger("/BPAManagement")]
    [SwaggerServiceInfo("Belvenex Enterprise 11", "11.4.0")]
    /// <summary>
    ///     Provides the REST/HTTP based management functions for the server
    /// </summary>
    public interface IBPAManagementService_REST
    {
        #region Misc

        /// <summary>
        /// This is the only operation here whose attributes document no Authorization header, so
        /// generated documentation shows it as callable without Basic credentials. Whether the host
        /// enforces that is decided outside this contract. The template has no variables and the
        /// method takes no parameters. RequestFormat is therefore irrelevant, and the reply is
        /// serialized as JSON because of ResponseFormat.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Info", false)]
        [SwaggerPath(null, "Gets information about the server.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "info/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<SystemInfo> GetSystemInfo();
        #endregion

        #region Workflows

        /// <summary>
        /// Returns only IDs for the page, while the list operation on the next template takes the
        /// same six query variables and returns full workflow constructs. WCF binds query values by
        /// the braced names, not the snake_case keys. For example, filter_sets reaches FilterSets.
        /// A key the client leaves out binds as null for strings and 0 for ints. So
        /// workflows/index?start_index=20&amp;page_size=10 arrives with FilterSets, SortFieldName,
        /// SortOrder and FolderID all null, PageStartIndex 20 and PageSize 10.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all workflows.")]
        [WebInvoke(Method = "GET",
           UriTemplate = "workflows/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllWorkflows(

            [SwaggerParameter(
                description: "Sets of filter parameters seperated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case sensative. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,

            [SwaggerParameter(
                 description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,

            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Uses the same query shape as the ID index above, so a client can switch between IDs and
        /// full WorkFlowConstructEx records without changing its query string. Because the int
        /// parameters cannot be null, an omitted start_index or page_size arrives as 0, just like
        /// an explicit 0. A non-numeric value such as page_size=ten fails WCF's query string
        /// conversion before any implementation code runs.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all workflows.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "workflows/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<WorkFlowConstructEx>> GetListOfAllWorkflows(
            [SwaggerParameter(
                description: "Sets of filter parameters seperated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case sensative. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,

            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,

            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );


        /// <summary>
        /// The template names no variables, so newWorkflow is the single body parameter,
        /// deserialized from the JSON request body into WorkFlowConstruct. With the default bare
        /// body style, WCF allows only one such parameter per operation. Adding a second body
        /// argument would require switching the operation to a wrapped body style, which also
        /// changes the JSON clients must send. The reply payload is typed only as object.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new workflow.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateWorkflow(
            WorkFlowConstruct newWorkflow
            );

        /// <summary>
        /// WorkflowID is taken from the second path segment. For example, GET workflows/abc123/get
        /// binds WorkflowID to "abc123". Path variables in WCF templates are always strings, so ID
        /// format checks can only happen in the implementation. Unlike the list endpoints, this
        /// returns the plain WorkFlowConstruct type rather than the Ex variant.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified workflow.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "workflows/{WorkflowID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<WorkFlowConstruct> GetWorkflowByID(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID);


        /// <summary>
        /// WorkflowID is bound from the path, and theWorkflow is deserialized from the JSON body as
        /// the only parameter not named in the template. The two values are bound separately, and
        /// nothing in this contract requires them to agree. Any check of an ID inside the body
        /// against the path ID is left to the implementation. The verb is POST, so a PUT to this
        /// path does not match and is rejected with method-not-allowed.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified workflow.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateWorkflow(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            WorkFlowConstruct theWorkflow);

        /// <summary>
        /// Deletion is a POST to a dedicated path segment rather than an HTTP DELETE on the
        /// resource URI. Clients must send POST, because WebInvoke pins the verb and a DELETE
        /// request to this path will not dispatch here. All arguments come from the path, and no
        /// body parameter is declared.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified workflow.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteWorkflow(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID);

        
        /// <summary>
        /// WorkflowID comes from the path and Variables from the variables query key. The C#
        /// default of null has no effect on WCF binding, because an omitted query key already binds
        /// as null. The documented pair format contains quotes, braces and pipes, so clients should
        /// percent-encode it in the URL. The result is a single string, whereas RunTask and
        /// RunProcess return lists of strings.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Runs the specified workflow.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/run?variables={Variables}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<string> RunWorkflow(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,

            [SwaggerParameter(
                description: "Variable name/value pairs with the following format: {\"varname1\",\"varval1\"|\"varname2\",\"varval2\"}.")]
            string Variables = null);
        
        /// <summary>
        /// Enable and disable are separate POST endpoints that differ only in their final path
        /// segment. The workflow ID in the path is the whole input. Neither operation carries a
        /// state flag in a body, so the action is chosen purely by which path is called.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Enables the specified workflow.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/enable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> EnableWorkflow(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID);

        
        /// <summary>
        /// Mirrors the enable operation above, with the same path binding and untyped reply. A
        /// request must use POST, since the verb is fixed by WebInvoke.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Disables the specified workflow.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/disable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DisableWorkflow(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID);
        
        /// <summary>
        /// Properties are exposed as their own sub-resource with a separate construct type,
        /// WorkflowPropertiesConstruct. They are read here and written through the properties
        /// update operation, independently of the full workflow get and update pair. The reply
        /// carries that properties type rather than WorkFlowConstruct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the properties of the specified workflow.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "workflows/{WorkflowID}/properties/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<WorkflowPropertiesConstruct> GetWorkflowProperties(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID);


        /// <summary>
        /// Operates on the workflow as a whole, addressed only by WorkflowID. This differs from the
        /// instance-level resume operation further down, whose path also carries an InstanceID
        /// under running_instances. The two resume paths differ in segment count, so WCF cannot
        /// confuse them when matching.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Resumes the specified failed workflow.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/resume",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> ResumeWorkflowFromFailure(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID);



        /// <summary>
        /// Takes WorkflowID from the path and theWorkflowProperties from the JSON body. The body
        /// type matches what the properties get operation returns, so a client can read the
        /// construct, edit it and post it back. The reply payload is untyped object, like the other
        /// mutating operations.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified workflow's properties.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/properties/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateWorkflowProperties(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            WorkflowPropertiesConstruct theWorkflowProperties);

        
        #endregion

        #region Workflow permissions

        /// <summary>
        /// Lists permission IDs under one workflow. The template has no filter, sort or paging
        /// variables, so the result is whatever full set the implementation returns for that
        /// WorkflowID. Individual entries are then fetched through the permission get operation
        /// using the same WorkflowID and one of these IDs.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified workflow.")]
        [WebInvoke(Method = "GET",
           UriTemplate = "workflows/{WorkflowID}/permissions/index",
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllWorkflowPermissions(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID
            );

        /// <summary>
        /// Both a path variable and a body parameter are present. WorkflowID binds from the path
        /// and newPermission is deserialized from the JSON body as the only unnamed parameter. The
        /// same ItemPermissionsConstruct type is used for permissions on tasks, processes,
        /// conditions, folders, agents, agent groups, users and user groups, so its JSON shape is
        /// shared across all those endpoints.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new permission for the specified workflow.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateWorkflowPermission(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            ItemPermissionsConstruct newPermission
            );

        /// <summary>
        /// Two path variables bind by name, WorkflowID from the second segment and PermissionID
        /// from the fourth. For example, workflows/w1/permissions/p9/get yields WorkflowID "w1" and
        /// PermissionID "p9". The contract does not itself tie the permission to that workflow;
        /// that association is enforced, if at all, by the implementation.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified permission.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "workflows/{WorkflowID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetWorkflowPermissionByID(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Binds WorkflowID and PermissionID from the path and thePermission from the JSON body.
        /// The body type matches the reply of the permission get operation, so a read-modify-post
        /// round trip needs no conversion.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateWorkflowPermission(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// A POST-only delete addressed by both IDs in the path, with no body parameter. Changing
        /// either braced name in the template without renaming the matching parameter makes WCF
        /// reject the contract when the service host opens.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteWorkflowPermission(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        #endregion

        #region Get workflow events

        /// <summary>
        /// Audit-event IDs are listed per workflow without any time range, filter or paging
        /// variables. The system-wide audit events operation near the end is the one that accepts a
        /// range and filters. Both share GeneralEventConstruct as the per-event type.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified workflow.")]
        [WebInvoke(Method = "GET",
           UriTemplate = "workflows/{WorkflowID}/audit_events/index",
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllWorkflowAuditEvents(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID
            );

        /// <summary>
        /// Returns a GeneralEventConstruct, the same event type used by every other audit event get
        /// operation and by the global audit event list. Client code can therefore handle audit
        /// events from any resource family with one type.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "workflows/{WorkflowID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetWorkflowAuditEventByID(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(true,
                description: "The ID of the audit event.")]
            string AuditEventID);

        /// <summary>
        /// Execution events form a separate collection from audit events, with their own path
        /// segment and their own construct type. An ID obtained here is meant for the execution
        /// event get operation below, not for the audit event get.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all execution events for the specified workflow.")]
        [WebInvoke(Method = "GET",
           UriTemplate = "workflows/{WorkflowID}/execution_events/index",
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllWorkflowExecutionEvents(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID
            );

        /// <summary>
        /// Binds the workflow and execution event IDs from the path and returns
        /// ExecutionEventConstruct. The global execution events list returns the same type, so
        /// per-workflow and system-wide results share one schema.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified execution event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "workflows/{WorkflowID}/execution_events/{ExecutionEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ExecutionEventConstruct> GetWorkflowExecutionEventByID(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(true,
                description: "The ID of the execution event.")]
            string ExecutionEventID);

        #endregion

        #region Workflow instances


        /// <summary>
        /// The instances index path takes only WorkflowID and returns IDs. By contrast, the
        /// system-wide instances list at the end of the contract returns full InstanceConstruct
        /// records with range, filter and paging options.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all instances of the specified workflow.")]
        [WebInvoke(Method = "GET",
           UriTemplate = "workflows/{WorkflowID}/instances/index",
           RequestFormat = WebMessageFormat.Json,
           ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllWorkflowInstances(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID
            );

        /// <summary>
        /// The path segment running_instances separates this collection from instances, which by
        /// name covers all instances rather than only running ones. IDs returned here are the ones
        /// the stop, pause and resume operations below expect as InstanceID.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all running instances of the specified workflow.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "workflows/{WorkflowID}/running_instances/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllWorkflowRunningInstances(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID
            );
        
        /// <summary>
        /// Addresses one running instance through two path variables. For example,
        /// workflows/w1/running_instances/i7/stop binds WorkflowID "w1" and InstanceID "i7". Stop,
        /// pause and resume share this prefix and differ only in the last literal segment, which is
        /// what lets WCF tell them apart.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Stops the specified instance.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/running_instances/{InstanceID}/stop",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> StopWorkflowInstance(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(true,
                description: "The ID of the running instance.")]
            string InstanceID);


        /// <summary>
        /// Same binding as stop, with the pause literal as the final segment. A paused instance is
        /// presumably returned to running through the resume operation that follows, which shares
        /// the identical two-ID path prefix.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Pauses the specified instance.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/running_instances/{InstanceID}/pause",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> PauseWorkflowInstance(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(true,
                description: "The ID of the running instance.")]
            string InstanceID);
        
        /// <summary>
        /// Resume at the instance level needs both IDs. The workflow-level resume earlier in the
        /// contract takes only WorkflowID and uses a shorter path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Resumes the specified instance.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "workflows/{WorkflowID}/running_instances/{InstanceID}/resume",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> ResumeWorkflowInstance(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(true,
                description: "The ID of the running instance.")]
            string InstanceID);


        /// <summary>
        /// Returns DependentItem records rather than IDs or workflow constructs, and takes no
        /// filter_sets variable, unlike the top-level workflow queries. FolderID is last in both
        /// the template and the parameter list here, while the index and list templates put
        /// folder_id before start_index. Because WCF binds by variable name, that ordering
        /// difference has no effect on which value reaches which parameter. The literal list after
        /// the ID gives this path three segments, distinct from workflows/list, which has two.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Workflows", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list workflows contain specified workflow in the system.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "workflows/{WorkflowID}/list?sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}&folder_id={FolderID}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<DependentItem>> ListWorkflowsThatUseThisWorkFlow(
            [SwaggerParameter(true,
                description: "The ID of the workflow.")]
            string WorkflowID,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on Name field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID
                );

        #endregion

        #region Tasks

        /// <summary>
        /// Task queries use the same six query variables as the workflow queries, bound by name in
        /// the same way. Omitted strings arrive as null and omitted ints as 0. For example,
        /// tasks/index?sort_field=Name&amp;sort_order=DSC binds SortFieldName "Name", SortOrder
        /// "DSC" and both paging ints 0.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all tasks.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllTasks(
            [SwaggerParameter(
                description: "Sets of filter parameters seperated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case sensative. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Full-record counterpart of the task ID index, returning TaskConstructEx items with an
        /// identical query shape. Keeping both templates in step matters, because a client that
        /// pages IDs and then lists records expects both to honour the same filter_sets and sort
        /// keys.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all tasks.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<TaskConstructEx>> GetListOfAllTasks(
            [SwaggerParameter(
                description: "Sets of filter parameters seperated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case sensative. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// newTask is the only parameter and the template names no variables, so the whole JSON
        /// request body is deserialized into TaskConstruct. A second body parameter would not be
        /// allowed under the default bare body style.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new task.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateTask(
            TaskConstruct newTask
            );

        /// <summary>
        /// Returns the plain TaskConstruct, whereas the list operation returns TaskConstructEx. A
        /// client updating a task should therefore start from this operation's output, which
        /// matches the body type the update operation expects.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified task.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<TaskConstruct> GetTaskByID(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// TaskID is bound from the path and theTask from the JSON body. Both are passed separately
        /// to the implementation, which decides how to handle an ID that may also be present inside
        /// the construct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified task.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateTask(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            TaskConstruct theTask);

        /// <summary>
        /// A POST-only delete addressed by the task ID segment, with no body parameter. Requests
        /// using the HTTP DELETE verb do not reach this method.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified task.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteTask(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// Among the run endpoints, only RunTask offers both an agent and an agent-group selector
        /// in the query. All three query strings are optional: omitted ones bind as null, and the
        /// documented rule then picks AgentID over AgentGroupID when both are present. For example,
        /// run?agent_id=a1&amp;agent_group_id=g2 runs on a1. Unlike RunWorkflow, the result is a
        /// list of strings.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Runs the specified task.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/run?agent_id={AgentID}&agent_group_id={AgentGroupID}&variables={Variables}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> RunTask(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(
                description: "The ID of the Agent on which specified task will run.")]
            string AgentID,
            [SwaggerParameter(
                description: "The ID of the Agent Group on which specified task will run. If both Agent and Agent Group are provided, Agent will be used.")]
            string AgentGroupID,
            [SwaggerParameter(
                description: "Variable name/value pairs with the following format: {\"varname1\",\"varval1\"|\"varname2\",\"varval2\"}.")]
            string Variables = null);

        /// <summary>
        /// Enables the task named in the path. The operation has no body and returns an untyped
        /// payload, mirroring the workflow enable endpoint.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Enables the specified task.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/enable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> EnableTask(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// Counterpart to the task enable operation, differing only in the final literal segment.
        /// Both are POST-only.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Disables the specified task.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/disable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DisableTask(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// Returns TaskPropertiesConstruct, a type separate from TaskConstruct. Properties can
        /// therefore be read and written without touching the full task definition.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the properties of the specified task.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/properties/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<TaskPropertiesConstruct> GetTaskProperties(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// Writes the properties sub-resource. TaskID comes from the path and theTaskProperties
        /// from the JSON body, in the same shape the properties get operation returns.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified task's properties.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/properties/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateTaskProperties(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            TaskPropertiesConstruct theTaskProperties);

        /// <summary>
        /// Returns all permission IDs for the task, with no paging variables. Each ID can be passed
        /// back as PermissionID in the get, update and delete permission templates under the same
        /// TaskID.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified task.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/permissions/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllTaskPermissions(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// TaskID binds from the path and newPermission from the body, using the
        /// ItemPermissionsConstruct type shared by every resource's permission endpoints.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new permission for the specified task.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateTaskPermission(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            ItemPermissionsConstruct newPermission);

        /// <summary>
        /// Binds TaskID and PermissionID by name from the path. For example,
        /// tasks/t5/permissions/p2/get gives TaskID "t5" and PermissionID "p2".
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified permission.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetTaskPermissionByID(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Two path IDs plus the replacement ItemPermissionsConstruct from the JSON body. Its shape
        /// matches the permission get reply, so a fetched permission can be edited and posted back
        /// unchanged in form.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateTaskPermission(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// Removes one permission addressed by both path IDs. The operation is POST-only and has no
        /// body parameter.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteTaskPermission(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Per-task audit event IDs, with no range or filter variables. For time-bounded or
        /// filtered queries across all resources, the global audit events operation is the one to
        /// use.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified task.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/audit_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllTaskAuditEvents(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// Returns one GeneralEventConstruct, addressed by the task ID and the audit event ID in
        /// the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetTaskAuditEventByID(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(true,
                description: "The ID of the audit event.")]
            string AuditEventID);

        /// <summary>
        /// Lists execution event IDs for the task. These IDs belong to the execution event get
        /// operation below, not to the audit event get.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all execution events for the specified task.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/execution_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllTaskExecutionEvents(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// Returns ExecutionEventConstruct for one event under the task. This is the same type the
        /// workflow, process, condition and agent variants return.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified execution event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/execution_events/{ExecutionEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ExecutionEventConstruct> GetTaskExecutionEventByID(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(true,
                description: "The ID of the execution event.")]
            string ExecutionEventID);

        /// <summary>
        /// Lists all instance IDs for the task. The collection is kept apart from
        /// running_instances, whose IDs feed the stop, pause and resume operations.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all instances of the specified task.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/instances/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllTaskInstances(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// Lists only running instance IDs for the task. These are the values expected as
        /// InstanceID by the three instance control operations that follow.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all running instances of the specified task.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/running_instances/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllTaskRunningInstances(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID);

        /// <summary>
        /// Stops a task instance addressed by TaskID and InstanceID in the path. Like the workflow
        /// variant, stop, pause and resume share the prefix and are distinguished only by the final
        /// literal.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Stops the specified instance.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/running_instances/{InstanceID}/stop",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> StopTaskInstance(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(true,
                description: "The ID of the running instance.")]
            string InstanceID);

        /// <summary>
        /// Pauses a task instance. The binding is identical to stop, and nothing is read from the
        /// body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Pauses the specified instance.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/running_instances/{InstanceID}/pause",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> PauseTaskInstance(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(true,
                description: "The ID of the running instance.")]
            string InstanceID);

        /// <summary>
        /// Resumes a task instance. The same two path IDs are bound, and the reply payload is
        /// untyped.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Resumes the specified instance.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "tasks/{TaskID}/running_instances/{InstanceID}/resume",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> ResumeTaskInstance(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(true,
                description: "The ID of the running instance.")]
            string InstanceID);

        /// <summary>
        /// Unlike the workflow dependency listing, this path adds a literal workflows segment after
        /// the task ID. DependentItem records are returned with sort, paging and folder variables
        /// but no filter_sets. An omitted page_size arrives as 0, in the same way as the top-level
        /// list endpoints.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Tasks", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list workflows contain specified task in the system.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "tasks/{TaskID}/workflows/list?sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}&folder_id={FolderID}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<DependentItem>> ListWorkflowsThatUseThisTask(
            [SwaggerParameter(true,
                description: "The ID of the task.")]
            string TaskID,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on Name field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID
                );

        #endregion

        #region Processes

        /// <summary>
        /// Process queries take the same six query variables as the workflow and task queries. Any
        /// of them may be omitted, leaving strings null and ints 0. For example,
        /// processes/index?folder_id=f3 binds only FolderID and leaves paging at 0 and 0.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all processes.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllProcesses(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Full-record list of ProcessConstructEx items, sharing the query shape of the process ID
        /// index. Filters written for one work unchanged on the other.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all processes.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<ProcessConstructEx>> GetListOfAllProcesses(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The JSON request body is deserialized into ProcessConstruct as the single unnamed
        /// parameter, newProcess. No path or query variables are involved.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new process.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateProcess(
            ProcessConstruct newProcess
            );

        /// <summary>
        /// Returns the plain ProcessConstruct for the ID taken from the path. This is the type the
        /// process update operation accepts in its body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified process.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ProcessConstruct> GetProcessByID(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID);

        /// <summary>
        /// ProcessID binds from the path and theProcess from the JSON body. The two are supplied
        /// independently to the implementation.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified process.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/{ProcessID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateProcess(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            ProcessConstruct theProcess);

        /// <summary>
        /// A POST-only delete that takes the process ID from the path and declares no body
        /// parameter.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified process.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/{ProcessID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteProcess(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID);

        /// <summary>
        /// The query keys here are process_agent_id and agent_group_id, but binding uses the braced
        /// names ProcessAgentID and AgentGroupID. Renaming the keys changes the public URL, while
        /// renaming a parameter also requires the braced name to change with it. Unlike RunTask and
        /// RunWorkflow, no variables query is accepted. For example, run?agent_group_id=g1 binds
        /// AgentGroupID "g1" and ProcessAgentID null.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Runs the specified process.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/{ProcessID}/run?process_agent_id={ProcessAgentID}&agent_group_id={AgentGroupID}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> RunProcess(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            [SwaggerParameter(
                description: "The ID of the Process Agent on which specified task will run.")]
            string ProcessAgentID,
            [SwaggerParameter(
                description: "The ID of the Agent Group on which specified task will run. If both Process Agent and Agent Group are provided, Process Agent will be used.")]
            string AgentGroupID);

        /// <summary>
        /// Enables the process named in the path. This is a POST-only operation with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Enables the specified process.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/{ProcessID}/enable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> EnableProcess(
            [SwaggerParameter(true,
                description: "The ID of the process to enable.")]
            string ProcessID);

        /// <summary>
        /// Disables the process named in the path, mirroring the enable operation with a different
        /// final literal.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Disables the specified process.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/{ProcessID}/disable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DisableProcess(
            [SwaggerParameter(true,
                description: "The ID of the process to disable.")]
            string ProcessID);

        /// <summary>
        /// Lists permission IDs under one process, without filter or paging variables.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified process.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/permissions/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllProcessPermissions(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID);

        /// <summary>
        /// ProcessID binds from the path and newPermission from the JSON body as the shared
        /// permission construct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new permission for the specified process.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/{ProcessID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateProcessPermission(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            ItemPermissionsConstruct newPermission);

        /// <summary>
        /// Binds ProcessID and PermissionID from the path and returns one ItemPermissionsConstruct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified permission.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetProcessPermissionByID(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Two path IDs select the permission, and thePermission is read from the JSON body in the
        /// same shape the get operation returns.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/{ProcessID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateProcessPermission(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// Deletes one process permission by its two path IDs. The operation is POST-only and has
        /// no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "processes/{ProcessID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteProcessPermission(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Lists audit event IDs for the process. No time range, filter or paging is supported at
        /// this level.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified process.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/audit_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllProcessAuditEvents(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID);

        /// <summary>
        /// Returns one GeneralEventConstruct, located by the process and audit event IDs in the
        /// path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetProcessAuditEventByID(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            [SwaggerParameter(true,
                description: "The ID of the audit event.")]
            string AuditEventID);

        /// <summary>
        /// Lists execution event IDs for the process, a collection separate from its audit events.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all execution events for the specified process.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/execution_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllProcessExecutionEvents(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID);

        /// <summary>
        /// Returns one ExecutionEventConstruct under the process. The type is the same across every
        /// resource family that has execution events.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified execution event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/execution_events/{ExecutionEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ExecutionEventConstruct> GetProcessExecutionEventByID(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            [SwaggerParameter(true,
                description: "The ID of the execution event.")]
            string ExecutionEventID);

        /// <summary>
        /// Lists all instance IDs for the process. Unlike workflows and tasks, this contract
        /// declares no stop, pause or resume operations under processes.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all instances of the specified process.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/instances/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllProcessInstances(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID);

        /// <summary>
        /// Lists running instance IDs for the process. No instance control endpoints are declared
        /// under the process path to consume them.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all running instances of the specified process.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/running_instances/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllProcessRunningInstances(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID);

        /// <summary>
        /// Lists the workflows that depend on the process as DependentItem records, using the same
        /// sort, paging and folder variables as the task variant. Omitted paging values bind to 0.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Processes", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list workflows contain specified Process in the system.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "processes/{ProcessID}/workflows/list?sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}&folder_id={FolderID}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<DependentItem>> ListWorkflowsThatUseThisProcess(
            [SwaggerParameter(true,
                description: "The ID of the process.")]
            string ProcessID,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on Name field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID
                );

        #endregion

        #region Conditions

        /// <summary>
        /// In this contract, conditions are stored and exchanged as TriggerConstruct rather than a
        /// condition-named type. The index still returns plain IDs, with the common six query
        /// variables bound by name. For example, conditions/index?page_size=25 yields PageSize 25,
        /// PageStartIndex 0 and null for every string.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all conditions.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllConditions(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Returns TriggerConstruct records directly, not an Ex variant as the workflow, task,
        /// process and agent lists do. The list and get replies therefore share one type for
        /// conditions.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all conditions.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<TriggerConstruct>> GetListOfAllConditions(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The JSON request body is read into TriggerConstruct as newCondition, the only parameter
        /// not named in the template.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new condition.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "conditions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateCondition(
            TriggerConstruct newCondition
            );

        /// <summary>
        /// The condition section marks its ID parameters required through the named Required
        /// property instead of the positional true used by other sections. This affects only the
        /// generated documentation, not WCF binding, which takes ConditionID from the path either
        /// way.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified condition.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/{ConditionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<TriggerConstruct> GetConditionByID(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID);

        /// <summary>
        /// ConditionID binds from the path and theCondition from the JSON body as a
        /// TriggerConstruct, the same type the condition get operation returns.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified condition.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "conditions/{ConditionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateCondition(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID,
            TriggerConstruct theCondition);

        /// <summary>
        /// Deletes the condition named in the path, through a POST-only operation with no body
        /// parameter.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified condition.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "conditions/{ConditionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteCondition(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID);

        /// <summary>
        /// Enables the condition named in the path. The reply payload is untyped object.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Enables the specified condition.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "conditions/{ConditionID}/enable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> EnableCondition(
            [SwaggerParameter(
                description: "The ID of the condition to enable.", Required = true)]
            string ConditionID);

        /// <summary>
        /// Disables the condition named in the path, differing from enable only in the final
        /// literal.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Disables  the specified condition.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "conditions/{ConditionID}/disable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DisableCondition(
            [SwaggerParameter(
                description: "The ID of the condition to disable.", Required = true)]
            string ConditionID);

        /// <summary>
        /// Lists permission IDs for one condition, with no filter or paging variables.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified condition")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/{ConditionID}/permissions/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllConditionPermissions(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID);

        /// <summary>
        /// ConditionID comes from the path and newPermission from the JSON body, using the shared
        /// ItemPermissionsConstruct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new permission for the specified condition.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "conditions/{ConditionID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateConditionPermission(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID,
            ItemPermissionsConstruct newPermission);

        /// <summary>
        /// Binds ConditionID and PermissionID from the path. For example,
        /// conditions/c4/permissions/p1/get gives ConditionID "c4" and PermissionID "p1".
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified permission.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/{ConditionID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetConditionPermissionByID(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID,
            [SwaggerParameter(
                description: "The ID of the permission.", Required = true)]
            string PermissionID);

        /// <summary>
        /// Two path IDs plus the replacement permission construct read from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "conditions/{ConditionID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateConditionPermission(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID,
            [SwaggerParameter(
                description: "The ID of the permission.", Required = true)]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// Removes one condition permission by its two path IDs. The operation is POST-only and has
        /// no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "conditions/{ConditionID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteConditionPermission(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID,
            [SwaggerParameter(
                description: "The ID of the permission.", Required = true)]
            string PermissionID);

        /// <summary>
        /// Lists audit event IDs for the condition, without range or paging variables.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified condition.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/{ConditionID}/audit_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllConditionAuditEvents(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID);

        /// <summary>
        /// Returns one GeneralEventConstruct selected by the condition and audit event IDs.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/{ConditionID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetConditionAuditEventByID(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID,
            [SwaggerParameter(
                description: "The ID of the audit event.", Required = true)]
            string AuditEventID);

        /// <summary>
        /// Lists execution event IDs for the condition. These are looked up through the execution
        /// event get operation below.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all execution events for the specified condition.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/{ConditionID}/execution_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllConditionExecutionEvents(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID);

        /// <summary>
        /// Returns one ExecutionEventConstruct selected by the condition and execution event IDs in
        /// the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified execution event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/{ConditionID}/execution_events/{ExecutionEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ExecutionEventConstruct> GetConditionExecutionEventByID(
            [SwaggerParameter(
                description: "The ID of the condition.", Required = true)]
            string ConditionID,
            [SwaggerParameter(
                description: "The ID of the execution event.", Required = true)]
            string ExecutionEventID);

        /// <summary>
        /// Lists dependent workflows for a condition as DependentItem records, with sort, paging
        /// and folder variables and no filter_sets. The ConditionID parameter here carries no
        /// required flag in its documentation attribute. Binding is still from the path segment
        /// regardless of that flag.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Conditions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list workflows contain specified condition in the system.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "conditions/{ConditionID}/workflows/list?sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}&folder_id={FolderID}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<DependentItem>> ListWorkflowsThatUseThisCondition(
            [SwaggerParameter(
                description: "The ID of the condition.")]
            string ConditionID,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on Name field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID
                );

        #endregion

        #region Folders

        /// <summary>
        /// Folders are queried with the same six variables as other resources, including a
        /// folder_id that scopes results to a folder and its children. For example,
        /// folders/index?folder_id=f1&amp;page_size=5 binds FolderID "f1", PageSize 5 and
        /// PageStartIndex 0.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all folders.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "folders/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllFolders(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Returns full FolderConstruct records using the same query shape as the folder ID index.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all folders.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "folders/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<FolderConstruct>> GetListOfAllFolders(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The JSON body is deserialized into FolderConstruct as newFolder, the only body
        /// parameter.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new folder.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "folders/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateFolder(
            FolderConstruct newFolder
            );

        /// <summary>
        /// Returns one FolderConstruct for the ID in the path. The FolderID path variable here
        /// names the folder being fetched, whereas in other templates folder_id is only a query
        /// filter.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified folder.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "folders/{FolderID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<FolderConstruct> GetFolderByID(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID);

        /// <summary>
        /// FolderID binds from the path and theFolder from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified folder.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "folders/{FolderID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateFolder(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID,
            FolderConstruct theFolder);

        /// <summary>
        /// Deletes the folder named in the path, through a POST-only operation with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified folder.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "folders/{FolderID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteFolder(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID);

        /// <summary>
        /// Lists permission IDs for one folder. Folders have no enable, disable, run or execution
        /// event endpoints in this contract.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified folder.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "folders/{FolderID}/permissions/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllFolderPermissions(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID);

        /// <summary>
        /// FolderID comes from the path and newPermission from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new permission for the specified folder.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "folders/{FolderID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateFolderPermission(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID,
            ItemPermissionsConstruct newPermission);

        /// <summary>
        /// Binds FolderID and PermissionID from the path and returns one ItemPermissionsConstruct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified permission.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "folders/{FolderID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetFolderPermissionByID(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID,
            [SwaggerParameter(
                description: "The ID of the permission.", Required = true)]
            string PermissionID);

        /// <summary>
        /// Replaces one folder permission. The two IDs come from the path and the construct from
        /// the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "folders/{FolderID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateFolderPermission(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID,
            [SwaggerParameter(
                description: "The ID of the permission.", Required = true)]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// Removes one folder permission addressed by two path IDs, with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "folders/{FolderID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteFolderPermission(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID,
            [SwaggerParameter(
                description: "The ID of the permission.", Required = true)]
            string PermissionID);

        /// <summary>
        /// Lists audit event IDs for the folder. This is the only event collection declared under
        /// folders.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified folder.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "folders/{FolderID}/audit_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllFolderAuditEvents(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID);

        /// <summary>
        /// Returns one GeneralEventConstruct for the folder and audit event IDs given in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Folders", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "folders/{FolderID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetFolderAuditEventByID(
            [SwaggerParameter(
                description: "The ID of the folder.", Required = true)]
            string FolderID,
            [SwaggerParameter(
                description: "The ID of the audit event.", Required = true)]
            string AuditEventID);

        #endregion

        #region Agents

        /// <summary>
        /// Agent queries take the common six query variables bound by name, with omitted values as
        /// null or 0. For example, agents/index?filter_sets=... alone leaves SortFieldName and
        /// SortOrder null, which the documented defaults cover.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all agents.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllAgents(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Returns AgentConstructEx records with the same query shape as the agent ID index.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all agents.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<AgentConstructEx>> GetListOfAllAgents(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The JSON body is deserialized into AgentConstruct as newAgent.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new agent.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateAgent(
            AgentConstruct newAgent
            );

        /// <summary>
        /// Returns one AgentConstruct for the ID in the path. This is the plain type that the agent
        /// update operation accepts.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified agent.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<AgentConstruct> GetAgentByID(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID);

        /// <summary>
        /// AgentID binds from the path and theAgent from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified agent.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/{AgentID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateAgent(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            AgentConstruct theAgent);

        /// <summary>
        /// Deletes the agent named in the path, through a POST-only operation with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified agent.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/{AgentID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteAgent(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID);

        /// <summary>
        /// Enables the agent named in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Enables the specified agent.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/{AgentID}/enable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> EnableAgent(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID);

        /// <summary>
        /// Disables the agent named in the path, mirroring the enable operation.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Disables the specified agent.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/{AgentID}/disable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DisableAgent(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID);

        /// <summary>
        /// Returns AgentPropertiesConstruct, a type kept apart from AgentConstruct, as with
        /// workflow and task properties.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the properties of the specified agent.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/properties/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<AgentPropertiesConstruct> GetAgentProperties(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID);

        /// <summary>
        /// AgentID binds from the path and theAgentProperties from the JSON body, in the shape the
        /// properties get operation returns.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified agent's properties.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/{AgentID}/properties/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateAgentProperties(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            AgentPropertiesConstruct theAgentProperties);

        /// <summary>
        /// Lists permission IDs for one agent, with no paging variables.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified agent.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/permissions/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllAgentPermissions(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID);

        /// <summary>
        /// AgentID comes from the path and newPermission from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new permission for the specified agent.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/{AgentID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateAgentPermission(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            ItemPermissionsConstruct newPermission);

        /// <summary>
        /// Binds AgentID and PermissionID from the path and returns one permission construct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified permission.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetAgentPermissionByID(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Two path IDs plus the replacement ItemPermissionsConstruct read from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/{AgentID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateAgentPermission(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// Removes one agent permission by its two path IDs, with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agents/{AgentID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteAgentPermission(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Lists audit event IDs for the agent.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified agent.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/audit_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllAgentAuditEvents(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID);

        /// <summary>
        /// Returns one GeneralEventConstruct for the agent and audit event IDs in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetAgentAuditEventByID(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            [SwaggerParameter(true,
                description: "The ID of the audit event.")]
            string AuditEventID);

        /// <summary>
        /// Lists execution event IDs for the agent.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all execution events for the specified agent.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/execution_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllAgentExecutionEvents(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID);

        /// <summary>
        /// Returns one ExecutionEventConstruct for the agent and execution event IDs in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified execution event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/execution_events/{ExecutionEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ExecutionEventConstruct> GetAgentExecutionEventByID(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            [SwaggerParameter(true,
                description: "The ID of the execution event.")]
            string ExecutionEventID);

        /// <summary>
        /// Returns TriggerConstruct records, the condition type, filtered to one agent. This agent
        /// listing is the only one that accepts filter_sets and omits folder_id. The DependentItem
        /// listings elsewhere do the opposite. The literal conditions segment keeps this
        /// four-segment path distinct from the agent's permissions, audit_events and
        /// execution_events paths.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all condition of specified agent in the system. Only conditions assigned to an agent within a workflow will be included in the list for that agent. This includes when an agent is explicitly assigned by Agent Name or implicitly assigned as Default Agent.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agents/{AgentID}/conditions/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<TriggerConstruct>> ListConditionThatUseThisAgent(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on Name field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The template starts with a slash, and the literal online segment plus the trailing index
        /// keep it from matching agents/{AgentID}/get, which also has three segments. An agent
        /// whose ID is online would still be reached through get, because the last literal differs.
        /// There is no folder_id variable, so these results cannot be folder-scoped through this
        /// operation.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of IDs for all agents (both task agents and process agents) that are online.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "/agents/online/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOnlineAgents(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Returns full InstanceConstruct records for one agent's running instances. AgentID binds
        /// from the path and the rest from the query. This differs from the workflow and task
        /// running_instances index operations, which return only IDs and take no query variables.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agents", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all running instances of specified agent in the system.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "/agents/{AgentID}/running_instances/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<InstanceConstruct>> GetListOfRunningInstancesForAgent(
            [SwaggerParameter(true,
                description: "The ID of the agent.")]
            string AgentID,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        #endregion

        #region Agent groups

        /// <summary>
        /// Agent groups use an underscore path prefix but otherwise the same six query variables as
        /// other resources. For example, agent_groups/index?start_index=10&amp;page_size=10 binds
        /// those two ints and leaves the strings null.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all agent groups.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agent_groups/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllAgentGroups(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Returns AgentGroupConstruct records, the same type used by the create, get and update
        /// operations for agent groups, with no Ex variant.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all agent groups.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agent_groups/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<AgentGroupConstruct>> GetListOfAllAgentGroups(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The JSON body is deserialized into AgentGroupConstruct as newAgentGroup.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new agent group.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agent_groups/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateAgentGroup(
            AgentGroupConstruct newAgentGroup
            );

        /// <summary>
        /// Returns one AgentGroupConstruct for the path ID. This is the ID RunTask and RunProcess
        /// accept through their agent_group_id query key.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified agent group.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agent_groups/{AgentGroupID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<AgentGroupConstruct> GetAgentGroupByID(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID);

        /// <summary>
        /// AgentGroupID binds from the path and theAgentGroup from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified agent group.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agent_groups/{AgentGroupID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateAgentGroup(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID,
            AgentGroupConstruct theAgentGroup);

        /// <summary>
        /// Deletes the agent group named in the path, through a POST-only operation with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified agent group.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agent_groups/{AgentGroupID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteAgentGroup(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID);

        /// <summary>
        /// Enables the agent group named in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Enables the specified agent group.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agent_groups/{AgentGroupID}/enable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> EnableAgentGroup(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID);

        /// <summary>
        /// Disables the agent group named in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Disables the specified agent group.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agent_groups/{AgentGroupID}/disable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DisableAgentGroup(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID);

        /// <summary>
        /// Lists permission IDs for one agent group.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified agent group.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agent_groups/{AgentGroupID}/permissions/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllAgentGroupPermissions(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID);

        /// <summary>
        /// AgentGroupID comes from the path and newPermission from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new permission for the specified agent group.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agent_groups/{AgentGroupID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateAgentGroupPermission(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID,
            ItemPermissionsConstruct newPermission);

        /// <summary>
        /// Binds AgentGroupID and PermissionID from the path and returns one
        /// ItemPermissionsConstruct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified permission.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agent_groups/{AgentGroupID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetAgentGroupPermissionByID(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Replaces one agent group permission. The IDs come from the path and the construct from
        /// the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agent_groups/{AgentGroupID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateAgentGroupPermission(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// Removes one agent group permission by its two path IDs, with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "agent_groups/{AgentGroupID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteAgentGroupPermission(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Lists audit event IDs for the agent group. No execution event collection is declared for
        /// agent groups.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified agent group.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agent_groups/{AgentGroupID}/audit_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllAgentGroupAuditEvents(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID);

        /// <summary>
        /// Returns one GeneralEventConstruct for the agent group and audit event IDs in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Agent groups", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "agent_groups/{AgentGroupID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetAgentGroupAuditEventByID(
            [SwaggerParameter(true,
                description: "The ID of the agent group.")]
            string AgentGroupID,
            [SwaggerParameter(true,
                description: "The ID of the audit event.")]
            string AuditEventID);

        #endregion

        #region Users

        /// <summary>
        /// User queries take the same six query variables, bound by name, with omitted values as
        /// null or 0. Only the order of the Swagger attributes differs from the earlier sections,
        /// and attribute order has no effect on binding or dispatch.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Gets a list of the IDs of all users.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "users/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllUsers(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Returns UserConstruct records, the same type used by user get, create and update.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Gets a list of all users.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "users/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<UserConstruct>> GetListOfAllUsers(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The JSON body is deserialized into UserConstruct as newUser.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Creates a new user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "users/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateUser(
            UserConstruct newUser
            );

        /// <summary>
        /// Returns one UserConstruct for the ID taken from the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Gets the specified user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "users/{UserID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<UserConstruct> GetUserByID(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID);

        /// <summary>
        /// UserID binds from the path and theUser from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Updates the specified user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "users/{UserID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateUser(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID,
            UserConstruct theUser);

        /// <summary>
        /// Deletes the user named in the path, through a POST-only operation with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Deletes the specified user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "users/{UserID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteUser(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID);

        /// <summary>
        /// Enables the user named in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Enables the specified user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "users/{UserID}/enable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> EnableUser(
            [SwaggerParameter(true,
                description: "The ID of the user to enable.")]
            string UserID);

        /// <summary>
        /// Disables the user named in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Disables the specified user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "users/{UserID}/disable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DisableUser(
            [SwaggerParameter(true,
                description: "The ID of the user to disable.")]
            string UserID);

        /// <summary>
        /// Lists permission IDs attached to one user, with no paging variables.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "users/{UserID}/permissions/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllUserPermissions(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID);

        /// <summary>
        /// UserID comes from the path and newPermission from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Creates a new permission for the specified user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "users/{UserID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateUserPermission(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID,
            ItemPermissionsConstruct newPermission);

        /// <summary>
        /// Binds UserID and PermissionID from the path and returns one ItemPermissionsConstruct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Gets the specified permission.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "users/{UserID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetUserPermissionByID(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Two path IDs plus the replacement permission construct from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Updates the specified permission.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "users/{UserID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateUserPermission(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// Removes one user permission by its two path IDs, with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "users/{UserID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteUserPermission(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Lists audit event IDs for the user.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified user.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "users/{UserID}/audit_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllUserAuditEvents(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID);

        /// <summary>
        /// Returns one GeneralEventConstruct for the user and audit event IDs in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "users/{UserID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetUserAuditEventByID(
            [SwaggerParameter(true,
                description: "The ID of the user.")]
            string UserID,
            [SwaggerParameter(true,
                description: "The ID of the audit event.")]
            string AuditEventID);

        /// <summary>
        /// Declares no parameters at all, so the credentials being checked can reach the operation
        /// only through the Basic Authorization header its attributes document. The single-segment
        /// literal path authenticate does not collide with users/{UserID}/get, which has three
        /// segments. The reply is a bare string payload.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Users", false)]
        [SwaggerPath(null, "Gets whether a username/password pair are valid.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "users/authenticate",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<string> Authenticate();

        #endregion

        #region User groups

        /// <summary>
        /// User groups follow the same six-variable query pattern. For example,
        /// user_groups/index?sort_field=Name binds SortFieldName "Name", leaves SortOrder null, and
        /// uses 0 for both paging ints.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Gets a list of the IDs of all user groups.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "user_groups/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllUserGroups(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Returns UserGroupConstruct records, the type shared with the other user group
        /// operations.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Gets a list of all user groups.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "user_groups/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<UserGroupConstruct>> GetListOfAllUserGroups(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, no folder filtering is applied.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The JSON body is deserialized into UserGroupConstruct as newUserGroup.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Creates a new user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "user_groups/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateUserGroup(
            UserGroupConstruct newUserGroup
            );

        /// <summary>
        /// Returns one UserGroupConstruct for the path ID.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Gets the specified user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "user_groups/{UserGroupID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<UserGroupConstruct> GetUserGroupByID(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID);

        /// <summary>
        /// UserGroupID binds from the path and theUserGroup from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Updates the specified user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "user_groups/{UserGroupID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateUserGroup(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID,
            UserGroupConstruct theUserGroup);

        /// <summary>
        /// Deletes the user group named in the path, through a POST-only operation with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Deletes the specified user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "user_groups/{UserGroupID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteUserGroup(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID);

        /// <summary>
        /// Enables the user group named in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Enables the specified user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "user_groups/{UserGroupID}/enable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> EnableUserGroup(
            [SwaggerParameter(true,
                description: "The ID of the user group to enable.")]
            string UserGroupID);

        /// <summary>
        /// Disables the user group named in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Disables the specified user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "user_groups/{UserGroupID}/disable",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DisableUserGroup(
            [SwaggerParameter(true,
                description: "The ID of the user group to disable.")]
            string UserGroupID);

        /// <summary>
        /// Lists permission IDs for one user group.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Gets a list of the IDs of all permissions for the specified user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "user_groups/{UserGroupID}/permissions/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllUserGroupPermissions(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID);

        /// <summary>
        /// UserGroupID comes from the path and newPermission from the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Creates a new permission for the specified user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "user_groups/{UserGroupID}/permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateUserGroupPermission(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID,
            ItemPermissionsConstruct newPermission);

        /// <summary>
        /// Binds UserGroupID and PermissionID from the path and returns one permission construct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Gets the specified permission.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "user_groups/{UserGroupID}/permissions/{PermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ItemPermissionsConstruct> GetUserGroupPermissionByID(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Replaces one user group permission. The IDs come from the path and the construct from
        /// the JSON body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Updates the specified permission.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "user_groups/{UserGroupID}/permissions/{PermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateUserGroupPermission(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID,
            ItemPermissionsConstruct thePermission);

        /// <summary>
        /// Removes one user group permission by its two path IDs, with no body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Deletes the specified permission.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "POST",
            UriTemplate = "user_groups/{UserGroupID}/permissions/{PermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteUserGroupPermission(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID,
            [SwaggerParameter(true,
                description: "The ID of the permission.")]
            string PermissionID);

        /// <summary>
        /// Lists audit event IDs for the user group.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Gets a list of the IDs of all audit events for the specified user group.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "user_groups/{UserGroupID}/audit_events/index",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllUserGroupAuditEvents(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID);

        /// <summary>
        /// Returns one GeneralEventConstruct for the user group and audit event IDs in the path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("User groups", false)]
        [SwaggerPath(null, "Gets the specified audit event.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "user_groups/{UserGroupID}/audit_events/{AuditEventID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<GeneralEventConstruct> GetUserGroupAuditEventByID(
            [SwaggerParameter(true,
                description: "The ID of the user group.")]
            string UserGroupID,
            [SwaggerParameter(true,
                description: "The ID of the audit event.")]
            string AuditEventID);

        #endregion

        #region Calendar

        /// <summary>
        /// RangeStart and RangeEnd arrive as raw strings, so date parsing happens in the
        /// implementation, not in WCF binding. The documented defaults look forward, from now to
        /// now plus 24 hours, which is the reverse of the instance, metrics and event ranges that
        /// look back 24 hours. ScheduleType binds from the type query key. For example,
        /// type=Weekly&amp;page_size=50 binds ScheduleType "Weekly" and PageSize 50, with both
        /// range strings null.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Calendar", false)]
        [SwaggerPath(null, "Gets a list of scheduled workflows for a given time range.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "calendar/list?range_start={RangeStart}&range_end={RangeEnd}&filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&type={ScheduleType}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<CalendarEventConstruct>> GetCalendarEvents(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time plus 24 hours is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on NextRunTime field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the workflow folder to include, and includes all child folders. If omitted, the root workflow folder is used.")] string FolderID,
            [SwaggerParameter(
                description: "The type of schedule triggers to report on. If omitted, all types are shown. Valid values are: Specific, Weekly, Monthly, Holidays, Non-interval.")] string ScheduleType,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        #endregion

        #region Instances

        /// <summary>
        /// Range values are strings parsed by the implementation. IncludeRelatives is a bool bound
        /// from include_relatives: an omitted key gives false, "true" gives true, and any text that
        /// is not a boolean fails conversion before the method runs. For example,
        /// start_index=0&amp;page_size=100 with no range requests the first 100 instances of the
        /// documented default window.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Instances", false)]
        [SwaggerPath(null, "Gets a list of instances.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "instances/list?range_start={RangeStart}&range_end={RangeEnd}&filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}&include_relatives={IncludeRelatives}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<InstanceConstruct>> GetInstances(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on StartDateTime field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, all folders are used.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize,
            [SwaggerParameter(
                description: "Default value is false. If set then instances related to TransactionID returns.")] bool IncludeRelatives
                );

        /// <summary>
        /// Same nine variables as the general instances list, under an added running literal
        /// segment. That extra segment gives instances/running/list three segments, so it cannot be
        /// mistaken for instances/list.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Instances", false)]
        [SwaggerPath(null, "Gets a list of running instances.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "instances/running/list?range_start={RangeStart}&range_end={RangeEnd}&filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}&include_relatives={IncludeRelatives}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<InstanceConstruct>> GetRunningInstances(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on StartDateTime field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, all folders are used.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize,
            [SwaggerParameter(
                description: "Default value is false. If set then instances related to TransactionID returns.")] bool IncludeRelatives
                );

        /// <summary>
        /// Same nine variables again, under a completed literal segment. Running, completed and all
        /// instances share the InstanceConstruct reply type, so one client model handles all three.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Instances", false)]
        [SwaggerPath(null, "Gets a list of completed instances.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "instances/completed/list?range_start={RangeStart}&range_end={RangeEnd}&filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}&include_relatives={IncludeRelatives}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<InstanceConstruct>> GetCompletedInstances(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on StartDateTime field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The ID of the folder to include results for, and includes all child folders. If omitted, all folders are used.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize,
            [SwaggerParameter(
                description: "Default value is false. If set then instances related to TransactionID returns.")] bool IncludeRelatives
                );

        #endregion

        #region Metrics

        /// <summary>
        /// Has no parameters and returns ExecutionServerMetrics.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Metrics", false)]
        [SwaggerPath(null, "Gets the metrics for the execution server.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "metrics/execution/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ExecutionServerMetrics> GetExecutionServerMetrics();

        /// <summary>
        /// Returns ManagementServerMetrics. Execution and management metrics differ only in their
        /// second path literal and reply type.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Metrics", false)]
        [SwaggerPath(null, "Gets the metrics for the management server.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "metrics/management/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<ManagementServerMetrics> GetManagementServerMetrics();

        /// <summary>
        /// IntervalSize is an int, so an omitted interval_size binds as 0, the value the documented
        /// 60-second default must be keyed on. With the default 24-hour range and 60-second
        /// intervals, the range spans 86400 / 60 = 1440 intervals before paging. PageStartIndex and
        /// PageSize then select among those results. The filter example here names ConstructID
        /// where the other lists show ParentID.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Metrics", false)]
        [SwaggerPath(null, "Gets a list of metrics for running objects.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "metrics/run/list?range_start={RangeStart}&range_end={RangeEnd}&interval_size={IntervalSize}&filter_sets={FilterSets}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<RunIntervalMetrics>> GetMetricsRunList(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "The size of the intervals in seconds. If omitted, the interval is 60 seconds.")] int IntervalSize,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ConstructID\",\"=\",\"\\\\\"theConstructID\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The ID of the workflow folder to include, and includes all child folders. If omitted, the root workflow folder is used.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Same binding and defaults as the run metrics list, returning the same RunIntervalMetrics
        /// type for queued objects. For example, interval_size=300 over 24 hours spans 86400 / 300
        /// = 288 intervals.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Metrics", false)]
        [SwaggerPath(null, "Gets a list of metrics for queued objects.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "metrics/queued/list?range_start={RangeStart}&range_end={RangeEnd}&interval_size={IntervalSize}&filter_sets={FilterSets}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<RunIntervalMetrics>> GetMetricsQueuedList(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "The size of the intervals in seconds. If omitted, the interval is 60 seconds.")] int IntervalSize,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ConstructID\",\"=\",\"\\\\\"theConstructID\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The ID of the workflow folder to include, and includes all child folders. If omitted, the root workflow folder is used.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Same query shape as the run and queued metrics lists, but it returns
        /// CompletedIntervalMetrics, a different item type. A client reusing its run-metrics model
        /// here would not match the reply schema.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Metrics", false)]
        [SwaggerPath(null, "Gets a list of metrics for completed objects.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "metrics/completed/list?range_start={RangeStart}&range_end={RangeEnd}&interval_size={IntervalSize}&filter_sets={FilterSets}&folder_id={FolderID}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<CompletedIntervalMetrics>> GetMetricsCompletedList(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "The size of the intervals in seconds. If omitted, the interval is 60 seconds.")] int IntervalSize,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ConstructID\",\"=\",\"\\\\\"theConstructID\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The ID of the workflow folder to include, and includes all child folders. If omitted, the root workflow folder is used.")] string FolderID,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// DeviationPercentage is an int, so an omitted key arrives as 0, while the documented
        /// default is 50. DeviationDirection is a free string whose documented default, BOTH, is
        /// not one of the two values it lists. Unlike the other metrics lists, there is no
        /// interval_size, and sort variables are accepted. For example,
        /// deviation_percentage=20&amp;deviation_direction=ABOVE binds 20 and "ABOVE".
        /// </summary>
        [OperationContract]
        [SwaggerTag("Metrics", false)]
        [SwaggerPath(null, "Gets a list of deviations for the instances.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "metrics/deviations/list?range_start={RangeStart}&range_end={RangeEnd}&filter_sets={FilterSets}&folder_id={FolderID}&deviation_percentage={DeviationPercentage}&deviation_direction={DeviationDirection}&sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<Deviation>> GetMetricsDeviationList(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The ID of the workflow folder to include, and includes all child folders. If omitted, the root workflow folder is used.")] string FolderID,
            [SwaggerParameter(
                description: "The percentage of deviation for the instances. If omitted, deviation percentage is 50.")] int DeviationPercentage,
            [SwaggerParameter(
                description: "Give the direction to start deviation either \"BELOW\" or \"ABOVE\". If omitted, deviation direction is BOTH.")] string DeviationDirection,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        #endregion

        #region Events

        /// <summary>
        /// This global audit event query accepts a range, filters, sorting and paging. The
        /// per-resource audit event index operations accept none of these. It returns full
        /// GeneralEventConstruct records rather than IDs, and there is no folder_id variable. The
        /// literal get segment follows audit_events directly, so the path has two segments and does
        /// not overlap any per-resource audit path.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Events", false)]
        [SwaggerPath(null, "Gets a list of audit events for a given time range.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "audit_events/get?range_start={RangeStart}&range_end={RangeEnd}&filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<GeneralEventConstruct>> GetAllAuditEvents(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The execution-event counterpart of the global audit event query. It binds the same seven
        /// variables and returns ExecutionEventConstruct records, the type the per-resource
        /// execution event get operations also return.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Events", false)]
        [SwaggerPath(null, "Gets a list of execution events for a given time range.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "execution_events/get?range_start={RangeStart}&range_end={RangeEnd}&filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<ExecutionEventConstruct>> GetAllExecutionEvents(
            [SwaggerParameter(
                description: "The datetime of the start of the filter range. If omitted, the current coordinated universal time (UTC) date and time minus 24 hours is used.")] string RangeStart,
            [SwaggerParameter(
                description: "The datetime of the end of the filter range. If omitted, the current coordinated universal time (UTC) date and time is used.")] string RangeEnd,
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case-sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\".")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        #endregion

        #region System permissions

        /// <summary>
        /// System permissions have no folder_id variable, so they cannot be folder-scoped in this
        /// contract. The remaining five query variables bind as in other index operations. For
        /// example, system_permissions/index?page_size=30 gives PageSize 30 and PageStartIndex 0.
        /// </summary>
        [OperationContract]
        [SwaggerTag("System permissions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of the IDs of all system permissions.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "system_permissions/index?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<string>> GetListOfIDsOfAllSystemPermissions(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// Returns SystemPermissionsConstruct records using the same five query variables as the ID
        /// index. This type is separate from the ItemPermissionsConstruct used by the per-resource
        /// permission endpoints.
        /// </summary>
        [OperationContract]
        [SwaggerTag("System permissions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets a list of all System Permissions.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "system_permissions/list?filter_sets={FilterSets}&sort_field={SortFieldName}&sort_order={SortOrder}&start_index={PageStartIndex}&page_size={PageSize}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<List<SystemPermissionsConstruct>> GetListOfAllSystemPermissions(
            [SwaggerParameter(
                description: "Sets of filter parameters separated by a pipe (|). The filter parameters are filter field name, filter operation, and filter value. The field name parameter is case sensitive. Valid values for the operation are: =, !=, <, >, contains. If the filter value is a string, it must be quoted. Here is an example of compound filter sets: \"Name\",\"contains\",\"\\\\\"work\\\\\"\"|\"ParentID\",\"=\",\"\\\\\"thefolderid\\\\\"\"")] string FilterSets,
            [SwaggerParameter(
                description: "The name of the field to sort on. If omitted, results are sorted on ID field.")] string SortFieldName,
            [SwaggerParameter(
                description: "The sort order to use. Valid values are \"ASC\" or \"DSC\". If omitted, \"ASC\" is used.")] string SortOrder,
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize
                );

        /// <summary>
        /// The JSON body is deserialized into SystemPermissionsConstruct as newSystemPermission.
        /// System permissions live at the top level rather than under a parent resource ID.
        /// </summary>
        [OperationContract]
        [SwaggerTag("System permissions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Creates a new system permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "system_permissions/create",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> CreateSystemPermission(
            SystemPermissionsConstruct newSystemPermission
            );

        /// <summary>
        /// The path variable here is written systemPermissionID in lower camel case, and the
        /// parameter name matches it exactly. Renaming one without the other would stop WCF from
        /// binding it when the host opens.
        /// </summary>
        [OperationContract]
        [SwaggerTag("System permissions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Gets the specified system permission.")]
        [WebInvoke(Method = "GET",
            UriTemplate = "system_permissions/{systemPermissionID}/get",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<SystemPermissionsConstruct> GetSystemPermissionByID(
            [SwaggerParameter(true,
                description: "The ID of the system permission.")]
            string systemPermissionID);

        /// <summary>
        /// systemPermissionID binds from the path. The body parameter is named newSystemPermission
        /// even though this is an update, and it is deserialized from the JSON body as a
        /// SystemPermissionsConstruct.
        /// </summary>
        [OperationContract]
        [SwaggerTag("System permissions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Updates the specified system permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "system_permissions/{systemPermissionID}/update",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> UpdateSystemPermission(
            [SwaggerParameter(true,
                description: "The ID of the system permission.")]
            string systemPermissionID,
            SystemPermissionsConstruct newSystemPermission);

        /// <summary>
        /// Deletes the system permission named in the path, through a POST-only operation with no
        /// body.
        /// </summary>
        [OperationContract]
        [SwaggerTag("System permissions", false)]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [SwaggerPath(null, "Deletes the specified system permission.")]
        [WebInvoke(Method = "POST",
            UriTemplate = "system_permissions/{systemPermissionID}/delete",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<object> DeleteSystemPermission(
            [SwaggerParameter(true,
                description: "The ID of the system permission.")]
            string systemPermissionID);

        #endregion

        #region Output

        /// <summary>
        /// Paging and Filter all come from the query, and omitted values give 0, 0 and null. The
        /// reply is a single SystemOutput rather than a list, so any paging applies inside that
        /// object. For example, start_index=0&amp;page_size=50&amp;filter=ERRORS asks for the first
        /// 50 messages with the errors-only option.
        /// </summary>
        [OperationContract]
        [SwaggerTag("Output", false)]
        [SwaggerPath(null, "Gets output messages.")]
        [SwaggerHeader("Authorization", required: true, type: "Basic")]
        [WebInvoke(Method = "GET",
            UriTemplate = "output/list?start_index={PageStartIndex}&page_size={PageSize}&filter={Filter}",
            RequestFormat = WebMessageFormat.Json,
            ResponseFormat = WebMessageFormat.Json)]
        Response<SystemOutput> GetOutput(
            [SwaggerParameter(
                description: "The index of the result set to begin paging.")] int PageStartIndex,
            [SwaggerParameter(
                description: "The number of elements in the result set to return.")] int PageSize,
            [SwaggerParameter(
                description: "The filter parameter to determine errors only option if it equals to \"ERRORS\".")] string Filter
                );

        #endregion
    }
}
