/*
 * Carries the product name, version and server UTC offset as three strings, serialized in that
 * order. The offset is plain text, so its format is whatever the caller writes.
 */
using System;
using System.Runtime.Serialization;
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using System.Xml.Serialization;
using BelveNex.Utilities;
using System.Security.Cryptography;

namespace BelveNex.Communications.Server
{
    [DataContract]
    public class SystemInfo
    {
        [DataMember(Order = 0)]
        public string Product { get; set; }
        [DataMember(Order = 1)]
        public string Version { get; set; }
        [DataMember(Order = 2)]
        public string ServerUTCOffset { get; set; }

        public SystemInfo() { } 
    }
}
