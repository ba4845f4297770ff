using System;
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Widgets.FmcPhones.Controls;

/// <summary>
/// One FMC phone of the widget; the toggle switches it on or off on the server.
/// </summary>
public class FmcPhoneViewModel : DisposableReactiveObject
{
    private readonly UciFmcPhone _uciFmcPhone;
    private readonly FmcPhonesViewModel _fmcPhonesViewModel;
    private readonly IUciFmcPhoneService _uciFmcPhoneService;
    private bool _disposed;

    public string Number => _uciFmcPhone.Number;

    [Reactive] public bool IsActive { get; private set; }

    public ReactiveCommand<Unit, Unit> CommandToggleFmcPhone { get; }

    public FmcPhoneViewModel(UciFmcPhone uciFmcPhone, FmcPhonesViewModel fmcPhonesViewModel, IUciFmcPhoneService uciFmcPhoneService)
    {
        _uciFmcPhone = uciFmcPhone;
        _fmcPhonesViewModel = fmcPhonesViewModel;
        _uciFmcPhoneService = uciFmcPhoneService;
        IsActive = uciFmcPhone.Active;

        CommandToggleFmcPhone = ReactiveCommand.CreateFromTask(ToggleFmcPhoneAsync);
    }

    /// <summary>
    /// Saves the phone with the opposite state and then reads the phones again, so the widget shows
    /// what the server holds.
    /// </summary>
    private async Task ToggleFmcPhoneAsync()
    {
        _uciFmcPhone.Active = !_uciFmcPhone.Active;
        IsActive = _uciFmcPhone.Active;

        await _uciFmcPhoneService.SaveFmcPhoneAsync(_uciFmcPhone);
        await _fmcPhonesViewModel.ReloadAsync();
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                CommandToggleFmcPhone?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
