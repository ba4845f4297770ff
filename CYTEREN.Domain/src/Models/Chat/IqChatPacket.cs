/*
 * Represents an archive chat collection as an IQ child element: a chat element in the message
 * archiving namespace holding each message and then a result set block. Callers fill the header
 * properties, add to Messages and adjust Set before serialization, because getChildElementXML
 * reads all of them only at that point.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using org.jivesoftware.smack.packet;

namespace CYTEREN.Domain.Models.Chat
{
    public class IqChatPacket : IQ
    {
        public string With { get; set; }

        public string Start { get; set; }

        public string Subject { get; set; }

        public string Version { get; set; }

        public string Thread { get; set; }

        public IqCollectionListSetElement Set { get; } = new();

        public List<IqChatMessageElement> Messages { get; } = new();

        /// <summary>
        /// With and start are always written, even when empty, while subject, version and thread
        /// are added only when non-empty, each with its own leading space. Messages keep list
        /// order, one per line, and the Set block is written even when it still holds its defaults
        /// of empty first and last and zero count. Any exception returns an empty string.
        /// </summary>
        public override string getChildElementXML()
        {
            var result = string.Empty;
            try
            {
                var stringWriter = new StringWriter();

                var attribute_Subject = string.Empty;
                var attribute_Version = string.Empty;
                var attribute_Thread = string.Empty;
                if (!string.IsNullOrEmpty(Subject))
                {
                    attribute_Subject = $" subject='{SecurityElement.Escape(Subject)}'";
                }
                if (!string.IsNullOrEmpty(Version))
                {
                    attribute_Version = $" version='{SecurityElement.Escape(Version)}'";
                }
                if (!string.IsNullOrEmpty(Thread))
                {
                    attribute_Thread = $" thread='{SecurityElement.Escape(Thread)}'";
                }
                stringWriter.WriteLine($"<chat xmlns='urn:xmpp:archive' with='{SecurityElement.Escape(With)}' start='{SecurityElement.Escape(Start)}'{attribute_Subject}{attribute_Version}{attribute_Thread}>");

                foreach (var iqChatMessageElement in Messages)
                {
                    stringWriter.WriteLine(iqChatMessageElement.ToXml());
                }

                stringWriter.Write(Set.ToXml());
                
                stringWriter.WriteLine("</chat>");
                result = stringWriter.ToString();
            }
            catch (Exception)
            {
            }

            return result;
        }
    }
}
