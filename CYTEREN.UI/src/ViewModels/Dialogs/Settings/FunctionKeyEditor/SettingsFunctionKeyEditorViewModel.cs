/*
 * Hosts a function-keys web page and lets that page confirm a save or cancel before the settings
 * dialog does. The page address is built from the network host plus a login token, or from the
 * bare host if that fails. SaveAsync and CancelAsync first only publish ExecuteScript, which runs
 * the page's own script. The page's reply arrives through CommandHandleScriptResponse, which sets
 * _scriptResponse and calls them again so they reach the base class. Deactivation clears both, so
 * each activation starts over.
 */
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.FunctionKeyEditor
{
  using System;
  using System.Reactive;
  using System.Reactive.Disposables;
  using System.Threading.Tasks;
  using Microsoft.Web.WebView2.Core;
  using ReactiveUI;
  using ReactiveUI.Fody.Helpers;
  using CYTEREN.Domain.Services.Rest.Interfaces;
  using CYTEREN.Localization;
  using CYTEREN.UI.Helper;
  using CYTEREN.UI.Models.Dialogs.Settings;
  using CYTEREN.UI.Services.Interfaces;
  using CYTEREN.UI.Utils;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
  using CYTEREN.UI.Various;
  using CYTEREN.Utils;
  using Splat;

  public class SettingsFunctionKeyEditorViewModel : SettingsCategoryViewModel, IActivatableViewModel
  {
    private readonly IRestLoginService _restLoginService;

    private bool _disposed;
    /// <summary>
    /// Set by a Saved or Discarded reply. While it is false, GetChangedState reports exclusive
    /// changes and save or cancel go to the page first.
    /// </summary>
    private bool _scriptResponse;

    public override SettingsCategory SettingsCategory => SettingsCategory.FunctionKeyEditor;

    public override string Title => LocalizationResource.SettingsFunctionKeyEditorTitle;

    public override string Description => LocalizationResource.SettingsFunctionKeyEditorDescription;

    public override Uri ImageUri => ImageManager.GetIconUri("phone.svg");

    [Reactive] public Uri Uri { get; private set; }

    /// <summary>
    /// Null while no script is pending. Otherwise it evaluates a window script on the given
    /// CoreWebView2 and returns the result string.
    /// </summary>
    [Reactive] public Func<CoreWebView2, Task<string>> ExecuteScript { get; private set; }

    public ReactiveCommand<string, Unit> CommandHandleScriptResponse { get; }

    public ViewModelActivator Activator { get; } = new ViewModelActivator();

    public SettingsFunctionKeyEditorViewModel(SettingsViewModel settingsViewModel, IDialogService dialogService = null, IRestLoginService restLoginService = null)
      : base(settingsViewModel, dialogService)
    {
      _restLoginService = restLoginService ?? Locator.Current.GetService<IRestLoginService>();

      this.WhenActivated((CompositeDisposable disposable) =>
      {
        Disposable.Create(() =>
        {
          ExecuteScript = null;
          _scriptResponse = false;
        }).DisposeWith(disposable);
      });

      // Loaded once per instance, not per activation. Uri stays null until the token request ends.
      GetUriAsync().Await(uri => { Uri = uri; });

      CommandHandleScriptResponse = ReactiveCommand.CreateFromTask<string>(HandleScriptResponseAsync);
    }

    public override async Task SaveAsync()
    {
      // Example: with no reply yet, the first call only sets ExecuteScript and returns. After the
      // page answers Saved, HandleScriptResponseAsync calls this again and it reaches
      // base.SaveAsync.
      if (!_scriptResponse)
      {
        ExecuteScript = async coreWebView2 => await SaveScriptExecuteAsync(coreWebView2);
        return;
      }

      await base.SaveAsync();
    }

    public override async Task CancelAsync()
    {
      if (!_scriptResponse)
      {
        ExecuteScript = async coreWebView2 => await CancelScriptExecuteAsync(coreWebView2);
        return;
      }

      await base.CancelAsync();
    }

    public override SettingsChangedState GetChangedState()
    {
      if (!_scriptResponse)
      {
        return SettingsChangedState.ChangedExclusive;
      }

      return SettingsChangedState.NotChanged;
    }

    /// <summary>
    /// Resolves exclusive changes through the same page handshake as CancelAsync.
    /// </summary>
    public override async Task ExecuteChangedExclusiveAsync()
    {
      await CancelAsync();
    }

    private async Task<Uri> GetUriAsync()
    {
      var networkHost = SettingsManager.Settings.NetworkHost;

      try
      {
        var token = await _restLoginService.GetAuthTokenAsync();
        return CommonUtils.CreateValidUri($"{networkHost}/app/#/function-keys?token={token}");
      }
      catch (Exception ex)
      {
        // Any failure is logged and the host alone is opened.
        Logger.Error(ex);
        return CommonUtils.CreateValidUri($"{networkHost}");
      }
    }

    private async Task<string> SaveScriptExecuteAsync(CoreWebView2 coreWebView2)
    {
      if (coreWebView2 == null) return string.Empty;

      return await WebViewUtils.EvaluateAsync(coreWebView2, "window.SaveAsync();");
    }

    private async Task<string> CancelScriptExecuteAsync(CoreWebView2 coreWebView2)
    {
      if (coreWebView2 == null) return string.Empty;

      return await WebViewUtils.EvaluateAsync(coreWebView2, "window.CancelAsync();");
    }

    private async Task HandleScriptResponseAsync(string scriptResponse)
    {
      Logger.Trace(scriptResponse ?? "");

      // Other replies, null included, are only logged. Abort clears the pending script but leaves
      // _scriptResponse false, so the next save or cancel asks the page again.
      switch (scriptResponse)
      {
        case "Discarded":
          _scriptResponse = true;
          await DispatcherHelper.InvokeAsync(CancelAsync);
          break;

        case "Abort":
          await DispatcherHelper.InvokeAsync(() => ExecuteScript = null);
          break;

        case "Saved":
          _scriptResponse = true;
          await DispatcherHelper.InvokeAsync(SaveAsync);
          break;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
          CommandHandleScriptResponse?.Dispose();
        }

        _disposed = true;
      }

      base.Dispose(disposing);
    }
  }
}
