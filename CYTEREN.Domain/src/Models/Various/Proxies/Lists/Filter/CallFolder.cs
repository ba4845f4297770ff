using System.ComponentModel;
using CYTEREN.Localization;

namespace CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;

/// <summary>
/// The calls a call list shows. all, dialed and Received are other names of All, Outgoing and
/// Answered. Shown to the user through LocalizedEnumConverter.
/// </summary>
[TypeConverter(typeof(LocalizedEnumConverter))]
public enum CallFolder
{
    All,
    Incoming,
    Outgoing,
    Missed,
    Answered,
    Voicemail,

    all = All,
    dialed = Outgoing,
    Received = Answered
}
