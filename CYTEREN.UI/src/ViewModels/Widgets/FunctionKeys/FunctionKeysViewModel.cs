/*
 * Shows the function keys published by the Uci function key service as a read-only collection
 * bound to the UI, and opens the settings dialog at the function key editor page. The constructor
 * subscribes once to the service's change stream. That subscription drops keys of excluded types,
 * wraps each remaining key in a proxy and a FunctionKeyViewModel, and applies the changes to
 * FunctionKeys on the chosen scheduler. Disposing the widget ends that subscription and the dialog
 * command.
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

using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Extensions;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.FunctionKeys.Controls;
using CYTEREN.UI.Various;

using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.FunctionKeys;

public class FunctionKeysViewModel : WidgetViewModel, IContent
{
    private readonly IDialogService _dialogService;
    private readonly IDisposable _functionKeysSubscribe;
    private readonly ReadOnlyObservableCollection<FunctionKeyViewModel> _functionKeys;

    public ReadOnlyObservableCollection<FunctionKeyViewModel> FunctionKeys => _functionKeys;

    public ReactiveCommand<Unit, Unit> CommandOpenFunctionKeyEditorSettingsDialog { get; }

    public FunctionKeysViewModel(
        IUciFunctionKeyService? uciFunctionKeyService = null,
        IDialogService? dialogService = null,
        IScheduler? scheduler = null)
    {
        // Dependencies that are not passed in are taken from the Splat locator, so a caller can
        // replace either one.
        uciFunctionKeyService ??= Locator.Current.GetService<IUciFunctionKeyService>();
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();

        // If no service is available the chain is skipped and _functionKeysSubscribe is null,
        // which Dispose tolerates. ObserveOn comes before Bind so FunctionKeys is only changed on
        // the given scheduler, which is the UI thread by default. With a reset threshold of 25, a
        // change set of 30 adds raises one reset instead of 30 add notifications. DisposeMany
        // disposes each FunctionKeyViewModel when it leaves the set, and disposes all remaining
        // ones when the subscription ends.
        _functionKeysSubscribe = uciFunctionKeyService?
            .Connect()
            .Filter(FilterFunctionKeys)
            .Transform(CreateFunctionKey)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _functionKeys, 25)
            .DisposeMany()
            .Subscribe();

        CommandOpenFunctionKeyEditorSettingsDialog = ReactiveCommand.CreateFromTask(OpenFunctionKeyEditorSettingsDialogAsync);
    }

    #region Methods

    /// <summary>
    /// Only keys whose type is none of the ten listed types pass. For example, a Conference key
    /// never reaches FunctionKeys. Because this filter runs before Transform, excluded keys never
    /// get a proxy or a view model.
    /// </summary>
    private bool FilterFunctionKeys(UciFunctionKey uciFunctionKey)
    {
        return uciFunctionKey.KeyType is not UciFunctionKeyType.None
            and not UciFunctionKeyType.Advisory
            and not UciFunctionKeyType.Server
            and not UciFunctionKeyType.ExecuteApplication
            and not UciFunctionKeyType.Application
            and not UciFunctionKeyType.Conference
            and not UciFunctionKeyType.ExecuteUrl
            and not UciFunctionKeyType.SendUrlOnClick
            and not UciFunctionKeyType.ExecuteAfterDialing
            and not UciFunctionKeyType.DialSelection;
    }

    /// <summary>
    /// Each key gets a new proxy, which is handed to the new view model created for it.
    /// </summary>
    private FunctionKeyViewModel CreateFunctionKey(UciFunctionKey uciFunctionKey)
    {
        var uciFunctionKeyProxy = new UciFunctionKeyProxy(uciFunctionKey);

        return new FunctionKeyViewModel(uciFunctionKeyProxy);
    }

    /// <summary>
    /// Opens the shared settings dialog at its function key editor category. The command completes
    /// when the returned task does.
    /// </summary>
    private async Task OpenFunctionKeyEditorSettingsDialogAsync()
    {
        await _dialogService.OpenSettingsDialogAsync(SettingsCategory.FunctionKeyEditor);
    }

    #endregion

    #region Dispose

    private bool _disposed;

    /// <summary>
    /// The _disposed flag keeps repeat calls from releasing anything twice, while base.Dispose
    /// still runs on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _functionKeysSubscribe?.Dispose();

                CommandOpenFunctionKeyEditorSettingsDialog?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion

    #region IWorkspaceElement

    /// <summary>
    /// Static description used to place this widget in the workspace: title, icon, the Telephony
    /// group, and default and minimum frame sizes.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new AttachableInfo
    {
        Title = LocalizationResource.CommonFunctionKeys,
        IconUri = ImageManager.GetIconUri("function_keys.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.FunctionKeys,
        AttachableGroup = AttachableGroup.Telephony,
        AttachableType = CYTEREN.UI.Controls.AttachableType.WorkspaceFrame,
        WorkspaceFrameContentFilterType = null,
        WorkspaceFrameContentInfoType = null,
        DefaultHeight = 6,
        DefaultWidth = 4,
        MinimalHeight = 3,
        MinimalWidth = 2
    };

    #endregion
}
