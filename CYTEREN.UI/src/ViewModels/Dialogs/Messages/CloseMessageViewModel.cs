using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Base;

namespace CYTEREN.UI.ViewModels.Dialogs.Messages {
  /// <summary>
  /// Represents a view model for close message.
  /// </summary>
  public class CloseMessageViewModel : DialogViewModel {
    /// <summary>
    /// Gets or sets a value indicating whether to suppress close message.
    /// </summary>
    public bool SuppressCloseMessage {
      get {
        // Reads and writes the shared settings directly, so a change is seen by every user of
        // SettingsManager.Settings.
        return SettingsManager.Settings.SuppressCloseMessage;
      }
      set {
        SettingsManager.Settings.SuppressCloseMessage = value;
      }
    }
  }
}
