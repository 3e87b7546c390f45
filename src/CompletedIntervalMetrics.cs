/*
 * Holds the success and failure counts for one time window as a data contract.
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
    public class CompletedIntervalMetrics
    {
        /// <summary>
        /// The explicit Order values fix the serialized sequence as start, end, successes,
        /// failures, whatever order the properties are declared in.
        /// </summary>
        [DataMember(Order = 0)]
        public DateTime IntervalStart { get; set; }
        [DataMember(Order = 1)]
        public DateTime IntervalEnd { get; set; }
        [DataMember(Order = 2)]
        public int SuccessfulCountInInterval { get; set; }
        [DataMember(Order = 3)]
        public int FailedCountInInterval { get; set; }

        public CompletedIntervalMetrics() { } 
    }
}
