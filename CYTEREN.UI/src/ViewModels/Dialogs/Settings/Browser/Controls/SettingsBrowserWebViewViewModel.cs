/*
 * Settings section that keeps an editable list of web views, with add, edit and delete commands
 * routed through the dialog service. Adding opens a creation dialog and appends whatever web view
 * the dialog returns. Editing opens the same dialog built from an existing item. Deleting removes
 * the stored item whose Id matches the one given.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Threading.Tasks;
using Microsoft.Xaml.Behaviors.Layout;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Constants;
using CYTEREN.UI.Helper.Converter;
using CYTEREN.UI.Helper.Dialog;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.MenuItems;
using CYTEREN.UI.Models.Tabs;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Messages;
using CYTEREN.UI.ViewModels.ViewViewModels;
using CYTEREN.UI.ViewModels.ViewViewModels.Tabs;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Browser.Controls;

public abstract class SettingsBrowserWebViewViewModel : SettingsSectionViewModel
{
    public ObservableCollection<WebView> WebViews { get; }

    public ReactiveCommand<Unit, WebView> AddWebViewCommand { get; }

    public ReactiveCommand<WebView, Unit> EditWebViewCommand { get; }

    public ReactiveCommand<WebView, Unit> DeleteWebViewCommand { get; }

    /// <summary>
    /// Passed to the creation dialog when adding a new web view.
    /// </summary>
    public abstract bool IsDoorCamera { get; }

    private readonly IDialogService _dialogService;

    public SettingsBrowserWebViewViewModel(IDialogService? dialogService = null)
    {
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;
        WebViews = new ObservableCollection<WebView>();
        AddWebViewCommand = ReactiveCommand.CreateFromTask(AddWebViewAsync);
        EditWebViewCommand = ReactiveCommand.CreateFromTask<WebView>(EditWebViewAsync);
        DeleteWebViewCommand = ReactiveCommand.Create<WebView>(DeleteWebView);

        // Every result of the add command arrives here; a null result leaves the list unchanged.
        AddWebViewCommand.Subscribe(webView =>
        {
            if (webView == null)
            {
                return;
            }

            WebViews.Add(webView);
        });
    }

    private async Task<WebView> AddWebViewAsync()
    {
        var webViewViewModel = new CreateWebViewViewModel(IsDoorCamera);
        await _dialogService.OpenDialogAsync(webViewViewModel);
        return webViewViewModel.WebView;
    }

    private async Task EditWebViewAsync(WebView webView)
    {
        // Anything that is not a WebViewUrl must be a WebViewDoorCamera, because the cast throws
        // for any other type.
        var d = webView is WebViewUrl url
            ? new CreateWebViewViewModel(url)
            : new CreateWebViewViewModel((WebViewDoorCamera)webView);

        // The list itself is not touched here; the dialog view model is built from the existing
        // item.
        await _dialogService.OpenDialogAsync(d);
    }

    private void DeleteWebView(WebView doorCamera)
    {
        // Looks the item up by Id rather than by reference, so a different instance with the same
        // Id still removes the stored one.
        var webView = GetWebView(doorCamera);

        if (webView == null)
        {
            return;
        }

        WebViews.Remove(webView);
    }

    private WebView? GetWebView(WebView webView)
    {
        try
        {
            // Single throws on zero or several matching Ids; the catch turns both cases into null,
            // so a delete then removes nothing.
            return WebViews.Single(doorCamera => doorCamera.Id.Equals(webView.Id));
        }
        catch
        {
            return null;
        }
    }
}
