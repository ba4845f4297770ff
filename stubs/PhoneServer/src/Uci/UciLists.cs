// Plain stand-in for the phone server: placeholder for the call and voicemail lists of its users (replaced by their own file).
using System.Collections.Generic;
using de.cyteren.integration.uci.java.v30.types;

namespace PhoneServer.Uci;

/// <summary>The users' call and voicemail lists and their requests; a placeholder that keeps no entries and offers no requests yet.</summary>
public sealed class UciLists
{
    public UciLists(IUciHost host)
    {
    }

    public IEnumerable<object> RequestsFor(string loginId) => new object[0];

    public void AddCallListEntry(string loginId, CallListEntry entry)
    {
    }

    public void AddVoicemailListEntry(string loginId, VoicemailListEntry entry)
    {
    }
}
