/*
 * Sends a user's conference requests through the generated ConferencesApi client. Every method
 * first awaits the login service's token and then makes one API request. The read methods catch
 * any failure, log it and return null, and they turn a missing result into an empty value.
 * Starting and deleting catch and log failures. The defaults, creating and editing let exceptions
 * reach the caller.
 */
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using NLog;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models.Conferences;
using CYTEREN.Domain.Services.Rest.Interfaces;

namespace CYTEREN.Domain.Services.Rest;

/// <summary>
/// A user's scheduled conferences over the REST interface, after the REST login. Reading, starting
/// and deleting log their failures; creating, editing and the defaults hand them to the caller.
/// </summary>
public class RestConferencesService : IRestConferencesService
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    private readonly IRestLoginService _restLoginService;
    private readonly ConferencesApi _conferencesApi;

    public RestConferencesService(IRestLoginService? restLoginService = null, Configuration? configuration = null)
    {
        _restLoginService = restLoginService ?? Locator.Current.GetService<IRestLoginService>()!;
        // The configuration is passed on as given, null included.
        _conferencesApi = new ConferencesApi(configuration);
    }

    public async Task<List<ManagedConferenceSummary>> GetConferencesAsync(int userId)
    {
        try
        {
            // The token is discarded; awaiting it only puts the login step before the request.
            await _restLoginService.GetAuthTokenAsync();
            // A null answer becomes an empty list, so null from this method means only a failure.
            return await _conferencesApi.GetConferencesAsync(userId) ?? new List<ManagedConferenceSummary>();
        }
        catch (Exception e)
        {
            Logger.Error(e, $"Reading the conferences of user {userId} failed");
            // Any exception, from the login or from the request, gives null.
            return null;
        }
    }

    public async Task<RestManagedConference> GetConferenceDetailsAsync(int userId, int? conferenceId)
    {
        if (conferenceId == null)
        {
            // Without an id, no request is made.
            return null;
        }

        try
        {
            await _restLoginService.GetAuthTokenAsync();
            var managedConference = await _conferencesApi.GetConferenceAsync(userId, conferenceId.Value);
            if (managedConference == null)
            {
                return null;
            }

            // Callers of the result can rely on a non-null participant list.
            managedConference.Participants ??= new List<ManagedConferenceParticipant>();
            return new RestManagedConference(managedConference, userId);
        }
        catch (Exception e)
        {
            Logger.Error(e, $"Reading conference {conferenceId} of user {userId} failed");
            return null;
        }
    }

    public async Task<ConferenceConfiguration> GetConferenceDefaultsAsync()
    {
        await _restLoginService.GetAuthTokenAsync();
        // A null answer becomes an empty configuration, and exceptions reach the caller.
        return await _conferencesApi.GetConferenceDefaultsAsync() ?? new ConferenceConfiguration();
    }

    public async Task CreateConferenceAsync(ManagedConference managedConference, int userId)
    {
        await _restLoginService.GetAuthTokenAsync();
        await _conferencesApi.CreateConferenceAsync(userId, managedConference);
    }

    public async Task EditConferenceAsync(ManagedConference managedConference, int userId)
    {
        await _restLoginService.GetAuthTokenAsync();
        // A conference without an id is sent as conference 0.
        await _conferencesApi.UpdateConferenceAsync(userId, managedConference.ConferenceId.GetValueOrDefault(), managedConference);
    }

    public async Task StartConferenceAsync(int userId, int conferenceId)
    {
        try
        {
            await _restLoginService.GetAuthTokenAsync();
            await _conferencesApi.StartConferenceAsync(userId, conferenceId);
        }
        catch (Exception e)
        {
            // The failure is only logged, so the caller cannot tell it from success.
            Logger.Error(e, $"Starting conference {conferenceId} failed");
        }
    }

    public async Task DeleteConferenceAsync(int userId, int conferenceId)
    {
        try
        {
            await _restLoginService.GetAuthTokenAsync();
            await _conferencesApi.DeleteConferenceAsync(userId, conferenceId);
        }
        catch (Exception e)
        {
            // As with starting, the caller cannot tell a failed delete from a successful one.
            Logger.Error(e, $"Deleting conference {conferenceId} failed");
        }
    }
}
