using System.Runtime.Serialization;

namespace NationalInstruments.TestStand.InterProcessCommunication.Common.LogMessages
{
    /// <summary>
    /// The levels of a message sent by LabVIEW, in the order of LoggingSeverity.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// The handler converts these by name, not by value, so every member must have a
        /// LoggingSeverity member of the same name.
        /// </summary>
        Trace,
        Debug,
        Process,
        Info,
        Warn,
        Error,
        Fatal
    }

    /// <summary>
    /// Additional details of a message sent by LabVIEW: a header and either one text or a list of texts.
    /// </summary>
    [DataContract]
    public class LdiLogDetails
    {
        [DataMember]
        public string Header { get; set; }

        /// <summary>
        /// With the header "Benchmarks" this must hold an integer string, since the handler parses
        /// it back.
        /// </summary>
        [DataMember]
        public string Text { get; set; }

        /// <summary>
        /// When this is not null, the handler builds a list message and ignores Text.
        /// </summary>
        [DataMember]
        public string[] List { get; set; }

        public static LdiLogDetails CreateString(string header, string details)
        {
            return new LdiLogDetails { Header = header, Text = details };
        }

        public static LdiLogDetails CreateList(string header, string[] details)
        {
            return new LdiLogDetails { Header = header, List = details };
        }
    }
}
