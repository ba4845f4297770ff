/*
 * Hosts a WebView2 browser whose engine uses a user data folder at the settings path and, once the
 * engine is ready, exposes the view model's WebViewApi object to page scripts under the name
 * WebViewApi. While the view is active, the view model's Uri drives the browser source. Each
 * non-null NeonCall, TelephonyDoNotDisturb and TelephonyUserState value becomes a script call in
 * the page.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Microsoft.Web.WebView2.Core;
using NLog;
using ReactiveUI;
using SolvaRia.Utils.Utils;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using CYTEREN.Utils;

namespace CYTEREN.UI.Views.Widgets.WebViews;

/// <summary>Interaction logic for WebViewNeonView.xaml</summary>
public partial class WebViewNeonView : ReactiveUserControl<WebViewNeonViewModel>
{
  private readonly Logger _logger;

  public WebViewNeonView()
  {
    _logger = NLogConfigurator.GetLogger4CurrentClass()!;
    InitializeComponent();
    // Engine creation is started without being awaited, so the constructor returns first.
    // Completion is reported through CoreWebView2InitializationCompleted, which the activation
    // block listens to.
    InitializeWebView2();
    this.WhenActivated(
      disposable =>
      {
        Observable.FromEventPattern(WebView2, "CoreWebView2InitializationCompleted")
            .Subscribe(x =>
               {
                 // If the engine is still missing, nothing is exposed and no certificate handler
                 // is attached.
                 if (WebView2.CoreWebView2 == null)
                   return;
                 // Expose API functions to NEON
                 WebView2.CoreWebView2.AddHostObjectToScript("WebViewApi", ViewModel!.WebViewApi);
                 WebView2.CoreWebView2.ServerCertificateErrorDetected += OnServerCertificateErrorDetected;
               })
            .DisposeWith(disposable);

        this.OneWayBind(ViewModel!,
                        viewModel => viewModel.Uri,
                        view => view.WebView2.Source)
            .DisposeWith(disposable);

        // Each NeonCall value is turned into script text with ToString and run in the page. The
        // script's result is neither awaited nor read, and while CoreWebView2 is null the value is
        // dropped.
        this.WhenAnyValue(x => x.ViewModel!.NeonCall)
            .WhereNotNull()
            .Subscribe(neonCall => WebView2.CoreWebView2?.ExecuteScriptAsync(neonCall!.ToString()))
            .DisposeWith(disposable);

        // The value is passed as a quoted string, e.g. a value printing as True runs
        // window.telephonyDndState("True");.
        this.WhenAnyValue(x => x.ViewModel!.TelephonyDoNotDisturb)
            .WhereNotNull()
            .Subscribe(telephonyDoNotDisturb =>
                        WebView2.CoreWebView2?.ExecuteScriptAsync($"window.telephonyDndState(\"{telephonyDoNotDisturb}\");"))
            .DisposeWith(disposable);

        this.WhenAnyValue(x => x.ViewModel!.TelephonyUserState)
            .WhereNotNull()
            .Subscribe(telephonyUserState =>
                        WebView2.CoreWebView2?.ExecuteScriptAsync($"window.telephonyUserState(\"{telephonyUserState}\");"))
            .DisposeWith(disposable);
      });
  }

  /// <summary>
  /// Because this is async void, any failure in creating the environment or engine is only logged,
  /// and the browser is left without a CoreWebView2.
  /// </summary>
  private async void InitializeWebView2()
  {
    try
    {
      var webView2Environment =
        await CoreWebView2Environment.CreateAsync(null, CommonUtils.GetSettingsPath());
      await WebView2.EnsureCoreWebView2Async(webView2Environment);
    }
    catch (Exception ex)
    {
      _logger.Error(ex);
    }
  }

  private void OnServerCertificateErrorDetected(object sender, CoreWebView2ServerCertificateErrorDetectedEventArgs e)
  {
    // Every certificate error keeps WebView2's default handling.
    e.Action = CoreWebView2ServerCertificateErrorAction.Default;
  }
}
