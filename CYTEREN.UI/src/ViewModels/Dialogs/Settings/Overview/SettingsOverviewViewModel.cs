/*
 * Builds the settings overview from one tab per category view model. It also provides a command
 * that forwards a chosen category to the settings dialog's navigation.
 */
namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Overview
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Reactive;
  using ReactiveUI;
  using CYTEREN.UI.Models;
  using CYTEREN.UI.Models.Dialogs.Settings;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
  using CYTEREN.UI.ViewModels.Dialogs.Settings.Overview.Controls;

  public class SettingsOverviewViewModel : DisposableReactiveObject
  {
    private bool _disposed;

    public List<SettingsOverviewTabViewModel> SettingsOverviewTabs { get; }

    public ReactiveCommand<SettingsCategory, Unit> NavigateCommand { get; }

    public SettingsOverviewViewModel(SettingsViewModel settingsViewModel, IEnumerable<SettingsCategoryViewModel> settingsCategoryViewModels)
    {
      // Tabs are copied into a list in the given order. The sequence is enumerated once, and later
      // changes to it are not seen.
      SettingsOverviewTabs = settingsCategoryViewModels.Select(settingsCategoryViewModel => new SettingsOverviewTabViewModel(settingsCategoryViewModel)).ToList();

      NavigateCommand = ReactiveCommand.CreateFromTask<SettingsCategory>(settingsCategory => settingsViewModel.NavigateAsync(settingsCategory));
    }

    protected override void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
          // Only the command is disposed, because the tabs hold nothing disposable.
          NavigateCommand?.Dispose();
        }

        _disposed = true;
      }

      base.Dispose(disposing);
    }
  }
}
