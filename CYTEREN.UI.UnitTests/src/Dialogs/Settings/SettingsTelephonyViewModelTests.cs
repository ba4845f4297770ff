/*
 * An empty test class for the telephony settings view model. It declares no members, so no tests
 * run from it.
 */
using NUnit.Framework;
using CYTEREN.Domain.Services.AudioDevices.Interfaces;
using CYTEREN.Domain.Services.Configuration.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Settings;
using Moq;
using CYTEREN.Domain.Services.Busylight.Interfaces;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings;

public class SettingsTelephonyViewModelTests
{
}
