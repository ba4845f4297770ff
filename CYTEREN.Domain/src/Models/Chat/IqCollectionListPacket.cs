/*
 * Represents a collection list result as an IQ child element: a list in the message archiving
 * namespace with one chat element per entry in Chats, followed by the result set block.
 * ListIqProvider creates and fills it from incoming XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using org.jivesoftware.smack.packet;

namespace CYTEREN.Domain.Models.Chat
{
    public class IqCollectionListPacket : IQ
    {
        public IqCollectionListSetElement Set { get; } = new();

        public List<IqCollectionListChatElement> Chats { get; } = new();

        public override string getChildElementXML()
        {
            var result = string.Empty;
            try
            {
                var stringWriter = new StringWriter();
                stringWriter.WriteLine($"<list xmlns='urn:xmpp:archive'>");

                // No separator is added because each chat element's XML already ends with a line
                // break.
                foreach (var chat in Chats)
                {
                    stringWriter.Write(chat.ToXml());
                }

                stringWriter.Write(Set.ToXml());

                stringWriter.WriteLine("</list>");
                result = stringWriter.ToString();
            }
            catch (Exception)
            {
            }

            return result;
        }
    }
}
