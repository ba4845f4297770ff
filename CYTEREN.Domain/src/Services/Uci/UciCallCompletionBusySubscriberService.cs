/*
 * Requests and withdraws callbacks on busy through the server's CCBS requests, and turns each
 * callback state the server pushes into a UciCcbsEvent. Callbacks already held on the server are
 * loaded through the base class's queue once at construction and again after each connect. They go
 * through the same handler as live changes, so listeners see them as ordinary state events.
 */
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// Callback on busy over the server's CCBS service. Every callback state the server reports, and
/// at each login every callback it still holds, goes out as UciCcbsEvent.
/// </summary>
public class UciCallCompletionBusySubscriberService : UciService<UciCcbsCallEvents, UciCcbsCallRequests>,
    IUciCallCompletionBusySubscriberService, UciCcbsCallEvents
{
    public UciCallCompletionBusySubscriberService(IUciConnectionService? uciConnectionService = null,
        IEventService? eventService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        BeginQueueing();
        Enqueue(LoadCcbsCallsAsync);
    }

    public async Task<bool> RequestCallbackOnBusyAsync(string phone)
    {
        return await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Request callback on busy: {phone}");
                // A missing request object gives false, and so does any exception.
                return Requests?.ccbs(phone) ?? false;
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return false;
            }
        });
    }

    public async Task RemoveCallbackOnBusyAsync(string ccbsId)
    {
        await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Remove callback on busy: {ccbsId}");
                Requests?.removeAvailableCcbs(ccbsId);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    #region UciCcbsCallEvents

    public void receiveCcbsCallState(CcbsCall ccbsCall)
    {
        // A null call from the server is dropped without an event.
        if (ccbsCall == null)
        {
            return;
        }

        Logger.Debug($"CCBS call {ccbsCall.getId()}: {ccbsCall.getCcbsCallState()}");
        EventService?.Enqueue(new UciCcbsEvent { CcbsCall = ccbsCall });
    }

    public void receiveCcbsAccountState(CcbsAccountState accountState)
    {
        // Account states are only logged; nothing is passed on.
        Logger.Debug($"CCBS account state: {accountState}");
    }

    #endregion

    protected override void OnConnect()
    {
        // The base handling runs first, before the reload is queued.
        base.OnConnect();
        Enqueue(LoadCcbsCallsAsync);
    }

    private async Task LoadCcbsCallsAsync()
    {
        // Returns quietly when there is no request object.
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            // The blocking server call runs on the thread pool. A null list loops zero times, and
            // elements that are not CcbsCall are skipped.
            var ccbsCalls = await Task.Run(requests.getAllCcbsCalls);
            for (var i = 0; i < (ccbsCalls?.size() ?? 0); i++)
            {
                if (ccbsCalls!.get(i) is CcbsCall ccbsCall)
                {
                    receiveCcbsCallState(ccbsCall);
                }
            }
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }
}
