/*
 * Builds a placeholder ReactiveCommand whose can-execute stream emits only false, so any bound
 * control stays disabled.
 */
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;

namespace CYTEREN.UI.Models
{
    public static class Command
    {
        public static ReactiveCommand<Unit, Unit> Empty()
        {
            return ReactiveCommand.Create(() => { }, Observable.Return(false));
        }
    }
}
