/*
 * Backs a list field for a user, a function key or a resolved contact. Each protected constructor
 * first runs the shared base constructor, which resolves the phone and chat services and creates
 * three commands. Their can-execute state follows the primary number, Jabber ID and email of
 * EntityStatusViewModel. The constructor then fills in the entity data. For users and function
 * keys, a settings stream feeds ShowInternalNumberOnFavorite, which is combined with the chat
 * presence message into AdditionalInfo; resolved contacts get neither subscription, so their
 * AdditionalInfo stays null. Dispose releases the subscriptions, the commands and the status view
 * model once.
 */
namespace CYTEREN.UI.ViewModels.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;

    using ReactiveUI;
    using ReactiveUI.Fody.Helpers;
    using Splat;

    using CYTEREN.Domain.Models.Phone;
    using CYTEREN.Domain.Models.Uci;
    using CYTEREN.Domain.Models.Uci.AddressBook;
    using CYTEREN.Domain.Models.Uci.FunctionKeys;
    using CYTEREN.Domain.Services.Chat.Interfaces;
    using CYTEREN.Domain.Services.Phone.Interfaces;
    using CYTEREN.UI.Models;
    using CYTEREN.UI.Various;
    using CYTEREN.Utils;

    /// <summary>
    /// Common view model class for fields like search result items, uci contacts, star hosts etc.
    /// </summary>
    public class EntityStatusFieldViewModel : DisposableReactiveObject
    {
        /// <summary>
        /// Shared with derived types; it comes from the constructor argument or, when that is null,
        /// from the Splat locator.
        /// </summary>
        private protected readonly IPhoneService PhoneService;
        private readonly IChatService _chatService;
        /// <summary>
        /// Set after the first Dispose so that later calls skip the releases and go straight to the
        /// base.
        /// </summary>
        private bool _disposed;

        [Reactive]
        public EntityStatusViewModel EntityStatusViewModel { get; private set; }

        [Reactive]
        public string AdditionalInfo { get; private set; }

        /// <summary>
        /// Backing value is generated and fed by ToPropertyEx in the user and function-key
        /// constructors; it stays false for resolved contacts.
        /// </summary>
        [ObservableAsProperty]
        protected bool ShowInternalNumberOnFavorite { get; }

        private readonly IDisposable _showInternalNumberOnFavoriteSubscribe;
        private readonly IDisposable _additionalInfoSubscribe;
        
        /// <summary>
        /// True only for a QuickSpeedDial function key; it lets PlaceCallCommand run without a
        /// phone number and sends PlaceCall to the quick-dial key instead.
        /// </summary>
        private readonly bool _isQuickDial;

        public List<ContextMenuEntry> ContextMenuEntries { get; set; }

        public List<UciPhoneNumber> PhoneNumbers { get; }

        public List<UciPhoneNumber> FaxNumbers { get; }

        public List<string> EmailAddresses { get; }

        public string Name { get; set; }

        /// <summary>
        /// The transparent background of the field is required if the contact's photo is overlapping the field border
        /// </summary>
        public bool TransparentBackgroundRequired { get; protected set; }

        public bool IsSingleClickExecuteActive { get; protected set; }

        public bool IsDoubleClickExecuteActive { get; protected set; }

        public bool HoverButtonsVisible { get; protected set; }

        public bool HidePlaceCallHoverButton { get; protected set; }

        public bool HideShowRelatedChatHoverButton { get; protected set; }
        public bool HideForwardHoverButton { get; protected set; }

        /// <summary>
        /// Reads through EntityStatusViewModel, so it needs that to be set, and that property is
        /// null after Dispose.
        /// </summary>
        public EntityStatusGroup Group => EntityStatusViewModel.Group;

        public ReactiveCommand<string, Unit> PlaceCallCommand { get; }

        public ReactiveCommand<Unit, Unit> ShowRelatedChatCommand { get; }

        public ReactiveCommand<string, Unit> SendEmailCommand { get; }

        public ICommand ForwardCallCommand { get; protected set; }

        public ICommand CommandSingleClick { get; protected set; }

        /// <summary>
        /// Every other constructor chains here first, so the commands already exist when
        /// EntityStatusViewModel is assigned; the WhenAnyValue chains then pick up that assignment.
        /// </summary>
        protected EntityStatusFieldViewModel(
            IPhoneService phoneService = null,
            IChatService chatService = null)
        {
            PhoneService = phoneService ?? Splat.Locator.Current.GetService<IPhoneService>();
            _chatService = chatService ?? Splat.Locator.Current.GetService<IChatService>();

            // Double click executes by default and single click does not; derived classes change
            // these through the protected setters.
            IsSingleClickExecuteActive = false;
            IsDoubleClickExecuteActive = true;

            TransparentBackgroundRequired = false;
            HoverButtonsVisible = true;
            HidePlaceCallHoverButton = false;
            HideShowRelatedChatHoverButton = false;
            HideForwardHoverButton = true;

            // A call is allowed when a primary number exists or for quick dial; _isQuickDial is
            // read on each emission through this, not captured once.
            var placeCallCommandExecute = this.WhenAnyValue(x => x.EntityStatusViewModel.PrimaryPhoneNumber)
                .Select(phoneNumber => !string.IsNullOrEmpty(phoneNumber) || _isQuickDial);
            var showRelatedChatCommandExecute = this.WhenAnyValue(x => x.EntityStatusViewModel.JabberId)
                .Select(jabberId => !string.IsNullOrEmpty(jabberId));
            var sendEMailCommandExecute = this.WhenAnyValue(x => x.EntityStatusViewModel.Email)
                .Select(email => !string.IsNullOrEmpty(email));

            PlaceCallCommand = ReactiveCommand.Create<string>(PlaceCall, placeCallCommandExecute);
            ShowRelatedChatCommand = ReactiveCommand.CreateFromTask(ShowRelatedChatAsync, showRelatedChatCommandExecute);
            SendEmailCommand = ReactiveCommand.Create<string>(SendEmail, sendEMailCommandExecute);

            // Placeholder commands that derived classes may replace through the protected setters.
            ForwardCallCommand = Command.Empty();
            CommandSingleClick = Command.Empty();
        }

        protected EntityStatusFieldViewModel(
            UciUser uciUser,
            IPhoneService phoneService = null,
            IChatService chatService = null,
            IScheduler scheduler = null) : this(phoneService, chatService)
        {
            _isQuickDial = false;

            EntityStatusViewModel = new EntityStatusViewModel(uciUser, EntityStatusGroup.User);

            Name = uciUser.Name;
            PhoneNumbers = uciUser.PhoneNumbers;
            FaxNumbers = uciUser.FaxNumbers;
            EmailAddresses = uciUser.EmailAddresses;
            // A supplied scheduler replaces both defaults: the task pool for the settings stream
            // and the main thread for AdditionalInfo.
            _showInternalNumberOnFavoriteSubscribe = SettingsManager.Settings.ShowInternalNumberOnFavoriteChanged
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .ToPropertyEx(this, x => x.ShowInternalNumberOnFavorite);

            // Recomputes AdditionalInfo whenever the presence message or the settings flag
            // changes.
            _additionalInfoSubscribe = this.WhenAnyValue(
                    x => x.EntityStatusViewModel.ChatPresenceMessage,
                    x => x.ShowInternalNumberOnFavorite)
                .Select(GetAdditionalInfo)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Subscribe(
                    additionalInfo =>
                        {
                            AdditionalInfo = additionalInfo;
                        });
        }

        protected EntityStatusFieldViewModel(
            UciFunctionKey uciFunctionKey,
            IPhoneService phoneService = null,
            IChatService chatService = null,
            IScheduler scheduler = null) : this(phoneService, chatService)
        {
            _isQuickDial = uciFunctionKey.KeyType == UciFunctionKeyType.QuickSpeedDial;
            // A quick-dial key uses the function-key-only constructor without a group; other keys
            // are placed in the User group.
            EntityStatusViewModel = _isQuickDial
                ? new EntityStatusViewModel(uciFunctionKey)
                : new EntityStatusViewModel(uciFunctionKey, EntityStatusGroup.User);

            Name = uciFunctionKey.Name;
            PhoneNumbers = uciFunctionKey.PhoneNumbers;
            FaxNumbers = uciFunctionKey.FaxNumbers;
            EmailAddresses = uciFunctionKey.EMailAddresses;
            _showInternalNumberOnFavoriteSubscribe = SettingsManager.Settings.ShowInternalNumberOnFavoriteChanged
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .ToPropertyEx(this, x => x.ShowInternalNumberOnFavorite);
            _additionalInfoSubscribe = this.WhenAnyValue(
                    x => x.EntityStatusViewModel.ChatPresenceMessage,
                    x => x.ShowInternalNumberOnFavorite)
                .Select(GetAdditionalInfo)
                .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
                .Subscribe(
                    additionalInfo =>
                        {
                            AdditionalInfo = additionalInfo;
                        });
        }

        protected EntityStatusFieldViewModel(
            ResolvedContact resolvedContact,
            IPhoneService phoneService = null,
            IChatService chatService = null)
            : this(phoneService, chatService)
        {
            _isQuickDial = false;
            // The group is Outlook or Foreign by contact origin. The primary number is the Number
            // of the first entry and the email is the first address; a null list yields null
            // through the ?. chain.
            EntityStatusViewModel = new EntityStatusViewModel(resolvedContact.IsOutlookContact ? EntityStatusGroup.Outlook : EntityStatusGroup.Foreign)
            {
                PrimaryPhoneNumber = resolvedContact.PhoneNumbers?.FirstOrDefault()?.Number,
                Email = resolvedContact.EMailAddresses?.FirstOrDefault()
            };
            Name = resolvedContact.Name;
            PhoneNumbers = resolvedContact.PhoneNumbers;
            FaxNumbers = resolvedContact.FaxNumbers;
            EmailAddresses = resolvedContact.EMailAddresses;
        }

        /// <summary>
        /// With the flag true, number "123" and message "Away", the result is "123 - Away"; with an
        /// empty message it is "123"; with the flag false the message is returned as is, possibly
        /// null.
        /// </summary>
        private string GetAdditionalInfo((string ChatPresenceMessage, bool ShowInternalNumberOnFavorite) args)
        {
            (string chatPresenceMessage, bool showInternalNumberOnFavorite) = args;
            // The number is read from the current view model rather than the observed tuple, so a
            // number change alone does not trigger a recompute.
            string phoneNumber = EntityStatusViewModel.PrimaryPhoneNumber;

            string additionalInfo = chatPresenceMessage;

            if (showInternalNumberOnFavorite)
            {
                additionalInfo = string.IsNullOrEmpty(chatPresenceMessage)
                    ? phoneNumber
                    : phoneNumber + " - " + chatPresenceMessage;
            }

            return additionalInfo;
        }

        /// <summary>
        /// An explicit argument wins, an empty one falls back to the primary number, and if both
        /// are empty nothing is tracked or dialled.
        /// </summary>
        private void PlaceCall(string phoneNumber)
        {
            if (_isQuickDial)
            {
                PlaceQuickDialCall();
                return;
            }

            phoneNumber = string.IsNullOrEmpty(phoneNumber) ? EntityStatusViewModel.PrimaryPhoneNumber : phoneNumber;

            if (string.IsNullOrEmpty(phoneNumber))
            {
                return;
            }

            // The entity group is recorded as the call source before dialling.
            TrackingUtils.TrackEvent(TrackedEvent.CallAction, "Source", EntityStatusViewModel.Group);

            PhoneService.PlaceCallWithPhone(phoneNumber, string.Empty, PhoneNumberSource.FormRelated, string.Empty);
        }

        private async Task ShowRelatedChatAsync()
        {
            string jabberId = EntityStatusViewModel.JabberId;
            // Without a Jabber ID, returns without opening a chat.
            if (string.IsNullOrEmpty(jabberId))
            {
                return;
            }

            await _chatService.OpenPeer2PeerChatSessionAsync(jabberId, true, false, true);
        }

        private void SendEmail(string email)
        {
            // Only a null argument falls back to the entity email; an empty string is passed
            // through unchanged.
            email ??= EntityStatusViewModel.Email;
            ProcessUtils.OpenEmail(email, string.Empty, string.Empty);
        }

        private void PlaceQuickDialCall()
        {
            TrackingUtils.TrackEvent(TrackedEvent.CallAction, "Source", "QuickDial");
            // The quick-dial key is identified by the function key proxy's Id, not by a phone
            // number.
            PhoneService.PressQuickDialKey(EntityStatusViewModel.UciFunctionKeyProxy.Id, string.Empty);
        }

        /// <summary>
        /// Managed resources are released only when disposing is true and not already done; the
        /// base Dispose runs in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _showInternalNumberOnFavoriteSubscribe?.Dispose();
                    _additionalInfoSubscribe?.Dispose();

                    PlaceCallCommand?.Dispose();
                    ShowRelatedChatCommand?.Dispose();
                    SendEmailCommand?.Dispose();
                    ((ReactiveCommand<Unit, Unit>)ForwardCallCommand)?.Dispose();
                    ((ReactiveCommand<Unit, Unit>)CommandSingleClick)?.Dispose();
                    EntityStatusViewModel?.Dispose();
                    // Cleared so the disposed status view model is not reused; anything reading
                    // Group afterwards finds it null.
                    EntityStatusViewModel = null;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
