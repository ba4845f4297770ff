/*
 * Turns a quick-search result into a status field with a context menu for placing a call, starting
 * a chat and sending an email. Whenever its place-call command runs, it clears the owning quick
 * search's suggestions. Both constructors let the base set up commands and contact data first,
 * then call Initialize, which builds the menu from them and creates the one subscription that
 * Dispose later releases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.ViewModels
{
    public class QuickSearchEntityStatusFieldViewModel : EntityStatusFieldViewModel
    {
        private bool _disposed;
        private IDisposable _placeCallClearSuggestionsSubscribe;

        public QuickSearchEntityStatusFieldViewModel(QuickSearchViewModel quickSearch, UciUser uciUser, IPhoneService phoneService = null, IChatService chatService = null, System.Reactive.Concurrency.IScheduler scheduler = null)
            : base(uciUser, phoneService, chatService, scheduler)
        {
            Initialize(quickSearch);
        }

        public QuickSearchEntityStatusFieldViewModel(QuickSearchViewModel quickSearch, ResolvedContact resolvedContact, IPhoneService phoneService = null, IChatService chatService = null)
            : base(resolvedContact, phoneService, chatService)
        {
            Initialize(quickSearch);
        }

        private void Initialize(QuickSearchViewModel quickSearch)
        {
            // ToList takes the numbers once, here, so the menu shows the phone numbers the base
            // held at construction and ignores later changes to PhoneNumbers.
            ContextMenuEntries = new List<ContextMenuEntry>()
            {
                new ContextMenuEntry(LocalizationResource.CommonPlaceCall, ImageManager.GetIconUri("telephone.svg"), PlaceCallCommand, PhoneNumbers.Select(x => x.Number).ToList()),
                new ContextMenuEntry(LocalizationResource.CommonStartChat, ImageManager.GetIconUri("chat.svg"), ShowRelatedChatCommand),
                new ContextMenuEntry(LocalizationResource.CommonSendEmail, ImageManager.GetIconUri("mail.svg"), SendEmailCommand, EmailAddresses),
            };

            // This subscription keeps a reference to the quick search, so it must be disposed with
            // this field; it fires after each execution of the place-call command.
            _placeCallClearSuggestionsSubscribe = PlaceCallCommand.Subscribe(_ => quickSearch.ClearSuggestions());
        }

        protected override void Dispose(bool disposing)
        {
            // The guard releases the subscription only once, but base.Dispose is still reached on
            // every call.
            if (!_disposed)
            {
                if (disposing)
                {
                    _placeCallClearSuggestionsSubscribe?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
    }
}
