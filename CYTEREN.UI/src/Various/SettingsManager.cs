/*
 * Holds the application's single ISettings instance, loaded through Load and written back to
 * settings.xml by Save. IsInitialized turns true once Load has run, because LoadSettings always
 * returns a non-null value.
 */
namespace CYTEREN.UI.Various
{
    using Models;
    using CYTEREN.Utils;

    public static class SettingsManager
    {
        private const string CustomSettingsFile = "customsettings.xml";
        private const string ForcedSettingsFile = "forcedsettings.xml";

        public static ISettings Settings { get; private set; }

        public static bool IsInitialized => Settings != null;

        public static void Load(ISettings settings = null)
        {
            Settings = settings ?? LoadSettings();
        }

        public static void Save()
        {
            // The cast needs Settings to be the concrete Settings class; any other ISettings
            // implementation given to Load makes Save throw InvalidCastException.
            XmlUtils.SaveXmlFile(CommonUtils.GetCombinedSettingsPath("settings.xml"), (Settings)Settings, null);
        }

        private static ISettings LoadSettings()
        {
            var forcedFilePath = CommonUtils.GetValidFilePath(CommonUtils.GetBaseDirectoryWithArgument(ForcedSettingsFile));
            var settings = XmlUtils.LoadXmlFile<Settings>(CommonUtils.GetCombinedSettingsPath("settings.xml"), forcedFilePath, null);

            // Fallback order is settings.xml in the settings directory, then customsettings.xml,
            // then forcedsettings.xml in the base directory, and finally a default-constructed
            // Settings. The result is therefore never null.
            return settings ?? LoadCustomSettings(forcedFilePath) ?? LoadForcedSettings(forcedFilePath) ?? new Settings();
        }

        private static ISettings LoadCustomSettings(string forcedFilePath)
        {
            return XmlUtils.LoadXmlFile<Settings>(CommonUtils.GetBaseDirectoryWithArgument(CustomSettingsFile), forcedFilePath, null);
        }

        private static ISettings LoadForcedSettings(string forcedFilePath)
        {
            return XmlUtils.LoadXmlFile<Settings>(forcedFilePath, null, null);
        }
    }
}
