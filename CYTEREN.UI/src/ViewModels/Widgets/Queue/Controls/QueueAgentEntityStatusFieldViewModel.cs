/*
 * Gives a queue agent's status field its own context menu in place of the inherited one, with four
 * entries: grab the agent's call, place a call to one of the agent's phone numbers, start a
 * related chat, and send an email to one of the agent's addresses. Each entry is bound to a
 * command the base class already provides.
 */
using System.Linq;
using System.Reactive.Concurrency;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.ViewModels.Widgets.Queue.Controls
{
    public class QueueAgentEntityStatusFieldViewModel : EntityStatusFieldViewModel
    {
        public QueueAgentEntityStatusFieldViewModel(UciUserAgent uciUserAgent,
                                                    IPhoneService phoneService = null,
                                                    IChatService chatService = null,
                                                    IScheduler scheduler = null)
                                                    : base(uciUserAgent, phoneService, chatService, scheduler)
        {
            // The base constructor has already run, so PhoneNumbers and EmailAddresses are filled.
            // The number list is copied with ToList at this moment, and the grab-call entry gets
            // no icon.
            ContextMenuEntries =
            [
                new ContextMenuEntry(LocalizationResource.CommonGrabCall,
                                     null,
                                     EntityStatusViewModel.GrabCallCommand),
                new ContextMenuEntry(LocalizationResource.CommonPlaceCall,
                                     ImageManager.GetIconUri("telephone.svg"),
                                     PlaceCallCommand,
                                     PhoneNumbers.Select(x => x.Number).ToList()),
                new ContextMenuEntry(LocalizationResource.CommonStartChat,
                                     ImageManager.GetIconUri("chat.svg"),
                                     ShowRelatedChatCommand),
                new ContextMenuEntry(LocalizationResource.CommonSendEmail,
                                     ImageManager.GetIconUri("mail.svg"),
                                     SendEmailCommand,
                                     EmailAddresses)
            ];
        }
    }
}
