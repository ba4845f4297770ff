// Plain stand-in for the phone server: what the call handling needs of the server around it.
using System.Collections.Generic;
using de.cyteren.integration.uci.java.v30.types;

namespace PhoneServer;

/// <summary>The server's side that the call switch works against: its users, their events and the lists that calls fill.</summary>
public interface IUciHost
{
    /// <summary>The accounts of the users file.</summary>
    IReadOnlyList<UserAccount> Users { get; }

    /// <summary>A proxy of an events interface (e.g. UciCallEvents) whose calls reach every session of the user that subscribed that event group.</summary>
    T Events<T>(string loginId) where T : class;

    /// <summary>Adds an entry to the user's call list (what getCallList then returns).</summary>
    void AddCallListEntry(string loginId, CallListEntry entry);

    /// <summary>Adds an entry to the user's voicemail list (what getVoicemailList then returns).</summary>
    void AddVoicemailListEntry(string loginId, VoicemailListEntry entry);
}
