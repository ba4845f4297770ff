/*
 * Provides the modal dialog where a web view entry is created, binding a CreateWebViewViewModel to
 * the window's controls. The constructor fills the three combo boxes with enum values. On each
 * activation it wires commands, visibility and enabled rules, two-way inputs and validation text,
 * all disposed on deactivation. Closing is driven by the view model: once its DialogResult becomes
 * non-null, the window turns it into WPF's bool result and closes. The IDialogView members forward
 * to the underlying Window so callers can show and close the dialog through the interface.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using ReactiveUI;
using ReactiveUI.Validation.Extensions;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Browser;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs.Settings.Browser;

public partial class CreateWebViewView: ReactiveWindow<CreateWebViewViewModel>, IDialogView
{
    public CreateWebViewView()
    {
        // Must run first, because the named controls used below are only assigned by
        // InitializeComponent and would be null before it.
        InitializeComponent();

        // The items are the enum values themselves, so SelectedItem holds a WebViewDisplayType
        // that the two-way binding further down can pass straight to the view model's enum
        // property.
        ComboBoxDisplayType.ItemsSource = Enum.GetValues<WebViewDisplayType>();
        ComboBoxCallState.ItemsSource = Enum.GetValues<WebViewCallState>();
        ComboBoxCallDirection.ItemsSource = Enum.GetValues<WebViewCallDirection>();

        // Every binding is tied to this activation scope, so it is removed when the window
        // deactivates; the null-forgiving ViewModel access expects the view model to be assigned
        // before activation.
        this.WhenActivated(
            disposable =>
            {
                // Dialog closing
                this.ViewModel!
                    .WhenAnyValue(x => x.DialogResult)
                    .WhereNotNull()
                    .Subscribe(OnDialogResultChanged)
                    .DisposeWith(disposable);

                // Caller id variable
                this.BindCommand(ViewModel, viewModel => viewModel.CallResponseUrlVariableCommand, view => view.ButtonVariableCallerId)
                    .DisposeWith(disposable);

                // National caller id variable
                this.BindCommand(ViewModel, viewModel => viewModel.CallResponseUrlVariableCommand, view => view.ButtonVariableCallerIdNational)
                    .DisposeWith(disposable);

                // Canonical caller id variable
                this.BindCommand(ViewModel, viewModel => viewModel.CallResponseUrlVariableCommand, view => view.ButtonVariableCallerIdCanonical)
                    .DisposeWith(disposable);

                // Submit
                this.BindCommand(ViewModel, viewModel => viewModel.SubmitCommand, view => view.ButtonSave)
                    .DisposeWith(disposable);

                // Cancel
                this.BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel)
                    .DisposeWith(disposable);

                //// UI Elements

                // Call response
                this.OneWayBind(
                        ViewModel,
                        viewModel => viewModel.IsDoorCamera,
                        view => view.CheckBoxCallResponse.Visibility,
                        isDoorCamera => isDoorCamera ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);

                // Call response stack
                this.OneWayBind(
                        ViewModel,
                        viewModel => viewModel.IsCallResponse,
                        view => view.StackPanelCallResponse.Visibility,
                        isCallResponse => isCallResponse ? Visibility.Visible : Visibility.Collapsed)
                    .DisposeWith(disposable);

                // Execute silent as command line
                this.OneWayBind(
                        ViewModel,
                        viewModel => viewModel.SelectedDisplayType,
                        view => view.CheckBoxExecuteSilentAsCommandLine.IsEnabled,
                        displayType => displayType == WebViewDisplayType.CommandLine)
                    .DisposeWith(disposable);

                //// Input elements

                // Title
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.Title,
                        view => view.TextBoxTitle.Text)
                    .DisposeWith(disposable);

                // Url
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.Url,
                        view => view.TextBoxUrl.Text)
                    .DisposeWith(disposable);

                // Call response
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.IsCallResponse,
                        view => view.CheckBoxCallResponse.IsChecked)
                    .DisposeWith(disposable);

                // Call response url
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.CallResponseUrl,
                        view => view.TextBoxCallResponseUrl.Text)
                    .DisposeWith(disposable);

                // Besides storing the choice, this value drives the earlier one-way binding:
                // selecting CommandLine enables the execute-silent checkbox, while any other value
                // only disables it and leaves its bound checked value as it was.
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.SelectedDisplayType,
                        view => view.ComboBoxDisplayType.SelectedItem)
                    .DisposeWith(disposable);

                // Call state
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.SelectedCallState,
                        view => view.ComboBoxCallState.SelectedItem)
                    .DisposeWith(disposable);

                // Call direction
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.SelectedCallDirection,
                        view => view.ComboBoxCallDirection.SelectedItem)
                    .DisposeWith(disposable);

                // Call id filter
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.CallIdFilter,
                        view => view.TextBoxCallIdFilter.Text)
                    .DisposeWith(disposable);

                // Shows the view model's validation messages for CallIdFilter in the text block
                // beside the input, so invalid filter text is reported while the user types.
                this.BindValidation(ViewModel, viewModel => viewModel.CallIdFilter, view => view.TextBlockCallIdFilterInvalid.Text)
                    .DisposeWith(disposable);

                // Show in call menu
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.ShowInCallMenu,
                        view => view.CheckBoxShowInCallMenu.IsChecked)
                    .DisposeWith(disposable);

                // Execute silent as command line
                this.Bind(
                        ViewModel,
                        viewModel => viewModel.ExecuteSilentAsCommandLine,
                        view => view.CheckBoxExecuteSilentAsCommandLine.IsChecked)
                    .DisposeWith(disposable);

                //// Window defaults

                // ViewModel
                this.WhenAnyValue(x => x.ViewModel)
                    .BindTo(this, x => x.DataContext)
                    .DisposeWith(disposable);
            });
    }

    #region IDialogView methods and properties

    /// <summary>
    /// These explicit interface properties read and write the Window's own properties, so the
    /// interface and the window always share the same owner, state and startup location.
    /// </summary>
    Window? IDialogView.Owner { get => base.Owner; set => base.Owner = value; }
    WindowState IDialogView.WindowState { get => base.WindowState; set => base.WindowState = value; }
    WindowStartupLocation IDialogView.WindowStartupLocation { get => base.WindowStartupLocation; set => base.WindowStartupLocation = value; }

    void IDialogView.Show()
    {
        // Because the interface member is explicit, this call resolves to Window.Show rather than
        // back to itself, and the same holds for the other forwarding methods below.
        Show();
    }

    /// <summary>
    /// The returned value is the one OnDialogResultChanged assigns: true for a Primary result,
    /// false for any other, and null if the window is closed another way.
    /// </summary>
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

    #endregion IDialogView methods and properties

    /// <summary>
    /// Only reached with a non-null value because the subscription filters nulls. Setting
    /// Window.DialogResult requires the window to have been opened with ShowDialog, so this path
    /// expects modal display; setting it already ends the modal loop, and Close follows.
    /// </summary>
    private void OnDialogResultChanged(DialogResult? dialogResult)
    {
        // The fully qualified name is needed because inside the window DialogResult refers to the
        // Window property, not the enum type. For example, Primary gives true and any other result
        // gives false.
        DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
        Close();
    }
}
