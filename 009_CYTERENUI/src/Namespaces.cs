// Callers import namespaces that hold no type they use. A namespace exists only through a type in
// it, so each holds this one empty class; the comment names the importer.

// Models/Settings.cs
namespace CYTEREN.UI.Models.Updater
{
    internal static class NamespaceHolder
    {
    }
}

// Models/Workspace/Workspace.cs, ViewModels/Widgets/FunctionKeys/FunctionKeysViewModel.cs
namespace CYTEREN.UI.Extensions
{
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
    internal static class NamespaceHolder
    {
    }
}

// Services/WorkspaceService.cs
namespace CYTEREN.UI.ViewModels.Settings
{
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
