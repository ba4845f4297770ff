// Tests import these namespaces but use no type from them, and no other assembly holds them.
// A namespace exists for another assembly only through a type in it, so each holds this one
// empty class. The comment above each names its importers.

// Dialogs/WorkspaceSetup/**
namespace CYTEREN.Domain.Enums
{
    /// <summary>
    /// Internal, static and empty, so it adds no member and nothing visible outside this assembly;
    /// only its namespace matters.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// MainViewModelTests.cs
namespace CYTEREN.Domain.EventArgs
{
    /// <summary>
    /// If this holder is removed while a test still imports the namespace, that test fails to
    /// compile with an unknown namespace error.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Controls/EntityStatusFields/** (QuickSearch, SendFax)
namespace CYTEREN.Domain.Models.Extensions
{
    /// <summary>
    /// Every holder has the same name; they don't clash because each full name differs.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Controls/VoiceListEntryViewModelTests.cs
namespace CYTEREN.Domain.Models.ScheduledCalls
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/Controls/Telephony/SettingsTelephonyAudio/BusylightViewModelTests.cs
namespace CYTEREN.Domain.Models.Various.System
{
    /// <summary>
    /// Each holder declares exactly one namespace, so dropping one affects only the tests named
    /// above it.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/** and Dialogs/WorkspaceSetup/WorkspaceSetupViewModelTests.cs
namespace CYTEREN.Domain.Services.Configuration.Interfaces
{
    /// <summary>
    /// The wildcard comment above means many settings tests share this one holder.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Controls/EntityStatusViewModelTests.cs
namespace CYTEREN.Domain.Services.Gui.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/Controls/UserAccount/SettingsUserAccountProfileViewModelTests.cs
namespace CYTEREN.Domain.Services.Io.Interfaces
{
    /// <summary>
    /// A namespace that gains a real type in a referenced assembly makes this holder redundant,
    /// though it does no harm there.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/SettingsPersonalizationViewModelTests.cs
namespace CYTEREN.REST.Proxies.Uci.Enums
{
    /// <summary>
    /// This holder and the three below for the personalization tests are needed together, since
    /// that test file imports all of them.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/SettingsPersonalizationViewModelTests.cs
namespace CYTEREN.REST.Proxies.Uci.Models.UserConfigurations
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/SettingsOverviewViewModelTests.cs
namespace CYTEREN.StarMobile.Domain.Enums
{
    /// <summary>
    /// The nested namespace exists only through this holder, not through any parent namespace.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Calls/Controls/OtherActions/ConferenceConsultActionViewModelTests.cs
namespace CYTEREN.UI.Calls.Controls.OtherActions.ViewModels
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/SettingsPersonalizationViewModelTests.cs
namespace CYTEREN.UI.Factories.Translation.Interfaces
{
    /// <summary>
    /// Keeps the translation factory import of the personalization tests compiling.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/WorkspaceSetup/Controls/WorkspaceSetupAttachable/FrameViewModelTests.cs
namespace CYTEREN.UI.Factories.Workspace
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/WorkspaceSetup/Controls/WorkspaceSetupFrameViewModelTests.cs
namespace CYTEREN.UI.Factories.Workspace.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/WorkspaceSetup/Controls/WorkspaceSetupVisualViewModelTests.cs
namespace CYTEREN.UI.Helpers.LayoutController.Grid.Converter
{
    /// <summary>
    /// Keeps the grid converter import of the workspace setup visual tests compiling.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/WorkspaceSetup/Controls/WorkspaceSetupVisual/FrameViewModelTests.cs
namespace CYTEREN.UI.Helpers.LayoutController.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}

// Widgets/Queue/QueueViewModelTests.cs
namespace CYTEREN.UI.Models.Translation
{
    /// <summary>
    /// Keeps the translation models import of the queue tests compiling.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/** and Dialogs/WorkspaceSetup/Controls/**
namespace CYTEREN.UI.Services.Applications.Interfaces
{
    /// <summary>
    /// Shared by settings tests and workspace setup control tests.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/WorkspaceSetup/Controls/WorkspaceSetupVisualViewModelTests.cs
namespace CYTEREN.UI.Services.EventService.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/SettingsViewModelTests.cs
namespace CYTEREN.UI.Services.Helpers.LayoutController.Interfaces
{
    /// <summary>
    /// This namespace differs from CYTEREN.UI.Helpers.LayoutController.Interfaces above; both are
    /// needed because different tests import each.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/Controls/UserAccount/SettingsUserAccountProfileViewModelTests.cs and Dialogs/WorkspaceSetup/Controls/**
namespace CYTEREN.UI.Services.ResourceService.Interfaces
{
    /// <summary>
    /// Shared by the user account profile tests and the workspace setup control tests.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/SettingsPersonalizationViewModelTests.cs
namespace CYTEREN.UI.Translation.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}

// Controls/EntityStatusViewModelTests.cs
namespace CYTEREN.UI.UnitTests.Utils
{
    /// <summary>
    /// Sits inside the test assembly's own root namespace, so the import in the entity status tests
    /// resolves within this assembly.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Controls/EntityStatusFields/SendFaxEntityStatusFieldViewModelTests.cs
namespace CYTEREN.UI.ViewModels.Controls.EntityStatusFields
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/**
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Controls
{
    /// <summary>
    /// Holds only the Controls level; the Telephony and UserAccount namespaces below each need
    /// their own holder.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/Controls/Telephony/**
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.Telephony
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/** (UserAccount, SettingsViewModelTests.cs)
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.UserAccount
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/SettingsViewModelTests.cs
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Event.Args
{
    /// <summary>
    /// Keeps the settings event args import of the settings view model tests compiling.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/Settings/SettingsUserAccountViewModelTests.cs and SettingsViewModelTests.cs
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Manager
{
    /// <summary>
    /// Imported by two settings tests.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/WorkspaceSetup/Controls/WorkspaceSetupAttachableViewModelTests.cs
namespace CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/AddressBook/AddressBookEditCardViewModelTests.cs
namespace CYTEREN.UI.ViewModels.Extensions
{
    internal static class NamespaceHolder
    {
    }
}

// Controls/VoiceListEntryViewModelTests.cs
namespace CYTEREN.UI.ViewModels.Items
{
    /// <summary>
    /// Keeps the items import of the voice list entry tests compiling.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/WorkspaceSetup/Controls/WorkspaceSetupVisual/FrameViewModelTests.cs
namespace CYTEREN.UI.ViewModels.Workspace.AttachableFrame
{
    internal static class NamespaceHolder
    {
    }
}

// Controls/EntityStatusFields/SendFaxEntityStatusFieldViewModelTests.cs
namespace CYTEREN.UI.Views.Chats
{
    /// <summary>
    /// Keeps the chat views import of the send fax field tests compiling.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// MainViewModelTests.cs
namespace de.cyteren.integration.uci.java.v30.commands
{
    /// <summary>
    /// Lowercase dotted names are ordinary C# namespaces and need the same holder.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Dialogs/WorkspaceSetup/WorkspaceSetupViewModelTests.cs
namespace de.cyteren.integration.uci.java.v30.management.workspace
{
    /// <summary>
    /// Keeps the workspace management import of the workspace setup tests compiling.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}
