/*
 * Shows the telephony settings dialog: a list of section anchors beside the section contents, with
 * Save and Cancel bound to view-model commands. Both lists are fed from the same SettingSections
 * collection. Choosing an anchor scrolls the content to the matching section. Scrolling also
 * happens once when the control loads. The activation bindings are released when the view
 * deactivates, and so is the load subscription made in the constructor.
 */
using System;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Telephony;
using ReactiveUI;
using CYTEREN.Localization.Generated;
using CYTEREN.UI.Helper;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.UI.Helper.Extensions;


namespace CYTEREN.UI.Views.Dialogs.Settings.Telephony;

public partial class SettingsTelephonyView : ReactiveUserControl<SettingsTelephonyViewModel>
{
    #region Constructors

    public SettingsTelephonyView()
    {
        {
        InitializeComponent();

        // This subscription is made once here, outside WhenActivated, so it lasts from
        // construction until the first activation scope ends.
        var loadedEventDisposable = ControlSettingsTelephony.Events().Loaded.Subscribe(_ =>
        {
            ItemsControlContent.TryScrollToControl(ViewModel.SelectedAnchor);
        });

        this.WhenActivated(disposable =>
        {
            this.BindCommand(ViewModel, viewModel => viewModel.SaveCommand, view => view.ButtonSave).DisposeWith(disposable);
            this.BindCommand(ViewModel, viewModel => viewModel.CancelCommand, view => view.ButtonCancel).DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.Title, view => view.TextBlockTitle.Text).DisposeWith(disposable);

            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ListBoxAnchors.ItemsSource)
                .DisposeWith(disposable);
            
            // Because both lists share one collection, a selected anchor is also an item of this
            // control, which TryScrollToControl looks up.
            this.OneWayBind(ViewModel, viewModel => viewModel.SettingSections, view => view.ItemsControlContent.ItemsSource)
                .DisposeWith(disposable);
            
            // Two-way: a click updates the view model, and setting SelectedAnchor in code moves
            // the list selection.
            this.Bind(ViewModel, viewModel => viewModel.SelectedAnchor, view => view.ListBoxAnchors.SelectedItem)
                .DisposeWith(disposable);

            // Scrolls on every SelectedAnchor change, whether it comes from a click or from the
            // view model.
            this.WhenAnyValue(x => x.ViewModel!.SelectedAnchor)
                .Subscribe(x =>
                {
                    ItemsControlContent.TryScrollToControl(x);
                })
                .DisposeWith(disposable);
            
            // Ties the Loaded subscription to this activation's disposables, so it is released on
            // deactivation.
            Disposable.Create(() =>
            {
                loadedEventDisposable.Dispose();
            }).DisposeWith(disposable);
        });
        }
    }

    #endregion
}
