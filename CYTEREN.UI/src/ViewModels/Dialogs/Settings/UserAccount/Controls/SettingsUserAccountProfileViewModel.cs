/*
 * Edits the signed-in user's own profile: first name, last name, email and avatar. Each activation
 * binds Avatar to AvatarHash and AvatarPath, loads the user record from the REST users service
 * into the fields, and then takes the current avatar hash from the user-state service.
 * Deactivation clears all of this again. The commands either pick a new image file or mark the
 * avatar for deletion. DoAfterSave writes the edited fields into the loaded User and sends it,
 * together with the file path and the delete flag, in one SaveUserAsync call.
 */
using IO.Swagger.Model;
using NLog;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Services.Rest.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using SolvaRia.Utils.Utils;
using System;
using System.IO;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using Environment = System.Environment;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.UserAccount.Controls
{
    public class SettingsUserAccountProfileViewModel : SettingsSectionViewModel
    {
        public override SettingsSection SettingsSection => SettingsSection.UserAccountProfile;

        /// <summary>
        /// This is a plain property with no change notification. GetAvatarAsync reads it only when
        /// AvatarHash or AvatarPath changes, so it must be set before those are changed.
        /// </summary>
        public bool ShouldDeleteAvatar { get; private set; }
        
        private readonly IRestUsersService _restUsersService;
        private readonly IUciCallService _uciCallService;
        private readonly IDialogService _dialogService;

        private readonly NLog.Logger _logger = NLogConfigurator.GetLogger4CurrentClass();

        private bool _disposed;
        /// <summary>
        /// Stays null until the load succeeds, and IsChanged skips the field comparisons while it
        /// is null.
        /// </summary>
        private User? _ownUser;

        [ObservableAsProperty]
        public ImageSource? Avatar { get; }
        
        [Reactive]
        public string? FirstName { get; set; }
        
        [Reactive]
        public string? LastName { get; set; }

        [Reactive]
        public string? Email { get; set; }

        [Reactive]
        public string? AvatarHash { get; private set; }

        [Reactive]
        public string? AvatarPath { get; private set; }

        /// <summary>
        /// False for Active Directory logins and true otherwise, set on each activation.
        /// </summary>
        [Reactive]
        public bool CanEditEmail { get; private set; }
        
        public ReactiveCommand<Unit, Unit> EditAvatarCommand { get; }

        public ReactiveCommand<Unit, Unit> DeleteAvatarCommand { get; }

        public SettingsUserAccountProfileViewModel(IRestUsersService? restUsersService = null, IUciCallService? uciCallService = null, IUciUserStateService? uciUserStateService = null, IUciConnectionService? uciConnectionService = null, IDialogService? dialogService = null)
        {
            _restUsersService = restUsersService ?? Locator.Current.GetService<IRestUsersService>();
            _uciCallService = uciCallService ?? Locator.Current.GetService<IUciCallService>();
            _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();

            // These two services are only needed inside the activation closure, so they are kept
            // as captured parameters rather than fields.
            uciUserStateService ??= Locator.Current.GetService<IUciUserStateService>();
            uciConnectionService ??= Locator.Current.GetService<IUciConnectionService>();
            
            Anchor = new AnchorViewModel(LocalizationResource.SettingsUserAccountProfile, ImageManager.GetIconUri("account.svg", false));
            
            this.WhenActivated(disposable =>
            {
                // Started without awaiting. The avatar subscription and CanEditEmail are set
                // synchronously, before the first await, and the load finishes later.
                LoadOwnUserAsync();

                Disposable
                    .Create(() =>
                    {
                        _ownUser = null;
                        FirstName = null;
                        LastName = null;
                        Email = null;
                        AvatarHash = null;
                        AvatarPath = null;
                        ShouldDeleteAvatar = false;
                    })
                    .DisposeWith(disposable);

                async void LoadOwnUserAsync()
                {
                    // Recomputes the avatar whenever hash or path changes; Switch drops a slow
                    // result once a newer one is requested.
                    this.WhenAnyValue(x => x.AvatarHash, x => x.AvatarPath)
                        .Select(p => Observable.FromAsync(() => GetAvatarAsync(p)))
                        .Switch()
                        .ObserveOn(RxApp.MainThreadScheduler)
                        .ToPropertyEx(this, x => x.Avatar)
                        .DisposeWith(disposable);

                    CanEditEmail = !uciConnectionService!.IsActiveDirectoryLogin;

                    try
                    {
                        // If the request fails, the error is logged, _ownUser stays null and the
                        // fields keep their previous values, which are null after a deactivation.
                        var ownUser = await _restUsersService.GetOwnUserAsync();
                        _ownUser = ownUser;
                        FirstName = _ownUser.FirstName;
                        LastName = _ownUser.FamilyName;
                        Email = _ownUser.Email;
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e);
                    }
                    
                    // The avatar hash is set even when the user load failed. Setting it triggers
                    // an avatar recomputation.
                    AvatarHash = uciUserStateService?.OwnAvatarHash;
                }
            });
            
            EditAvatarCommand = ReactiveCommand.CreateFromTask(EditAvatarAsync);
            DeleteAvatarCommand = ReactiveCommand.Create(DeleteAvatar);
        }

        public override bool IsChanged()
        {
            // A pending delete or a newly picked file counts as a change before any name or email
            // comparison.
            if (ShouldDeleteAvatar) return true;
            if (!string.IsNullOrEmpty(AvatarPath)) return true;
            // The static string.Equals compares null fields as values without throwing.
            if (_ownUser != null && !string.Equals(FirstName, _ownUser.FirstName)) return true;
            if (_ownUser != null && !string.Equals(LastName, _ownUser.FamilyName)) return true;
            if (_ownUser != null && !string.Equals(Email, _ownUser.Email)) return true;
            return false;
        }

        protected override async Task DoAfterSave()
        {
            // A path that is null or empty means no new image was picked.
            await _restUsersService.SaveUserAsync(GetOwnUser(), null, AvatarPath, ShouldDeleteAvatar);
        }

        private User GetOwnUser()
        {
            // The loaded record is changed in place, so after a save IsChanged compares against
            // the edited values.
            _ownUser.FirstName = FirstName;
            _ownUser.FamilyName = LastName;
            _ownUser.Email = Email;
            return _ownUser;
        }
        
        private async Task<ImageSource?> GetAvatarAsync((string? hashString, string? filePath) properties)
        {
            // With only a hash and no delete pending, the image is fetched by hash, falling back
            // to the default avatar when none is returned. A picked file wins over a hash. After
            // DeleteAvatar, with hash and path null and the flag true, the default avatar is
            // returned.
            if (!string.IsNullOrEmpty(properties.hashString) && string.IsNullOrEmpty(properties.filePath) && !ShouldDeleteAvatar)
            {
                return await _uciCallService.GetImageSourceOfHashAsync(properties.hashString) ?? ImageManager.GetAvatarImageSource();
            }
            
            if (!string.IsNullOrEmpty(properties.filePath) && !ShouldDeleteAvatar)
            {
                try
                {
                    // A path that cannot form a URI or load as an image is logged, and the method
                    // falls through to the default avatar.
                    return new System.Windows.Media.Imaging.BitmapImage(new Uri(properties.filePath));
                }
                catch (Exception e)
                {
                    _logger.Error(e);
                }
            }
            
            return ImageManager.GetAvatarImageSource();
        }
        
        private async Task EditAvatarAsync()
        {
            ShouldDeleteAvatar = false;
            try
            {
                // The filter pairs each extension's label with the same pattern. Picking a file
                // clears a pending delete, because the flag was reset above.
                AvatarPath = await _dialogService.GetFilePathDialog(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), "*.jpeg|*.jpeg|*.jpg|*.jpg|*.png|*.png|*.gif|*.gif", 3145728);
            }
            catch (Exception)
            {
                // A failing dialog leaves an empty path, which IsChanged and GetAvatarAsync treat
                // as no file picked.
                AvatarPath = string.Empty;
            }
        }
        
        private void DeleteAvatar()
        {
            // The flag is set first so that the recomputation triggered by clearing the path and
            // hash already sees it and shows the default avatar.
            ShouldDeleteAvatar = true;
            AvatarPath = null;
            AvatarHash = null;
        }

        #region IDisposable Support

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Both commands are disposed only once, under the _disposed guard.
                    EditAvatarCommand?.Dispose();
                    DeleteAvatarCommand?.Dispose();
                }
                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
