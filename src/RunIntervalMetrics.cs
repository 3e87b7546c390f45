/*
 * Summarizes a count over one time window: the current value plus the window's maximum, minimum
 * and average, all stored as whole numbers.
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
    public class RunIntervalMetrics
    {
        /// <summary>
        /// Order fixes the serialized sequence as start, end, current, max, min, then average.
        /// </summary>
        [DataMember(Order = 0)]
        public DateTime IntervalStart { get; set; }
        [DataMember(Order = 1)]
        public DateTime IntervalEnd { get; set; }
        [DataMember(Order = 2)]
        public int CurrentCount { get; set; }
        [DataMember(Order = 3)]
        public int MaxCountInInterval { get; set; }
        [DataMember(Order = 4)]
        public int MinCountInInterval { get; set; }
        [DataMember(Order = 5)]
        public int AverageCountInInterval { get; set; }

        public RunIntervalMetrics() { } 
    }
}
