using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Media;
using ReactiveUI;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.Views.Controls
{
    /// <summary>
    /// A contact, user or key as one row: its status, its name and additional info, hover buttons
    /// and its context menu. A single click runs CommandSingleClick and a double click places a call
    /// to the primary number, each only where the view model enables it.
    /// </summary>
    public partial class EntityStatusFieldView : ReactiveUserControl<EntityStatusFieldViewModel>
    {
        public EntityStatusFieldView()
        {
            InitializeComponent();

            // The menu is built from the entries each time it is asked for; no entries show none.
            BorderField.MouseRightButtonUp += (_, _) => ContextMenuHelper.ShowContextMenu(BorderField, ViewModel?.ContextMenuEntries);

            this.WhenActivated(disposable =>
            {
                this.OneWayBind(ViewModel, viewModel => viewModel.EntityStatusViewModel, view => view.ContentControlEntityStatus.ViewModel)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.Name, view => view.TextBlockName.Text)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.AdditionalInfo, view => view.TextBlockAdditionalInfo.Text)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.AdditionalInfo, view => view.TextBlockAdditionalInfo.Visibility,
                        additionalInfo => string.IsNullOrEmpty(additionalInfo) ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);

                // The photo may overlap the border, so the field is then left without a background.
                this.OneWayBind(ViewModel, viewModel => viewModel.TransparentBackgroundRequired, view => view.BorderField.Background,
                        transparent => transparent ? Brushes.Transparent : TryFindResource(ResourceKeys.Base200) as Brush)
                    .DisposeWith(disposable);

                this.BindCommand(ViewModel, viewModel => viewModel.PlaceCallCommand, view => view.ButtonPlaceCall)
                    .DisposeWith(disposable);
                this.BindCommand(ViewModel, viewModel => viewModel.ShowRelatedChatCommand, view => view.ButtonShowRelatedChat)
                    .DisposeWith(disposable);
                this.BindCommand(ViewModel, viewModel => viewModel.ForwardCallCommand, view => view.ButtonForwardCall)
                    .DisposeWith(disposable);

                this.OneWayBind(ViewModel, viewModel => viewModel.HidePlaceCallHoverButton, view => view.ButtonPlaceCall.Visibility,
                        hide => hide ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);
                this.OneWayBind(ViewModel, viewModel => viewModel.HideShowRelatedChatHoverButton, view => view.ButtonShowRelatedChat.Visibility,
                        hide => hide ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);
                this.OneWayBind(ViewModel, viewModel => viewModel.HideForwardHoverButton, view => view.ButtonForwardCall.Visibility,
                        hide => hide ? Visibility.Collapsed : Visibility.Visible)
                    .DisposeWith(disposable);

                // The hover buttons show only while the pointer is over the field.
                this.WhenAnyValue(x => x.IsMouseOver, x => x.ViewModel.HoverButtonsVisible,
                        (isMouseOver, hoverButtonsVisible) => isMouseOver && hoverButtonsVisible ? Visibility.Visible : Visibility.Collapsed)
                    .BindTo(this, x => x.StackPanelHoverButtons.Visibility)
                    .DisposeWith(disposable);

                this.Events().MouseLeftButtonUp
                    .Where(_ => ViewModel?.IsSingleClickExecuteActive == true)
                    .Subscribe(_ => ViewModel.CommandSingleClick?.Execute(null))
                    .DisposeWith(disposable);

                // A null number makes PlaceCall use the primary number.
                this.Events().MouseDoubleClick
                    .Where(_ => ViewModel?.IsDoubleClickExecuteActive == true)
                    .Subscribe(_ => ViewModel.PlaceCallCommand.Execute(null).Subscribe())
                    .DisposeWith(disposable);
            });
        }
    }
}
