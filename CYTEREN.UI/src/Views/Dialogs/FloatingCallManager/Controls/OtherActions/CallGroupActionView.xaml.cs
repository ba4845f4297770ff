/*
 * Draws one entry of the call group action list: an SVG icon from ImageUri beside the Title text.
 * Both are bound one way from CallGroupActionViewModel while the view is active.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager.Controls.OtherActions;

/// <summary>
/// Interaction logic for CallGroupActionView.xaml
/// </summary>
public partial class CallGroupActionView : ReactiveUserControl<CallGroupActionViewModel>
{
    public CallGroupActionView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.ImageUri, view => view.SvgImageIcon.UriSource)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text)
                .DisposeWith(disposable);
        });
    }
}
