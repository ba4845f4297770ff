/*
 * Follows the same pattern for every web view that is not a door camera. Activation loads the
 * service's entries except DoorCamera, IsChanged compares the list in order with a fresh read, and
 * DoAfterSave splits the list by type before writing it back.
 */
using System.Reactive.Disposables;
using System;
using System.Linq;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Controls.Picker;
using CYTEREN.Localization;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Browser.Controls;

public class SettingsBrowserUrlsViewModel : SettingsBrowserWebViewViewModel
{
    #region Variables

    private readonly IWebViewService _webViewService;

    #endregion

    #region Properties

    public override SettingsSection SettingsSection { get; } = SettingsSection.BrowserWebView;

    public override bool IsDoorCamera { get; } = false;

    #endregion

    #region Constructors

    public SettingsBrowserUrlsViewModel(IWebViewService? webViewService = null) : base(null)
    {
        _webViewService = webViewService ?? Locator.Current.GetService<IWebViewService>();

        Anchor = new AnchorViewModel(LocalizationResource.SettingsBrowserUrls, ImageManager.GetIconUri("browser.svg"));

        // Each activation replaces the list, dropping unsaved edits from an earlier visit.
        this.WhenActivated((CompositeDisposable disposable) =>
        {
            WebViews.Clear();
            WebViews.AddRange(_webViewService?.GetExcept(WebViewType.DoorCamera) ?? Array.Empty<WebView>());
        });
    }

    #endregion

    #region Methods


    public override bool IsChanged()
    {
        if (!WebViews.SequenceEqual(_webViewService?.GetExcept(WebViewType.DoorCamera) ?? Array.Empty<WebView>())) { return true; }

        if (base.IsChanged()) { return true; }

        return false;
    }

    /// <summary>
    /// The list mixes Url and CallResponse entries, and each type is sent in its own Update call. A
    /// URL turned into a call response in the create dialog therefore moves to the other group on
    /// save. Entries of any other type reach neither call.
    /// </summary>
    protected override Task DoAfterSave()
    {
        _webViewService.Update(WebViews.Where(x => x.WebViewType == WebViewType.Url).ToList(), type: WebViewType.Url);
        _webViewService.Update(WebViews.Where(x => x.WebViewType == WebViewType.CallResponse).ToList(), type: WebViewType.CallResponse);

        return base.DoAfterSave();
    }

    #endregion
}
