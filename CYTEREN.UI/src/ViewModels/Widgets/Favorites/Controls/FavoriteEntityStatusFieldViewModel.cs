/*
 * Builds the favorites version of the entity status field. It passes the function key and optional
 * services straight to the base view model, then fills ContextMenuEntries with four entries in
 * this order: grab call, place call, start chat and send email.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using CYTEREN.Domain.Extensions;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Phone;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.ViewModels.Widgets.Favorites.Controls;

public class FavoriteEntityStatusFieldViewModel : EntityStatusFieldViewModel
{
    public FavoriteEntityStatusFieldViewModel(
        UciFunctionKey uciFunctionKey,
        IPhoneService? phoneService = null,
        IChatService? chatService = null,
        IScheduler? scheduler = null) :
        base(uciFunctionKey, phoneService, chatService, scheduler)
    {
        // The place-call entry gets a list of numbers copied by ToList when the constructor runs,
        // so numbers added to PhoneNumbers later are not in it. The grab-call entry is the only
        // one without an icon.
        ContextMenuEntries = new List<ContextMenuEntry>
        {
            new(
                LocalizationResource.CommonGrabCall,
                null,
                EntityStatusViewModel.GrabCallCommand),
            new(
                LocalizationResource.CommonPlaceCall,
                ImageManager.GetIconUri("telephone.svg"),
                PlaceCallCommand,
                PhoneNumbers.Select(x => x.Number).ToList()),
            new(
                LocalizationResource.CommonStartChat,
                ImageManager.GetIconUri("chat.svg"),
                ShowRelatedChatCommand),
            new(
            LocalizationResource.CommonSendEmail,
                ImageManager.GetIconUri("mail.svg"),
                SendEmailCommand,
                EmailAddresses)
        };
    }
}
