/*
 * Edits the door-camera entries of the browser settings. Each activation refills the WebViews list
 * from the web view service's DoorCamera entries. IsChanged compares the edited list with a fresh
 * read from the service, and DoAfterSave writes the list back under the DoorCamera type. The
 * service comes from the constructor or, when none is passed, from the Splat locator.
 */
using System.Reactive.Disposables;
using System;
using System.Linq;
using System.Threading.Tasks;
using DynamicData;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.Localization;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Browser.Controls;

public class SettingsBrowserDoorCamerasViewModel : SettingsBrowserWebViewViewModel
{
    #region Variables

    private readonly IWebViewService _webViewService;

    #endregion

    #region Properties

    public override SettingsSection SettingsSection { get; } = SettingsSection.BrowserDoorCameras;

    public override bool IsDoorCamera { get; } = true;

    #endregion

    #region Constructors

    public SettingsBrowserDoorCamerasViewModel(IWebViewService? webViewService = null) : base(null)
    {
        _webViewService = webViewService ?? Locator.Current.GetService<IWebViewService>();

        Anchor = new AnchorViewModel(LocalizationResource.SettingsBrowserDoorCameras, ImageManager.GetIconUri("camera.svg"));

        // Clearing before AddRange makes each activation a reload from the service, so edits not
        // yet saved are dropped when the section is shown again.
        this.WhenActivated((CompositeDisposable disposable) =>
        {
            WebViews.Clear();
            WebViews.AddRange(_webViewService?.GetOfType(WebViewType.DoorCamera) ?? Array.Empty<WebView>());
        });
    }

    #endregion

    #region Methods


    public override bool IsChanged()
    {
        // SequenceEqual compares in order, so the same entries in another order still count as a
        // change.
        if (!WebViews.SequenceEqual(_webViewService?.GetOfType(WebViewType.DoorCamera) ?? Array.Empty<WebView>())) { return true; }

        if (base.IsChanged()) { return true; }

        return false;
    }

    protected override Task DoAfterSave()
    {
        _webViewService.Update(WebViews.ToList(), type: WebViewType.DoorCamera);

        return base.DoAfterSave();
    }

    #endregion
}
