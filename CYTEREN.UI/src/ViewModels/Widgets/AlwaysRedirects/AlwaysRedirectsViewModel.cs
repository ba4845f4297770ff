/*
 * Shows the redirect settings of type Always as a live list of child view models. The constructor
 * subscribes to the redirect service's change stream, keeps only Always entries, and wraps each
 * one in an AlwaysRedirectViewModel. Changes are moved onto the given scheduler (by default the
 * main thread) and bound into `Redirections`. A single command opens the settings dialog at the
 * redirections section. The static `AttachableInfo` tells the workspace how to host the widget: a
 * single instance in the telephony group, 6 by 4 by default and at least 4 by 3.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.AlwaysRedirects.Controls;
using CYTEREN.UI.ViewModels.Widgets.Base;
using Splat;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.ViewModels.Widgets.AlwaysRedirects;

public class AlwaysRedirectsViewModel : WidgetViewModel, IContent
{
    private readonly IDialogService _dialogService;

    private bool _disposed;
    private readonly IDisposable? _redirectionsSubscribe;
    private readonly ReadOnlyObservableCollection<AlwaysRedirectViewModel> _redirections;

    public ReadOnlyObservableCollection<AlwaysRedirectViewModel> Redirections => _redirections;
    
    public AlwaysRedirectsViewModel(IUciRedirectService? uciRedirectService = null, IDialogService? dialogService = null, IScheduler? scheduler = null)
    {
        // Injected services take precedence; when an argument is null, the service comes from the
        // Splat locator.
        uciRedirectService ??= Locator.Current.GetService<IUciRedirectService>()!;
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;
        
        // Order matters: ObserveOn comes before Bind so the bound collection changes on the UI
        // scheduler. DisposeMany then disposes each child view model when it leaves the filtered
        // set or when this subscription is disposed. `_redirections` is assigned through the `out`
        // argument of Bind while this chain is built.
        _redirectionsSubscribe = uciRedirectService?.Connect()
            .Filter(x => x.UciRedirectType == UciRedirectSettingType.Always)
            .Transform(uciRedirectSetting => new AlwaysRedirectViewModel(uciRedirectSetting))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _redirections)
            .DisposeMany()
            .Subscribe();
        
        CommandOpenRedirectSettingsDialog = ReactiveCommand.CreateFromTask(OpenRedirectSettingsDialogAsync);
    }

    public ReactiveCommand<Unit, Unit> CommandOpenRedirectSettingsDialog { get; }

    private async Task OpenRedirectSettingsDialogAsync()
    {
        await _dialogService.OpenSettingsDialogAsync(SettingsCategory.Redirection, SettingsSection.Redirections);
    }

    /// <summary>
    /// The `_disposed` flag makes repeat calls skip the cleanup while still reaching the base.
    /// Disposing the subscription also disposes every child through DisposeMany.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _redirectionsSubscribe?.Dispose();

                CommandOpenRedirectSettingsDialog?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Static metadata read without an instance, so the widget can be described before one is
    /// created.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new()
    {
        Title = LocalizationResource.AlwaysRedirectsTitle,
        IconUri = ImageManager.GetIconUri("redirect.svg"),

        WorkspaceFrameContentType = WorkspaceFrameContentType.AlwaysRedirects,
        AttachableGroup = AttachableGroup.Telephony,
        AttachableType = AttachableType.Singleton,

        WorkspaceFrameContentFilterType = null,
        WorkspaceFrameContentInfoType = null,

        DefaultHeight = 6,
        DefaultWidth = 4,

        MinimalHeight = 4,
        MinimalWidth = 3,
    };
}
