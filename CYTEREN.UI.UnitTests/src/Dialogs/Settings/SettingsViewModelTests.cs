/*
 * An empty test class for the top-level settings view model. It declares no fields, setup methods
 * or tests, so running the fixture executes nothing. Any test added here has to build its own view
 * model and mocks.
 */
using NUnit.Framework;
using CYTEREN.UI.Services.Applications.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using Moq;
using CYTEREN.Domain.Services.Configuration.Interfaces;
using CYTEREN.UI.Services.Helpers.LayoutController.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.UserAccount;
using CYTEREN.Domain.Services.AudioDevices.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Event.Args;
using CYTEREN.Domain.Services.Busylight.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Manager;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings;

public class SettingsViewModelTests
{
    
}
