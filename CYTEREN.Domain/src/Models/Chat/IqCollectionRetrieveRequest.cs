/*
 * Builds a get query that retrieves the messages of one archived conversation, named by partner
 * and start value, one result page of up to 20 items at a time. The packet id and local creation
 * time are fixed in the constructor, and toXML writes the stanza from them.
 */
using System;
using System.IO;
using System.Security;
using NLog;
using org.jivesoftware.smack.packet;

namespace CYTEREN.Domain.Models.Chat
{
    public sealed class IqCollectionRetrieveRequest : Message
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private const int MaxCollectionsPerStanza = 20;

        private readonly int _nextIndex;

        /// <summary>
        /// nextIndex 0 omits the index element; any other value, negative included, is written as
        /// given.
        /// </summary>
        public IqCollectionRetrieveRequest(string with, string start, int nextIndex)
        {
            setPacketID(nextID());
            With = with;
            Start = start;
            _nextIndex = nextIndex;
            Timestamp = DateTime.Now;
        }

        public string With { get; }

        public string Start { get; }

        internal DateTime Timestamp { get; }

        /// <summary>
        /// Unlike the list request, with and start are always written, escaped, even when empty.
        /// Any exception is logged and an empty string returned.
        /// </summary>
        public override string toXML()
        {
            var result = string.Empty;
            try
            {
                var stringWriter = new StringWriter();
                stringWriter.WriteLine($"<iq type='get' id='{SecurityElement.Escape(getPacketID())}'>");
                stringWriter.WriteLine($"<retrieve xmlns='urn:xmpp:archive' with='{SecurityElement.Escape(With)}' start='{SecurityElement.Escape(Start)}'>");
                stringWriter.WriteLine($"<set xmlns='http://jabber.org/protocol/rsm'><max>{MaxCollectionsPerStanza}</max>");
                if (_nextIndex != 0)
                {
                    stringWriter.WriteLine($"<index>{_nextIndex}</index>");
                }
                stringWriter.WriteLine("</set>");
                stringWriter.WriteLine("</retrieve>");
                stringWriter.WriteLine("</iq>");
                result = stringWriter.ToString();
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }

            return result;
        }
    }
}
