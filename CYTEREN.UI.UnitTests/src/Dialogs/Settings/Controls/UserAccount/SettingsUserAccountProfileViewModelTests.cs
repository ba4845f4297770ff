/*
 * An empty test class for the user account profile view model; it declares no members, so no tests
 * run from it.
 */
using CYTEREN.UI.ViewModels.Dialogs.Settings.Controls.UserAccount;
using NUnit.Framework;
using CYTEREN.Domain.Services.Io.Interfaces;
using CYTEREN.Domain.Services.Configuration.Interfaces;
using CYTEREN.UI.Services.ResourceService.Interfaces;
using System.Net.Http;

namespace CYTEREN.UI.UnitTests.Dialogs.Settings.Controls.UserAccount;

public class SettingsUserAccountProfileViewModelTests
{
}
