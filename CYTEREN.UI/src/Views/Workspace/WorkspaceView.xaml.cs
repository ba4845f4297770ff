using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.Controls;
using CYTEREN.UI.ViewModels.Workspace;

namespace CYTEREN.UI.Views.Workspace;

/// <summary>
/// Lays the workspace's frames out on its grid of GridSize rows and columns; a frame spans
/// Height rows and Width columns from its Row and Column.
/// </summary>
public partial class WorkspaceView : ReactiveUserControl<WorkspaceViewModel>
{
  private const int GridSize = 24;

  public WorkspaceView()
  {
    InitializeComponent();

    for (int index = 0; index < GridSize; index++)
    {
      GridFrames.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
      GridFrames.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
    }

    this.WhenActivated(
      disposable =>
      {
        // The setup dialog replaces the whole frame list, so the grid is rebuilt on each change.
        this.WhenAnyValue(view => view.ViewModel!.WorkspaceFrames)
            .Subscribe(ShowFrames)
            .DisposeWith(disposable);
      });
  }

  private void ShowFrames(List<WorkspaceFrameViewModel>? workspaceFrames)
  {
    GridFrames.Children.Clear();

    foreach (WorkspaceFrameViewModel workspaceFrame in workspaceFrames ?? new List<WorkspaceFrameViewModel>())
    {
      var frameControl = new ReactiveContentControl { ViewModel = workspaceFrame };
      Grid.SetRow(frameControl, workspaceFrame.Row);
      Grid.SetColumn(frameControl, workspaceFrame.Column);
      Grid.SetRowSpan(frameControl, System.Math.Max(1, workspaceFrame.Height));
      Grid.SetColumnSpan(frameControl, System.Math.Max(1, workspaceFrame.Width));
      GridFrames.Children.Add(frameControl);
    }
  }
}
