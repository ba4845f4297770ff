/*
 * Hosts a WebView2 page for editing function keys and relays scripts between the page and the view
 * model. The constructor starts the WebView2 setup without waiting for it, then on activation
 * binds the title, the page address and the save and cancel buttons. Each non-null ExecuteScript
 * delegate the view model publishes runs against the page's CoreWebView2, and its string result
 * goes to CommandHandleScriptResponse on the UI thread.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Microsoft.Web.WebView2.Core;
using NLog;
using ReactiveUI;
using SolvaRia.Utils.Utils;
using CYTEREN.UI.ViewModels.Dialogs.Settings.FunctionKeyEditor;
using CYTEREN.Utils;

namespace CYTEREN.UI.Views.Dialogs.Settings.FunctionKeyEditor;

/// <summary>
/// Hosts the function key editor page. A script the view model hands over runs in the page, and
/// the page's answer goes back to the view model.
/// </summary>
public partial class SettingsFunctionKeyEditorView : ReactiveUserControl<SettingsFunctionKeyEditorViewModel>
{
    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

    public SettingsFunctionKeyEditorView()
    {
        InitializeComponent();
        // This is async void, so the constructor continues before the WebView2 core exists, and
        // any setup error is only logged inside the method.
        InitializeWebView2();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.Uri, view => view.WebView2.Source)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.SaveCommand, view => view.ButtonSave)
                .DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                .DisposeWith(disposable);

            // A failing script is logged and answered with an empty response, which the view model
            // ignores.
            this.WhenAnyValue(x => x.ViewModel!.ExecuteScript)
                .WhereNotNull()
                .SelectMany(async executeScript =>
                {
                    try
                    {
                        // SelectMany merges each awaited script result into the response stream;
                        // ObserveOn below brings it back to the UI thread before the command runs.
                        return await executeScript(WebView2.CoreWebView2);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        return string.Empty;
                    }
                })
                .ObserveOn(RxApp.MainThreadScheduler)
                .InvokeCommand(this, x => x.ViewModel!.CommandHandleScriptResponse)
                .DisposeWith(disposable);
        });
    }

    private async void InitializeWebView2()
    {
        try
        {
            // The settings path serves as the WebView2 user data folder; the null argument lets
            // WebView2 locate its installed runtime.
            var webView2Environment = await CoreWebView2Environment.CreateAsync(null, CommonUtils.GetSettingsPath());
            await WebView2.EnsureCoreWebView2Async(webView2Environment);
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
        }
    }
}
