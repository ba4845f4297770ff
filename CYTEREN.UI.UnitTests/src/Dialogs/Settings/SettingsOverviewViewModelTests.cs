/*
 * An empty test class for the settings overview view model; it contains no tests.
 */
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using NUnit.Framework;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls;
using CYTEREN.StarMobile.Domain.Enums;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings;

public class SettingsOverviewViewModelTests
{
    
}
