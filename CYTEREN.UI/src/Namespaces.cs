// Callers import namespaces that hold no type they use. A namespace exists only through a type in
// it, so each holds this one empty class; the comment names the importer.

// Models/Settings.cs
namespace CYTEREN.UI.Models.Updater
{
    /// <summary>
    /// Because the holder is static, it can be neither instantiated nor derived from. It has no
    /// members, so importing its namespace brings no new names into scope.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Models/Workspace/Workspace.cs, ViewModels/Widgets/FunctionKeys/FunctionKeysViewModel.cs
namespace CYTEREN.UI.Extensions
{
    /// <summary>
    /// The class is internal, so it is visible only inside this assembly. It exists for this
    /// assembly's own imports and nothing else.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Models/Workspace/AttachableInfo.cs
namespace CYTEREN.UI.ViewModels.Pages.WorkspacePages
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/FaxList/FaxListViewModel.cs
namespace CYTEREN.UI.Models.Workspace.AttachableDefinition
{
    /// <summary>
    /// This namespace sits under CYTEREN.UI.Models.Workspace, so declaring it also declares that
    /// enclosing namespace on the way.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Services/WorkspaceService.cs
namespace CYTEREN.UI.ViewModels.Settings
{
    /// <summary>
    /// WorkspaceService.cs imports both this namespace and the next one. An unqualified
    /// NamespaceHolder written in that file would therefore be ambiguous between the two holders.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Services/WorkspaceService.cs
namespace CYTEREN.UI.ViewModels.Workspace.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/FloatingCallManager/Controls/CallActions/Consultation/*EntityStatusFieldViewModel.cs
namespace CYTEREN.UI.Events
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/FloatingCallManager/Controls/CallParticipantViewModel.cs
namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Conversation
{
    /// <summary>
    /// This holder and the next two all serve CallParticipantViewModel.cs. The three namespaces are
    /// siblings rather than nested, so none of them declares another, and each gets its own type.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/FloatingCallManager/Controls/CallParticipantViewModel.cs
namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.ConversationHold
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/FloatingCallManager/Controls/CallParticipantViewModel.cs
namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.ConversationResume
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/Conferences/ConferencesViewModel.cs
namespace CYTEREN.UI.Models.SingleSelect
{
    /// <summary>
    /// Reusing the one class name across many namespaces causes no clash, because each full name
    /// stays distinct.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/Conferences/ConferencesViewModel.cs
namespace CYTEREN.UI.Models.Synchronization
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/Conferences/Controls/ConferenceEntityStatusFieldViewModel.cs
namespace CYTEREN.UI.ViewModels.Widgets.Lists
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/FocusArea/Controls/{CallNotification,ChatMessageNotification,ChatStatusPresets,FaxNotification}ViewModel.cs
namespace CYTEREN.Domain.Resources
{
    /// <summary>
    /// This namespace lies under Domain but is declared in the UI assembly. Since a namespace may
    /// span several assemblies, this one type is enough for the import to resolve.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/MainViewModel.cs
namespace CYTEREN.Domain.Models.Various.ChatStatus
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/MainViewModel.cs
namespace CYTEREN.UI.Annotations
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/FocusArea/FocusAreaViewModel.cs
namespace CYTEREN.UI.ViewModels.MainArea
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Browser/Controls/SettingsBrowserWebViewViewModel.cs
namespace CYTEREN.UI.Constants
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Browser/Controls/SettingsBrowserWebViewViewModel.cs
namespace CYTEREN.UI.Helper.Converter
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Base/SettingsCategoryViewModel.cs, SettingsBrowserWebViewViewModel.cs
namespace CYTEREN.UI.Helper.Dialog
{
    /// <summary>
    /// One holder serves every file that imports its namespace; here the importers are the two
    /// files named above.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Browser/Controls/SettingsBrowserWebViewViewModel.cs
namespace CYTEREN.UI.Models.MenuItems
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Base/SettingsCategoryViewModel.cs, SettingsBrowserWebViewViewModel.cs
namespace CYTEREN.UI.Models.Tabs
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Chat/Controls/SettingsChatReceiveFilesViewModel.cs
namespace CYTEREN.UI.Services.Base
{
    /// <summary>
    /// Declaring CYTEREN.UI.Services.Base also declares CYTEREN.UI.Services as its parent.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Chat/Controls/*.cs
namespace CYTEREN.UI.ViewModels.Common.Base
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Browser/Controls/SettingsBrowserUrlsViewModel.cs
namespace CYTEREN.UI.ViewModels.Controls.Picker
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Browser/SettingsBrowserViewModel.cs
namespace CYTEREN.UI.ViewModels.Controls.Selector.ItemsProviders
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Browser/Controls/SettingsBrowserWebViewViewModel.cs
namespace CYTEREN.UI.ViewModels.Messages
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Base/SettingsCategoryViewModel.cs, SettingsBrowserWebViewViewModel.cs
namespace CYTEREN.UI.ViewModels.ViewViewModels
{
    /// <summary>
    /// The nested Tabs namespace that follows also declares this one as its parent.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Dialogs/Settings/Browser/Controls/SettingsBrowserWebViewViewModel.cs
namespace CYTEREN.UI.ViewModels.ViewViewModels.Tabs
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/Favorites/Controls/FavoriteEntityStatusFieldViewModel.cs
namespace CYTEREN.UI.Models.Phone
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/FaxList/FaxListViewModel.cs
namespace CYTEREN.UI.Models.Widgets
{
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/FaxList/FaxListViewModel.cs
namespace CYTEREN.UI.Models.Widgets.Proxies.Filters
{
    /// <summary>
    /// This declaration also declares CYTEREN.UI.Models.Widgets.Proxies on the way.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/FaxList/FaxListViewModel.cs
namespace CYTEREN.UI.Views.Widgets.FaxList.Controls
{
    /// <summary>
    /// The Controls and Filter namespaces under Views.Widgets.FaxList are siblings, so each has a
    /// holder of its own.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// ViewModels/Widgets/FaxList/FaxListViewModel.cs
namespace CYTEREN.UI.Views.Widgets.FaxList.Filter
{
    internal static class NamespaceHolder
    {
    }
}

// Views/Widgets/AddressBook/Dialogs/AddressBookEditCardView.cs
namespace CYTEREN.UI.Converter.Uci
{
    /// <summary>
    /// Here the importer is a view's code-behind file rather than a view model.
    /// </summary>
    internal static class NamespaceHolder
    {
    }
}

// Views/FocusArea/FocusAreaView.xaml.cs imports this class statically and uses none of its members
namespace CYTEREN.UI.Common
{
    /// <summary>
    /// The using static directive names this type rather than a namespace, so the class must be
    /// called Constants instead of NamespaceHolder. Because it has no members, the static import
    /// brings no names into scope.
    /// </summary>
    internal static class Constants
    {
    }
}
