/*
 * Base for one section inside a settings category: the category calls IsChanged to decide which
 * sections to save and then awaits SaveAsync, whose default only runs the DoAfterSave hook, itself
 * empty unless overridden.
 */
using System.Threading.Tasks;
using ReactiveUI;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Dialogs.Settings;
using CYTEREN.UI.ViewModels.Controls;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Base;

public abstract class SettingsSectionViewModel : DisposableReactiveObject, IActivatableViewModel
{
    public abstract SettingsSection SettingsSection { get; }
    public AnchorViewModel? Anchor { get; protected set; }

    public ViewModelActivator Activator { get; }

    protected SettingsSectionViewModel()
    {
        Activator = new ViewModelActivator();
    }

    public virtual bool IsChanged()
    {
        return false;
    }

    public virtual async Task SaveAsync()
    {
        await DoAfterSave();
    }

    protected virtual Task DoAfterSave()
    {
        return Task.CompletedTask;
    }
}
