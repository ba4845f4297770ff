/*
 * Reads at login, list events from the server and logout all go through the work queue into
 * Publish, which merges under the lock, so server lists apply in the order they arrive. Both
 * setters leave the held objects alone: they edit a copy of the server setting and send it. The
 * observable list changes only when the server reports the new state. Subscribers see additions
 * and removals as change sets, while settings they already hold change in place.
 */
using DynamicData;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using List = java.util.List;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The redirect settings of the user, read at each login (all redirect types) and replaced by the
/// list the server sends at each change; a logout empties them. A setting that stays on the
/// server's list stays the same object and is updated in place, so that its observers follow it.
/// </summary>
public class UciRedirectService : UciService<UciRedirectEvents, UciRedirectRequests>, IUciRedirectService, UciRedirectEvents
{
    /// <summary>
    /// Only Publish edits this list, and always under _lock.
    /// </summary>
    private readonly ISourceList<UciRedirectSetting> _redirectSettings = new SourceList<UciRedirectSetting>();
    private readonly object _lock = new();

    public UciRedirectService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        // The load queued here reads data only if the base constructor already took a logged-in
        // connection; otherwise the load queued at OnConnect does.
        BeginQueueing();
        Enqueue(LoadRedirectSettingsAsync);
    }

    /// <summary>
    /// Connect first emits the settings held now, then each merge.
    /// </summary>
    public IObservable<IChangeSet<UciRedirectSetting>> Connect() => _redirectSettings.Connect();

    public async Task SetRedirectSettingAsync(UciRedirectSetting uciRedirectSetting, bool isEnabled)
    {
        // Working on a copy keeps the held setting unchanged until the server reports the change.
        var redirectSetting = Copy(uciRedirectSetting.RedirectSetting);
        redirectSetting.setEnabled(isEnabled);
        await SetRedirectSettingAsync(redirectSetting);
    }

    public async Task SetRedirectSettingAsync(UciRedirectSetting uciRedirectSetting, string destination,
        UciRedirectSettingDestinationType destinationType, string destinationPhoneNumber, UciMailbox? destinationMailbox,
        int timeout, bool isEnabled)
    {
        var redirectSetting = Copy(uciRedirectSetting.RedirectSetting);
        redirectSetting.setDestination(destination);
        // Only Mailbox maps to VOICEMAIL; every other destination type is sent as PHONENUMBER.
        redirectSetting.setDestinationType(destinationType == UciRedirectSettingDestinationType.Mailbox
                                               ? RedirectSettingDestinationType.VOICEMAIL
                                               : RedirectSettingDestinationType.PHONENUMBER);
        redirectSetting.setLastDestinationNumber(destinationPhoneNumber);
        // Without a mailbox, null is sent as the last destination mailbox.
        redirectSetting.setLastDestinationMailbox(destinationMailbox?.MailboxId);
        redirectSetting.setTimeout(timeout);
        redirectSetting.setEnabled(isEnabled);
        await SetRedirectSettingAsync(redirectSetting);
    }

    public void redirectSettingsChanged(List redirectSettings)
    {
        // Converted at once on the calling thread, then published through the queue, so it follows
        // any pending login load or logout.
        var settings = Convert(redirectSettings);
        Enqueue(() =>
        {
            Publish(settings);
            return Task.CompletedTask;
        });
    }

    protected override void OnConnect()
    {
        base.OnConnect();
        Enqueue(LoadRedirectSettingsAsync);
    }

    protected override void OnDisconnect()
    {
        base.OnDisconnect();
        Enqueue(() =>
        {
            // An empty list makes Publish remove every setting.
            Publish(new List<RedirectSetting>());
            return Task.CompletedTask;
        });
    }

    /// <summary>
    /// The server's change notice updates the list.
    /// </summary>
    private async Task SetRedirectSettingAsync(RedirectSetting redirectSetting)
    {
        await Task.Run(() =>
        {
            try
            {
                Logger.Trace($"Set redirect setting: {redirectSetting}");
                // Without a connection no request is sent, and a failure is only logged, so the
                // caller's task completes either way.
                Requests?.setRedirectSetting(redirectSetting);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    private async Task LoadRedirectSettingsAsync()
    {
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            var settings = new List<RedirectSetting>();
            // One request per redirect type, run one after another and sorted ascending by called
            // number.
            foreach (var type in RedirectSettingType.values())
            {
                settings.AddRange(Convert(await Task.Run(() => requests.getRedirectSettings(type, null,
                                                             RedirectSettingProperties.calledNumber, OrderDirection.ASCENDING))));
            }

            // If any request fails, the catch skips this, so nothing is published and the list
            // stays as it was.
            Publish(settings);
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// Settings already held take the server's values, new ones are added and missing ones
    /// removed.
    /// </summary>
    private void Publish(List<RedirectSetting> redirectSettings)
    {
        lock (_lock)
        {
            // Settings matched below are taken out of current, so at the end it holds only those
            // the server no longer sends.
            var current = _redirectSettings.Items.ToList();
            var added = new List<UciRedirectSetting>();
            foreach (var redirectSetting in redirectSettings)
            {
                // Example: held A and B, server sends B' and C; B takes B' in place, A is removed
                // and C is added. Each held setting matches at most once, so a second matching
                // server entry is added as new.
                var uciRedirectSetting = current.FirstOrDefault(setting => IsSameSetting(setting.RedirectSetting, redirectSetting));
                if (uciRedirectSetting == null)
                {
                    added.Add(new UciRedirectSetting(redirectSetting));
                    continue;
                }

                current.Remove(uciRedirectSetting);
                uciRedirectSetting.Update(redirectSetting);
            }

            // Removals and additions reach subscribers as one change set.
            _redirectSettings.Edit(list =>
            {
                list.RemoveMany(current);
                list.AddRange(added);
            });
        }
    }

    /// <summary>
    /// One setting is the redirect of one type for one called number or group.
    /// </summary>
    private static bool IsSameSetting(RedirectSetting left, RedirectSetting right)
    {
        // Enabled state, destination and timeout are not compared, so a setting whose values
        // changed still matches its held object.
        return Equals(left.getType(), right.getType())
               && left.getCalledNumberId() == right.getCalledNumberId()
               && left.getCalledNumber() == right.getCalledNumber()
               && left.getGroupId() == right.getGroupId();
    }

    private static RedirectSetting Copy(RedirectSetting source)
    {
        // Copied field by field onto a fresh object, so setting values on it leaves the source's
        // fields as they were.
        var redirectSetting = new RedirectSetting();
        redirectSetting.setType(source.getType());
        redirectSetting.setCalledNumber(source.getCalledNumber());
        redirectSetting.setCalledNumberId(source.getCalledNumberId());
        redirectSetting.setDistinctCalledNumber(source.getDistinctCalledNumber());
        redirectSetting.setGroupId(source.getGroupId());
        redirectSetting.setEnabled(source.isEnabled());
        redirectSetting.setDestinationType(source.getDestinationType());
        redirectSetting.setDestination(source.getDestination());
        redirectSetting.setMailboxes(source.getMailboxes());
        redirectSetting.setTimeout(source.getTimeout());
        redirectSetting.setLastDestinationMailbox(source.getLastDestinationMailbox());
        redirectSetting.setLastDestinationNumber(source.getLastDestinationNumber());
        return redirectSetting;
    }

    private static List<RedirectSetting> Convert(List? redirectSettings)
    {
        var result = new List<RedirectSetting>();
        // A null list gives an empty result, and items of other types are skipped.
        for (var i = 0; i < (redirectSettings?.size() ?? 0); i++)
        {
            if (redirectSettings!.get(i) is RedirectSetting redirectSetting)
            {
                result.Add(redirectSetting);
            }
        }

        return result;
    }

    public override void Dispose()
    {
        _redirectSettings.Dispose();
        base.Dispose();
    }
}
