/*
 * Models a jabber:x:delay element with a stamp, an optional from value and text content.
 * DelayExtensionProvider fills it while parsing, GetDate turns the stamp into a DateTime, and
 * toXML writes the element out with escaped values.
 */
using System;
using System.Globalization;
using System.Security;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Domain.Models.Chat;

public class DelayExtension : org.jivesoftware.smack.packet.PacketExtension
{
   private string _stamp = "";
   private string? _from;
   private string _content;
   private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

   public void SetStamp(string stamp)
   {
      // A null stamp is ignored, so _stamp keeps its previous value and is never null.
      if (stamp == null) return;
      _stamp = stamp;
   }

   public void SetFrom(string from)
   {
      _from = from;
   }

   public void SetContent(string content)
   {
      _content = content;
   }

   public string GetFrom() => _from;

   public string GetContent() => _content;

   public string GetStamp() => _stamp;

   public DateTime GetDate()
   {
      // Returns DateTime.MinValue unless the stamp matches the format exactly. AssumeUniversal
      // reads the stamp as UTC and returns it converted to local time.
      DateTime retVal = DateTime.MinValue;

      try
      {
         // 20130211T14:49:45 (Java format)
         if (DateTime.TryParseExact(_stamp, "yyyyMMddTHH:mm:ss", CultureInfo.InvariantCulture,
                                    DateTimeStyles.AssumeUniversal, out DateTime result))
         {
            retVal = result;
         }
         else
         {
            Logger.Trace("Could not parse: " + _stamp);
         }
      }
      catch (Exception ex)
      {
         Logger.Error(ex);
      }

      return retVal;
   }

   public string getElementName() => "x";

   public string getNamespace() => "jabber:x:delay";

   public string toXML()
   {
      string result = string.Empty;

      try
      {
         var writer = new StringWriter();
         string from = string.Empty;
         // The from attribute is written only when _from is neither null nor empty.
         if (!string.IsNullOrEmpty(_from))
         {
            from = "from='" + SecurityElement.Escape(_from) + "'";
         }

         // Values are inserted with XML escaping.
         writer.Write($"<x xmlns='jabber:x:delay' stamp='{SecurityElement.Escape(_stamp)}' {from}>");
         writer.Write(SecurityElement.Escape(_content));
         writer.Write("</x>");
         result = writer.ToString();
      }
      catch (Exception ex)
      {
         // Any exception is logged and an empty string is returned.
         Logger.Error(ex);
      }

      return result;
   }
}
