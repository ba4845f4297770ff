/*
 * Builds the redirection menu for one ringing call on top of the shared search menu. The typed
 * search term drives ForwardCallCommand. The three CreateField overrides turn each user, function
 * key or resolved contact into a forward field bound to this call's participant id and phone
 * service, so picking a result forwards the call.
 */
using System.Reactive;
using System.Reactive.Concurrency;
using ReactiveUI;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Consultation;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// The redirection menu of a ringing call: forwards it to the typed number or to a function key,
/// user or contact.
/// </summary>
public class ForwardActionMenuViewModel : CallGroupSearchActionMenuViewModel
{
    private bool _disposed;

    public ReactiveCommand<Unit, Unit> ForwardCallCommand { get; }

    public ForwardActionMenuViewModel(
        CallParticipantProxy callParticipant,
        IPhoneService? phoneService = null,
        IUciFunctionKeyService? uciFunctionKeyService = null,
        ISearchService? searchService = null,
        IScheduler? scheduler = null)
        : base(callParticipant, phoneService, uciFunctionKeyService, searchService, scheduler)
    {
        // No can-execute condition: the command runs with whatever SearchTerm holds, empty
        // included.
        ForwardCallCommand = ReactiveCommand.Create(ForwardCall);
    }

    private void ForwardCall()
    {
        // Unlike the consultation call, the participant id comes first and the typed term second.
        // The number is tagged as manual.
        PhoneService.Forward(CallParticipant.CallParticipantId, SearchTerm, PhoneNumberSource.Manual);
    }

    /// <summary>
    /// Each overload wraps one kind of search result. All three pass the same participant id and
    /// phone service, so a field can forward the call on its own.
    /// </summary>
    protected override EntityStatusFieldViewModel CreateField(UciUser uciUser)
    {
        return new ForwardEntityStatusFieldViewModel(CallParticipant.CallParticipantId, uciUser, PhoneService);
    }

    protected override EntityStatusFieldViewModel CreateField(UciFunctionKey uciFunctionKey)
    {
        return new ForwardEntityStatusFieldViewModel(CallParticipant.CallParticipantId, uciFunctionKey, PhoneService);
    }

    protected override EntityStatusFieldViewModel CreateField(ResolvedContact resolvedContact)
    {
        return new ForwardEntityStatusFieldViewModel(CallParticipant.CallParticipantId, resolvedContact, PhoneService);
    }

    /// <summary>
    /// Disposes the command only on an explicit dispose, and only once; the base is always called.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                ForwardCallCommand.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
