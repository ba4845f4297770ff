/*
 * Wraps one forwarded stanza as a carbon-copy packet extension. Its element name depends on its
 * Direction: Received gives "received" and Sent gives "sent", both in the urn:xmpp:carbons:2
 * namespace. CarbonExtensionProvider creates instances while parsing. toXML writes an instance
 * back out around the forwarded content, and GetFrom reads one back off a message.
 */
using NLog;
using SolvaRia.Utils.Utils;
using smack_ = org.jivesoftware.smack;
using forward_ = org.jivesoftware.smackx.forward;
using xmlpull_ = org.xmlpull.v1;

namespace CYTEREN.Domain.Models.Chat;

/// <summary>
/// A XMPP packet extension to support XEP-0280: Message Carbons.
/// </summary>
internal class CarbonExtension : smack_.packet.PacketExtension
{
   #region Fields and Properties

   private readonly Direction _direction;
   private readonly forward_.Forwarded _forwarded;

   private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

   public const string Namespace = "urn:xmpp:carbons:2";

   #endregion

   #region Constructor

   public CarbonExtension(Direction direction, forward_.Forwarded forwarded)
   {
      _direction = direction;
      _forwarded = forwarded;
   }

   #endregion

   #region Methods

   public Direction GetDirection() => _direction;
   public forward_.Forwarded GetForwarded() => _forwarded;

   #endregion

   #region smackx.packet.PacketExtension implementation

   /// <summary>
   /// Direction appears in the XML only through this element name, so this mapping and the tag
   /// switch in CarbonExtensionProvider must stay in step.
   /// </summary>
   public string getElementName() => _direction == Direction.Received ? "received" : "sent";

   public string getNamespace() => Namespace;

   /// <summary>
   /// The result is assigned only after the whole string is built, so any exception is logged and
   /// an empty string is returned rather than partial XML.
   /// </summary>
   public string toXML()
   {
      string result = string.Empty;
      try
      {
         StringWriter xmlWriter = new StringWriter();
         xmlWriter.Write($"<{getElementName()} xmlns='{getNamespace()}'>");
         xmlWriter.Write($"{_forwarded.toXML()}</{getElementName()}>");
         result = xmlWriter.ToString();
      }
      catch (Exception ex)
      {
         Logger.Error(ex);
      }
      return result;
   }
   #endregion

   #region Static methods

   public static CarbonExtension? GetFrom(smack_.packet.Message msg) => From(msg);

   /// <summary>
   /// Looks for "received" first, then "sent". The as cast yields null when the extension is absent
   /// or of another type, so a message with neither element gives null.
   /// </summary>
   private static CarbonExtension? From(smack_.packet.Packet msg) => msg.getExtension("received", Namespace) as CarbonExtension ?? msg.getExtension("sent", Namespace) as CarbonExtension;

   #endregion

   #region Nested Types

   public enum Direction
   {
      /// <summary>
      /// A received XEP-0280 message
      /// </summary>
      Received = 0,

      /// <summary>
      /// A sent XEP-0280 message
      /// </summary>
      Sent = 1
   }

   #endregion
}
