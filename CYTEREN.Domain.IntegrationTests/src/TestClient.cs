/*
 * Wraps one phone-server user for the integration tests. The constructor wires a private chain of
 * domain services around a single EventService, and binds the phone service's call groups and the
 * search results to read-only collections. LoginAsync must run before the call actions mean
 * anything. Tests then drive calls through the action methods, each passing the CallParticipantId
 * of a participant that a wait method returned, and block on the polling waits until the bound
 * state catches up. Both WaitForCall overloads share one set of handed-out participants, so each
 * participant is returned at most once per client, and Dispose logs out before tearing the
 * services down.
 */
using System.Collections.ObjectModel;
using System.Reactive.Disposables;
using System.Security;
using DynamicData;
using NLog;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Services.Events;
using CYTEREN.Domain.Services.Phone;
using CYTEREN.Domain.Services.Rest;
using CYTEREN.Domain.Services.Uci;
using CYTEREN.Domain.Services.Various;

namespace CYTEREN.Domain.IntegrationTests;

/// <summary>
///     One user of the phone server as the program sees it: logged in over UCI with its own instances of the
///     domain's services (event, connection, UCI, phone and search services), so that several users run side
///     by side in one test. Calls are kept as the phone service groups them; the actions take the participant
///     that a WaitForCall handed out. The waits poll every 100 ms and throw a TimeoutException when the
///     seconds given pass first.
/// </summary>
public class TestClient : IDisposable
{
    /// <summary>The program's default UCI port.</summary>
    private const int UciPort = 5222;

    private readonly Logger _logger;
    private readonly string _networkHost;
    private readonly string _password;

    /// <summary>
    /// Each client owns its own event service, and every service of the client is built on this
    /// instance rather than on a shared one.
    /// </summary>
    private readonly EventService _eventService;
    private readonly UciConnectionService _uciConnectionService;
    private readonly UciCallService _uciCallService;
    private readonly UciPhoneService _uciPhoneService;
    private readonly UciAccountService _uciAccountService;
    private readonly UciUserStateService _uciUserStateService;
    private readonly UciVoicemailListService _uciVoicemailListService;
    private readonly PhoneService _phoneService;
    private readonly SearchService _searchService;

    /// <summary>
    /// Live list of the phone service's call groups, read synchronously by the waits; it is one of
    /// two separate subscriptions to _phoneService.Connect(), the other feeding
    /// CallGroupObservableCollection.
    /// </summary>
    private readonly IObservableList<CallGroup> _callGroups;
    /// <summary>
    /// Participants already returned by WaitForNewCallAsync. It is only added to and never cleared,
    /// so a participant is handed out once for the client's lifetime; lookups use CallParticipant's
    /// equality.
    /// </summary>
    private readonly HashSet<CallParticipant> _handedOutCallParticipants = new();
    /// <summary>
    /// Holds the list, the two bindings and the primary-phone subscription, so Dispose releases
    /// them together.
    /// </summary>
    private readonly IDisposable _subscriptions;
    /// <summary>
    /// Empty until the primary-phone subscription reports an id. LoginAsync waits for it to become
    /// non-empty, and AnswerCall with waitForServer sends it to the server.
    /// </summary>
    private string _primaryPhoneId = string.Empty;

    public string LoginId { get; }

    /// <summary>
    /// True only in the logged-in state; a LoginAsync that timed out leaves this false without
    /// throwing.
    /// </summary>
    public bool IsLoggedIn => _uciConnectionService.ConnectionState == UciConnectionState.ConnectionStateLoggedIn;

    public ReadOnlyObservableCollection<CallGroup> CallGroupObservableCollection { get; }

    /// <summary>The users that the last search found, with their live state.</summary>
    public ReadOnlyObservableCollection<UciUser> ObservableSearchResultUsers { get; }

    public IObservable<bool> SearchFinished => _searchService.SearchFinished;

    /// <summary>Replays the last name.</summary>
    public IObservable<string> OwnUserNameChanged => _uciUserStateService.OwnUserNameChanged;

    public TestClient(string networkHost, string loginId, string password)
    {
        _networkHost = networkHost;
        LoginId = loginId;
        _password = password;
        // The logger name ends with the login id, so log lines of several clients in one run can
        // be told apart.
        _logger = LogManager.GetLogger($"{GetType().FullName}.{loginId}");

        // Services are built in dependency order: each constructor gets services created before
        // it, and the UCI services also get the login id.
        _eventService = new EventService(new List<EventType>());
        var phoneNumberConverterService = new PhoneNumberConverterService(false, _eventService);
        _uciConnectionService = new UciConnectionService(_eventService);
        var uciConferenceService = new UciConferenceService(_uciConnectionService, _eventService, loginId);
        _uciCallService = new UciCallService(_uciConnectionService, _eventService, uciConferenceService, loginId);
        _uciPhoneService = new UciPhoneService(_uciConnectionService, _eventService, loginId);
        _uciAccountService = new UciAccountService(_uciConnectionService, _eventService, loginId);
        _uciUserStateService = new UciUserStateService(_uciConnectionService, _eventService, loginId);
        _uciVoicemailListService = new UciVoicemailListService(_uciConnectionService, _eventService, phoneNumberConverterService, loginId);
        var uciCallCompletionBusySubscriberService = new UciCallCompletionBusySubscriberService(_uciConnectionService, _eventService, loginId);
        // The phone service gets the converter by named argument; its other optional parameters
        // keep their defaults.
        _phoneService = new PhoneService(_eventService, _uciCallService, uciConferenceService, _uciPhoneService,
                                         uciCallCompletionBusySubscriberService, phoneNumberConverterService: phoneNumberConverterService);
        _searchService = new SearchService(_uciAccountService, _uciUserStateService,
                                           new RestContactsService(new RestLoginService(_eventService)));

        // AsObservableList materialises the call groups, so the waits can read Count and Items
        // synchronously.
        _callGroups = _phoneService.Connect().AsObservableList();
        // Each Bind assigns its out variable when this initializer runs, which is why the two
        // properties are set only after it. The primary-phone subscription stores a null id as
        // empty, so the phone counts as unknown again.
        _subscriptions = new CompositeDisposable
        {
            _callGroups,
            _phoneService.Connect().Bind(out var callGroupCollection).Subscribe(),
            _searchService.ConnectUserResults().Bind(out var searchResultUsers).Subscribe(),
            _uciPhoneService.PrimaryPhoneChanged.Subscribe(phoneId => _primaryPhoneId = phoneId ?? string.Empty)
        };
        CallGroupObservableCollection = callGroupCollection;
        ObservableSearchResultUsers = searchResultUsers;
    }

    /// <summary>Logs in and waits until the connection stands and the primary phone is known.</summary>
    public async Task LoginAsync(int timeoutSeconds)
    {
        // The plain password is copied character by character into a SecureString, the form
        // ConnectionSettings takes.
        var password = new SecureString();
        foreach (var character in _password)
        {
            password.AppendChar(character);
        }

        _uciConnectionService.Login(new ConnectionSettings
        {
            NetworkHost = _networkHost,
            UciPort = UciPort,
            LoginId = LoginId,
            Password = password
        });
        // If the logged-in state is not reached in time, the method logs and returns normally;
        // callers such as the base class's LoginTest find out through IsLoggedIn.
        if (!await _uciConnectionService.WaitForUciConnectionState(UciConnectionState.ConnectionStateLoggedIn, TimeSpan.FromSeconds(timeoutSeconds)))
        {
            _logger.Error($"{LoginId} not logged in within {timeoutSeconds} s");
            return;
        }

        // Both waits use the same timeout, so the whole login can take up to twice timeoutSeconds,
        // e.g. 60 s for 30.
        try
        {
            await WaitUntilAsync(() => !string.IsNullOrEmpty(_primaryPhoneId), timeoutSeconds, "the primary phone");
        }
        catch (TimeoutException e)
        {
            // A missing primary phone only warns: the client stays logged in, and _primaryPhoneId
            // stays empty.
            _logger.Warn(e.Message);
        }
    }

    #region User

    /// <summary>The primary internal number of the user, empty when the server names none.</summary>
    public async Task<string> GetInternalNumberAsync()
    {
        // The own user state supplies the account id, which is then looked up as text; a null
        // search result yields an empty string.
        var ownUserState = await _uciUserStateService.GetOwnUserStateAsync();
        var ownUserData = await _uciAccountService.SearchAccountAsync(UciUserDataSearchType.AccountId, ownUserState.AccountId.ToString());
        return ownUserData?.InternalPhoneNumber ?? string.Empty;
    }

    /// <summary>The user's first voice mailbox, empty when there is none.</summary>
    public string GetMailboxId()
    {
        // Only the first mailbox info counts; with none the result is empty.
        return _uciVoicemailListService.MailboxInfos.FirstOrDefault()?.MailboxId ?? string.Empty;
    }

    public Task SetCallWaitingIndicationAsync(bool enabled)
    {
        return _uciPhoneService.SetCallWaitingIndicationAsync(enabled);
    }

    /// <summary>Searches the server's users; the result fills ObservableSearchResultUsers, and SearchFinished tells the end.</summary>
    public void Search(string searchTerm)
    {
        _searchService.Search(searchTerm, false);
    }

    #endregion

    #region Call actions

    public void PlaceCall(string number)
    {
        _phoneService.PlaceCallWithPhone(number);
    }

    public void PlaceConsultationCall(string number, CallParticipant callParticipant)
    {
        // The number source is always PhoneNumberSource.Manual, as in ForwardCall and
        // TransferCall.
        _phoneService.PlaceConsultationCall(number, callParticipant.CallParticipantId, PhoneNumberSource.Manual);
    }

    /// <summary>
    ///     With waitForServer the answer goes straight to the server's call service on the primary phone and
    ///     returns once the server has taken it; otherwise the phone service sends it in the background.
    /// </summary>
    public void AnswerCall(CallParticipant callParticipant, bool waitForServer)
    {
        if (waitForServer)
        {
            // Blocks the calling thread until the server's accept completes; if the primary phone
            // never became known, the empty id is sent as it is.
            _uciCallService.AcceptAsync(callParticipant.CallParticipantId, _primaryPhoneId).GetAwaiter().GetResult();
        }
        else
        {
            _phoneService.AnswerCall(callParticipant.CallParticipantId);
        }
    }

    /// <summary>As AnswerCall, for hanging up.</summary>
    public void HangupCall(CallParticipant callParticipant, bool waitForServer)
    {
        if (waitForServer)
        {
            // Hanging up needs no phone id; the calling thread blocks until the UCI call service's
            // task completes.
            _uciCallService.HangupCallAsync(callParticipant.CallParticipantId).GetAwaiter().GetResult();
        }
        else
        {
            _phoneService.HangupCall(callParticipant.CallParticipantId);
        }
    }

    public void HangupAllCalls()
    {
        // The base class's TearDown calls this and then waits for zero call groups.
        _phoneService.HangupAllCalls();
    }

    public void Hold(CallParticipant callParticipant)
    {
        _phoneService.Hold(callParticipant.CallParticipantId);
    }

    public void Resume(CallParticipant callParticipant)
    {
        _phoneService.Resume(callParticipant.CallParticipantId);
    }

    public void ForwardCall(CallParticipant callParticipant, string number)
    {
        _phoneService.Forward(callParticipant.CallParticipantId, number, PhoneNumberSource.Manual);
    }

    /// <summary>Transfers the call of the participant to the other end of the destination's call.</summary>
    public void TransferCall(CallParticipant callParticipant, CallParticipant destination)
    {
        _phoneService.TransferCall(callParticipant.CallParticipantId, destination.PeerNumber, PhoneNumberSource.Manual);
    }

    public void TransferConsultationCall(CallParticipant callParticipant)
    {
        _phoneService.TransferConsultationCall(callParticipant.CallParticipantId);
    }

    public void TransferToConferenceConsultationCall(CallParticipant callParticipant)
    {
        _phoneService.TransferToConferenceConsultationCall(callParticipant.CallParticipantId);
    }

    public void TransferCallToVoicemail(CallParticipant callParticipant, string mailboxId)
    {
        _phoneService.TransferToVoicemail(callParticipant.CallParticipantId, mailboxId);
    }

    public void GrabVoicemailBoxCaller(CallParticipant callParticipant)
    {
        _phoneService.GrabVoicemailBoxCaller(callParticipant.CallParticipantId);
    }

    public void RequestCallbackOnBusy(CallParticipant callParticipant)
    {
        _phoneService.RequestCallbackOnBusy(callParticipant.CallParticipantId);
    }

    public void RemoveCallbackOnBusy(CallParticipant callParticipant)
    {
        _phoneService.RemoveCallbackOnBusy(callParticipant.CallParticipantId);
    }

    public void Conference(List<CallParticipant> callParticipants)
    {
        // Only the participant ids are passed, in list order.
        _phoneService.Conference(callParticipants.Select(callParticipant => callParticipant.CallParticipantId).ToList());
    }

    public void JoinConferenceCall(CallParticipant callParticipant)
    {
        _phoneService.JoinConference(callParticipant.CallParticipantId);
    }

    public void LeaveConferenceCall(CallParticipant callParticipant)
    {
        _phoneService.LeaveConferenceCall(callParticipant.CallParticipantId);
    }

    public void QuitConferenceCall(CallParticipant callParticipant)
    {
        _phoneService.QuitConferenceCall(callParticipant.CallParticipantId);
    }

    #endregion

    #region Waiting

    /// <summary>A participant in the state that no earlier WaitForCall of this client handed out.</summary>
    public Task<CallParticipant> WaitForCall(UciCallState uciCallState, int timeoutSeconds)
    {
        return WaitForNewCallAsync(new[] { uciCallState }, timeoutSeconds);
    }

    /// <summary>A participant in either state that no earlier WaitForCall of this client handed out.</summary>
    public Task<CallParticipant> WaitForCall(UciCallState uciCallState, UciCallState otherUciCallState, int timeoutSeconds)
    {
        return WaitForNewCallAsync(new[] { uciCallState, otherUciCallState }, timeoutSeconds);
    }

    public Task WaitForCallState(CallParticipant callParticipant, UciCallState uciCallState, int timeoutSeconds)
    {
        // Reads UciCallState on the participant object itself at every poll; no copy is taken.
        return WaitUntilAsync(() => callParticipant.UciCallState == uciCallState, timeoutSeconds,
                              $"call {callParticipant.CallParticipantId} in state {uciCallState}");
    }

    /// <summary>The participant is in none of the client's call groups any more.</summary>
    public Task WaitForCallRemoved(CallParticipant callParticipant, int timeoutSeconds)
    {
        // Builds the full participant list at each poll and checks membership by CallParticipant's
        // equality.
        return WaitUntilAsync(() => !GetCallParticipants().Contains(callParticipant), timeoutSeconds,
                              $"call {callParticipant.CallParticipantId} removed");
    }

    public Task WaitForCallGroupCount(int count, int timeoutSeconds)
    {
        // Compares the live list's count exactly, so a count of 0 waits for every group to go.
        return WaitUntilAsync(() => _callGroups.Count == count, timeoutSeconds, $"{count} call groups");
    }

    private async Task<CallParticipant> WaitForNewCallAsync(UciCallState[] uciCallStates, int timeoutSeconds)
    {
        CallParticipant? callParticipant = null;
        // The condition both searches and stores. The lambda assigns the first participant, in
        // call-group order, that is not yet handed out and whose state is listed, so when the wait
        // returns the variable holds the match from the final poll.
        await WaitUntilAsync(() => (callParticipant = GetCallParticipants().FirstOrDefault(participant =>
                                       !_handedOutCallParticipants.Contains(participant)
                                       && uciCallStates.Contains(participant.UciCallState))) != null,
                             timeoutSeconds, $"a new call in state {string.Join(" or ", uciCallStates)}");
        // Recording it keeps later WaitForCall calls from returning it again, e.g. two waits for
        // the same state with two matching calls return one each, in group order.
        _handedOutCallParticipants.Add(callParticipant!);
        return callParticipant!;
    }

    private async Task WaitUntilAsync(Func<bool> condition, int timeoutSeconds, string what)
    {
        // The deadline is wall-clock time, and the condition is checked before it, so a condition
        // that already holds returns at once even with 0 seconds.
        var deadline = DateTime.Now.AddSeconds(timeoutSeconds);
        while (!condition())
        {
            if (DateTime.Now >= deadline)
            {
                throw new TimeoutException($"{LoginId}: no {what} within {timeoutSeconds} s");
            }

            // Polls every 100 ms, so a 10 s timeout allows about 100 checks.
            await Task.Delay(100);
        }
    }

    /// <summary>The participants of all call groups; a group hands its current ones out at once on connecting.</summary>
    private List<CallParticipant> GetCallParticipants()
    {
        // Each group is subscribed to and the subscription disposed at once; Clone applies the
        // change set delivered during Subscribe to a fresh list.
        return _callGroups.Items.SelectMany(callGroup =>
        {
            var callParticipants = new List<CallParticipant>();
            callGroup.ConnectParticipants().Subscribe(changes => callParticipants.Clone(changes)).Dispose();
            return callParticipants;
        }).ToList();
    }

    #endregion

    /// <summary>Logs out and stops the client's services.</summary>
    public void Dispose()
    {
        // Logout comes first, while the services that handle its events still run. The wait's
        // result is ignored, so Dispose goes on after 10 s even if the logout has not finished.
        _uciConnectionService.Logout(true);
        _uciConnectionService.WaitForUciConnectionState(UciConnectionState.ConnectionStateLoggedOut, TimeSpan.FromSeconds(10))
                             .GetAwaiter().GetResult();
        // Subscriptions go before the services they observe, and the event service goes last,
        // since every other service was built on it.
        _subscriptions.Dispose();
        _searchService.Dispose();
        _phoneService.Dispose();
        _uciConnectionService.Dispose();
        _eventService.Dispose();
    }
}
