/*
 * An empty test class for the chat settings view model.
 */
using NUnit.Framework;
using CYTEREN.UI.Services.Applications.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Settings;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings;

public class SettingsChatViewModelTests
{

}
