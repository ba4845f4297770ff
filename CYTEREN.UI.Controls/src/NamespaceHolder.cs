// SettingsTelephonyAudioView.xaml.cs imports CYTEREN.UI.Controls.Settings.General but uses no type
// from it. A namespace exists for another assembly only through a type in it, so it holds this one
// empty class.

namespace CYTEREN.UI.Controls.Settings.General
{
    internal static class NamespaceHolder
    {
    }
}
