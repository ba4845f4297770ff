/*
 * Code-behind for the add-conference dialog. On activation it binds the controls and buttons to
 * the view model, limits the hour and minute boxes to valid clock values, and adds a participant
 * when a search selection finishes. It closes the window once the view model sets a dialog result.
 * Every subscription is tied to the activation and disposed when the view deactivates.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Validation.Extensions;
using CYTEREN.Domain.Models.Conferences;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Widgets.Conferences.Dialogs;

/// <summary>
///     Interaktionslogik für AddConferenceView.xaml
/// </summary>
public partial class AddConferenceView : IDialogView
{
    /// <summary>
    /// Both patterns are tested against the box's text as it would be with the typed characters in
    /// place of the selection.
    /// </summary>
    private readonly Regex _regexHour   = new(@"^(?:[0-1]?[0-9]|2[0-3])\z");
    /// <summary>
    /// Accepts one or two digits with an optional leading 0–5, so 0 to 59 pass. For example "6"
    /// followed by "0" gives "60", which fails because a leading 6 leaves no room for a second
    /// digit.
    /// </summary>
    private readonly Regex _regexMinute = new(@"^[0-5]?[0-9]\z");

    public AddConferenceView()
    {
        InitializeComponent();

        // Offers every RestOccurence value, and the chosen one reaches the view model through the
        // SelectedOccurence binding below.
        ComboBoxOccurence.ItemsSource = Enum.GetValues<RestOccurence>();

        this.WhenActivated(disposable =>
        {
            // DialogResult starts as null, and WhereNotNull keeps that initial value from closing
            // the window.
            this.ViewModel.WhenAnyValue(x => x.DialogResult)
                .WhereNotNull()
                .Subscribe(CloseWithResult)
                .DisposeWith(disposable);

            // The preview handler can veto a keystroke before it reaches the box. Deletions don't
            // raise text input, so TextChanged refills a box that has been emptied.
            TextBoxHour.Events().PreviewTextInput.Subscribe(IsTextValidHour).DisposeWith(disposable);
            TextBoxHour.Events().TextChanged.Subscribe(IsEmpty).DisposeWith(disposable);
            
            TextBoxMinute.Events().PreviewTextInput.Subscribe(IsTextValidMinute).DisposeWith(disposable);
            TextBoxMinute.Events().TextChanged.Subscribe(IsEmpty).DisposeWith(disposable);
           

            // Only selections finished by mouse or keyboard key add a participant. An item that
            // isn't an EntityStatusFieldViewModel casts to null and is dropped before the command
            // runs.
            Observable.FromEventPattern(CustomSearchTextBox, "PostSelectionFinished")
                .Where(x => x.EventArgs is PostSelectionFinishedArgs
                {
                    EventCause: EventCause.Mouse or EventCause.KeyboardKey
                })
                .Select(x => (x.Sender as CustomSearchTextBox)?.SelectedItem as EntityStatusFieldViewModel)
                .WhereNotNull()
                .InvokeCommand(this.ViewModel, x => x.CommandAddParticipant)
                .DisposeWith(disposable);

            this.BindCommand(this.ViewModel, viewModel => viewModel.CommandAddManuallyConferenceParticipant,
                view => view.ButtonAddManuallyConferenceParticipant).DisposeWith(disposable);
            this.BindCommand(this.ViewModel, viewModel => viewModel.SubmitAsyncCommand, view => view.ButtonSave).DisposeWith(disposable);
            this.BindCommand(this.ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel).DisposeWith(disposable);

            this.Bind(this.ViewModel, viewModel => viewModel.SelectedOccurence, view => view.ComboBoxOccurence.SelectedItem)
                .DisposeWith(disposable);

            this.Bind(this.ViewModel, viewModel => viewModel.SelectedDate,
                        view => view.DatePickerSelectedStartDate.SelectedDate)
                .DisposeWith(disposable);

            this.Bind(this.ViewModel, viewModel => viewModel.SearchTerm, view => view.CustomSearchTextBox.Text)
                .DisposeWith(disposable);

            this.BindValidation(ViewModel, viewModel => viewModel.SelectedDate, view => view.TextBlockDateInvalid.Text)
                .DisposeWith(disposable);

            this.BindValidation(ViewModel, viewModel => viewModel.SelectedEntities, view => view.TextBlockNoModeratorError.Text)
                .DisposeWith(disposable);

            

            // Pointing DataContext at the view model lets the XAML's own bindings resolve against
            // it, and it follows any later replacement.
            this.WhenAnyValue(x => x.ViewModel)
                .BindTo(this, x => x.DataContext)
                .DisposeWith(disposable);
        });
    }

    /// <summary>
    /// Writes "00" into an emptied box. The assignment raises TextChanged again, but the text is
    /// then non-empty, so the handler stops.
    /// </summary>
    private void IsEmpty(TextChangedEventArgs e)
    {
        if (e.Source is not TextBox textBoxSource)
            return;

        if (string.IsNullOrEmpty(textBoxSource.Text))
        {
            textBoxSource.Text = "00";
        }
    }
    
    private void IsTextValidHour(TextCompositionEventArgs e)
    {
        if (e.Source is not TextBox textBoxSource)
            return;

        // Removes the selection and inserts the typed text at its start. With "2" and the caret at
        // the end, typing "4" gives "24", which fails the 20–23 branch, so Handled drops the
        // keystroke.
        var fullText = textBoxSource.Text.Remove(textBoxSource.SelectionStart, textBoxSource.SelectionLength).Insert(textBoxSource.SelectionStart, e.Text);
        e.Handled = !_regexHour.IsMatch(fullText);
    }

    private void IsTextValidMinute(TextCompositionEventArgs e)
    {
        if (e.Source is not TextBox textBoxSource)
            return;

        var fullText = textBoxSource.Text.Remove(textBoxSource.SelectionStart, textBoxSource.SelectionLength).Insert(textBoxSource.SelectionStart, e.Text);
        e.Handled = !_regexMinute.IsMatch(fullText);
    }


    /// <summary>
    /// Primary becomes true and any other result becomes false on the window's DialogResult, and
    /// then the window closes.
    /// </summary>
    private void CloseWithResult(DialogResult? dialogResult)
    {
        DialogResult = dialogResult == Models.Dialogs.DialogResult.Primary;
        Close();
    }
}
