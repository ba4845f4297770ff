/*
 * Shows an icon and a title taken from the view model and recolors both while the pointer is over
 * the control. The two bindings and the hover subscription are created when the control activates.
 * All three are registered on the same disposable, so they are torn down together when it
 * deactivates and rebuilt on the next activation.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Media;
using ReactiveUI;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.Views.Controls;

//  ******************************************************************
/// <summary>
/// Interaction logic for AnchorView.xaml
/// </summary>
public partial class AnchorView : ReactiveUserControl<AnchorViewModel>
{
    //  ******************************************************************
    /// <summary>
    /// Constructor
    /// </summary>
    public AnchorView()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, 
                            viewModel => viewModel.ImageUri, 
                            view => view.SvgImageIcon.UriSource)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, 
                            viewModel => viewModel.Title, 
                            view => view.TextBlockTitle.Text)
				.DisposeWith(disposable);
            // WhenAnyValue emits the current IsMouseOver value when subscribed, so the colors are
            // set once on activation and then again on every hover change.
            this.WhenAnyValue(x => x.IsMouseOver)
                .Subscribe(ChangeColoring)
                .DisposeWith(disposable);
        });
    }

    //  ******************************************************************
    /// <summary>
    /// Change the coloring
    /// </summary>
    /// <param name="isMouseOver">Flag indicating if it is mouseover status</param>
    private void ChangeColoring(bool isMouseOver)
    {
        if (isMouseOver)
		{
            // Hover uses the Base300 pair; the else branch restores the Base100 pair, so the brush
            // and the icon color always change together.
            TextBlockTitle.Foreground = FindResource(ResourceKeys.Base300) as Brush;
            // FindResource throws if the key is missing, while "as Color?" gives null when the
            // resource exists but is not a Color.
            SvgImageIcon.OverrideColor = FindResource(ResourceKeys.Base300Color) as Color?;
		}
        else
        {
            TextBlockTitle.Foreground = FindResource(ResourceKeys.Base100) as Brush;
            SvgImageIcon.OverrideColor = FindResource(ResourceKeys.Base100Color) as Color?;
        }
    }
}
