/*
 * An empty test class for the personalization settings view model. It declares no fields, setup or
 * test methods, so the runner reports no tests for it.
 */
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using NUnit.Framework;
using CYTEREN.UI.Services.Applications.Interfaces;
using Moq;
using CYTEREN.UI.Translation.Interfaces;
using CYTEREN.REST.Proxies.Uci.Models.UserConfigurations;
using CYTEREN.Utils;
using System.Net.Http;
using CYTEREN.REST.Proxies.Uci.Enums;
using CYTEREN.UI.Factories.Translation.Interfaces;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings;

public class SettingsPersonalizationViewModelTests
{
}
