/*
 * Drives a dialog that asks for a new password twice and sends it to the REST users service.
 * Validation rules require each entry to have at least MinimumPasswordLength characters and the
 * two entries to match. Two further rules flag both fields while ChangePasswordFailed is true.
 * SubmitAsyncEx marks the attempt with TryChangePassword, converts the password to a SecureString
 * and stores the server's failure in ChangePasswordFailed. Dispose ends every rule and the reset
 * subscription.
 */
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Extensions;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.Localization;
using CYTEREN.Utils;
using System;
using Splat;

namespace CYTEREN.UI.ViewModels.Dialogs
{
    /// <summary>
    /// Bestimmt das Verhalten der ViewModel zur Änderung des Passwortes (z.B. bei Passwortablauf).
    /// </summary>
    public class ChangePasswordRequiredViewModel : ValidateDialogViewModel
    {
        /// <summary>
        /// Injected or resolved through Splat, and used only by SubmitAsyncEx.
        /// </summary>
        private readonly IRestUsersService _restUsersService;

        /// <summary>
        /// Ensures the rules are released only once.
        /// </summary>
        private bool _disposed;
        private readonly IDisposable _newPasswordValidation;
        private readonly IDisposable _confirmNewPasswordValidation;
        private readonly IDisposable _passwordsEqualValidation;
        private readonly IDisposable _newPasswordFailedValidation;
        private readonly IDisposable _confirmNewPasswordFailedValidation;
        private readonly IDisposable _passwordsChangedSubscribe;

        /// <summary>
        /// With the value 8, "1234567" fails and "12345678" passes; a null entry also fails,
        /// because the lifted comparison of a null length returns false.
        /// </summary>
        private const int MinimumPasswordLength = 8;

        /// <summary>
        /// Steuert das neue Passwort.
        /// </summary>
        [Reactive]
        public string NewPassword { get; set; }

        /// <summary>
        /// Steuert das bestätigte neue Passwort.
        /// </summary>
        [Reactive]
        public string ConfirmNewPassword { get; set; }

        /// <summary>
        /// Steuert die Ausführung der Passwort Änderung.
        /// </summary>
        [Reactive]
        public bool TryChangePassword { get; set; }

        /// <summary>
        /// Steuert den Fehlschlag der Passwort Änderung.
        /// </summary>
        [Reactive]
        public bool ChangePasswordFailed { get; set; }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ChangePasswordRequiredViewModel" />-Klasse.
        /// </summary>
        public ChangePasswordRequiredViewModel(
            IRestUsersService restUsersService = null)
        {
            _restUsersService = restUsersService ?? Locator.Current.GetService<IRestUsersService>();

            // Two null entries count as equal, so a fresh dialog passes this check and is held
            // back only by the length rules.
            var passwordsEqual = this.WhenAnyValue(x => x.NewPassword, x => x.ConfirmNewPassword,
                (password, confirmPassword) => password == confirmPassword);
            var changePasswordFailed = this.WhenAnyValue(x => x.ChangePasswordFailed);

            // Both length rules use the same message, with the minimum length formatted into it.
            _newPasswordValidation = this.ValidationRule(vm =>
                    vm.NewPassword, password => password?.Length >= MinimumPasswordLength,
               _ => string.Format(LocalizationResource.CommonValidationPasswordLength, MinimumPasswordLength));
            _confirmNewPasswordValidation = this.ValidationRule(vm =>
                   vm.ConfirmNewPassword, password => password?.Length >= MinimumPasswordLength,
               _ => string.Format(LocalizationResource.CommonValidationPasswordLength, MinimumPasswordLength));
            // Attached only to ConfirmNewPassword, so a mismatch is shown on the confirmation
            // field and not on the first one.
            _passwordsEqualValidation = this.ValidationRule(viewModel => viewModel.ConfirmNewPassword,
                passwordsEqual, LocalizationResource.CommonValidationPasswordsMustMatch);
            // A failed change on the server is shown on both fields until ChangePasswordFailed is
            // reset, which happens when either password is edited and at the next submit.
            _newPasswordFailedValidation = this.ValidationRule(vm => vm.NewPassword,
                changePasswordFailed, changePasswordFailed => !changePasswordFailed,
                _ => LocalizationResource.ChangePasswordRequiredValidationChangePasswordFailed);
            _confirmNewPasswordFailedValidation = this.ValidationRule(vm => vm.ConfirmNewPassword,
                changePasswordFailed, changePasswordFailed => !changePasswordFailed,
                _ => LocalizationResource.ChangePasswordRequiredValidationChangePasswordFailed);
            // WhenAnyValue also emits once at subscription, so the flag starts out cleared when
            // the dialog is constructed.
            _passwordsChangedSubscribe = this.WhenAnyValue(x => x.NewPassword, x => x.ConfirmNewPassword)
                .Subscribe(_ => ChangePasswordFailed = false);
        }

        /// <inheritdoc/>
        protected override async Task<bool> SubmitAsyncEx()
        {
            // TryChangePassword stays true for the whole server call, so the view can reflect a
            // running attempt.
            TryChangePassword = true;
            ChangePasswordFailed = false;

            // The plain NewPassword is converted to a SecureString before it is passed to the
            // service.
            var secureNewPassword = PasswordEncryption.StringToSecureString(NewPassword);
            var success = await _restUsersService.ChangePasswordAsync(secureNewPassword);

            // The failure flag is set before TryChangePassword is cleared, so the failure rules
            // already hold when the attempt ends.
            ChangePasswordFailed = !success;
            TryChangePassword = false;

            // The server's result is passed unchanged to the base dialog's submit handling.
            return success;
        }

        #region Dispose

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Disposing the rules detaches them from the view model's validation, and the
                    // last handle stops the reset subscription.
                    _newPasswordValidation?.Dispose();
                    _confirmNewPasswordValidation?.Dispose();
                    _passwordsEqualValidation?.Dispose();
                    _newPasswordFailedValidation?.Dispose();
                    _confirmNewPasswordFailedValidation?.Dispose();
                    _passwordsChangedSubscribe?.Dispose();
                }

                _disposed = true;
            }

            // The base class is called on every Dispose, including repeated ones.
            base.Dispose(disposing);
        }

        #endregion
    }
}
