/*
 * Keeps a cached copy of the user's FMC phones and sends save and delete requests for them.
 * GetFmcPhonesAsync serves the cache unless a reload is asked for or nothing is cached yet; in
 * those cases it asks the server and stores the answer. fmcPhonesChangedEvent overwrites the cache
 * with the server's list, and OnDisconnect clears it. The cache holds the server's FmcPhone
 * objects, and _lock guards only the swapping of that reference, not the server calls. Save and
 * delete leave the cache as it is.
 */
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using List = java.util.List;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The user's FMC phones. The last list read or reported by the server is kept; a logout forgets
/// it. Every call hands out new objects, so callers may edit them before saving.
/// </summary>
public class UciFmcPhoneService : UciService<UciFmcPhoneEvents, UciFmcPhoneRequests>, IUciFmcPhoneService, UciFmcPhoneEvents
{
    private readonly object _lock = new();
    /// <summary>
    /// Null means nothing is cached, which makes GetFmcPhonesAsync ask the server; an empty list is
    /// a valid cached answer and is not read again.
    /// </summary>
    private List<FmcPhone>? _fmcPhones;

    public UciFmcPhoneService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
    }

    public async Task<List<UciFmcPhone>> GetFmcPhonesAsync(bool reload)
    {
        return await Task.Run(() =>
        {
            try
            {
                List<FmcPhone>? fmcPhones;
                lock (_lock)
                {
                    fmcPhones = _fmcPhones;
                }

                // Without Requests a missing cache yields an empty list, and a cached list is
                // served as it is even when a reload was asked for.
                if ((reload || fmcPhones == null) && Requests is { } requests)
                {
                    // The server is read outside the lock, so events and disconnects are not held
                    // up by a slow call; whichever write comes last wins.
                    fmcPhones = Convert(requests.getFmcPhones());
                    lock (_lock)
                    {
                        _fmcPhones = fmcPhones;
                    }
                }

                // Each cached FmcPhone is wrapped anew, so callers can edit the result without
                // touching the cache.
                return fmcPhones?.Select(fmcPhone => new UciFmcPhone(fmcPhone)).ToList() ?? new List<UciFmcPhone>();
            }
            catch (Exception e)
            {
                Logger.Error(e);
                return new List<UciFmcPhone>();
            }
        });
    }

    public async Task SaveFmcPhoneAsync(UciFmcPhone uciFmcPhone)
    {
        await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Save FMC phone {uciFmcPhone.FmcId}: {uciFmcPhone.Number}");
                Requests?.saveFmcPhone(uciFmcPhone.ToFmcPhone());
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    public async Task DeleteFmcPhoneAsync(UciFmcPhone uciFmcPhone)
    {
        await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Delete FMC phone {uciFmcPhone.FmcId}: {uciFmcPhone.Number}");
                Requests?.deleteFmcPhone(uciFmcPhone.ToFmcPhone());
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    public void fmcPhonesChangedEvent(List fmcPhones)
    {
        var phones = Convert(fmcPhones);
        lock (_lock)
        {
            _fmcPhones = phones;
        }
    }

    protected override void OnDisconnect()
    {
        base.OnDisconnect();
        lock (_lock)
        {
            _fmcPhones = null;
        }
    }

    /// <summary>
    /// Entries that are not FmcPhone are skipped and a null list gives an empty one; for example,
    /// size 3 with one foreign entry yields 2 phones.
    /// </summary>
    private static List<FmcPhone> Convert(List? fmcPhones)
    {
        var result = new List<FmcPhone>();
        for (var i = 0; i < (fmcPhones?.size() ?? 0); i++)
        {
            if (fmcPhones!.get(i) is FmcPhone fmcPhone)
            {
                result.Add(fmcPhone);
            }
        }

        return result;
    }
}
