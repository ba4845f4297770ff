/*
 * Shows a titled WebView2 browser whose engine uses a user data folder at the settings path. While
 * the view is active, the title text follows WebViewUrl.Title. The browser source is bound both
 * ways to the view model's Uri, so navigations inside the page also update Uri.
 */
using System;
using System.Reactive.Disposables;
using NLog;
using ReactiveUI;
using SolvaRia.Utils.Utils;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using CYTEREN.Utils;

namespace CYTEREN.UI.Views.Widgets.WebViews;

/// <summary>Interaction logic for WebViewUrlView.xaml</summary>
public partial class WebViewUrlView : ReactiveUserControl<WebViewUrlViewModel>
{
  private readonly Logger _logger;

  public WebViewUrlView()
  {
    _logger = NLogConfigurator.GetLogger4CurrentClass()!;
    InitializeComponent();
    InitializeWebView2();
    this.WhenActivated(
      disposable =>
      {
        this.OneWayBind(ViewModel!,
                        viewModel => viewModel.WebViewUrl.Title,
                        view => view.TextBlockTitle.Text)
            .DisposeWith(disposable);

        this.Bind(ViewModel!,
                  viewModel => viewModel.Uri,
                  view => view.WebView2.Source)
            .DisposeWith(disposable);

        // Ties the browser's lifetime to activation, disposing it when the view deactivates.
        WebView2.DisposeWith(disposable);
      });
  }

  /// <summary>
  /// As async void, errors cannot reach the caller and are only logged.
  /// </summary>
  private async void InitializeWebView2()
  {
    try
    {
      var webView2Environment =
        await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null, CommonUtils.GetSettingsPath());
      await WebView2.EnsureCoreWebView2Async(webView2Environment);
    }
    catch (Exception ex)
    {
      _logger.Error(ex);
    }
  }
}
