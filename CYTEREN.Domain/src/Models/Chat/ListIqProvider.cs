/*
 * Parses an incoming archive list result into an IqCollectionListPacket by pulling parser events
 * until the closing list tag. Each chat start tag adds one conversation entry, and the first, last
 * and count tags fill the packet's result set; any other element is skipped.
 */
using System;
using NLog;
using org.jivesoftware.smack.packet;
using org.xmlpull.v1;
using org.jivesoftware.smack.provider;

namespace CYTEREN.Domain.Models.Chat
{
    public class ListIqProvider : IQProvider
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public IQ parseIQ(XmlPullParser xpp)
        {
            var packet = new IqCollectionListPacket();

            try
            {
                var done = false;

                while (!done)
                {
                    var eventType = xpp.next();

                    if (eventType == XmlPullParser.START_TAG)
                    {
                        var elementName = xpp.getName();
                        switch (elementName)
                        {
                            case "chat":
                                var with = xpp.getAttributeValue("", "with");
                                var start = xpp.getAttributeValue("", "start");
                                packet.Chats.Add(new IqCollectionListChatElement(with, start));
                                break;

                            // The index attribute must be read before nextText, because nextText
                            // moves the parser on to the end tag, where the attributes are no
                            // longer available.
                            case "first":
                                packet.Set.IndexAt = ParseInt(xpp.getAttributeValue("", "index"));
                                packet.Set.First = xpp.nextText();
                                break;

                            case "last":
                                packet.Set.Last = xpp.nextText();
                                break;

                            case "count":
                                packet.Set.Count = ParseInt(xpp.nextText());
                                break;
                        }
                    }
                    else if (eventType == XmlPullParser.END_TAG)
                    {
                        if (xpp.getName() == "list")
                        {
                            done = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The partly filled packet is still returned, so callers may receive fewer chats
                // than were sent.
                Logger.Error(ex);
            }

            return packet;
        }

        /// <summary>
        /// Null, empty or non-numeric text gives 0, so a missing index or count reads as zero; for
        /// example "15" gives 15 and "x" gives 0.
        /// </summary>
        private static int ParseInt(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            return int.TryParse(str, out var result)
                ? result
                : 0;
        }
    }
}
