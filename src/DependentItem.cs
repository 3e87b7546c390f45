/*
 * Describes one dependent item as a serializable record: its ID, name, path, start and next-run
 * times, and an enabled flag.
 */
using System;
using System.Runtime.Serialization;
using BelveNex.Messages.WCF;
using BelveNex.Constructs.v11;
using System.IO;
using System.Xml.Serialization;
using BelveNex.Utilities;
using System.Security.Cryptography;

namespace BelveNex.Communications.Server
{
    [DataContract]
    public class DependentItem
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Path { get; set; }
        /// <summary>
        /// A DateTime that is never assigned defaults to DateTime.MinValue, and that value is what
        /// gets serialized.
        /// </summary>
        [DataMember]
        public DateTime Start { get; set; }
        [DataMember]
        public DateTime NextRun { get; set; }
        [DataMember]
        public bool Enabled { get; set; }

        public DependentItem() { }
    }
}
