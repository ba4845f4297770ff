using System.ComponentModel;
using System.Xml.Serialization;
using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.Models.Chat;

/// <summary>
/// Serializable for XML; IsDefault is not stored, so loaded presets always have IsDefault false.
/// </summary>
[Serializable]
public class ChatStatusPreset
{
   /// <summary>
   /// The state
   /// </summary>
   public XmppPresenceState XmppPresenceState { get; set; }
   /// <summary>
   /// The personal message. Might be empty in case of a custom preset
   /// </summary>
   public string Message { get; set; }

   /// <summary>
   /// Indicates, if this state is correpsonding to a one of the default/predefined presence states
   /// </summary>
   [XmlIgnore]
   public bool IsDefault { get; set; }

   public ChatStatusPreset()
   {
      IsDefault = false;
   }

   public ChatStatusPreset(XmppPresenceState xmppPresenceState)
   {
      XmppPresenceState = xmppPresenceState;
      // For a default preset, the message is the state's converted display text.
      Message = TypeDescriptor.GetConverter(xmppPresenceState).ConvertToString(xmppPresenceState);
      IsDefault = true;
   }
}
