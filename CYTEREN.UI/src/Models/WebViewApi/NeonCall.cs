/*
 * Turns a call decision into a JavaScript statement: a None action produces neonInviteRejected
 * with the Uuid, and any other action produces neonInviteAccepted with the Uuid and the action's
 * enum name.
 */
using CYTEREN.UI.Models.Toasts;

namespace CYTEREN.UI.Models.WebViewApi;

public struct NeonCall
{
    public string Uuid { get; set; }
    public ToastNeonCallAction ToastNeonCallAction { get; set; }

    public override string ToString()
    {
        return ToastNeonCallAction == ToastNeonCallAction.None ? $"window.neonInviteRejected(\"{Uuid}\");" : $"window.neonInviteAccepted(\"{Uuid}\", \"{ToastNeonCallAction}\");";
    }
}
