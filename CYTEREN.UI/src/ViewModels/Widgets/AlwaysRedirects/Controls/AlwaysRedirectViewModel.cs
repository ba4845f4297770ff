/*
 * Presents one redirect setting as a row: its source number, whether it is a group redirect, a
 * display form of its destination, and whether it is enabled. The setting is wrapped in a proxy.
 * `FriendlyDestination` and `IsEnabled` are derived from the proxy's properties through
 * WhenAnyValue and published as ObservableAsProperty values on the scheduler. The toggle command
 * sends a new enabled state to the redirect service and does not change the proxy itself, so the
 * displayed state follows only what the proxy later reports. Dispose releases the subscriptions,
 * the command and the proxy, then sets the proxy to null; `Source` and `IsGroupRedirect`
 * dereference it with `!`.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.AlwaysRedirects.Controls;

public class AlwaysRedirectViewModel : DisposableReactiveObject
{
    private readonly IUciRedirectService? _uciRedirectService;

    private bool _disposed;
    private readonly IDisposable _friendlyDestinationSubscribe;
    private readonly IDisposable _isEnabledSubscribe;

    private UciRedirectSettingProxy? _uciRedirectSettingProxy;

    public AlwaysRedirectViewModel(UciRedirectSetting uciRedirectSetting, IUciRedirectService? uciRedirectService = null, IScheduler? scheduler = null)
    {
        _uciRedirectService = uciRedirectService ?? Locator.Current.GetService<IUciRedirectService>()!;
        _uciRedirectSettingProxy = new UciRedirectSettingProxy(uciRedirectSetting);

        // WhenAnyValue follows the path through the private proxy field, so the value is
        // recomputed whenever the proxy raises a change for Destination. The mapping runs before
        // ObserveOn, on the thread that raised the change.
        _friendlyDestinationSubscribe = this.WhenAnyValue(x => x._uciRedirectSettingProxy!.Destination)
            .Select(GetFriendlyDestination)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.FriendlyDestination);
        
        _isEnabledSubscribe = this.WhenAnyValue(x => x._uciRedirectSettingProxy!.IsEnabled)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .ToPropertyEx(this, x => x.IsEnabled);
        
        ToggleRedirectionCommand = ReactiveCommand.CreateFromTask(ToggleRedirectionAsync);
    }
    
    /// <summary>
    /// The Fody weaver generates the backing for these getters; their values come only from the
    /// ToPropertyEx calls in the constructor.
    /// </summary>
    [ObservableAsProperty] public string? FriendlyDestination { get; }
    [ObservableAsProperty] public bool IsEnabled { get; }

    public string Source => _uciRedirectSettingProxy!.CalledNumber;
    public bool IsGroupRedirect => _uciRedirectSettingProxy!.IsGroupRedirect;

    public ReactiveCommand<Unit, Unit> ToggleRedirectionCommand { get; }

    /// <summary>
    /// A null argument means "flip": the current state is read from a fresh snapshot of the
    /// setting, so if IsEnabled is true, false is sent. An explicit value is sent unchanged.
    /// </summary>
    public async Task ToggleRedirectionAsync(bool? toggleEnabled)
    {
        UciRedirectSetting uciRedirectSetting = _uciRedirectSettingProxy!.GetUciRedirectSetting();

        toggleEnabled ??= !uciRedirectSetting.IsEnabled;

        await _uciRedirectService!.SetRedirectSettingAsync(uciRedirectSetting, toggleEnabled.Value);
    }

    /// <summary>
    /// An empty destination gives an empty string. For a mailbox destination with known mailboxes,
    /// the id is replaced by the mailbox name; for example, "12" becomes "Sales" when a mailbox has
    /// MailboxId "12" and that name. If no mailbox matches, FirstOrDefault yields null and null is
    /// returned. Other destination types are returned as they are.
    /// </summary>
    private string GetFriendlyDestination(string? destination)
    {
        if (string.IsNullOrEmpty(destination))
        {
            return string.Empty;
        }

        UciRedirectSettingDestinationType destinationType = _uciRedirectSettingProxy!.DestinationType;
        var mailboxes = _uciRedirectSettingProxy!.Mailboxes;

        if (destinationType == UciRedirectSettingDestinationType.Mailbox && mailboxes.Any())
        {
            destination = mailboxes.FirstOrDefault(x => x.MailboxId == destination)?.MailboxName;
        }

        return destination;
    }
    
    /// <summary>
    /// A parameterless overload in the form ReactiveCommand.CreateFromTask expects; it always
    /// requests a flip.
    /// </summary>
    private async Task ToggleRedirectionAsync()
    {
        await ToggleRedirectionAsync(null);
    }

    /// <summary>
    /// Subscriptions are disposed before the proxy they observe, and the proxy is set to null last.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _friendlyDestinationSubscribe?.Dispose();
                _isEnabledSubscribe?.Dispose();

                ToggleRedirectionCommand?.Dispose();

                _uciRedirectSettingProxy?.Dispose();

                _uciRedirectSettingProxy = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
