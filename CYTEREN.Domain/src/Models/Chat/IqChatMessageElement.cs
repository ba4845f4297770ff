/*
 * Holds one archived chat message and writes it as a to or from element, the form the chat packet
 * places inside its archive chat element.
 */
using System;
using System.IO;
using System.Security;

namespace CYTEREN.Domain.Models.Chat
{
    public class IqChatMessageElement
    {
        public bool Outbound { get; set; }

        public string? Body { get; set; }

        public int Seconds { get; set; }

        public string? Jid { get; set; }

        public string? MessageId { get; set; }

        public IqChatMessageElement(bool outbound, int seconds, string? body, string? jid, string? messageId)
        {
            Outbound = outbound;
            Body = body;
            Seconds = seconds;
            Jid = jid;
            MessageId = messageId;
        }

        /// <summary>
        /// Outbound picks the to element, otherwise from. A null or empty Jid drops the jid
        /// attribute but keeps the space before it, so Seconds 5 with no jid gives &lt;to secs='5'
        /// &gt;&lt;body&gt;…. A null Body or MessageId escapes to null and prints as empty text.
        /// Any exception yields an empty string.
        /// </summary>
        public string ToXml()
        {
            var result = string.Empty;
            try
            {
                var stringWriter = new StringWriter();
                var attribute_Jid = string.Empty;
                if (!string.IsNullOrEmpty(Jid))
                {
                    attribute_Jid = $"jid='{SecurityElement.Escape(Jid)}'";
                }
                var body = SecurityElement.Escape(Body);
                var messageId = SecurityElement.Escape(MessageId);
                stringWriter.Write(Outbound
                    ? $"<to secs='{Seconds}' {attribute_Jid}><body>{body}</body><messageid>{messageId}</messageid></to>"
                    : $"<from secs='{Seconds}' {attribute_Jid}><body>{body}</body><messageid>{messageId}</messageid></from>");
                result = stringWriter.ToString();
            }
            catch (Exception)
            {
            }

            return result;
        }
    }
}
