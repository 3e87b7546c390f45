using System;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    #region Permissions

    /// <summary>
    /// One permission on one item of the repository.
    /// </summary>
    [DataContract]
    public class ItemPermissionsConstruct : ObjectConstruct
    {
        /// <summary>The item the permission is on; it covers what the item holds as well.</summary>
        [DataMember] public string ConstructID { get; set; }
        /// <summary>The user or user group that holds the permission.</summary>
        [DataMember] public string UserID { get; set; }
        /// <summary>The right held.</summary>
        [DataMember] public ItemPermissionType Permission { get; set; }

        public ItemPermissionsConstruct()
        {
            ConstructID = UserID = string.Empty;
        }
    }

    /// <summary>
    /// One permission on the server as a whole.
    /// </summary>
    [DataContract]
    public class SystemPermissionsConstruct : ObjectConstruct
    {
        /// <summary>The user or user group that holds the permission.</summary>
        [DataMember] public string UserID { get; set; }
        /// <summary>The right held.</summary>
        [DataMember] public SystemPermissionType Permission { get; set; }

        public SystemPermissionsConstruct()
        {
            UserID = string.Empty;
        }
    }

    /// <summary>
    /// One right to use an operation of the REST API.
    /// </summary>
    [DataContract]
    public class ApiPermissionsConstruct : ObjectConstruct
    {
        /// <summary>The user or user group that holds the permission.</summary>
        [DataMember] public string UserID { get; set; }
        /// <summary>The right held.</summary>
        [DataMember] public ApiPermissionType Permission { get; set; }

        public ApiPermissionsConstruct()
        {
            UserID = string.Empty;
        }
    }

    #endregion
}
