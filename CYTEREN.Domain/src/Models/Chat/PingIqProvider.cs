/*
 * Turns an incoming ping IQ into an IqPingRequest; the packet takes nothing from the XML, since
 * only the ping element's presence matters.
 */
using System;
using NLog;
using org.jivesoftware.smack.packet;
using org.xmlpull.v1;
using org.jivesoftware.smack.provider;

namespace CYTEREN.Domain.Models.Chat
{
    public class PingIqProvider : IQProvider
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public IQ parseIQ(XmlPullParser xpp)
        {
            var packet = new IqPingRequest();

            try
            {
                var done = false;

                // Events are read until a ping start tag, which returns at once, or a ping end
                // tag, which ends the loop; any other tag is skipped. A parser error is logged and
                // the empty packet returned.
                while (!done)
                {
                    var eventType = xpp.next();

                    if (eventType == XmlPullParser.START_TAG)
                    {
                        if (xpp.getName() != "ping")
                        {
                            continue;
                        }
                        Logger.Trace("<ping>");
                        return packet;
                    }
                    else if (eventType == XmlPullParser.END_TAG)
                    {
                        if (xpp.getName() != "ping")
                        {
                            continue;
                        }
                        Logger.Trace("Parsed XMPP Ping (XEP-0199)");
                        done = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            return packet;
        }
    }
}
