/*
 * Pairs an average duration with one instance record. With Order set, the average is serialized
 * first and then the instance, which is null until assigned.
 */
using System.Runtime.Serialization;
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using System.Xml.Serialization;
using BelveNex.Utilities;
using System.Security.Cryptography;

namespace BelveNex.Communications.Server
{
    [DataContract]
    public class Deviation
    {
        [DataMember(Order = 0)]
        public long AverageDuration { get; set; }
        [DataMember(Order = 1)]
        public InstanceConstruct Instance { get; set; }

        public Deviation() { } 
    }
}
