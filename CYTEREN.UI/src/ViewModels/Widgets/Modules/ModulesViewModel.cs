/*
 * Holds the Modules widget and the per-module view model it lists. ModulesViewModel subscribes
 * once to the Uci module service's change stream, wraps each module in a UciModuleProxy and a
 * ModuleViewModel, and binds the result to Modules on the UI scheduler. Each ModuleViewModel
 * offers a command that asks the service to switch its module on or off, and disposes its proxy
 * along with itself. Disposing the widget ends the subscription, which disposes the
 * ModuleViewModel items still listed.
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

using CYTEREN.Domain.Models.Uci.Module;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.Various;

using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.Modules;

public class ModulesViewModel : WidgetViewModel, IContent
{
    private readonly IDisposable _modulesSubscribe;
    private readonly ReadOnlyObservableCollection<ModuleViewModel> _modules;

    public ReadOnlyObservableCollection<ModuleViewModel> Modules => _modules;

    public ModulesViewModel(
        IUciModuleService? uciModuleService = null,
        IScheduler? scheduler = null)
    {
        uciModuleService ??= Locator.Current.GetService<IUciModuleService>();

        // The service must be passed in or resolvable, since it is used without a null check. Bind
        // raises one reset instead of separate notifications when a change set has more than 25
        // changes. DisposeMany disposes a ModuleViewModel when its module is removed.
        _modulesSubscribe = uciModuleService!.Connect()
            .Transform(CreateModuleViewModel)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _modules, 25)
            .DisposeMany()
            .Subscribe();
    }

    #region Methods

    /// <summary>
    /// Each module gets a new proxy, which the ModuleViewModel then disposes along with itself.
    /// </summary>
    private ModuleViewModel CreateModuleViewModel(UciModule uciModule)
    {
        var uciModuleProxy = new UciModuleProxy(uciModule);

        return new ModuleViewModel(uciModuleProxy);
    }

    #endregion

    #region Dispose

    private bool _disposed;

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _modulesSubscribe?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion

    #region IWorkspaceElement

    /// <summary>
    /// Static workspace description of the Modules widget, with the same Telephony group and frame
    /// sizes as the groups and function key widgets.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new AttachableInfo
    {
        Title = LocalizationResource.CommonModules,
        IconUri = ImageManager.GetIconUri("module.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.Modules,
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

/// <summary>
/// Unlike GroupViewModel, this class keeps no reactive subscription, so disposal only releases the
/// command and the proxy.
/// </summary>
public class ModuleViewModel : DisposableReactiveObject
{
    private readonly IUciModuleService _uciModuleService;

    public UciModuleProxy UciModuleProxy { get; private set; }
    public ReactiveCommand<Unit, Unit> CommandToggleModule { get; }

    public ModuleViewModel(
        UciModuleProxy uciModuleProxy,
        IUciModuleService? uciModuleService = null)
    {
        UciModuleProxy = uciModuleProxy;
        _uciModuleService = uciModuleService ?? Locator.Current.GetService<IUciModuleService>();
        CommandToggleModule = ReactiveCommand.CreateFromTask(ToggleModuleAsync);
    }

    /// <summary>
    /// The proxy's Id identifies the module, and the current state comes from the underlying module
    /// rather than the proxy. The negated state is requested, so an active module is asked to
    /// become inactive.
    /// </summary>
    private async Task ToggleModuleAsync()
    {
        var moduleType = UciModuleProxy.Id;
        var isActive = UciModuleProxy.UciModule.IsActive;

        await _uciModuleService.TrySetModuleState(moduleType, !isActive);
    }

    #region Dispose

    private bool _disposed;

    /// <summary>
    /// The command is disposed before the proxy it reads is released and cleared, and the _disposed
    /// flag stops a second call from repeating this.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                CommandToggleModule?.Dispose();

                UciModuleProxy?.Dispose();
                UciModuleProxy = null;
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
