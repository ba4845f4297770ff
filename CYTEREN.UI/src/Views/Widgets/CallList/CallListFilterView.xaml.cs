/*
 * Connects a call-list filter panel to its view model while the control is active. The group,
 * folder and time combo boxes get their item lists from the view model one way, while the expander
 * state and each combo box's selection sync both ways. Every binding is disposed on deactivation.
 */
using System.Reactive.Disposables;
using ReactiveUI;
using CYTEREN.UI.ViewModels.Widgets.CallList;

namespace CYTEREN.UI.Views.Widgets.CallList;

public partial class CallListFilterView : ReactiveUserControl<CallListFilterViewModel>
{
	public CallListFilterView()
	{
		InitializeComponent();

		this.WhenActivated(disposable =>
		{
			// Item lists flow one way only; the view never writes a list back into the view model.
			this.OneWayBind(ViewModel, viewModel => viewModel!.GroupFilters, view => view.ComboBoxGroups.ItemsSource)
				.DisposeWith(disposable);
			this.OneWayBind(ViewModel, viewModel => viewModel!.Folders, view => view.ComboBoxFolder.ItemsSource)
				.DisposeWith(disposable);
			this.OneWayBind(ViewModel, viewModel => viewModel!.TimeFilters, view => view.ComboBoxTime.ItemsSource)
				.DisposeWith(disposable);

			// Two-way bindings, so a user's pick or expand toggle updates the view model, and view
			// model changes move the controls.
			this.Bind(ViewModel, viewModel => viewModel!.IsExpanded, view => view.ExpanderFilter.IsExpanded)
				.DisposeWith(disposable);
			this.Bind(ViewModel, viewModel => viewModel!.SelectedFolder, view => view.ComboBoxFolder.SelectedItem)
				.DisposeWith(disposable);
			this.Bind(ViewModel, viewModel => viewModel!.SelectedTimeFilter, view => view.ComboBoxTime.SelectedItem)
				.DisposeWith(disposable);
			this.Bind(ViewModel, viewModel => viewModel!.SelectedGroupFilter, view => view.ComboBoxGroups.SelectedItem)
				.DisposeWith(disposable);

			// Keeps DataContext equal to ViewModel, so any markup bindings resolve against the
			// same instance.
			this.WhenAnyValue(x => x.ViewModel)
				.BindTo(this, x => x.DataContext)
				.DisposeWith(disposable);
		});
	}
}
