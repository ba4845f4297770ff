/*
 * Binds a settings control's culture combo box and three window-behaviour check boxes two-way to
 * matching view-model properties, only while the control is active. On each activation, every Bind
 * links one view-model property to one control property, and the returned subscription is added to
 * that activation's disposable so all four end together on deactivation.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;

using ReactiveUI;

using CYTEREN.UI.ViewModels.Dialogs.Settings.Personalization.Controls;

namespace CYTEREN.UI.Views.Dialogs.Settings.Personalization.Controls
{
    public partial class SettingsPersonalizationDisplayView : ReactiveUserControl<SettingsPersonalizationDisplayViewModel>
    {
        public SettingsPersonalizationDisplayView()
        {
            // Must run before the bindings, because they read the named controls that this call
            // creates from the markup.
            InitializeComponent();

            // https://github.com/reactiveui/ReactiveUI/issues/806#issuecomment-192928481
            this.WhenActivated(disposable =>
            {
                // Each Bind pushes changes both ways, and DisposeWith makes a later re-activation
                // create fresh bindings rather than stacking duplicates.
                this.Bind(ViewModel,
                          viewModel => viewModel.SelectedCulture,
                          view => view.ComboBoxCultures.SelectedItem)
                    .DisposeWith(disposable);

                // https://www.codeproject.com/Articles/1132779/WPF-Generate-Binding-Paths-From-Lambdas-in-Csharp
                this.Bind(ViewModel,
                          viewModel => viewModel.StartMinimized,
                          view => view.CheckBoxStartMinimized.IsChecked)
                    .DisposeWith(disposable);

                // https://www.codeproject.com/Articles/1132779/WPF-Generate-Binding-Paths-From-Lambdas-in-Csharp
                this.Bind(ViewModel,
                          viewModel => viewModel.MinimizeToTrayIcon,
                          view => view.CheckBoxMinimizeToTrayIcon.IsChecked)
                    .DisposeWith(disposable);

                // https://www.codeproject.com/Articles/1132779/WPF-Generate-Binding-Paths-From-Lambdas-in-Csharp
                this.Bind(ViewModel,
                          viewModel => viewModel.ShowWindowTopmost,
                          view => view.CheckBoxShowWindowTopmost.IsChecked)
                    .DisposeWith(disposable);
            });
        }
    }
}
