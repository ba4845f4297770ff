// Callers import the namespaces CYTEREN.Domain.Services.Messaging and
// CYTEREN.Domain.Models.Events.Enums (ChatService.cs) and CYTEREN.Domain.ServiceHelper.XmppManager
// and CYTEREN.Domain.Models.Devices (the UI's EntityStatusViewModel.cs), CYTEREN.Domain.Extensions (the UI's WorkspaceSetupViewModel.cs and
// Favorites view models), and the tests CYTEREN.Domain.Services.Busylight.Interfaces,
// CYTEREN.Domain.Services.AudioDevices.Interfaces and CYTEREN.Domain.Models.Contacts,
// but use no type from them. A namespace exists for another
// assembly only through a type in it, so each holds this one empty class.

namespace CYTEREN.Domain.Services.Messaging
{
    internal static class NamespaceHolder
    {
    }
}

namespace CYTEREN.Domain.Models.Events.Enums
{
    internal static class NamespaceHolder
    {
    }
}

namespace CYTEREN.Domain.ServiceHelper.XmppManager
{
    internal static class NamespaceHolder
    {
    }
}

namespace CYTEREN.Domain.Services.Busylight.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}

namespace CYTEREN.Domain.Models.Contacts
{
    internal static class NamespaceHolder
    {
    }
}

namespace CYTEREN.Domain.Extensions
{
    internal static class NamespaceHolder
    {
    }
}

namespace CYTEREN.Domain.Models.Devices
{
    internal static class NamespaceHolder
    {
    }
}

namespace CYTEREN.Domain.Services.AudioDevices.Interfaces
{
    internal static class NamespaceHolder
    {
    }
}
