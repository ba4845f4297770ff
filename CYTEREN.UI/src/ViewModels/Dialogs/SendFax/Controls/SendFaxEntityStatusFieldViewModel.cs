using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.ViewModels.Dialogs.SendFax.Controls {
  /// <summary>
  /// Represents a view model for SendFaxDialog's entity status field.
  /// </summary>
  public class SendFaxEntityStatusFieldViewModel : EntityStatusFieldViewModel {
    /// <summary>
    /// Creates a new instance of <see cref="SendFaxEntityStatusFieldViewModel"/>.
    /// </summary>
    /// <param name="uciUser">An instance of <see cref="Domain.Models.Uci.UciUser"/>.</param>
    /// <param name="phoneService">An instance of <see cref="IPhoneService"/>.</param>
    /// <param name="chatService">An instance of <see cref="IChatService"/>.</param>
    /// <param name="scheduler">The scheduler to use for observable sequences.</param>
    public SendFaxEntityStatusFieldViewModel(Domain.Models.Uci.UciUser uciUser, Domain.Services.Phone.Interfaces.IPhoneService? phoneService = null, Domain.Services.Chat.Interfaces.IChatService? chatService = null, System.Reactive.Concurrency.IScheduler? scheduler = null) : base(uciUser, phoneService, chatService, scheduler) {
      // Shared setup for both kinds of entry, users and contacts alike.
      Initialize();
    }

    /// <summary>
    /// Creates a new instance of <see cref="SendFaxEntityStatusFieldViewModel"/>.
    /// </summary>
    /// <param name="resolvedContact">An instance of <see cref="Domain.Models.Uci.AddressBook.ResolvedContact"/>.</param>
    /// <param name="phoneService">An instance of <see cref="IPhoneService"/>.</param>
    /// <param name="chatService">An instance of <see cref="IChatService"/>.</param>
    public SendFaxEntityStatusFieldViewModel(Domain.Models.Uci.AddressBook.ResolvedContact resolvedContact, Domain.Services.Phone.Interfaces.IPhoneService? phoneService = null, Domain.Services.Chat.Interfaces.IChatService? chatService = null) : base(resolvedContact, phoneService, chatService) {
      // Runs the same setup for address book contacts as for users.
      Initialize();
    }

    /// <summary>
    /// Sets up the initial state of the view model.
    /// </summary>
    /// <remarks>This method disables double-click execution and hides the hover buttons.</remarks>
    private void Initialize() {
      // In this dialog a row only selects a fax number, so double-click actions and hover buttons
      // are turned off.
      IsDoubleClickExecuteActive = false;
      HoverButtonsVisible = false;
    }
  }
}
