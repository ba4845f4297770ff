/*
 * Turns a carbon "received" or "sent" element into a CarbonExtension. The nested forwarded element
 * is handed to one ForwardedProvider instance shared across all calls.
 */
using forward_ = org.jivesoftware.smackx.forward;
using smack_ = org.jivesoftware.smack;
using xmlpull_ = org.xmlpull.v1;
using java_ = java;

namespace CYTEREN.Domain.Models.Chat;

/// <summary>
/// A custom PacketExtensionProvider to support XEP-0280: Message Carbons.
/// </summary>
internal class CarbonExtensionProvider : smack_.provider.PacketExtensionProvider
{
   #region Fields and Properties

   private static readonly forward_.provider.ForwardedProvider ForwardedProvider = new forward_.provider.ForwardedProvider();

   #endregion

   #region smackx.provider.PacketExtensionProvider implementation

   /// <summary>
   /// Expects the parser to sit on the carbon element's start tag, and leaves it on the matching
   /// end tag.
   /// </summary>
   public smack_.packet.PacketExtension parseExtension(xmlpull_.XmlPullParser xpp)
   {
      var tag = xpp.getName();
      // Any other tag name stops parsing with a Java exception instead of falling back to a
      // default direction.
      var direction = tag switch
      {
         "received" => CarbonExtension.Direction.Received,
         "sent" => CarbonExtension.Direction.Sent,
         _ => throw new java_.lang.Exception("invalid element name, expected 'sent' or 'received'")
      };

      forward_.Forwarded? forwarded = null;

      var done = false;
      // Advances event by event until an end tag with the opening tag's name appears. If more than
      // one forwarded element is present, the one parsed last replaces the earlier ones.
      while (!done)
      {
         var eventType = xpp.next();
         if (eventType == xmlpull_.XmlPullParser.START_TAG && xpp.getName() == "forwarded")
            forwarded = ForwardedProvider.parseExtension(xpp) as forward_.Forwarded;
         else if (eventType == xmlpull_.XmlPullParser.END_TAG && tag == xpp.getName())
            done = true;
      }

      // Only a missing forwarded element is rejected here.
      if (forwarded == null)
         throw new java_.lang.Exception("sent/received must contain exactly one <forwarded> tag");

      return new CarbonExtension(direction, forwarded);
   }
   #endregion
}
