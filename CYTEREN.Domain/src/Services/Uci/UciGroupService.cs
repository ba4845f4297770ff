/*
 * Mirrors the user's groups from the server into two outputs and changes whether the user is
 * logged on to a group. The two outputs are an observable DynamicData list and a subject that
 * replays the latest whole list. Every change goes through Publish, which replaces the list's
 * items and then pushes the same list to the subject. Loads at construction and at login, change
 * notices and the clearing at logout are all queued through Enqueue. GetCachedGroupSettings gives
 * a snapshot of the current items for callers that do not subscribe.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using List = java.util.List;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The groups of the user. They are read at each login and replaced whenever the server reports a
/// change; a logout empties them. Both the list of changes and the whole list after each change
/// are offered.
/// </summary>
public class UciGroupService : UciService<UciGroupEvents, UciGroupRequests>, IUciGroupService, UciGroupEvents
{
    private readonly ISourceList<UciGroupSetting> _groupSettings = new SourceList<UciGroupSetting>();
    /// <summary>
    /// With a buffer of one, a late subscriber gets the latest whole list at once, and gets nothing
    /// before the first publish.
    /// </summary>
    private readonly ReplaySubject<List<UciGroupSetting>> _groupSettingsChanged = new(1);
    private readonly object _lock = new();

    public IObservable<List<UciGroupSetting>> UciGroupSettingsChanged => _groupSettingsChanged.AsObservable();

    public UciGroupService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        BeginQueueing();
        Enqueue(LoadGroupSettingsAsync);
    }

    public IObservable<IChangeSet<UciGroupSetting>> Connect() => _groupSettings.Connect();

    public List<UciGroupSetting> GetCachedGroupSettings()
    {
        lock (_lock)
        {
            // The copy is taken under the same lock Publish holds, so it is never taken while the
            // items are being replaced.
            return _groupSettings.Items.ToList();
        }
    }

    public string GetCachedGroupNameFromId(string groupId)
    {
        // An unknown id gives an empty string rather than null, and when several groups share an
        // id the first one wins.
        return GetCachedGroupSettings().FirstOrDefault(groupSetting => groupSetting.GroupId == groupId)?.Name ?? string.Empty;
    }

    /// <summary>
    /// Logs the user on to the group or off it; the server's change notice updates the list.
    /// </summary>
    public async Task ToggleLoggedOnAsync(UciGroupSetting uciGroupSetting, bool isLoggedOn)
    {
        await Task.Run(() =>
        {
            try
            {
                var source = uciGroupSetting.GroupSetting;
                // A fresh GroupSetting is copied field by field, so the cached setting keeps its
                // old logged-on flag until the server reports the change.
                var groupSetting = new GroupSetting();
                groupSetting.setId(source.getId());
                groupSetting.setName(source.getName());
                groupSetting.setPhoneNumbers(source.getPhoneNumbers());
                groupSetting.setLogonId(source.getLogonId());
                groupSetting.setLoggedOn(isLoggedOn);
                Requests?.setGroupSetting(groupSetting);
            }
            catch (Exception e)
            {
                Logger.Error(e);
            }
        });
    }

    public void groupSettingsChanged(List groupSettings)
    {
        // The Java list is converted at once on the event's thread, and only the C# copies go into
        // the queued step.
        var uciGroupSettings = Convert(groupSettings);
        Enqueue(() =>
        {
            Publish(uciGroupSettings);
            return Task.CompletedTask;
        });
    }

    protected override void OnConnect()
    {
        base.OnConnect();
        Enqueue(LoadGroupSettingsAsync);
    }

    protected override void OnDisconnect()
    {
        base.OnDisconnect();
        Enqueue(() =>
        {
            // An empty list reaches both outputs, so subject subscribers also learn of the logout.
            Publish(new List<UciGroupSetting>());
            return Task.CompletedTask;
        });
    }

    private async Task LoadGroupSettingsAsync()
    {
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            var groupSettings = await Task.Run(requests.getGroupSettings);
            Publish(Convert(groupSettings));
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    private void Publish(List<UciGroupSetting> uciGroupSettings)
    {
        lock (_lock)
        {
            _groupSettings.Edit(list =>
            {
                list.Clear();
                list.AddRange(uciGroupSettings);
            });
        }

        // The list is pushed after the lock is released, so subscribers run without holding it.
        _groupSettingsChanged.OnNext(uciGroupSettings);
    }

    private static List<UciGroupSetting> Convert(List? groupSettings)
    {
        var result = new List<UciGroupSetting>();
        for (var i = 0; i < (groupSettings?.size() ?? 0); i++)
        {
            if (groupSettings!.get(i) is GroupSetting groupSetting)
            {
                result.Add(new UciGroupSetting(groupSetting));
            }
        }

        return result;
    }

    public override void Dispose()
    {
        _groupSettings.Dispose();
        base.Dispose();
    }
}
