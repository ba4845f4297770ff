/*
 * Holds the paging data of a result set, first and last item ids, total count and the index of the
 * first item, and writes it as a set element. Both packet classes own one instance, which
 * ListIqProvider fills while parsing.
 */
using System;
using System.IO;
using System.Security;

namespace CYTEREN.Domain.Models.Chat
{
    public class IqCollectionListSetElement
    {
        /// <summary>
        /// Starts with empty ids and zeros so ToXml always has values to print, even when no set
        /// data was received.
        /// </summary>
        public IqCollectionListSetElement()
        {
            First = "";
            Last = "";
            Count = 0;
            IndexAt = 0;
        }

        public string First { get; set; }

        public string Last { get; set; }

        public int Count { get; set; }

        public int IndexAt { get; set; }

        #region Public Methods

        public string ToXml()
        {
            var result = string.Empty;
            try
            {
                var stringWriter = new StringWriter();
                stringWriter.WriteLine("<set xmlns='http://jabber.org/protocol/rsm'>");
                stringWriter.WriteLine($"<first index='{IndexAt}'>{SecurityElement.Escape(First)}</first>");
                stringWriter.WriteLine($"<last>{SecurityElement.Escape(Last)}</last>");
                stringWriter.WriteLine($"<count>{Count}</count>");
                stringWriter.WriteLine("</set>");
                result = stringWriter.ToString();
            }
            catch (Exception)
            {
            }

            return result;
        }

        #endregion
    }
}
