/*
 * Defines the user account settings category with three sections: profile, change password and
 * credentials. The credentials section is given the change-password section, so both share one
 * instance. The category's IsValid follows the change-password section's validation result through
 * a subscription that ends on Dispose.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI.Validation.Extensions;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount
{
    public class SettingsUserAccountViewModel : SettingsCategoryViewModel
    {
        private bool _disposed;
        /// <summary>
        /// Subscription that copies the change-password validity into IsValid. It lives until
        /// Dispose.
        /// </summary>
        private readonly IDisposable _isValidSubscribe;

        public override SettingsCategory SettingsCategory => SettingsCategory.UserAccount;

        public override string Title => LocalizationResource.SettingsUserAccountTitle;

        public override string Description => LocalizationResource.SettingsUserAccountDescription;

        public override Uri ImageUri => ImageManager.GetIconUri("account.svg");

        public SettingsUserAccountViewModel(SettingsViewModel settingsViewModel)
            : base(settingsViewModel)
        {
            // Create sections
            SettingsUserAccountChangePasswordViewModel settingsUserAccountChangePasswordViewModel = new();

            // The change-password instance must exist before this line, because the credentials
            // section is built around it.
            SettingsUserAccountCredentialsViewModel settingsUserAccountCredentialsViewModel =
                new(settingsUserAccountChangePasswordViewModel);

            // Store sections
            SettingSections = new List<SettingsSectionViewModel>
            {
                new SettingsUserAccountProfileViewModel(),
                settingsUserAccountChangePasswordViewModel,
                settingsUserAccountCredentialsViewModel
            };

            // Only touch IsValid so the bound Property can be used everytime. Unsubscribe while disposing.
            _isValidSubscribe = settingsUserAccountChangePasswordViewModel.IsValid()
                                                                          .Subscribe(IsValid.OnNext);
        }

        /// <summary>
        /// Only delegates to the base implementation, with no account-specific steps.
        /// </summary>
        public override async Task SaveAsync()
        {
            await base.SaveAsync();
        }

        /// <summary>
        /// Ends the validity subscription once and then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _isValidSubscribe?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
