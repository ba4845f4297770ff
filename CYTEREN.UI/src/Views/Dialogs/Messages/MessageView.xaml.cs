/*
 * Code-behind for a general message dialog whose header, body text and both button captions come
 * from its view model through one-way bindings. The submit and cancel buttons run view model
 * commands, and a non-null DialogResult from the view model sets the window's result and closes
 * it. All bindings share the activation disposable and end on deactivation.
 */
using System;
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Messages;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs.Messages
{
    /// <summary>
    /// Interaction logic for MessageView.xaml
    /// </summary>
    public partial class MessageView : ReactiveWindow<MessageViewModel>, IDialogView
    {
        public MessageView()
        {
            InitializeComponent();

            this.WhenActivated(disposable =>
            {
                // The null-forgiving ViewModel requires a view model before activation; the
                // initial null DialogResult is filtered out, so closing waits for an actual
                // choice.
                ViewModel!
                    .WhenAnyValue(x => x.DialogResult)
                    .WhereNotNull()
                    .Subscribe(dialogResult =>
                    {
                        // Only Primary gives true; every other result gives false, and ShowDialog
                        // then returns that value to the caller.
                        DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
                        Close();
                    })
                    .DisposeWith(disposable);

                this
                    .BindCommand(ViewModel, viewModel => viewModel.SubmitCommand, view => view.ButtonSubmit)
                    .DisposeWith(disposable);

                this
                    .BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                    .DisposeWith(disposable);

                // These bindings are one-way: changes in the view model update the texts, but
                // nothing flows back.
                this
                    .OneWayBind(ViewModel, viewModel => viewModel.Header, view => view.TextBlockHeader.Text)
                    .DisposeWith(disposable);

                this
                    .OneWayBind(ViewModel, viewModel => viewModel.Text, view => view.TextBlockText.Text)
                    .DisposeWith(disposable);

                this
                    .OneWayBind(ViewModel, viewModel => viewModel.SubmitText, view => view.ButtonSubmit.Content)
                    .DisposeWith(disposable);

                this
                    .OneWayBind(ViewModel, viewModel => viewModel.CancelText, view => view.ButtonCancel.Content)
                    .DisposeWith(disposable);
            });
        }

        #region IDialogView Implementations

        /// <summary>
        /// These explicit members forward each IDialogView call to the window itself.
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
