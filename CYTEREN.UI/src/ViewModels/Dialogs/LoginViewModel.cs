/*
 * Drives a login dialog. It fills the host, login id and save-password flag from stored settings,
 * passes credentials to the UCI connection service, then waits for connection-state events from
 * the event service to decide whether the login succeeded. Failures are stored in LoginError, and
 * three validation rules watch it to mark the host, login id or password field. When the server
 * requires a password change, a change-password dialog opens and the login is retried with the new
 * password. The settings are written back only after a successful login.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Security;
using System.Threading.Tasks;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Extensions;
using ReactiveUI.Validation.Helpers;
using SolvaRia.Utils.Utils;
using Splat;
using CYTEREN.Domain.Models;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs;

/// <summary>
/// The instance registers itself with the event service in the constructor, and EventTypes lists
/// only the connection-state event type.
/// </summary>
public class LoginViewModel : ValidateDialogViewModel, IEventReceiver
{
    private readonly Logger _logger = NLogConfigurator.GetLogger4CurrentClass();
    /// <summary>
    /// Servers older than this fail IsServerVersionValid; for example, 7.9 compares below 8.0, so
    /// LoginError becomes ServerVersionInvalid.
    /// </summary>
    private static readonly Version MinServerVersion = new(8, 0);

    private readonly IEventService? _eventService;
    private readonly IUciConnectionService _uciConnectionService;
    private readonly IUciAccountService _uciAccountService;
    private readonly IDialogService _dialogService;

    private bool _disposed;
    private readonly IDisposable _networkHostSubscribe;
    private readonly IDisposable _networkHostValidation;
    private readonly IDisposable _loginIdValidation;
    private readonly IDisposable _passwordValidation;

    [Reactive]
    private LoginError LoginError { get; set; }

    [Reactive]
    private UciConnectionStateEvent? UciConnectionState { get; set; }

    [Reactive]
    public string? NetworkHost { get; set; }

    [Reactive]
    public string? LoginId { get; set; }

    [Reactive]
    public string? Password { get; set; }

    [Reactive]
    public bool SavePassword { get; set; }

    [Reactive]
    public bool TryToLogin { get; set; }

    /// <summary>
    /// Reads and writes the shared settings directly, unlike host, login id and password, which are
    /// written back only after a successful login.
    /// </summary>
    public bool UseSoftPhone
    {
        get => SettingsManager.Settings.UseSoftPhone;
        set => SettingsManager.Settings.UseSoftPhone = value;
    }

    public List<EventTypeFilter> EventTypeFilters { get; } = new();

    public List<EventType> EventTypes { get; } = new() { EventType.UciConnectionState };

    public override ReactiveCommand<Unit, Unit> SubmitAsyncCommand { get; }

    public LoginViewModel(
        IEventService? eventService = null,
        IUciConnectionService? uciConnectionService = null,
        IUciAccountService? uciAccountService = null,
        IDialogService? dialogService = null,
        IAutoProvService? autoProvService = null
    )
    {
        _eventService = eventService ?? Locator.Current.GetService<IEventService>();
        _uciConnectionService = uciConnectionService ?? Locator.Current.GetService<IUciConnectionService>()!;
        _uciAccountService = uciAccountService ?? Locator.Current.GetService<IUciAccountService>()!;
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>()!;
        // The provisioning service is needed only for the subscription below, so it is not kept in
        // a field.
        autoProvService ??= Locator.Current.GetService<IAutoProvService>()!;

        NetworkHost = SettingsManager.Settings.NetworkHost;
        LoginId = SettingsManager.Settings.LoginId;
        SavePassword = SettingsManager.Settings.SavePassword;

        // ReSharper disable once ArgumentsStyleOther
        _eventService?.Register(this);

        // An auto-provisioned host fills NetworkHost only while the field is still empty, so a
        // host typed in or loaded from settings is never overwritten; null infos and empty
        // addresses are dropped.
        _networkHostSubscribe = autoProvService.AutoProvInfoChanged.WhereNotNull()
                                               .Select(x => x.HostAddress)
                                               .Where(hostAddress => !string.IsNullOrEmpty(hostAddress))
                                               .Where(_ => string.IsNullOrEmpty(NetworkHost))
                                               .Subscribe(hostAddress => NetworkHost = hostAddress);

        var loginErrorObservable = this.WhenAnyValue(x => x.LoginError);

        // The host field is invalid only for ServerVersionInvalid or ServerUnavailable; every
        // other invalid value reaching the message selector is ServerVersionInvalid, which formats
        // the client version and the server's reported version into the text.
        _networkHostValidation = this.ValidationRule(
            vm => vm.NetworkHost,
            loginErrorObservable,
            loginError => loginError is
                not (
                LoginError.ServerVersionInvalid or
                LoginError.ServerUnavailable
                ),
            loginError => loginError switch
            {
                LoginError.ServerUnavailable => LocalizationResource.LoginValidationServerUnavailable,
                _ => string.Format(LocalizationResource.LoginValidationServerVersionInvalid, AssemblyUtils.Version,
                                   _uciConnectionService.ServerVersion?.ToString()),
            }
        );

        // The login id and password rules share one condition, so a User error marks both fields
        // at once.
        _loginIdValidation = this.ValidationRule(
            vm => vm.LoginId,
            loginErrorObservable,
            loginError => loginError != LoginError.User,
            _ => LocalizationResource.LoginValidationUserDataInvalid
        );

        _passwordValidation = this.ValidationRule(
            vm => vm.Password,
            loginErrorObservable,
            loginError => loginError != LoginError.User,
            _ => LocalizationResource.LoginValidationUserDataInvalid
        );

        SubmitAsyncCommand = ReactiveCommand.CreateFromTask(SubmitAsync);
    }

    /// <summary>
    /// True only when the host and login id are set and saving the password is enabled; the
    /// password itself is not checked, because TryLoginAsync falls back to the stored one when
    /// Password is empty.
    /// </summary>
    internal bool IsUserDataPresent()
    {
        if (string.IsNullOrEmpty(NetworkHost)) return false;

        if (string.IsNullOrEmpty(LoginId)) return false;

        if (!SavePassword) return false;

        return true;
    }

    internal async Task<bool> TryLoginAsync(string? changedPassword = null)
    {
        UciConnectionState = null;

        // Precedence: a changed password first, then the typed Password, then the protected
        // password from settings. After a forced change, for example, the retry uses the new
        // password and ignores the field.
        var password = string.IsNullOrEmpty(changedPassword)
                           ? string.IsNullOrEmpty(Password)
                                 ? PasswordEncryption.UnProtectToSecureString(SettingsManager.Settings.Password)
                                 : PasswordEncryption.StringToSecureString(Password)
                           : PasswordEncryption.StringToSecureString(changedPassword);

        var connectionSettings = new ConnectionSettings
        {
            NetworkHost = NetworkHost,
            LoginId = LoginId,
            Password = password,
            UseSoftPhone = UseSoftPhone,
            UciPort = SettingsManager.Settings.UciPort,
            ManualWebPortOverride = SettingsManager.Settings.ManualWebPortOverride,
        };

        try
        {
            _uciConnectionService.Login(connectionSettings);
            // Set only once Login returns without throwing; every later exit path resets it to
            // false.
            TryToLogin = true;
        }
        catch (Exception ex)
        {
            _logger.Error(ex);
            return false;
        }

        if (!await IsConnectionSuccessful())
        {
            TryToLogin = false;
            return false;
        }

        // This check runs only after the connection and server version were accepted.
        if (await _uciAccountService.GetPasswordChangeRequiredAsync())
        {
            changedPassword = await TryChangePassword();
            if (string.IsNullOrEmpty(changedPassword))
            {
                // A cancelled change leaves the session connected with the old password, so it is
                // logged out before failing.
                _uciConnectionService.Logout(true);
                TryToLogin = false;
                return false;
            }

            // The retry sends the new password, and a successful retry also stores it through
            // SaveConnectionSettings; if the server again demands a change, another dialog opens.
            return await TryLoginAsync(changedPassword);
        }

        TryToLogin = false;
        SaveConnectionSettings(changedPassword);

        return true;
    }


    protected override async Task<bool> SubmitAsyncEx() => await TryLoginAsync();

    private async Task<string?> TryChangePassword()
    {
        var changePasswordRequiredViewModel = new ChangePasswordRequiredViewModel();
        var dialogResult = await _dialogService.OpenDialogAsync(changePasswordRequiredViewModel);
        // Only a confirmed dialog has set the new password on the server.
        return dialogResult == Models.Dialogs.DialogResult.Primary ? changePasswordRequiredViewModel.NewPassword : null;
    }

    private void SaveConnectionSettings(string? changedPassword = null)
    {
        SettingsManager.Settings.LoginId = LoginId;
        SettingsManager.Settings.NetworkHost = NetworkHost;
        SettingsManager.Settings.SavePassword = SavePassword;
        if (SavePassword)
        {
            // Mirrors the precedence in TryLoginAsync. If neither a changed nor a typed password
            // exists, the already protected stored value is kept, so a login using only the saved
            // password leaves it untouched.
            SettingsManager.Settings.Password = string.IsNullOrEmpty(changedPassword)
                                                    ? string.IsNullOrEmpty(Password)
                                                          ? SettingsManager.Settings.Password
                                                          : PasswordEncryption.ProtectSecureString(
                                                              PasswordEncryption.StringToSecureString(Password))
                                                    : PasswordEncryption.ProtectSecureString(
                                                        PasswordEncryption.StringToSecureString(changedPassword));
        }
        else
        {
            // Turning off SavePassword also erases any previously stored password.
            SettingsManager.Settings.Password = string.Empty;
        }
    }

    private async Task<bool> IsConnectionSuccessful()
    {
        // Polls every 250 ms until an event reports UciConnected; while no event arrives, or an
        // event carries error code 0 without a connection, it keeps waiting.
        while (UciConnectionState is not { UciConnected: true })
        {
            switch (UciConnectionState?.ErrorCode)
            {
                // Codes 5 and 401 are treated as bad credentials, and 502 and 504 as an
                // unreachable server.
                case 5 or 401:
                    LoginError = LoginError.User;
                    return false;
                case 502 or 504:
                    LoginError = LoginError.ServerUnavailable;
                    return false;
            }

            // Any other non-zero code becomes Unknown, which none of the three validation rules
            // matches, so no field is marked.
            if (UciConnectionState is { ErrorCode: not 0 })
            {
                LoginError = LoginError.Unknown;
                return false;
            }

            await Task.Delay(250);
        }

        // The version is checked only once the connection is reported, since ServerVersion comes
        // from that connection.
        return IsServerVersionValid();
    }

    private bool IsServerVersionValid()
    {
        if (_uciConnectionService.ServerVersion >= MinServerVersion) return true;
        LoginError = LoginError.ServerVersionInvalid;
        return false;
    }

    #region EventHandling

    public Task OnEventReceived(EventBase eventBase)
    {
        // Only connection-state events are stored, and the cast relies on that event type always
        // arriving as UciConnectionStateEvent; the waiting loop sees the new value on its next
        // poll.
        if (eventBase.EventType == EventType.UciConnectionState)
            UciConnectionState = (UciConnectionStateEvent)eventBase;

        return Task.CompletedTask;
    }

    #endregion

    public void CleanUpData(bool userChanged)
    {
    }

    #region Dispose

    protected override void Dispose(bool disposing)
    {
        // The flag ensures that repeated Dispose calls release the subscriptions, command and
        // event registration only once, while base.Dispose still runs every time.
        if (!_disposed)
        {
            if (disposing)
            {
                _networkHostSubscribe?.Dispose();
                _networkHostValidation?.Dispose();
                _loginIdValidation?.Dispose();
                _passwordValidation?.Dispose();
                SubmitAsyncCommand?.Dispose();
                // _eventService may be null when no service is registered, so this call is skipped
                // when it is absent.
                _eventService?.Unregister(this);
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
