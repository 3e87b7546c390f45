using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Constructs.v11;

// Permissions and exclusions, and their checks.
namespace BelveNex.Messages.WCF
{
    #region Permissions

    /// <summary>
    /// Lists, adds, changes or deletes the permissions on an item.
    /// </summary>
    [DataContract]
    public class ModifyItemPermissionsRequestMessage : MessageBase
    {
        /// <summary>What to do with the permissions.</summary>
        [DataMember] public ActionType Action { get; set; }
        /// <summary>The permissions to work on; for a listing, one naming the item by ConstructID. Starts empty.</summary>
        [DataMember] public List<ItemPermissionsConstruct> ItemPermissions { get; set; }

        public ModifyItemPermissionsRequestMessage()
        {
            ItemPermissions = new List<ItemPermissionsConstruct>();
        }
    }

    /// <summary>
    /// Reply to an item permissions request; carries the permissions.
    /// </summary>
    [DataContract]
    public class ModifyItemPermissionsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<ItemPermissionsConstruct> ItemPermissions { get; set; }
    }

    /// <summary>
    /// Replaces the system permissions.
    /// </summary>
    [DataContract]
    public class ModifySystemPermissionsRequestMessage : MessageBase
    {
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public List<SystemPermissionsConstruct> SystemPermissions { get; set; }
    }

    /// <summary>
    /// Reply to a system permissions change.
    /// </summary>
    [DataContract]
    public class ModifySystemPermissionsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<SystemPermissionsConstruct> SystemPermissions { get; set; }
    }

    /// <summary>
    /// Lists, adds, changes or deletes API permissions.
    /// </summary>
    [DataContract]
    public class ModifyApiPermissionsRequestMessage : MessageBase
    {
        [DataMember] public ActionType Action { get; set; }
        [DataMember] public List<ApiPermissionsConstruct> ApiPermissions { get; set; }
    }

    /// <summary>
    /// Reply to an API permissions change.
    /// </summary>
    [DataContract]
    public class ModifyApiPermissionsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<ApiPermissionsConstruct> ApiPermissions { get; set; }
    }

    #endregion

    #region Exclusions

    /// <summary>
    /// Replaces the exclusions of an item.
    /// </summary>
    [DataContract]
    public class ModifyItemExclusionsRequestMessage : MessageBase
    {
        [DataMember] public string ConstructID { get; set; }
        /// <summary>IDs of the users and user groups excluded from the item.</summary>
        [DataMember] public List<string> Exclusions { get; set; }
    }

    /// <summary>
    /// Reply to an item exclusions change.
    /// </summary>
    [DataContract]
    public class ModifyItemExclusionsResponseMessage : ResponseMessageBase
    {
        [DataMember] public List<string> Exclusions { get; set; }
    }

    #endregion

    #region Checks

    /// <summary>
    /// Asks whether a user holds a permission on one item.
    /// </summary>
    [DataContract]
    public class ValidateItemPermissionRequestMessage : MessageBase
    {
        /// <summary>The permission asked about.</summary>
        [DataMember] public ItemPermissionType Operation { get; set; }
        [DataMember] public string ItemID { get; set; }
        [DataMember] public string UserID { get; set; }
    }

    /// <summary>
    /// Reply to an item permission check.
    /// </summary>
    [DataContract]
    public class ValidateItemPermissionResponseMessage : ResponseMessageBase
    {
    }

    /// <summary>
    /// Asks whether a user holds a system permission.
    /// </summary>
    [DataContract]
    public class ValidateSystemPermissionRequestMessage : MessageBase
    {
        /// <summary>The permission asked about.</summary>
        [DataMember] public SystemPermissionType Operation { get; set; }
        [DataMember] public string UserID { get; set; }
    }

    /// <summary>
    /// Reply to a system permission check.
    /// </summary>
    [DataContract]
    public class ValidateSystemPermissionResponseMessage : ResponseMessageBase
    {
        /// <summary>True when the user holds the permission.</summary>
        [DataMember] public bool Result { get; set; }
    }

    #endregion
}
