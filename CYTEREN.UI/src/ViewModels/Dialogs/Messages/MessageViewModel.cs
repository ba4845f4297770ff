using CYTEREN.Localization;
using CYTEREN.UI.ViewModels.Dialogs.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.Messages {
  /// <summary>
  /// Represents a view model for a standard message. By default the displayed buttons are 'Submit' and 'Cancel'.
  /// </summary>
  public class MessageViewModel : DialogViewModel {
    /// <summary>
    /// Gets the header of the message.
    /// </summary>
    public string Header { get; }

    /// <summary>
    /// Gets the text of the message.
    /// </summary>
    public string Text { get; }

    /// <summary>
    /// Gets the submit text of the message.
    /// </summary>
    public string SubmitText { get; }

    /// <summary>
    /// Gets the cancel text of the message.
    /// </summary>
    public string CancelText { get; }

    /// <summary>
    /// Creates a new instance of <see cref="MessageViewModel"/>.
    /// </summary>
    /// <param name="header">The header of the message.</param>
    /// <param name="text">The text of the message.</param>
    /// <param name="submitText">The submit text of the message.</param>
    /// <param name="cancelText">The cancel text of the message.</param>
    public MessageViewModel(string header, string text, string? submitText = null, string? cancelText = null) {
      Header = header;
      Text = text;
      // Empty strings are kept as given; only null falls back to the localized Submit text.
      SubmitText = submitText ?? LocalizationResource.ButtonSubmit;
      // Only null falls back to the localized Cancel text.
      CancelText = cancelText ?? LocalizationResource.CommonCancel;
    }
  }
}
