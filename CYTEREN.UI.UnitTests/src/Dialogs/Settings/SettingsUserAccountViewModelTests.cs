/*
 * An empty test class for the user account settings view model. It declares no fields, setup or
 * test methods, so the runner finds nothing to execute in it.
 */
using System.Reactive.Concurrency;
using DynamicData.Binding;
using Moq;
using NUnit.Framework;
using ReactiveUI;
using CYTEREN.Domain.Services.Configuration.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.UserAccount;
using CYTEREN.UI.ViewModels.Dialogs.Settings.Manager;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings;

public class SettingsUserAccountViewModelTests
{
    
}
