using System.Threading;
using System.Threading.Tasks;
using NLog;
using SolvaRia.Utils;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Localization;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs
{
    /// <summary>
    /// Bestimmt das Verhalten der Ansicht zum Erstellen eines Supportpakets.
    /// </summary>
    public class CreateSupportPackageViewModel : DialogViewModel
    {
        /// <summary>
        /// The logger is used only to record errors from cancelling.
        /// </summary>
        private readonly Logger _logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();

        private bool _disposed;
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Steuert ob gerade ein Supportpaket erstellt wird.
        /// </summary>
        [Reactive]
        public bool IsCreating { get; set; }

        /// <summary>
        /// Steuert die Aktenzeichen Id des Supportpakets.
        /// </summary>
        public string CaseId { get; set; }

        /// <summary>
        /// Steuert den vom Benutzer angegebenen Kommentar zum aktuellen Supportpaket.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="CreateSupportPackageViewModel"/>-Klasse.
        /// </summary>
        public CreateSupportPackageViewModel()
        {
            // A single token source serves the whole dialog, and cancelling it also stops a
            // package build that is running.
            _cancellationTokenSource = new CancellationTokenSource();
            Comment = LocalizationResource.CreateSupportPackageCommentDefault;
        }

        /// <inheritdoc/>
        protected override async Task<bool> SubmitAsyncEx()
        {
            IsCreating = true;
            // Supportpaket erstellen
            var filePath = await SupportUtils.CreateSupportPackageAsync(CaseId, Comment, null, _cancellationTokenSource.Token);
            // IsCreating is not reset if the build throws, because there is no try/finally.
            IsCreating = false;

            // Supportpaket nicht erfolgreich erstellt
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            // Opens the explorer at the new package so the user can pass it on.
            ProcessUtils.OpenExplorer(filePath);
            return true;
        }

        /// <inheritdoc/>
        protected override bool CancelEx()
        {
            try
            {
                // Cancel can throw once the source has been disposed, so the error is logged and
                // the dialog still closes.
                _cancellationTokenSource?.Cancel();
            }
            catch (System.Exception ex)
            {
                _logger.Error(ex);
            }
            return base.CancelEx();
        }

        #region Dispose

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _cancellationTokenSource?.Dispose();
                    // Set to null so that a later CancelEx skips the disposed source through the
                    // null check.
                    _cancellationTokenSource = null;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
