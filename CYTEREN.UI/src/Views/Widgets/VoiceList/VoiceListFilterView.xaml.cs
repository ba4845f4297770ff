/*
 * Fills the folder and time combo boxes with enum values once, at construction. On activation, it
 * binds the group list one way, and the expander state and the three selections two way, so the
 * panel edits the filter view model directly. The view model also becomes the DataContext.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.UI.ViewModels.Widgets.VoiceList;

namespace CYTEREN.UI.Views.Widgets.VoiceList;

/// <summary>
/// The filter panel of the voicelist widget: folder, time span and group.
/// </summary>
public partial class VoiceListFilterView : ReactiveUserControl<VoiceListFilterViewModel>
{
	public VoiceListFilterView()
	{
		InitializeComponent();

		ComboBoxFolder.ItemsSource = Enum.GetValues<VoicemailFolder>();
		// Distinct lists the time filter members that share a value only once, while the folder
		// list keeps every member that GetValues returns.
		ComboBoxTime.ItemsSource = Enum.GetValues<TimeFilter>().Distinct();

		this.WhenActivated(disposable =>
		{
			this.OneWayBind(ViewModel, viewModel => viewModel!.GroupFilters, view => view.ComboBoxGroups.ItemsSource)
				.DisposeWith(disposable);

			this.Bind(ViewModel, viewModel => viewModel!.IsExpanded, view => view.ExpanderFilter.IsExpanded)
				.DisposeWith(disposable);
			// SelectedItem holds the enum value itself, so the view model's value shows as
			// selected only when it equals a listed value.
			this.Bind(ViewModel, viewModel => viewModel!.SelectedFolder, view => view.ComboBoxFolder.SelectedItem)
				.DisposeWith(disposable);
			this.Bind(ViewModel, viewModel => viewModel!.SelectedTimeFilter, view => view.ComboBoxTime.SelectedItem)
				.DisposeWith(disposable);
			this.Bind(ViewModel, viewModel => viewModel!.SelectedGroupFilter, view => view.ComboBoxGroups.SelectedItem)
				.DisposeWith(disposable);

			this.WhenAnyValue(x => x.ViewModel)
				.BindTo(this, x => x.DataContext)
				.DisposeWith(disposable);
		});
	}
}
