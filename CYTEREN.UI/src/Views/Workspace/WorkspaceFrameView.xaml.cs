using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Workspace;

namespace CYTEREN.UI.Views.Workspace;

/// <summary>
/// A frame's header (icon and title) above the widget it holds; the widget's view comes from the
/// view locator.
/// </summary>
public partial class WorkspaceFrameView : ReactiveUserControl<WorkspaceFrameViewModel>
{
  public WorkspaceFrameView()
  {
    InitializeComponent();
    this.WhenActivated(
      disposable =>
      {
        this.OneWayBind(ViewModel!,
                        viewModel => viewModel.Title,
                        view => view.TextBlockTitle.Text)
            .DisposeWith(disposable);

        this.OneWayBind(ViewModel!,
                        viewModel => viewModel.IconUri,
                        view => view.SvgImageIcon.UriSource)
            .DisposeWith(disposable);

        this.OneWayBind(ViewModel!,
                        viewModel => viewModel.Content,
                        view => view.ContentControlContent.ViewModel)
            .DisposeWith(disposable);
      });
  }
}
