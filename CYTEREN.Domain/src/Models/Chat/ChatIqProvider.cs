/*
 * Parses a chat-history IQ into an IqChatPacket. It walks the XML until the closing chat tag,
 * collecting messages plus the result-set values first, last, index and count. Any exception is
 * logged and the packet built so far is returned, so callers never see a throw.
 */
using System;
using NLog;

namespace CYTEREN.Domain.Models.Chat;

public class ChatIqProvider : org.jivesoftware.smack.provider.IQProvider
{
   private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

   public org.jivesoftware.smack.packet.IQ parseIQ(org.xmlpull.v1.XmlPullParser xpp)
   {
      var iqChatPacket = new IqChatPacket();
      // These hold the latest direction, age, peer id and body. They are not reset between
      // messages, so each message takes the most recent values read before its messageid.
      var isFrom = true;
      var outboundSecondsAgo = 0;
      var fromJabberId = string.Empty;
      var messageBody = string.Empty;

      try
      {
         while (true)
         {
            int eventType = xpp.next();
            if (eventType == org.xmlpull.v1.XmlPullParser.START_TAG)
            {
               string elementName = xpp.getName();
               switch (elementName)
               {
                  case "from":
                     isFrom = false;
                     outboundSecondsAgo = ParseInt(xpp.getAttributeValue("", "secs"));
                     fromJabberId = xpp.getAttributeValue("", "jid");
                     break;

                  case "to":
                     isFrom = true;
                     outboundSecondsAgo = ParseInt(xpp.getAttributeValue("", "secs"));
                     fromJabberId = xpp.getAttributeValue("", "jid");
                     break;

                  case "body":
                     messageBody = xpp.nextText();
                     break;

                  // A message is added only when its messageid is read, and only if a non-empty
                  // body has been read, so output order follows messageid order.
                  case "messageid":
                     string id = xpp.nextText();
                     if (!string.IsNullOrEmpty(messageBody))
                     {
                        iqChatPacket.Messages.Add(new IqChatMessageElement(isFrom, outboundSecondsAgo, messageBody, fromJabberId, id));
                     }
                     break;

                  case "first":
                     // The index attribute must be read before nextText moves the parser past the
                     // first start tag.
                     iqChatPacket.Set.IndexAt = ParseInt(xpp.getAttributeValue("", "index"));
                     iqChatPacket.Set.First = xpp.nextText();
                     break;

                  case "last":
                     iqChatPacket.Set.Last = xpp.nextText();
                     break;

                  case "count":
                     iqChatPacket.Set.Count = ParseInt(xpp.nextText());
                     break;
               }
            }
            else if (eventType == org.xmlpull.v1.XmlPullParser.END_TAG && xpp.getName() == "chat")
            {
               break;
            }
         }
      }
      catch (Exception ex)
      {
         Logger.Error(ex);   
      }

      return iqChatPacket;
   }

/// <summary>
   /// Safely parses an integeger. Returns 0 if anything went wrong
   /// </summary>
   private static int ParseInt(string str)
   {
      if (string.IsNullOrEmpty(str))
      {
         return 0;
      }

      if (!int.TryParse(str, out var retVal))
      {
         return 0;
      }

      return retVal;
   }
}
