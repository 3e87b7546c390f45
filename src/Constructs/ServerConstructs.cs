using System;
using System.Runtime.Serialization;

namespace BelveNex.Constructs.v11
{
    #region Server

    /// <summary>
    /// The settings of the server.
    /// </summary>
    [DataContract]
    public class ServerPropertiesConstruct
    {
        /// <summary>
        /// The default holiday list, as text. On the management wire it travels compressed
        /// behind a marker; the server keeps it plain.
        /// </summary>
        [DataMember] public string DefaultHolidays { get; set; }
    }

    /// <summary>
    /// A vault connection available on the server.
    /// </summary>
    [DataContract]
    public class VaultConnectionConstruct : ObjectConstruct
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string Address { get; set; }
    }

    /// <summary>
    /// Load figures of the management server.
    /// </summary>
    [DataContract]
    public class ManagementServerMetrics
    {
        /// <summary>Management sessions open now.</summary>
        [DataMember] public int OpenSessions { get; set; }
    }

    /// <summary>
    /// Load figures of the execution server.
    /// </summary>
    [DataContract]
    public class ExecutionServerMetrics
    {
        /// <summary>Authenticated agent sessions now.</summary>
        [DataMember] public int ConnectedAgents { get; set; }
        /// <summary>Instances that have not ended.</summary>
        [DataMember] public int RunningInstances { get; set; }
    }

    #endregion
}
