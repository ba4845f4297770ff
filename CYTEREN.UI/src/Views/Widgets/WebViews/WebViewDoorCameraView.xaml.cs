using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.WebViews;

namespace CYTEREN.UI.Views.Widgets.WebViews;

/// <summary>Interaction logic for WebViewDoorCameraView.xaml</summary>
public partial class WebViewDoorCameraView : ReactiveUserControl<WebViewDoorCameraViewModel>
{
  public WebViewDoorCameraView()
  {
    InitializeComponent();
    this.WhenActivated(
      disposable =>
      {
        this.OneWayBind(ViewModel!,
                        viewModel => viewModel.WebViewDoorCamera.Title,
                        view => view.TextBlockTitle.Text)
            .DisposeWith(disposable);

        // The view model polls the camera once a second while it is active.
        this.OneWayBind(ViewModel!,
                        viewModel => viewModel.CameraImage,
                        view => view.ImageCamera.Source)
            .DisposeWith(disposable);
      });
  }
}
