/*
 * Represents a ping IQ in the ping namespace, used both for outgoing pings and for pings created
 * by PingIqProvider from incoming XML.
 */
using System;
using System.Security;
using NLog;
using org.jivesoftware.smack.packet;

namespace CYTEREN.Domain.Models.Chat
{
    public class IqPingRequest : IQ
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public override string getChildElementXML()
        {
            return "<ping xmlns='urn:xmpp:ping'/>";
        }

        /// <summary>
        /// The layout depends on the IQ type: set and get wrap the ping child, result is written
        /// self-closing with no child, and every other type is written as error carrying the ping
        /// child. Id, from and to are escaped, and any exception is logged and yields an empty
        /// string.
        /// </summary>
        public override string toXML()
        {
            var result = string.Empty;
            try
            {
                var id = SecurityElement.Escape(getPacketID());
                var from = SecurityElement.Escape(getFrom());
                var to = SecurityElement.Escape(getTo());
                if (getType() == Type.SET)
                {
                    result = $"<iq type=\"set\" id=\"{id}\" from=\"{from}\"  to=\"{to}\">{getChildElementXML()}</iq>";
                }
                else if (getType() == Type.GET)
                {
                    result = $"<iq type=\"get\" id=\"{id}\" from=\"{from}\"  to=\"{to}\">{getChildElementXML()}</iq>";
                }
                else if (getType() == Type.RESULT)
                {
                    result = $"<iq type=\"result\" id=\"{id}\" from=\"{from}\"  to=\"{to}\" />";
                }
                else
                {
                    result = $"<iq type=\"error\" id=\"{id}\" from=\"{from}\"  to=\"{to}\">{getChildElementXML()}</iq>";
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return result;
        }
    }
}
