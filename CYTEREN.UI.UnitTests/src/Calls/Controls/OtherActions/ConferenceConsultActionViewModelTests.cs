/*
 * Declares a public class that NUnit treats as a test fixture, which the NUnit test runner
 * discovers when it scans this assembly.
 */
namespace CYTEREN.UI.UnitTests.Calls.Controls.OtherActions;

using CYTEREN.Domain;
using DynamicData;
using Moq;
using UI.Calls.Controls.OtherActions.ViewModels;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN;
using CYTEREN.Localization.de_DE;
using CYTEREN.Utils;

/// <summary>
/// The class has no test methods, so this fixture runs no tests.
/// </summary>
[TestFixture]
public class ConferenceConsultActionViewModelTests
{
}
