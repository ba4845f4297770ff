/*
 * Represents one entry of the redials list, copied from a call-list proxy. It offers commands to
 * call its number, open a one-to-one chat with the entry's chat id, and open an email draft that
 * summarises the call. The call and chat commands are enabled only if their number or id was
 * non-empty at construction, and the methods check again before acting. The proxy is owned here
 * and disposed with the view model.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels
{
    public class RedialViewModel : DisposableReactiveObject
    {
        private readonly IPhoneService _phoneService;

        private readonly IChatService _chatService;

        private bool _disposed;

        private CallListEntryProxy _callListEntryProxy;

        public string Name { get; }

        public string Number { get; }

        public DateTime Date { get; set; }

        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> PlaceCallCommand { get; }

        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> ShowRelatedChatCommand { get; }

        public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> SendCallMemoAsEmailCommand { get; }

        public RedialViewModel(CallListEntryProxy callListEntryProxy, IPhoneService phoneService = null, IChatService chatService = null)
        {
            _phoneService = phoneService ?? Locator.Current.GetService<IPhoneService>();
            _chatService = chatService ?? Locator.Current.GetService<IChatService>();

            _callListEntryProxy = callListEntryProxy;
            Name = callListEntryProxy.Name;
            Number = callListEntryProxy.PhoneNumber;
            Date = callListEntryProxy.Date;

            // Observable.Return gives a fixed can-execute value, read once: an entry with an empty
            // phone number keeps this command disabled for good, and a later change on the proxy
            // does not enable it.
            PlaceCallCommand = ReactiveCommand.Create(PlaceCall, Observable.Return(!string.IsNullOrEmpty(callListEntryProxy.PhoneNumber)));
            ShowRelatedChatCommand = ReactiveCommand.CreateFromTask(ShowRelatedChatAsync, Observable.Return(!string.IsNullOrEmpty(callListEntryProxy.JabberId)));
            // No condition is given, so this command is always enabled.
            SendCallMemoAsEmailCommand = ReactiveCommand.Create(SendCallMemoAsEmail);
        }

        private async Task ShowRelatedChatAsync()
        {
            // This check also covers calls that bypass the command's can-execute.
            if (string.IsNullOrEmpty(_callListEntryProxy.JabberId))
            {
                return;
            }

            await _chatService.OpenPeer2PeerChatSessionAsync(_callListEntryProxy.JabberId);
        }

        private void PlaceCall()
        {
            if (string.IsNullOrEmpty(Number))
            {
                return;
            }

            TrackingUtils.TrackEvent(TrackedEvent.CallOutgoingStarted, "Source", "Redial");
            _phoneService.PlaceCallWithPhone(Number, phoneNumberSource: PhoneNumberSource.RecentCalls);
        }

        private void SendCallMemoAsEmail()
        {
            // A name counts only if it is non-empty and differs from the number; for example, Name
            // "555" with Number "555" gives false and the short format.
            var withName = !string.IsNullOrEmpty(Name) && Name != Number;
            // "f" is the .NET full date/short time pattern in the current culture.
            var dateString = _callListEntryProxy.Timestamp.ToString("f");

            // Direction and name presence together pick one of four resource strings, and any
            // direction other than Outbound uses the inbound texts.
            var formatString = _callListEntryProxy.CallDirection == UciCallDirection.Outbound ?
                withName ?
                    LocalizationResource.CallMemoEmailSubjectLongOutbound :
                    LocalizationResource.CallMemoEmailSubjectOutbound :
                withName ?
                    LocalizationResource.CallMemoEmailSubjectLongInbound :
                    LocalizationResource.CallMemoEmailSubjectInbound;

            // Long formats get three arguments (name, number, date) and short ones get two
            // (number, date), so a short resource string may use only the placeholders {0} and
            // {1}, or string.Format throws FormatException.
            var message = withName ?
                string.Format(formatString, Name, Number, dateString) :
                string.Format(formatString, Number, dateString);

            ProcessUtils.OpenEmail(string.Empty, message, message);
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // The commands and the proxy are released, and the proxy reference is then
                    // cleared.
                    PlaceCallCommand?.Dispose();
                    ShowRelatedChatCommand?.Dispose();
                    SendCallMemoAsEmailCommand?.Dispose();
                    _callListEntryProxy?.Dispose();
                    _callListEntryProxy = null;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
