/*
 * Describes one archived conversation by partner address and start value and writes it as a
 * self-closing chat element for the collection list packet.
 */
using System;
using System.IO;
using System.Security;

namespace CYTEREN.Domain.Models.Chat
{
    public class IqCollectionListChatElement
    {
        public string With { get; set; }

        public string Start { get; set; }

        public IqCollectionListChatElement(string with, string start)
        {
            With = with;
            Start = start;
        }

        /// <summary>
        /// Both attributes are escaped, a null value prints as an empty attribute, and an exception
        /// yields an empty string.
        /// </summary>
        public string ToXml()
        {
            var result = string.Empty;
            try
            {
                var stringWriter = new StringWriter();
                stringWriter.WriteLine($"<chat with='{SecurityElement.Escape(With)}' start='{SecurityElement.Escape(Start)}'/>");
                result = stringWriter.ToString();
            }
            catch (Exception)
            {

            }

            return result;
        }
    }
}
