/*
 * Builds a DelayExtension from a jabber:x:delay element, reading its attributes first and then its
 * text content up to the closing x tag.
 */
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Domain.Models.Chat;

public class DelayExtensionProvider : org.jivesoftware.smack.provider.PacketExtensionProvider
{
   private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

   public org.jivesoftware.smack.packet.PacketExtension parseExtension(org.xmlpull.v1.XmlPullParser xpp)
   {
      var retval = new DelayExtension();

      try
      {
         // Attributes are read at the current position, so the parser must sit on the x start tag.
         // Attributes other than stamp and from are ignored.
         var attributeCount = xpp.getAttributeCount();
         for (var i = 0; i < attributeCount; i++)
         {
            var attribute = xpp.getAttributeValue(i);
            var attributeName = xpp.getAttributeName(i);
            switch (attributeName)
            {
               case "stamp":
                  retval.SetStamp(attribute);
                  break;

               case "from":
                  retval.SetFrom(attribute);
                  break;
            }
         }

         var eventType = xpp.getEventType();

         // Starts from the current event rather than advancing first. The last text event before
         // the end tag wins, and on an exception the partly filled extension is returned.
         while (!(eventType == org.xmlpull.v1.XmlPullParser.END_TAG && xpp.getName() == "x"))
         {
            if (eventType == org.xmlpull.v1.XmlPullParser.TEXT)
            {
               retval.SetContent(xpp.getText());
            }

            eventType = xpp.next();
         }
      }
      catch (Exception ex)
      {
         Logger.Error(ex);
      }

      return retval;
   }
}
