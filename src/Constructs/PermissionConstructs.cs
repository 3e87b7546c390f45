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
        /// <summary>The item the permission is on.</summary>
        [DataMember] public string ConstructID { get; set; }

        public ItemPermissionsConstruct()
        {
            ConstructID = string.Empty;
        }
    }

    /// <summary>
    /// One permission on the server as a whole.
    /// </summary>
    [DataContract]
    public class SystemPermissionsConstruct : ObjectConstruct
    {
    }

    #endregion
}
