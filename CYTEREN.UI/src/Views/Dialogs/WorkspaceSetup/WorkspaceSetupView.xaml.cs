/*
 * Hosts the workspace setup dialog window and connects it to its view model when the window
 * activates. The window closes once the view model publishes a non-null DialogResult. Close and
 * reset confirmations are answered by passing this window to the interaction's input function.
 * Buttons are bound to the view model's commands, the title and grid frames are bound both ways,
 * and the view model becomes the DataContext for child controls. A collection filter leaves
 * column-type attachables out of a grouped list.
 */
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Data;
using ReactiveUI;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs.WorkspaceSetup;

public partial class WorkspaceSetupView : ReactiveWindow<WorkspaceSetupViewModel>, IDialogOwner, IDialogView
{
    public Window Window => this;

    public WorkspaceSetupView()
    {
        InitializeComponent();
        this.WhenActivated(Activate);
    }

    /// <summary>
    /// Filter handler for a CollectionViewSource: it rejects Column attachables and leaves every
    /// other item's Accepted value unchanged.
    /// </summary>
    private void GroupedWidgets_OnFilter(object sender, FilterEventArgs e)
    {
        if (e.Item is WorkspaceSetupAttachableViewModel { AttachableType: AttachableType.Column } item)
        {
            e.Accepted = false;
        }
    }

    private void Activate(CompositeDisposable disposable)
    {
        // WhereNotNull keeps the initial null DialogResult from closing the window as soon as it
        // activates.
        ViewModel
            ?.WhenAnyValue(x => x.DialogResult)
            .WhereNotNull()
            .Subscribe(CloseMe)
            .DisposeWith(disposable);

        ViewModel
            ?.ConfirmClosing
            .RegisterHandler(async interaction =>
            {
                // The interaction input is a function that is given this window, presumably as
                // owner for a confirmation prompt, and its awaited result becomes the interaction
                // output.
                var dialogResult = await interaction.Input(this);
                interaction.SetOutput(dialogResult);
            })
            .DisposeWith(disposable);

        ViewModel
            ?.ConfirmReset
            .RegisterHandler(async interaction =>
            {
                var dialogResult = await interaction.Input(this);
                interaction.SetOutput(dialogResult);
            })
            .DisposeWith(disposable);

        this
            .BindCommand(ViewModel,
                viewModel => viewModel.ResetCommand,
                view => view.ButtonReset)
            .DisposeWith(disposable);

        this
            .BindCommand(ViewModel,
                viewModel => viewModel.SubmitCommand,
                view => view.ButtonSave)
            .DisposeWith(disposable);

        this
            .BindCommand(ViewModel,
                viewModel => viewModel.CancelAsyncCommand,
                view => view.ButtonClose)
            .DisposeWith(disposable);
        
        this.OneWayBind(ViewModel, 
                viewModel => viewModel.Placeholder,
                view => view.ExtendedGrid.Placeholder)
            .DisposeWith(disposable);
        
        this.OneWayBind(ViewModel, 
                viewModel => viewModel.IsQueueAssigned,
                view => view.ExpanderQueues.Visibility,
                vmToViewConverterOverride: new BooleanToVisibilityTypeConverter())
            .DisposeWith(disposable);
        
        this.Bind(ViewModel,
            viewModel => viewModel.WorkspaceTitle,
            view => view.TextBoxWorkspaceTitle.Text)
            .DisposeWith(disposable);      
        
        // Two-way binding, so frame edits made in the grid flow back into the view model's
        // WorkspaceSetupFrames.
        this.Bind(ViewModel,
            viewModel => viewModel.WorkspaceSetupFrames,
            view => view.ExtendedGrid.GridFrames)
            .DisposeWith(disposable);

        // Inject the DataContext, so that all UserControl are able to access their ViewModel instances
        this
            .WhenAnyValue(x => x.ViewModel)
            .BindTo(this, x => x.DataContext)
            .DisposeWith(disposable);
    }

    private void CloseMe(DialogResult? dialogResult)
    {
        // Maps the view model result onto the window's boolean result: true only for Primary, and
        // false for any other value.
        DialogResult = dialogResult == Models.Dialogs.DialogResult.Primary;
        Close();
    }
}
