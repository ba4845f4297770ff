using CYTEREN.UI.Models.Dialogs;
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;
using CYTEREN.UI.Views.Dialogs.Base;

namespace CYTEREN.UI.Views.Dialogs.Settings
{
    /// <summary>
    /// Interaction logic for SettingsView.
    /// </summary>
    public partial class SettingsView : ReactiveWindow<SettingsViewModel>, IDialogOwner, IDialogView
    {
        /// <summary>
        /// Gets the <see cref="SettingsView"/>.
        /// </summary>
        public Window Window => this;

        /// <summary>
        /// Gets a <see langword="bool"/> value that indicates whether the 'Settings Dialog' is being closed.
        /// </summary>
        public bool IsClosing { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsView" /> class.
        /// </summary>
        public SettingsView()
        {
            InitializeComponent();

            this.WhenActivated(disposable =>
            {

              // Only registered if a ViewModel exists at activation; a later ViewModel gets no
              // handler.
              ViewModel?.ConfirmNavigateOverview.RegisterHandler(
                async interaction =>
                {
                    // The window itself is passed in, presumably as the owner of the confirmation
                    // dialog; its answer becomes the interaction output.
                    var result = await interaction.Input(this);
                    interaction.SetOutput(result);
                })
                .DisposeWith(disposable);

            // IsClosing is set before CleanUpCommand runs, so code reacting to cleanup already
            // sees the window as closing.
            this.Events().Closing.Select(_ => Unit.Default)
                .Do(_ => IsClosing = true)
                .InvokeCommand(this, x => x.ViewModel!.CleanUpCommand)
                .DisposeWith(disposable);

            this.BindCommand(ViewModel, viewModel => viewModel.NavigateOverviewCommand, view => view.ButtonOverview)
                .DisposeWith(disposable);
            this.OneWayBind(ViewModel, viewModel => viewModel.ImageUriOverview, view => view.SvgImageOverview.UriSource)
                .DisposeWith(disposable);

            // The selected category view model drives which settings page ContentControl shows.
            this.OneWayBind(ViewModel, viewModel => viewModel.SelectedSettingCategory, view => view.ContentControl.ViewModel)
                .DisposeWith(disposable);
            });
        }

    }
}
