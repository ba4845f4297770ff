/*
 * An empty test class for the telephony busylight settings view model; it has no tests.
 */
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.Telephony;
using NUnit.Framework;
using CYTEREN.Domain.Models.Various.System;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.Telephony;

public class SettingsTelephonyBusylightViewModelTests
{
}
