/*
 * Edits the folder where received chat files go. The folder is loaded from
 * SettingsManager.Settings on activation and can be replaced through a folder-picker dialog.
 * IsChanged compares it with the stored value, and SaveAsync writes it back.
 */
using System.Reactive.Disposables;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.Services.Base;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Common.Base;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Base;
using CYTEREN.Localization;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Chat.Controls;

public class SettingsChatReceiveFilesViewModel : SettingsSectionViewModel
{
    #region Variables

    private readonly IDialogService _dialogService;

    #endregion

    #region Properties

    /// <summary>
    /// Marked Reactive, so a folder chosen through the command raises a change notification for the
    /// bound view.
    /// </summary>
    [Reactive] public string ReceivedFilesFolder { get; set; }

    public override SettingsSection SettingsSection { get; } = SettingsSection.ChatReceiveFiles;

    public ICommand CommandChangeReceiveFilesDirectory { get; }

    #endregion

    #region Constructors

    public SettingsChatReceiveFilesViewModel(IDialogService? dialogService = null)
    {
        _dialogService = dialogService ?? Locator.Current.GetService<IDialogService>();

        Anchor = new AnchorViewModel(LocalizationResource.CommonReceiveFiles, ImageManager.GetIconUri("paperclip.svg"));

        // Each activation resets the field to the stored folder, discarding a pick that was not
        // saved.
        this.WhenActivated((CompositeDisposable disposable) => { ReceivedFilesFolder = SettingsManager.Settings.ReceivedFilesFolder; });

        CommandChangeReceiveFilesDirectory = ReactiveCommand.CreateFromTask(ChangeReceiveFilesDirectoryAsync);
    }

    #endregion

    #region Methods

    public override bool IsChanged()
    {
        if (ReceivedFilesFolder != SettingsManager.Settings.ReceivedFilesFolder) { return true; }

        if (base.IsChanged()) { return true; }

        return false;
    }

    public override async Task SaveAsync()
    {
        SettingsManager.Settings.ReceivedFilesFolder = ReceivedFilesFolder;

        await base.SaveAsync();
    }

    /// <summary>
    /// An empty or null result, as when the dialog returns no path, leaves the current folder as it
    /// is. Any exception from the dialog resets the folder to the default instead of reaching the
    /// command.
    /// </summary>
    private async Task ChangeReceiveFilesDirectoryAsync()
    {
        try
        {
            var result = await _dialogService.GetFolderPathDialog();

            if (!String.IsNullOrEmpty(result)) { ReceivedFilesFolder = result; }
        }
        catch (Exception)
        {
            // The fully qualified name is needed because, inside this namespace, Settings resolves
            // to the CYTEREN.UI.ViewModels.Dialogs.Settings namespace and not to the model class.
            ReceivedFilesFolder = CYTEREN.UI.Models.Settings.DefaultReceivedFilesFolder;
        }
    }

    #endregion
}
