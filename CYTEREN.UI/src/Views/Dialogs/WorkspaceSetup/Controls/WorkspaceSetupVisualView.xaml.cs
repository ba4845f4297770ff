/*
 * Binds a visual's placeholder card (title, icon, detach button) to its view model and recolors it
 * while it is being adjusted or hovered. Bindings on IsAdjusting set the header background, the
 * frame brush and the visibility of two resize polygons. Two subscriptions, one on IsAdjusting and
 * one on the control's IsMouseOver, both call ChangeHoverColoring, which writes those same four
 * properties directly. All bindings and subscriptions are disposed when the control is
 * deactivated.
 */
using System;
using System.Reactive.Disposables;
using CYTEREN.UI.Controls;
using System.Windows.Controls;
using System.Windows.Media;
using ReactiveUI;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using System.Windows;

namespace CYTEREN.UI.Views.Dialogs.WorkspaceSetup.Controls
{
    /// <summary>
    /// Interaction logic for WorkspaceSetupVisualView.xaml.
    /// </summary>
    public partial class WorkspaceSetupVisualView : ReactiveUserControl<WorkspaceSetupVisualViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceSetupVisualView" /> class.
        /// </summary>
        public WorkspaceSetupVisualView()
        {
            InitializeComponent();

            this.WhenActivated(disposable =>
            {
                this.BindCommand(ViewModel, viewModel => viewModel.DetachCommand, view => view.ButtonDetach)
                    .DisposeWith(disposable);
                this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                    .DisposeWith(disposable);

                // highlight the header and the frame while the visual is being adjusted
                this.OneWayBind(ViewModel, viewModel => viewModel.IsAdjusting, 
                                   view => view.BorderHeader.Background,
                                   x => x ? FindResource(ResourceKeys.Primary600) as Brush : Brushes.Transparent)
                    .DisposeWith(disposable);

                // FindResource throws if the key is missing, and the as-cast yields null if the
                // resource is not a Brush.
                this.OneWayBind(ViewModel, viewModel => viewModel.IsAdjusting, 
                                            view => view.BorderPlaceholder.BorderBrush,
                                            x => x ? FindResource(ResourceKeys.Primary600) as Brush 
                                                    : FindResource(ResourceKeys.Base1000) as Brush)
                    .DisposeWith(disposable);

                // get the control's icon image
                this.OneWayBind(ViewModel, viewModel => viewModel.IconUri, view => view.SvgImage.UriSource)
                    .DisposeWith(disposable);

                // show the resize handles while the visual is being adjusted
                this.OneWayBind(ViewModel, viewModel => viewModel.IsAdjusting,
                            view => view.PolygonHoverResizeLeft.Visibility,
                            x => x ? Visibility.Visible : Visibility.Collapsed)
                     .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.IsAdjusting,
                            view => view.PolygonHoverResizeRight.Visibility,
                            x => x ? Visibility.Visible : Visibility.Collapsed)
                     .DisposeWith(disposable);

                // Reruns the hover logic whenever IsAdjusting changes, passing the current mouse
                // state. The null check guards the ViewModel property reads.
                this.WhenAnyValue(x => x.ViewModel!.IsAdjusting)
                    .Subscribe(isCurrentlyAdjusting =>
                    {
                        if (ViewModel is null)
                            return;

                        ChangeHoverColoring(IsMouseOver, isCurrentlyAdjusting, ViewModel.IsLocked, ViewModel.AttachableType);
                    })
                    .DisposeWith(disposable);

                // IsMouseOver is the control's own WPF property, so hover changes reach
                // ChangeHoverColoring without any mouse event handlers.
                this.WhenAnyValue(x => x.IsMouseOver)
                    .Subscribe(isMouseOver =>
                    {
                        if (ViewModel is null)
                            return;

                        ChangeHoverColoring(isMouseOver, ViewModel.IsAdjusting, ViewModel.IsLocked, ViewModel.AttachableType);
                    })
                    .DisposeWith(disposable);
            });
        }
        /// <summary>
        /// Drives the same four properties as the IsAdjusting bindings. The early returns leave
        /// them untouched, so a hovered, locked, non-adjusting visual keeps its transparent header
        /// and Base1000 frame.
        /// </summary>
        private void ChangeHoverColoring(bool isMouseOver, bool isCurrentlyAdjusting, bool isLocked, AttachableType attachableType)
        {
            // if it is "locked", currently adjusted or a side area, then we have nothing to do
            if (isLocked)
                return;

            if (isCurrentlyAdjusting)
                return;

            // Side areas never receive a hover highlight or resize grips.
            if(attachableType == AttachableType.SideArea)
                return;

            // highlight the visual and show both resize grips while it is hovered
            if (isMouseOver)
            {
                // These are the same values the IsAdjusting bindings use for true, so hovering
                // looks like adjusting.
                BorderHeader.Background = FindResource(ResourceKeys.Primary600) as Brush;
                BorderPlaceholder.BorderBrush = FindResource(ResourceKeys.Primary600) as Brush;
                PolygonHoverResizeLeft.Visibility = Visibility.Visible;
                PolygonHoverResizeRight.Visibility = Visibility.Visible;
            }
            else
            {
                // These match the bindings' values for false, so moving the pointer away restores
                // the look of a visual that is not being adjusted.
                BorderHeader.Background = Brushes.Transparent;
                BorderPlaceholder.BorderBrush = FindResource(ResourceKeys.Base1000) as Brush;
                PolygonHoverResizeLeft.Visibility = Visibility.Collapsed;
                PolygonHoverResizeRight.Visibility = Visibility.Collapsed;
            }
        }
    }
}
