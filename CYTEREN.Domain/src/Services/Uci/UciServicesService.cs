/*
 * Reads the line configuration from the server at login and on each change event. It turns the
 * Java types into plain strings and lists and posts one UciGlobalLineConfigurationEvent per read
 * to the event service. The login read goes through the work queue, while a change event is
 * published at once on the thread that delivers it. No override for logout exists here, so nothing
 * is posted then.
 */
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.java.v30.messages.requests;
using de.cyteren.integration.uci.java.v30.types;
using List = java.util.List;

namespace CYTEREN.Domain.Services.Uci;

/// <summary>
/// The server's system service. The global line configuration (country and area code, the prefix
/// for external lines, service numbers and internal number blocks) is read at each login and at
/// each change the server reports, and handed on as UciGlobalLineConfigurationEvent, from which
/// the phone numbers are converted.
/// </summary>
public class UciServicesService : UciService<UciSystemEvents, UciSystemRequests>, IUciServicesService, UciSystemEvents
{
    public UciServicesService(IUciConnectionService? uciConnectionService = null, IEventService? eventService = null, string? agentName = null)
        : base(uciConnectionService, eventService, agentName)
    {
        // The load queued here reads data only if the base constructor already took a logged-in
        // connection; otherwise the load queued at OnConnect does.
        BeginQueueing();
        Enqueue(LoadGlobalLineConfigurationAsync);
    }

    #region UciSystemEvents

    public void receiveGlobalLineConfigChange(GlobalLineConfiguration configuration)
    {
        // Not queued, so it is published on the thread that delivers the event.
        PublishGlobalLineConfiguration(configuration);
    }

    /// <summary>
    /// The connection service keeps the permissions.
    /// </summary>
    public void receivePermissionsChange(PermissionSetting permissions)
    {
    }

    #endregion

    protected override void OnConnect()
    {
        base.OnConnect();
        Enqueue(LoadGlobalLineConfigurationAsync);
    }

    private async Task LoadGlobalLineConfigurationAsync()
    {
        if (Requests is not { } requests)
        {
            return;
        }

        try
        {
            // A null answer publishes nothing, since PublishGlobalLineConfiguration returns on
            // null.
            PublishGlobalLineConfiguration(await Task.Run(requests.getGlobalLineConfiguration));
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }
    }

    /// <summary>
    /// The internal number length is the longest internal number of the local blocks.
    /// </summary>
    private void PublishGlobalLineConfiguration(GlobalLineConfiguration? configuration)
    {
        if (configuration == null)
        {
            return;
        }

        // Only local blocks decide the number length below; federation blocks are passed on with
        // them in numberRanges.
        var localNumberRanges = ConvertNumberBlocks(configuration.getLocalInternalNumberBlocks());
        var numberRanges = localNumberRanges.Concat(ConvertNumberBlocks(configuration.getFederationInternalNumberBlocks())).ToList();
        // Example: local blocks 100 to 199 and 2000 to 2999 give 4, and no local blocks give 0.
        var internalNumberLength = localNumberRanges.Select(range => Math.Max(range.RangeStart.Length, range.RangeEnd.Length))
                                                    .DefaultIfEmpty(0)
                                                    .Max();
        var serviceNumbers = new List<string>();
        var configuredServiceNumbers = configuration.getServiceNumbers();
        for (var i = 0; i < (configuredServiceNumbers?.size() ?? 0); i++)
        {
            // Null, empty and non-string entries are dropped.
            if (configuredServiceNumbers!.get(i) is string serviceNumber && !string.IsNullOrEmpty(serviceNumber))
            {
                serviceNumbers.Add(serviceNumber);
            }
        }

        Logger.Debug($"Global line configuration: {configuration}");
        // Null strings become empty, so receivers of the event never get null here.
        EventService?.Enqueue(new UciGlobalLineConfigurationEvent(configuration.getCountryCode() ?? string.Empty,
                                                                  configuration.getAreaCode() ?? string.Empty,
                                                                  configuration.getExternalPrefix() ?? string.Empty,
                                                                  internalNumberLength, serviceNumbers, numberRanges));
    }

    private static List<UciNumberRange> ConvertNumberBlocks(List? numberBlocks)
    {
        var result = new List<UciNumberRange>();
        for (var i = 0; i < (numberBlocks?.size() ?? 0); i++)
        {
            if (numberBlocks!.get(i) is InternalNumberBlock numberBlock)
            {
                // Missing parts become empty strings, so the length computation above never meets
                // null.
                result.Add(new UciNumberRange(numberBlock.getPrefix() ?? string.Empty,
                                              numberBlock.getInternalNumberRangeStart() ?? string.Empty,
                                              numberBlock.getInternalNumberRangeEnd() ?? string.Empty));
            }
        }

        return result;
    }
}
