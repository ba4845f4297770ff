/*
 * Provides a base for dialog view models that exposes three synchronous and three task-based
 * commands, for close, submit and cancel. Each command runs a matching bool hook and sets
 * DialogResult to Close, Primary or Secondary only when that hook returns true. A false result
 * leaves DialogResult as it was. The default hooks all return true, so without overrides every
 * command sets its result. Dispose releases all six commands once, guarded by _disposed, and
 * always passes the call on to the base.
 */
using System.Reactive;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs;

namespace CYTEREN.UI.ViewModels.Dialogs.Base
{
    /// <inheritdoc />
    /// <summary>
    ///     Dialog view model
    /// </summary>
    public abstract class DialogViewModel : DisposableReactiveObject, IDialogViewModel
    {
        /// <summary>
        /// Set on the first Dispose call so that a second call does not dispose the commands again.
        /// </summary>
        private bool _disposed;

        /// <summary>
        ///     Gets whether this view model belongs to a dialog.
        /// </summary>
        public bool IsDialog { get; set; } = true;

        /// <summary>
        ///     Get the dialog result
        /// </summary>
        [Reactive]
        public DialogResult? DialogResult { get; private set; }

        /// <summary>
        ///     Close command
        /// </summary>
        public ReactiveCommand<Unit, Unit> CloseCommand { get; }

        /// <summary>
        ///     Submit command
        /// </summary>
        public ReactiveCommand<Unit, Unit> SubmitCommand { get; }

        /// <summary>
        ///     Cancel command
        /// </summary>
        public ReactiveCommand<Unit, Unit> CancelCommand { get; }

        /// <summary>
        ///     Close async command
        /// </summary>
        public ReactiveCommand<Unit, Unit> CloseAsyncCommand { get; }

        /// <summary>
        ///     Submit async command
        /// </summary>
        public virtual ReactiveCommand<Unit, Unit> SubmitAsyncCommand { get; }

        /// <summary>
        ///     Cancel async command
        /// </summary>
        public ReactiveCommand<Unit, Unit> CancelAsyncCommand { get; }

        /// <summary>
        /// No can-execute observable is passed, so every command here is enabled whenever it is not
        /// already running.
        /// </summary>
        protected DialogViewModel()
        {
            CloseCommand = ReactiveCommand.Create(Close);
            SubmitCommand = ReactiveCommand.Create(Submit);
            CancelCommand = ReactiveCommand.Create(Cancel);
            // CreateFromTask awaits the returned task, so DialogResult is assigned only after the
            // async hook has completed.
            CloseAsyncCommand = ReactiveCommand.CreateFromTask(CloseAsync);
            SubmitAsyncCommand = ReactiveCommand.CreateFromTask(SubmitAsync);
            CancelAsyncCommand = ReactiveCommand.CreateFromTask(CancelAsync);
        }

        /// <summary>
        /// Hook for CloseCommand; returning false would keep DialogResult unchanged.
        /// </summary>
        protected bool CloseEx()
        {
            return true;
        }

        /// <summary>
        /// Submit hook; an override returning false, for example when input is incomplete, lets
        /// SubmitCommand run without setting Primary.
        /// </summary>
        protected virtual bool SubmitEx()
        {
            return true;
        }

        protected virtual bool CancelEx()
        {
            return true;
        }

        /// <summary>
        /// Async hooks default to an already completed task holding true, so the await in the
        /// matching command continues at once.
        /// </summary>
        protected virtual Task<bool> CloseAsyncEx()
        {
            return Task.FromResult(true);
        }

        protected virtual Task<bool> SubmitAsyncEx()
        {
            return Task.FromResult(true);
        }

        protected virtual Task<bool> CancelAsyncEx()
        {
            return Task.FromResult(true);
        }


        private void Close()
        {
            // DialogResult carries [Reactive], so the assignment raises a property change that
            // observers of DialogResult receive.
            if (CloseEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Close;
        }

        private void Submit()
        {
            if (SubmitEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
        }

        private void Cancel()
        {
            if (CancelEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Secondary;
        }

        private async Task CloseAsync()
        {
            if (await CloseAsyncEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Close;
        }

        /// <summary>
        /// Unlike the other command bodies this one is protected, so a subclass can run the submit
        /// flow itself; it sets Primary only if SubmitAsyncEx returns true.
        /// </summary>
        protected async Task SubmitAsync()
        {
            if (await SubmitAsyncEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
        }

        private async Task CancelAsync()
        {
            if (await CancelAsyncEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Secondary;
        }

        /// <summary>
        /// Commands are released only when disposing is true, meaning Dispose was called explicitly
        /// and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    CloseCommand?.Dispose();
                    SubmitCommand?.Dispose();
                    CancelCommand?.Dispose();
                    CloseAsyncCommand?.Dispose();
                    SubmitAsyncCommand?.Dispose();
                    CancelAsyncCommand?.Dispose();
                }

                _disposed = true;
            }

            // Runs on every call, including repeated ones, so the base class applies its own
            // handling each time.
            base.Dispose(disposing);
        }
    }
}
