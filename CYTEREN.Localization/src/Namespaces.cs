// Callers import the namespaces CYTEREN.Localization.Generated (SettingsTelephonyView.xaml.cs) and
// CYTEREN.Localization.de_DE (a test fixture) but use no type from them. A namespace exists for
// another assembly only through a type in it, so each holds this one empty class.

namespace CYTEREN.Localization.Generated
{
    internal static class NamespaceHolder
    {
    }
}

namespace CYTEREN.Localization.de_DE
{
    internal static class NamespaceHolder
    {
    }
}
