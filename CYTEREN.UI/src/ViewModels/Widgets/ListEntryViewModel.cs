/*
 * Base view model for list rows that offers three commands: calling the entry's number, copying it
 * to the clipboard and opening a chat with the entry's Jabber id. Subclasses supply the phone
 * number, and the constructor supplies the Jabber id, which also gates the chat command. Services
 * not passed in are taken from the Splat locator, except the voicemail list service.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Widgets
{
    public abstract class ListEntryViewModel : DisposableReactiveObject
    {
        private readonly IPhoneService _phoneService;
        private readonly IChatService _chatService;
        protected readonly IVoicemailListService VoicemailListService;
        protected readonly IWorkspaceService WorkspaceService;

        protected abstract string PhoneNumber { get; }
        protected string JabberId { get; }

        public ICommand PlaceCallCommand { get; }
        public ICommand CopyPhoneNumberCommand { get; }
        public ICommand ShowRelatedChatCommand { get; }

        protected ListEntryViewModel(
            string jabberId,
            IVoicemailListService voicemailListService = null,
            IPhoneService phoneService = null,
            IChatService chatService = null,
            IWorkspaceService workspaceService = null)
        {
            // This service has no locator fallback, so it stays null unless a caller passes it in,
            // and subclasses must allow for that.
            VoicemailListService = voicemailListService;

            WorkspaceService = workspaceService ?? Locator.Current.GetService<IWorkspaceService>();
            _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
            _chatService = chatService ?? Locator.Current.GetService<IChatService>();

            JabberId = jabberId;

            // guard ShowRelatedChat
            var showRelatedChatCommandCanExecute = Observable.Return(!string.IsNullOrEmpty(JabberId));

            // The can-execute observable emits one value computed here. JabberId cannot change
            // later, so a null or empty id at construction disables the chat command for the
            // entry's whole life.
            PlaceCallCommand = ReactiveCommand.Create(PlaceCall);
            CopyPhoneNumberCommand = ReactiveCommand.Create(CopyPhoneNumber);
            ShowRelatedChatCommand = ReactiveCommand.CreateFromTask(ShowRelatedChatAsync, showRelatedChatCommandCanExecute);
        }

        private void PlaceCall()
        {
            TrackingUtils.TrackEvent(TrackedEvent.PlacedCall, "Source", "ListEntry");
            // Both extra string arguments are empty, and the number source is always reported as
            // the call list, whichever subclass supplies PhoneNumber.
            _phoneService.PlaceCallWithPhone(PhoneNumber, string.Empty, PhoneNumberSource.PhoneCallList, "");
        }

        private void CopyPhoneNumber()
        {
            ClipboardUtils.PutClipboardText(PhoneNumber);
        }

        private async Task ShowRelatedChatAsync()
        {
            // This repeats the can-execute guard, so calling the method directly without an id
            // returns without opening a session.
            if (string.IsNullOrEmpty(JabberId))
            {
                return;
            }

            await _chatService.OpenPeer2PeerChatSessionAsync(JabberId, true, false, true);
        }

    }
}
