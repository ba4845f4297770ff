/*
 * Provides the same dialog command model as the plain dialog base, but on a validation-aware base
 * class. SubmitCommand and SubmitAsyncCommand take ValidationContext.Valid as their can-execute
 * observable, so they are disabled while validation fails, while close and cancel run at any time.
 * Each command calls its hook and sets DialogResult to Close, Primary or Secondary only when the
 * hook returns true. The command bodies are protected, so subclasses can call them directly.
 * Dispose releases the six commands once and then calls the base.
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
    ///     Dialog view model with validation
    /// </summary>
    public abstract class ValidateDialogViewModel : DisposableReactiveValidationObject, IDialogViewModel
    {
        /// <summary>
        /// Guards Dispose so that the commands are disposed at most once.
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

        #region Konstruktor

        /// <summary>
        /// ValidationContext belongs to the base class, whose constructor has already run, so it is
        /// available while the commands are built here.
        /// </summary>
        protected ValidateDialogViewModel()
        {
            CloseCommand = ReactiveCommand.Create(Close);
            // The command is enabled only while ValidationContext.Valid last emitted true; for
            // example, one failing rule disables SubmitCommand and any control bound to it.
            SubmitCommand = ReactiveCommand.Create(Submit, ValidationContext.Valid);
            CancelCommand = ReactiveCommand.Create(Cancel);
            CloseAsyncCommand = ReactiveCommand.CreateFromTask(CloseAsync);
            SubmitAsyncCommand = ReactiveCommand.CreateFromTask(SubmitAsync, ValidationContext.Valid);
            CancelAsyncCommand = ReactiveCommand.CreateFromTask(CancelAsync);
        }

        #endregion

        #region Methoden

        protected bool CloseEx()
        {
            return true;
        }

        /// <summary>
        /// Runs only after the command's validity gate has allowed execution, so an override can
        /// assume the validation rules currently pass.
        /// </summary>
        protected virtual bool SubmitEx()
        {
            return true;
        }

        protected bool CancelEx()
        {
            return true;
        }

        /// <summary>
        /// Async hooks default to a completed true task; override them to veto or delay setting the
        /// result.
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

        #endregion

        #region Commands

        protected void Close()
        {
            if (CloseEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Close;
        }

        /// <summary>
        /// Calling this method directly skips the ValidationContext.Valid check, because only the
        /// command applies that check.
        /// </summary>
        protected void Submit()
        {
            if (SubmitEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
        }

        protected void Cancel()
        {
            if (CancelEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Secondary;
        }

        protected async Task CloseAsync()
        {
            if (await CloseAsyncEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Close;
        }

        /// <summary>
        /// Like Submit, a direct call bypasses validation; through SubmitAsyncCommand it runs only
        /// while the context is valid.
        /// </summary>
        protected async Task SubmitAsync()
        {
            if (await SubmitAsyncEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
        }

        protected async Task CancelAsync()
        {
            if (await CancelAsyncEx())
                DialogResult = global::CYTEREN.UI.Models.Dialogs.DialogResult.Secondary;
        }

        #endregion

        #region DisposableReactiveObject

        /// <summary>
        /// Managed commands are disposed only when disposing is true, and the _disposed flag makes
        /// repeated calls harmless here.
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

            // Always called, so the validation base can release its own resources even when this
            // class has already been disposed.
            base.Dispose(disposing);
        }

        #endregion
    }
}
