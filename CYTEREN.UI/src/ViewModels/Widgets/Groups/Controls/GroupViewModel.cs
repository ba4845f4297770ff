/*
 * Represents one group setting in the Groups widget. It mirrors the proxy's IsLoggedOn value into
 * its own IsLoggedOn property on the UI scheduler. It also offers a command that asks the Uci
 * group service to flip the log-on state. It disposes the proxy it is given when it is disposed
 * itself.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;

using ReactiveUI;
using ReactiveUI.Fody.Helpers;

using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;

using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.Groups.Controls;

public class GroupViewModel : DisposableReactiveObject
{
    private readonly IUciGroupService _uciGroupService;

    #region IsLoggedOn

    private readonly IDisposable _isLoggedOnSubscribe;
    [ObservableAsProperty] public bool IsLoggedOn { get; }

    #endregion

    public UciGroupSettingProxy UciGroupSettingProxy { get; private set; }
    public ReactiveCommand<Unit, Unit> CommandToggleGroupLogOn { get; }

    public GroupViewModel(
        UciGroupSettingProxy uciGroupSettingProxy,
        IUciGroupService? uciGroupService = null,
        IScheduler? scheduler = null)
    {
        UciGroupSettingProxy = uciGroupSettingProxy;
        _uciGroupService = uciGroupService ?? Locator.Current.GetService<IUciGroupService>();

        // WhenAnyValue emits the current value first and then each change of the proxy's
        // IsLoggedOn. ToPropertyEx writes each value into the Fody-generated backing of
        // IsLoggedOn.
        _isLoggedOnSubscribe = this.WhenAnyValue(x => x.UciGroupSettingProxy.IsLoggedOn)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.IsLoggedOn);

        CommandToggleGroupLogOn = ReactiveCommand.CreateFromTask(ToggleGroupLogOnAsync);
    }

    private async Task ToggleGroupLogOnAsync()
    {
        // The state is read from the underlying setting, not from the proxy, and its negation is
        // sent. A logged-on group is asked to log off, and the reverse.
        var isLoggedOn = UciGroupSettingProxy.UciGroupSetting.IsLoggedOn;

        await _uciGroupService.ToggleLoggedOnAsync(UciGroupSettingProxy.UciGroupSetting, !isLoggedOn);
    }

    #region Dispose

    private bool _disposed;

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The subscription is stopped before the proxy it watches is disposed and cleared.
                _isLoggedOnSubscribe?.Dispose();

                CommandToggleGroupLogOn?.Dispose();

                UciGroupSettingProxy?.Dispose();
                UciGroupSettingProxy = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
