/*
 * Holds a new password and its confirmation for the user account settings. Each activation adds a
 * validation rule that flags ConfirmNewPassword unless both fields are equal. It also registers a
 * cleanup that clears both fields on deactivation. This section never sends the password itself.
 * SettingsUserAccountCredentialsViewModel reads NewPassword and sends it after saving.
 * ValidationContext is exposed for the validation library and disposed with the view model.
 */
#nullable enable
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Contexts;
using ReactiveUI.Validation.Extensions;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using SolvaRia.Utils.Utils;
using System;
using System.Reactive.Disposables;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls
{
    public class SettingsUserAccountChangePasswordViewModel : SettingsSectionViewModel, ReactiveUI.Validation.Abstractions.IValidatableViewModel
    {
        private bool _disposed;

        [Reactive]
        public string? NewPassword { get; set; }

        [Reactive]
        public string? ConfirmNewPassword { get; set; }

        public override SettingsSection SettingsSection => SettingsSection.UserAccountChangePassword;

        public ValidationContext ValidationContext { get; private set; } = new ValidationContext();

        public SettingsUserAccountChangePasswordViewModel()
        {
            Anchor = new AnchorViewModel(LocalizationResource.SettingsUserAccountChangePassword, ImageManager.GetIconUri("lock.svg", false));

            // Uses plain string equality, so two null fields pass. "abc" against "abd" yields
            // false, which shows the mismatch message on ConfirmNewPassword.
            var passwordsObservable = this.WhenAnyValue(x => x.NewPassword, x => x.ConfirmNewPassword, (password, confirmPassword) => password == confirmPassword);

            this.WhenActivated(disposable =>
            {
                // The rule is tied to the activation's disposable, so it is removed on
                // deactivation and added again on the next activation instead of piling up.
                this.ValidationRule(
                        viewModel => viewModel.ConfirmNewPassword,
                        passwordsObservable,
                        LocalizationResource.CommonValidationPasswordsMustMatch)
                    .DisposeWith(disposable);

                Disposable
                    .Create(() =>
                    {
                        // Clearing on deactivation means a reopened dialog never shows a password
                        // typed earlier.
                        NewPassword = null;
                        ConfirmNewPassword = null;
                    })
                    .DisposeWith(disposable);
            });
        }

        public override bool IsChanged()
        {
            // Only NewPassword counts. A confirmation typed alone is no change, and mismatched
            // passwords still count as changed because the validation result is not consulted
            // here.
            return !string.IsNullOrEmpty(NewPassword);
        }

        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            // The guard disposes the context only once across repeated calls, while base.Dispose
            // still runs on every call.
            if (!_disposed)
            {
                if (disposing)
                {
                    ValidationContext?.Dispose();
                    ValidationContext = null!;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
