/*
 * Keeps a read-only list of GroupViewModel items, bound to the UI, in step with the group settings
 * published by the Uci group service. It also describes the Groups widget for the workspace. The
 * constructor's single subscription turns each incoming setting into a proxy and a GroupViewModel.
 * It then moves the changes to the UI scheduler and applies them to Groups. Disposing the widget
 * ends that subscription.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

using DynamicData;
using DynamicData.Binding;

using ReactiveUI;

using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.Groups.Controls;
using CYTEREN.UI.Various;

using Splat;

namespace CYTEREN.UI.ViewModels.Widgets.Groups;

public class GroupsViewModel : WidgetViewModel, IContent
{
    private readonly IDisposable _groupsSubscribe;
    private readonly ReadOnlyObservableCollection<GroupViewModel> _groups;

    public ReadOnlyObservableCollection<GroupViewModel> Groups => _groups;

    public GroupsViewModel(
        IUciGroupService? uciGroupService = null,
        IScheduler? scheduler = null)
    {
        uciGroupService ??= Locator.Current.GetService<IUciGroupService>();

        // The service must be passed in or resolvable, because it is used here without a null
        // check. Bind resets Groups once when a change set has more than 25 changes. DisposeMany
        // disposes each GroupViewModel, and with it its proxy, when its setting leaves the set or
        // the subscription ends.
        _groupsSubscribe = uciGroupService!.Connect()
            .Transform(CreateGroupViewModel)
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _groups, 25)
            .DisposeMany()
            .Subscribe();
    }

    #region Methods

    /// <summary>
    /// Each setting gets a new proxy, which the GroupViewModel then disposes along with itself.
    /// </summary>
    private GroupViewModel CreateGroupViewModel(UciGroupSetting uciGroupSetting)
    {
        var uciGroupSettingProxy = new UciGroupSettingProxy(uciGroupSetting);

        return new GroupViewModel(uciGroupSettingProxy);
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
                // Only the subscription is held here. Ending it lets DisposeMany dispose the
                // GroupViewModel items still in Groups.
                _groupsSubscribe?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion

    #region IWorkspaceElement

    public static AttachableInfo AttachableInfo { get; } = new AttachableInfo
    {
        Title = LocalizationResource.CommonGroups,
        IconUri = ImageManager.GetIconUri("groups.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.Groups,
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
