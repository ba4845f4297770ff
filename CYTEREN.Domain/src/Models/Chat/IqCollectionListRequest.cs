/*
 * Builds a get query asking the message archive for the list of conversations, optionally filtered
 * by partner and time range and paged through a result set. The constructor takes a fresh packet
 * id from the base packet and records a local creation time, and toXML writes the whole iq stanza
 * from the stored values.
 */
using System;
using System.IO;
using System.Security;
using NLog;
using org.jivesoftware.smack.packet;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Domain.Models.Chat
{
    public sealed class IqCollectionListRequest : Message
    {
        private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

        /// <summary>
        /// Page size sent as max in every request; the optional index element gives the position
        /// the page starts from.
        /// </summary>
        private const int MaxCollectionsPerStanza = 30;

        private readonly string _with;
        private readonly int _nextIndex;
        private DateTime _startUtc;
        private DateTime _endUtc;

        public IqCollectionListRequest(string with, DateTime startUtc, DateTime endUtc, int nextIndex)
        {
            setPacketID(nextID());
            _with = with;
            _startUtc = startUtc;
            _endUtc = endUtc;
            _nextIndex = nextIndex;
            Timestamp = DateTime.Now;
        }

        public DateTime StartUtc => _startUtc;

        /// <summary>
        /// Local clock time of construction, not UTC.
        /// </summary>
        internal DateTime Timestamp { get; }

        public override string toXML()
        {
            var result = string.Empty;
            try
            {
                var stringWriter = new StringWriter();
                var attribute_With = string.Empty;
                var attribute_Start = string.Empty;
                var attribute_End = string.Empty;
                if (!string.IsNullOrEmpty(_with))
                {
                    attribute_With = $" with='{SecurityElement.Escape(_with)}'";
                }
                // DateTime.MinValue means no lower bound and omits start; DateTime.MaxValue below
                // likewise omits end.
                if (_startUtc != DateTime.MinValue)
                {
                    // The value is formatted as stored with no conversion, so it must already be
                    // UTC for the literal trailing Z to hold; the escaped colons keep the
                    // culture's time separator out.
                    var sRfc3339 = _startUtc.ToString(@"yyyy-MM-ddTHH\:mm\:ss.fffZ");
                    attribute_Start = $" start='{sRfc3339}'";
                }
                if (_endUtc != DateTime.MaxValue)
                {
                    var sRfc3339 = _endUtc.ToString(@"yyyy-MM-ddTHH\:mm\:ss.fffZ");
                    attribute_End = $" end='{sRfc3339}'";
                }
                stringWriter.WriteLine($"<iq type='get' id='{SecurityElement.Escape(getPacketID())}'>");
                stringWriter.WriteLine($"<list xmlns='urn:xmpp:archive'{attribute_With}{attribute_Start}{attribute_End}>");
                stringWriter.WriteLine($"<set xmlns='http://jabber.org/protocol/rsm'><max>{MaxCollectionsPerStanza}</max>");
                // Index 0 leaves out the index element, so asking for the first page and starting
                // explicitly at zero produce the same request.
                if (_nextIndex != 0)
                {
                    stringWriter.WriteLine($"<index>{_nextIndex}</index>");
                }
                stringWriter.WriteLine("</set>");
                stringWriter.WriteLine("</list>");
                stringWriter.WriteLine("</iq>");
                result = stringWriter.ToString();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return result;
        }
    }
}
