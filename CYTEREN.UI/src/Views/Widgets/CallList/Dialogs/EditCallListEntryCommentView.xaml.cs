/*
 * Dialog window for editing a call list entry's comment, bound to its view model while active. The
 * comment box is bound both ways, the clear, save and cancel buttons run the view model's
 * commands, and a counter shows the comment length against the box's limit. When the view model's
 * DialogResult becomes non-null, the window turns it into its own boolean result and closes. The
 * IDialogView members forward to the Window so callers can show and place the dialog through that
 * interface.
 */
using System.Runtime.Versioning;
using System;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;
using CYTEREN.Localization;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.CallList.Dialogs;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Widgets.CallList.Dialogs;

/// <summary>
/// EditCallListEntryCommentView
/// </summary>
[Bindable(true)]
public partial class EditCallListEntryCommentView : IDialogView
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EditCallListEntryCommentView"/> class.
    /// </summary>
    public EditCallListEntryCommentView()
    {
        this.InitializeComponent();
        this.WhenActivated(disposable =>
        {
            // The view model is assumed to be set by activation; the first non-null result closes
            // the window through OnDialogResultReceived.
            this.ViewModel!
                .WhenAnyValue(x => x.DialogResult)
                .WhereNotNull()
                .Subscribe(OnDialogResultReceived)
                .DisposeWith(disposable);

            this
                .BindCommand(
                    this.ViewModel,
                    viewModel => viewModel.ClearCommentCommand,
                    view => view.ButtonClearComment)
                .DisposeWith(disposable);

            this
                .BindCommand(
                    this.ViewModel,
                    viewModel => viewModel.SubmitCommand,
                    view => view.ButtonSave)
                .DisposeWith(disposable);

            this
                .BindCommand(
                    this.ViewModel,
                    viewModel => viewModel.CancelCommand,
                    view => view.ButtonCancel)
                .DisposeWith(disposable);

            this
                .OneWayBind(
                    this.ViewModel,
                    viewModel => viewModel!.Title,
                    view => view.Title)
                .DisposeWith(disposable);

            // IsEdit is a bool that ReactiveUI converts to Visibility, so the clear button shows
            // only when editing.
            this
                .OneWayBind(
                    this.ViewModel,
                    viewModel => viewModel!.IsEdit,
                    view => view.ButtonClearComment.Visibility)
                .DisposeWith(disposable);

             this
                 .Bind(
                     this.ViewModel,
                     viewModel => viewModel!.Comment,
                     view => view.TextBoxComment.Text)
                 .DisposeWith(disposable);

             // The counter is recomputed whenever the text or the limit changes; with 12
             // characters and a MaxLength of 500, the format string receives 12 and "500".
             this
                 .WhenAnyValue(
                     x => x.TextBoxComment.Text,
                     x => x.TextBoxComment.MaxLength,
                     (comment, maxLength) =>
                         string.Format(
                             LocalizationResource.EditCallListEntryCommentLength,
                             comment.Length,
                             maxLength.ToString()))
                 .BindTo(
                     this,
                     x => x.TextBlockCommentLength.Text)
                 .DisposeWith(disposable);

        }
        );
    }
    
    #endregion

    #region Properties

    #region IDialogView

    /// <inheritdoc />
    Window IDialogView.Owner
    {
        // These explicit implementations forward to the Window's own members, so they are
        // reachable only through IDialogView.
        get => this.Owner;
        set => this.Owner = value;
    }

    /// <inheritdoc />
    WindowState IDialogView.WindowState
    {
        get => this.WindowState;
        set => this.WindowState = value;
    }

    /// <inheritdoc />
    WindowStartupLocation IDialogView.WindowStartupLocation
    {
        get => this.WindowStartupLocation;
        set => this.WindowStartupLocation = value;
    }

    /// <inheritdoc />
    void IDialogView.Show()
    {
        this.Show();
    }

    /// <inheritdoc />
    bool? IDialogView.ShowDialog()
    {
        return this.ShowDialog();
    }

    /// <inheritdoc />
    void IDialogView.Close()
    {
        this.Close();
    }

    /// <inheritdoc />
    void IDialogView.Hide()
    {
        this.Hide();
    }

    #endregion

    #endregion

    private void OnDialogResultReceived(DialogResult? dialogResult)
    {
        // Only Primary maps to true, and any other result gives false. WPF accepts a DialogResult
        // only on a window opened with ShowDialog.
        this.DialogResult = dialogResult == CYTEREN.UI.Models.Dialogs.DialogResult.Primary;
        this.Close();
    }
}
