/*
 * Edits the connection and login settings held in SettingsManager.Settings. The constructor, and
 * every deactivation, copy the stored values into the properties, so unsaved edits are dropped.
 * IsChanged compares each property with the stored value and also asks the change-password
 * section. SaveAsync writes the properties back, storing the password encrypted only when
 * SavePassword is set, and then runs the base save. DoAfterSave applies the autostart setting and
 * sends any new password from the change-password section through the REST users service.
 */
using NLog;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.Utils;
using SolvaRia.Utils.Utils;
using System.Reactive.Disposables;
using System.Threading.Tasks;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls
{
    public class SettingsUserAccountCredentialsViewModel : SettingsSectionViewModel
    {
        private readonly SettingsUserAccountChangePasswordViewModel _changePasswordSection;
        private readonly IRestUsersService _restUsersService;

        public override SettingsSection SettingsSection => SettingsSection.UserAccountCredentials;

        public string? NetworkHost { get; set; }

        public string? LoginId { get; set; }

        public string? Password { get; set; }

        public bool SavePassword { get; set; }

        public bool StartAutomatically { get; set; }

        public SettingsUserAccountCredentialsViewModel(SettingsUserAccountChangePasswordViewModel changePasswordSection, IRestUsersService? restUsersService = null)
        {
            _changePasswordSection = changePasswordSection;
            // When no service is injected, it is resolved from the Splat locator.
            _restUsersService = restUsersService ?? Locator.Current.GetService<IRestUsersService>();

            Anchor = new AnchorViewModel(LocalizationResource.SettingsUserAccountCredentials, ImageManager.GetIconUri("credentials.svg", false));

            // The first copy happens here, so IsChanged has stored values to compare against
            // before the first activation.
            SetPropertyValues();

            this.WhenActivated(disposable =>
            {
                // Resetting on deactivation discards edits that were never saved.
                Disposable
                    .Create(SetPropertyValues)
                    .DisposeWith(disposable);
            });
        }

        public override bool IsChanged()
        {
            // A null property never counts as a change. NetworkHost "a" against a stored "b" does
            // count.
            if (NetworkHost != null && !NetworkHost.Equals(SettingsManager.Settings.NetworkHost)) return true;
            if (LoginId != null && !LoginId.Equals(SettingsManager.Settings.LoginId)) return true;
            // Password is never loaded from the settings, so any typed value counts as a change.
            if (!string.IsNullOrEmpty(Password)) return true;
            if (!SavePassword.Equals(SettingsManager.Settings.SavePassword)) return true;
            if (!StartAutomatically.Equals(SettingsManager.Settings.StartAutomatically)) return true;
            // A new password in the change-password section is sent by DoAfterSave, so it counts too.
            if (_changePasswordSection?.IsChanged() == true) return true;
            return false;
        }

        public override async Task SaveAsync()
        {
            SettingsManager.Settings.NetworkHost = NetworkHost;
            SettingsManager.Settings.LoginId = LoginId;
            SettingsManager.Settings.SavePassword = SavePassword;
            SettingsManager.Settings.StartAutomatically = StartAutomatically;

            if (SavePassword)
            {
                // An empty Password keeps the stored encrypted value. Only a newly typed password
                // is converted to a SecureString and protected.
                SettingsManager.Settings.Password = string.IsNullOrEmpty(Password) ? SettingsManager.Settings.Password : PasswordEncryption.ProtectSecureString(PasswordEncryption.StringToSecureString(Password));
            }
            else
            {
                // Turning SavePassword off also wipes the stored password.
                SettingsManager.Settings.Password = string.Empty;
            }

            // The base save runs only after every settings field has been assigned.
            await base.SaveAsync();
        }

        protected override async Task DoAfterSave()
        {
            // Autostart is reapplied on every save, whether or not StartAutomatically changed.
            RegistryUtils.ConfigureAutostart(StartAutomatically);

            if (!string.IsNullOrEmpty(_changePasswordSection?.NewPassword))
            {
                await _restUsersService.ChangePasswordAsync(PasswordEncryption.StringToSecureString(_changePasswordSection.NewPassword));
            }
        }

        private void SetPropertyValues()
        {
            NetworkHost = SettingsManager.Settings.NetworkHost;
            LoginId = SettingsManager.Settings.LoginId;
            // Password is left null so the stored encrypted password is never put into the form.
            Password = null;
            SavePassword = SettingsManager.Settings.SavePassword;
            StartAutomatically = SettingsManager.Settings.StartAutomatically;
        }
    }
}
