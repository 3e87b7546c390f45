/*
 * Represents one timestamped line of text with an integer type code. SystemOutput holds a list of
 * these.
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
    public class OutputLineItem
    {
        /// <summary>
        /// The Order values serialize the timestamp, then the text, then the type code.
        /// </summary>
        [DataMember(Order = 0)]
        public DateTime TimeStamp { get; set; }
        [DataMember(Order = 1)]
        public string Text { get; set; }
        [DataMember(Order = 2)]
        public int Type { get; set; }

        public OutputLineItem() { }
    }
}
