/*
 * Builds the raw XML for an iq set stanza that turns message carbons on or off for the sending
 * client, replacing the base message serialization. The constructor flag picks the inner element,
 * and the sender and packet id are read from the base packet when the XML is written.
 */
using System;
using System.IO;
using System.Security;
using NLog;
using org.jivesoftware.smack.packet;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Domain.Models.Chat
{
    public class IqCarbonRequest : Message
    {
        private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

        private readonly bool _enable;

        public IqCarbonRequest(bool enable)
        {
            _enable = enable;
        }

        /// <summary>
        /// True gives an empty enable element and false an empty disable element, both in the
        /// carbons namespace.
        /// </summary>
        private string InnerElementName
        {
            get
            {
                if (!_enable)
                {
                    return "disable";
                }
                return "enable";
            }
        }

        public override string toXML()
        {
            var result = string.Empty;
            try
            {
                var stringWriter = new StringWriter();
                stringWriter.WriteLine("<iq xmlns='jabber:client'");
                stringWriter.WriteLine($"from='{SecurityElement.Escape(getFrom())}'");
                stringWriter.WriteLine($"id='{SecurityElement.Escape(getPacketID())}'");
                stringWriter.WriteLine("type='set'>");
                stringWriter.WriteLine($"<{InnerElementName} xmlns='urn:xmpp:carbons:2'/>");
                stringWriter.WriteLine("</iq>");
                result = stringWriter.ToString();
            }
            catch (Exception ex)
            {
                // Any exception is logged and an empty string is returned instead of a partial
                // stanza.
                Logger.Error(ex);
            }

            return result;
        }
    }
}
