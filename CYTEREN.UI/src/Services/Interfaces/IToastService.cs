using System.Collections.Generic;
using CYTEREN.UI.Models.Toasts;

namespace CYTEREN.UI.Services.Interfaces;

/// <summary>
/// Shows a toast of the given type; the data holds the toast's values by name (name, messageText,
/// jabberId, uuid...).
/// </summary>
public interface IToastService
{
    void TriggerToastNotification(ToastType toastType, IDictionary<string, string?> data);
}
