/*
 * Feeds the favorites widget from the function key service. Each key of type Private or System is
 * wrapped in a FavoriteEntityStatusFieldViewModel, ordered by Position and bound into a read-only
 * collection on the UI scheduler. One command opens the settings dialog at the function key editor
 * category. Disposing the view model tears down the pipeline, which also disposes every wrapper it
 * created, and then disposes the command.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Extensions;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.Favorites.Controls;
using CYTEREN.UI.Views.Widgets.Favorites;
using DynamicData;
using DynamicData.Binding;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.ViewModels.Widgets.Favorites;

/// <summary>
///     Implements the FavoritesViewModel.
/// </summary>
public class FavoritesViewModel : WidgetViewModel, IContent
{
    private readonly IDialogService _dialogService;

    private bool _disposed;

    private readonly IDisposable? _favoriteEntityStatusFieldsSubscribe;
    /// <summary>
    /// Filled by Bind in the constructor. Like the subscription above, it stays null when no
    /// function key service is passed in or registered.
    /// </summary>
    private readonly ReadOnlyObservableCollection<FavoriteEntityStatusFieldViewModel>? _favoriteEntityStatusFields;

    /// <summary>
    ///     Gets the FavoriteEntityStatusFields.
    /// </summary>
    public ReadOnlyObservableCollection<FavoriteEntityStatusFieldViewModel>? FavoriteEntityStatusFields => _favoriteEntityStatusFields;

    /// <summary>
    ///     Gets the command for opening the key editor settings dialog.
    /// </summary>
    public ReactiveCommand<Unit, Unit> CommandOpenFunctionKeyEditorSettingsDialog { get; }

    /// <summary>
    ///     Initializes a new instance of the <see cref="FavoritesViewModel" /> class.
    /// </summary>
    /// <param name="uciFunctionKeyService">An instance implementing <see cref="IUciFunctionKeyService" />.</param>
    /// <param name="dialogService">An instance implementing <see cref="IDialogService" />.</param>
    /// <param name="scheduler">The scheduler the favorites are bound on.</param>
    public FavoritesViewModel(
        IUciFunctionKeyService? uciFunctionKeyService = null,
        IDialogService? dialogService = null,
        IScheduler? scheduler = null)
    {
        uciFunctionKeyService ??= Locator.Current.GetService<IUciFunctionKeyService>();
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;

        // Each key change passes through filter, sort and transform before it reaches the bound
        // collection. Once a batch holds more than 25 changes, Bind resets the collection instead
        // of applying them one by one. DisposeMany disposes each wrapper when its key is removed
        // or when the pipeline is disposed.
        _favoriteEntityStatusFieldsSubscribe = uciFunctionKeyService?.Connect()
            .Filter(FilterUciFunctionKeys)
            .Sort(SortExpressionComparer<UciFunctionKey>.Ascending(x => x.Position))
            .Transform(uciFunctionKey => new FavoriteEntityStatusFieldViewModel(uciFunctionKey))
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Bind(out _favoriteEntityStatusFields, 25)
            .DisposeMany()
            .Subscribe();


        // CreateFromTask runs the dialog call asynchronously, and the command reports that it is
        // executing until the dialog task finishes.
        CommandOpenFunctionKeyEditorSettingsDialog = ReactiveCommand.CreateFromTask(OpenFunctionKeyEditorSettingsDialogAsync);
    }

    /// <summary>
    /// Pipeline predicate: a key passes only when its type is Private or System, so keys of any
    /// other type never appear among the favorites.
    /// </summary>
    private bool FilterUciFunctionKeys(UciFunctionKey uciFunctionKey)
    {
        return uciFunctionKey.KeyType is UciFunctionKeyType.Private or UciFunctionKeyType.System;
    }

    private async Task OpenFunctionKeyEditorSettingsDialogAsync()
    {
        await _dialogService.OpenSettingsDialogAsync(SettingsCategory.FunctionKeyEditor);
    }

    /// <inheritdoc cref="Dispose()" />
    protected override void Dispose(bool disposing)
    {
        // The flag makes the releases below run at most once, while base.Dispose is still called
        // on every call.
        if (!_disposed)
        {
            if (disposing)
            {
                _favoriteEntityStatusFieldsSubscribe?.Dispose();
                CommandOpenFunctionKeyEditorSettingsDialog?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///     Provides the <see cref="AttachableInfo" /> for this view model.
    /// </summary>
    public static AttachableInfo AttachableInfo { get; } = new()
    {
        Title = LocalizationResource.CommonFavorites,
        IconUri = ImageManager.GetIconUri("star.svg"),
        WorkspaceFrameContentType = WorkspaceFrameContentType.Favorites,
        AttachableGroup = AttachableGroup.Telephony,
        AttachableType = AttachableType.SinglePage,
        WorkspaceFrameContentFilterType = null,
        WorkspaceFrameContentInfoType = null,
        DefaultHeight = 6,
        DefaultWidth = 4,
        MinimalHeight = 3,
        MinimalWidth = 2
    };
}
