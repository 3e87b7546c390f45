/*
 * Bundles a list of output lines with the index of the last message, for transfer as a data
 * contract.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using System.Xml.Serialization;
using BelveNex.Utilities;
using System.Security.Cryptography;

namespace BelveNex.Communications.Server
{
    /// <summary>
    /// KnownType registers List&lt;OutputLineItem&gt; with the serializer. The constructor does not
    /// create the list, so Messages stays null until it is assigned.
    /// </summary>
    [KnownType(typeof(List<OutputLineItem>))]
    [DataContract]
    public class SystemOutput
    {
        [DataMember(Order = 0)]
        public List<OutputLineItem> Messages { get; set; }
        /// <summary>
        /// An unsigned 32-bit value, so it cannot go below zero.
        /// </summary>
        [DataMember(Order = 1)]
        public UInt32 IndexOfLastMessage { get; set; }

        public SystemOutput() { }
    }
}
