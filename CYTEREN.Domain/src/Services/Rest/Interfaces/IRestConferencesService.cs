using CYTEREN.Domain.Models.Conferences;
using IO.Swagger.Model;

namespace CYTEREN.Domain.Services.Rest.Interfaces;

/// <summary>
/// A user's scheduled conferences on the phone server's REST interface.
/// </summary>
public interface IRestConferencesService
{
    /// <summary>
    /// The user's conferences with their state; null when they could not be read.
    /// </summary>
    Task<List<ManagedConferenceSummary>> GetConferencesAsync(int userId);

    /// <summary>
    /// The conference with its participants; null when it could not be read.
    /// </summary>
    Task<RestManagedConference> GetConferenceDetailsAsync(int userId, int? conferenceId);

    /// <summary>
    /// The server's defaults for new conferences, such as the invitation text.
    /// </summary>
    Task<ConferenceConfiguration> GetConferenceDefaultsAsync();

    Task CreateConferenceAsync(ManagedConference managedConference, int userId);

    Task EditConferenceAsync(ManagedConference managedConference, int userId);

    Task StartConferenceAsync(int userId, int conferenceId);

    Task DeleteConferenceAsync(int userId, int conferenceId);
}
