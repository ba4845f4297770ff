/*
 * Declares an empty test class with no members or tests.
 */
using CYTEREN.Domain.Models.ScheduledCalls;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Items;

namespace CYTEREN.UI.UnitTests.Controls;

public class VoiceListEntryViewModelTests
{
}
