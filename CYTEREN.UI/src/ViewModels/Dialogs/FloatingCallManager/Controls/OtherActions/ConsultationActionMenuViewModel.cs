/*
 * Offers two actions on one call participant: putting the call on hold, and placing a consultation
 * call to whatever the inherited search term holds. Both commands are created once in the
 * constructor and go straight to the phone service with the participant's id. PhoneService,
 * SearchTerm and CallParticipant come from the base search menu, which also receives the function
 * key service, search service and scheduler.
 */
using System.Reactive;
using System.Reactive.Concurrency;
using ReactiveUI;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// The hold menu: puts the call on hold, or places a consultation call to the typed number or to
/// a function key, user or contact (the server holds the call for it).
/// </summary>
public class ConsultationActionMenuViewModel : CallGroupSearchActionMenuViewModel
{
    private bool _disposed;

    public ReactiveCommand<Unit, Unit> HoldCallCommand { get; }

    public ReactiveCommand<Unit, Unit> ConsultationCallCommand { get; }

    public ConsultationActionMenuViewModel(
        CallParticipantProxy callParticipant,
        IPhoneService? phoneService = null,
        IUciFunctionKeyService? uciFunctionKeyService = null,
        ISearchService? searchService = null,
        IScheduler? scheduler = null)
        : base(callParticipant, phoneService, uciFunctionKeyService, searchService, scheduler)
    {
        // Neither command has a can-execute condition, so ConsultationCallCommand also runs when
        // the search term is empty.
        HoldCallCommand = ReactiveCommand.Create(HoldCall);
        ConsultationCallCommand = ReactiveCommand.Create(ConsultationCall);
    }

    private void HoldCall()
    {
        PhoneService.Hold(CallParticipant.CallParticipantId);
    }

    private void ConsultationCall()
    {
        // The search term is passed as the number to dial, and the participant id names the call
        // it is placed from.
        PhoneService.PlaceConsultationCall(SearchTerm, CallParticipant.CallParticipantId, PhoneNumberSource.Consultation);
    }

    /// <summary>
    /// Disposes both commands only on an explicit dispose, and only once; the base is always
    /// called.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                HoldCallCommand.Dispose();
                ConsultationCallCommand.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
