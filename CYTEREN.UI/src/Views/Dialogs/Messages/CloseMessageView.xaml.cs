/*
 * Code-behind for a confirmation dialog that closes once its view model reports a result. While
 * activated, it binds the cancel and submit buttons to view model commands and binds a checkbox
 * two-way to SuppressCloseMessage. It also watches DialogResult to finish the dialog.
 */
using System;
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs.Messages
{
    /// <summary>
    /// Interaction logic for CloseMessageView.xaml
    /// </summary>
    public partial class CloseMessageView : ReactiveWindow<CloseMessageViewModel>, IDialogView
    {
        public CloseMessageView()
        {
            InitializeComponent();

            this.WhenActivated(disposable =>
            {
                // ViewModel must be set before activation because it is dereferenced here;
                // WhereNotNull ignores the initial null, so only a chosen result closes the
                // window.
                ViewModel!
                    .WhenAnyValue(x => x.DialogResult)
                    .WhereNotNull()
                    .Subscribe(dialogResult =>
                    {
                        // Primary maps to true and any other result to false; WPF accepts
                        // DialogResult only on a window opened with ShowDialog.
                        DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
                        Close();
                    })
                    .DisposeWith(disposable);

                this
                    .BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                    .DisposeWith(disposable);

                this
                    .BindCommand(ViewModel, viewModel => viewModel.SubmitCommand, view => view.ButtonSubmit)
                    .DisposeWith(disposable);

                // The binding is two-way, so toggling the checkbox writes SuppressCloseMessage
                // back to the view model.
                this
                    .Bind(ViewModel, viewModel => viewModel.SuppressCloseMessage, view => view.CheckBoxShowCloseMessage.IsChecked)
                    .DisposeWith(disposable);
            });
        }

        #region IDialogView Implementations

        /// <summary>
        /// The explicit IDialogView members just forward to the matching Window members.
        /// </summary>
        System.Windows.Window IDialogView.Owner
        {
            get => Owner;
            set => Owner = value;
        }

        System.Windows.WindowState IDialogView.WindowState
        {
            get => WindowState;
            set => WindowState = value;
        }

        System.Windows.WindowStartupLocation IDialogView.WindowStartupLocation
        {
            get => WindowStartupLocation;
            set => WindowStartupLocation = value;
        }

        void IDialogView.Show()
        {
            Show();
        }

        bool? IDialogView.ShowDialog()
        {
            return ShowDialog();
        }

        void IDialogView.Close()
        {
            Close();
        }

        void IDialogView.Hide()
        {
            Hide();
        }

        #endregion
    }
}
