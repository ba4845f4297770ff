using System.Reactive.Disposables;
using System.Windows.Input;
using ReactiveUI;
using CYTEREN.UI.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Personalization.Controls
{
    /// <summary>
    /// One read-only box per hot key; a key pressed in a box, with the modifiers held, becomes that
    /// box's hot key, and Delete or Backspace clears it.
    /// </summary>
    public partial class SettingsPersonalizationHotkeysView : ReactiveUserControl<SettingsPersonalizationHotKeysViewModel>
    {
        public SettingsPersonalizationHotkeysView()
        {
            InitializeComponent();

            HotKeyTextBoxDialSelectedNumber.PreviewKeyDown += OnHotKeyTextBoxPreviewKeyDown;
            HotKeyTextBoxDialNumberFromClipboard.PreviewKeyDown += OnHotKeyTextBoxPreviewKeyDown;
            HotKeyTextBoxAcceptSoftphoneCall.PreviewKeyDown += OnHotKeyTextBoxPreviewKeyDown;
            HotKeyTextBoxDisconnectCurrentCall.PreviewKeyDown += OnHotKeyTextBoxPreviewKeyDown;

            this.WhenActivated(disposable =>
            {
                this.Bind(ViewModel,
                          viewModel => viewModel.DialSelectedNumberHotKey,
                          view => view.HotKeyTextBoxDialSelectedNumber.HotKey)
                    .DisposeWith(disposable);

                this.Bind(ViewModel,
                          viewModel => viewModel.DialNumberFromClipboardHotKey,
                          view => view.HotKeyTextBoxDialNumberFromClipboard.HotKey)
                    .DisposeWith(disposable);

                this.Bind(ViewModel,
                          viewModel => viewModel.AcceptSoftphoneCallHotKey,
                          view => view.HotKeyTextBoxAcceptSoftphoneCall.HotKey)
                    .DisposeWith(disposable);

                this.Bind(ViewModel,
                          viewModel => viewModel.DisconnectCurrentCallHotKey,
                          view => view.HotKeyTextBoxDisconnectCurrentCall.HotKey)
                    .DisposeWith(disposable);
            });
        }

        private static void OnHotKeyTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var hotKeyTextBox = (HotKeyTextBox)sender;
            // With Alt held the key arrives as a system key.
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;

            // Tab keeps moving the focus.
            if (key == Key.Tab)
            {
                return;
            }

            e.Handled = true;

            // A modifier alone is no hot key yet; the box waits for the key that goes with it.
            if (key is Key.LeftCtrl or Key.RightCtrl or Key.LeftAlt or Key.RightAlt or Key.LeftShift or Key.RightShift or Key.LWin or Key.RWin)
            {
                return;
            }

            hotKeyTextBox.HotKey = key is Key.Delete or Key.Back
                ? new HotKey(hotKeyTextBox.HotKey.HotKeyType, Key.None, ModifierKeys.None)
                : new HotKey(hotKeyTextBox.HotKey.HotKeyType, key, Keyboard.Modifiers);
        }
    }
}
