// Plain stand-in for the phone server: the scheduled conferences of its REST interface, in memory.
using System.Collections.Generic;
using System.Linq;
using IO.Swagger.Model;

namespace PhoneServer.Rest;

/// <summary>
/// Conferences under the ids 1, 2, …; a user sees those it created and those that name it as participant. Starting one
/// marks it active; nothing here ends one.
/// </summary>
internal sealed class RestConferences
{
    private readonly SortedDictionary<int, Conference> _conferences = new();
    private int _lastId;
    private int _lastParticipantId;

    /// <summary>The path after "users/{userId}/conferences", for the calling user.</summary>
    public (int Status, object Answer) Handle(string method, int userId, string[] segments, byte[] body)
    {
        if (segments is [])
        {
            return method switch
            {
                "GET" => (200, _conferences.Values.Where(conference => conference.Sees(userId))
                                           .Select(conference => new ManagedConferenceSummary
                                           {
                                               ConferenceId = conference.Details.ConferenceId, Name = conference.Details.Name, IsActive = conference.Active,
                                               IsTerminated = false
                                           })
                                           .ToList()),
                "POST" => (200, Save(new Conference(userId), ++_lastId, RestApi.Read<ManagedConference>(body))),
                _ => (404, null)
            };
        }

        if (!int.TryParse(segments[0], out var id) || !_conferences.TryGetValue(id, out var found) || !found.Sees(userId))
        {
            return (404, null);
        }

        switch (method, segments[1..])
        {
            case ("GET", []):
                return (200, found.Details);
            case ("PUT", []):
                return (200, Save(found, id, RestApi.Read<ManagedConference>(body)));
            case ("DELETE", []):
                _conferences.Remove(id);
                return (204, null);
            case ("POST", ["start"]):
                found.Active = true;
                return (204, null);
            default:
                return (404, null);
        }
    }

    private ManagedConference Save(Conference conference, int id, ManagedConference details)
    {
        details.ConferenceId = id;
        details.Participants ??= [];
        details.Participants.Where(participant => participant.ParticipantId is null or 0).ToList().ForEach(participant => participant.ParticipantId = ++_lastParticipantId);
        conference.Details = details;
        _conferences[id] = conference;
        return details;
    }

    private sealed class Conference(int ownerId)
    {
        public ManagedConference Details { get; set; }

        public bool Active { get; set; }

        public bool Sees(int userId) => ownerId == userId || Details.Participants.Any(participant => participant.UserId == userId);
    }
}
