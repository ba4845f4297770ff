using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Overview;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Overview.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Overview;

/// <summary>
/// One tab per settings category; choosing a tab opens its category.
/// </summary>
public partial class SettingsOverview : ReactiveUserControl<SettingsOverviewViewModel>
{
    public SettingsOverview()
    {
        InitializeComponent();

        this.WhenActivated(disposable =>
        {
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingsOverviewTabs, view => view.ListBoxTabs.ItemsSource)
                .DisposeWith(disposable);

            // The selection is cleared again, so the same tab can be chosen once more later.
            ListBoxTabs.Events().SelectionChanged
                .Select(_ => ListBoxTabs.SelectedItem as SettingsOverviewTabViewModel)
                .WhereNotNull()
                .Do(_ => ListBoxTabs.SelectedItem = null)
                .Select(tab => tab.SettingsCategory)
                .InvokeCommand(this, x => x.ViewModel!.NavigateCommand)
                .DisposeWith(disposable);
        });
    }
}
