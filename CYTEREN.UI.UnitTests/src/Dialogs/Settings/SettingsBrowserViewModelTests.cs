/*
 * An empty NUnit test class for the browser settings view model.
 */
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using NUnit.Framework;
using Moq;
using CYTEREN.Domain.Services.Configuration.Interfaces;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings;

public class SettingsBrowserViewModelTests
{
}
