/*
 * Shows one draggable tile for a workspace setup view model, with its title, icon and border
 * colors bound to the view model. While the view model is not active, pressing the left button and
 * moving the mouse starts a drag that carries the view model itself as its data. During the drag
 * the tile uses pressed colors, and a feedback visual follows the pointer. When the drag ends,
 * hover or base colors come back. An active tile shows a No cursor, has a dimmed icon and cannot
 * be dragged.
 */
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ReactiveUI;
using CYTEREN.UI.Helper.DragDrop;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;

namespace CYTEREN.UI.Views.Dialogs.WorkspaceSetup.Controls;

public partial class WorkspaceSetupAttachableView : ReactiveUserControl<WorkspaceSetupAttachableViewModel>
{
    /// <summary>
    /// Set only around the DoDragDrop call; while it is set, ChangeHoverColoring does not reset a
    /// tile the pointer has left back to base colors.
    /// </summary>
    private bool _isDragging;

    public WorkspaceSetupAttachableView()
    {
        InitializeComponent();
        this.WhenActivated(Activate);
    }

    /// <summary>
    /// Runs on every mouse move over the tile, so the cursor and colors are re-evaluated
    /// continuously rather than only on button events.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        if (ViewModel == null)
        {
            return;
        }

        if (ViewModel.IsActive)
        {
            Cursor = Cursors.No;

            return;
        }

        Cursor = Cursors.SizeAll;

        switch (e.LeftButton)
        {
            case MouseButtonState.Pressed:
                // Order matters: the flag, pressed colors and feedback visual are all set before
                // DoDragDrop, because that call does not return until the drop completes or is
                // cancelled.
                _isDragging = true;

                BorderDragableWidget.Background = FindResource(ResourceKeys.Primary300) as Brush;
                BorderDragableWidget.BorderBrush = FindResource(ResourceKeys.Primary600) as Brush;

                DragDropHelper.CreateDragDropFeedback(this);

                // Passes the view model instance as the drag data, so a drop target receives the
                // view model object and not a copy of its text.
                DragDrop.DoDragDrop(this, ViewModel, DragDropEffects.Copy);

                _isDragging = false;

                DragDropHelper.RemoveDragDropFeedback();

                // Reads IsMouseOver after the drag ends: if the pointer is still over the tile,
                // hover colors are applied; otherwise base colors are.
                ChangeHoverColoring((IsMouseOver, ViewModel));

                break;

            // No left button is pressed, so any leftover feedback visual is removed and the tile
            // colors follow hover state.
            default:
                _isDragging = false;

                DragDropHelper.RemoveDragDropFeedback();

                ChangeHoverColoring((IsMouseOver, ViewModel));

                break;
        }
    }

    /// <summary>
    /// Fires repeatedly during DoDragDrop, keeping the feedback visual positioned under the
    /// pointer.
    /// </summary>
    protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
    {
        DragDropHelper.MoveDragDropFeedback();
    }

    /// <summary>
    /// Leaves colors untouched for a null or active view model, because the IsActive bindings in
    /// Activate own the colors in those cases.
    /// </summary>
    private void ChangeHoverColoring((bool isMouseOver, WorkspaceSetupAttachableViewModel? viewModel) properties)
    {
        var (isMouseOver, viewModel) = properties;

        if (viewModel == null)
        {
            return;
        }

        if (viewModel.IsActive)
        {
            return;
        }

        switch (isMouseOver)
        {
            case true:
                BorderDragableWidget.Background = FindResource(ResourceKeys.Base100) as Brush;
                BorderDragableWidget.BorderBrush = FindResource(ResourceKeys.Primary600) as Brush;
                break;

            default:
                if (_isDragging)
                {
                    break;
                }

                BorderDragableWidget.Background = FindResource(ResourceKeys.Base200) as Brush;
                BorderDragableWidget.BorderBrush = FindResource(ResourceKeys.Base100) as Brush;
                break;
        }
    }

    /// <summary>
    /// Selector for the Background binding: Base100 when active, Base200 when inactive.
    /// </summary>
    private Brush? GetBackgroundColor(bool isActive)
    {
        return isActive
            ? FindResource(ResourceKeys.Base100) as Brush
            : FindResource(ResourceKeys.Base200) as Brush;
    }

    private Brush? GetBorderBrushColor(bool isActive)
    {
        return FindResource(ResourceKeys.Base100) as Brush;
    }

    /// <summary>
    /// Each binding is disposed when the view deactivates, which stops updates to controls that are
    /// no longer shown.
    /// </summary>
    private void Activate(CompositeDisposable obj)
    {
        this
            .OneWayBind(ViewModel,
                viewModel => viewModel!.Title,
                view => view.TextBlockTitle.Text)
            .DisposeWith(obj);

        this
            .OneWayBind(ViewModel,
                viewModel => viewModel!.IconUri,
                view => view.ImageWidget.UriSource)
            .DisposeWith(obj);

        // Example: IsActive true gives an icon opacity of 0.3, and false gives 1.0.
        this
            .OneWayBind(ViewModel,
                viewModel => viewModel!.IsActive,
                view => view.ImageWidget.Opacity,
                selector: isActive => isActive ? 0.3 : 1.0)
            .DisposeWith(obj);

        this
            .OneWayBind(ViewModel,
                viewModel => viewModel!.IsActive,
                view => view.BorderDragableWidget.Background,
                selector: GetBackgroundColor)
            .DisposeWith(obj);

        this
            .OneWayBind(ViewModel,
                viewModel => viewModel!.IsActive,
                view => view.BorderDragableWidget.BorderBrush,
                selector: GetBorderBrushColor)
            .DisposeWith(obj);
    }
}
