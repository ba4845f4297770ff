/*
 * Unit tests for FunctionKeyViewModel: one checks that its execute command forwards a key press to
 * IUciFunctionKeyService, and the rest check how it shows a key's state. Each state test builds a
 * FunctionKey of one type in INACTIVE state and wraps it in UciFunctionKey and
 * UciFunctionKeyProxy. On a virtual TestScheduler it then switches the key to ACTIVE or FLASHY at
 * tick 1 and pushes it through UpdateFunctionKey. Together the tests pin down a table from type
 * and state to IsActive, IsFlashy and the brush resource key, and show that the view model applies
 * a change only on a later scheduler tick.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Uci.FunctionKeys;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.Resources;
using CYTEREN.UI.ViewModels.Widgets.FunctionKeys.Controls;

namespace CYTEREN.UI.UnitTests.Controls;

/// <summary>
/// Every test makes its own mock service, key and view model, so no state is shared between tests
/// and they can run in any order.
/// </summary>
[TestFixture]
public class FunctionKeyViewModelTests
{
    /// <summary>
    /// Checks that running ExecuteFunctionCommand calls PressKeyAsync exactly once, with the key's
    /// id and an empty second argument.
    /// </summary>
    [Test]
    public void ExecuteFunction_PressKeyAsyncExecuted()
    {
        // Only the id is set here, because the press call is verified against that id and nothing
        // else about the key is read by this test.
        var functionKey = new FunctionKey();
        functionKey.setId(Guid.NewGuid().ToString());

        var userId = Guid.NewGuid().ToString();

        var mock = new Mock<IUciFunctionKeyService>();

        // The same mock is handed to both UciFunctionKey and the view model, so a call from either
        // one is counted by the Verify below. The scheduler is null because this test never checks
        // timing. Subscribe is what starts the command, and the subscription is disposed at once,
        // so the Verify only passes if PressKeyAsync is reached during Subscribe.
        new FunctionKeyViewModel(new UciFunctionKeyProxy(new UciFunctionKey(functionKey, userId, mock.Object)), mock.Object, null)
            .ExecuteFunctionCommand.Execute()
            .Subscribe()
            .Dispose();

        // Times.Once fails if the call is missing and also if it happens twice.
        mock.Verify(x => x.PressKeyAsync(functionKey.getId(), string.Empty), Times.Once);
    }

    /// <summary>
    /// GROUP_LOGIN going to ACTIVE should give an active, non-flashing key on the Confirmation500
    /// brush.
    /// </summary>
    [Test]
    public void Scheduler_TypeGroupLoginStateActive_ShouldBeActiveColorConfirmation500()
    {
        // ReactiveUI.Testing's With runs the body with this TestScheduler in use, and it is also
        // passed to the view model, so time moves only when the test advances it.
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            // The key type picks the colour used in the ACTIVE state; the starting state is
            // INACTIVE, so the first assertions can show the inactive look.
            functionKey.setType(FunctionKeyType.GROUP_LOGIN);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            // The view model is built while the key is still INACTIVE, and that is the state
            // checked at tick 1.
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                // The same FunctionKey instance is changed and then passed to UpdateFunctionKey,
                // so the change reaches the view model through the wrapper rather than by
                // rebuilding anything.
                functionKey.setState(FunctionKeyState.ACTIVE);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            // AdvanceTo(1) runs the action scheduled for tick 1, so UpdateFunctionKey has already
            // been called when the next assertions run.
            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            // Even after the update at tick 1, the view model must still show inactive,
            // non-flashing and Base400, so its reaction has to be queued on the scheduler and not
            // applied inside UpdateFunctionKey.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            // Moving on one more tick lets the queued reaction run, so the new state shows up from
            // tick 2 on.
            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.False);
            // For GROUP_LOGIN, ACTIVE maps to Confirmation500, and the FLASHY test below maps it
            // to Signal500 instead.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Confirmation500));
        });
    }

    /// <summary>
    /// The same type as above, but FLASHY: IsActive and IsFlashy should both be true, and the brush
    /// should switch to Signal500.
    /// </summary>
    [Test]
    public void Scheduler_TypeGroupLoginStateFlashy_ShouldBeActiveFlashyColorSignal500()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            functionKey.setType(FunctionKeyType.GROUP_LOGIN);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                // FLASHY is used in place of ACTIVE; this is the only change from the test above.
                functionKey.setState(FunctionKeyState.FLASHY);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.True);
            // A flashing key counts as active too, so IsActive is true along with IsFlashy.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Signal500));
        });
    }

    /// <summary>
    /// SIGNAL_NUMBER shares its ACTIVE colour, Confirmation500, with GROUP_LOGIN.
    /// </summary>
    [Test]
    public void Scheduler_TypeSignalNumberStateActive_ShouldBeActiveColorConfirmation500()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            // Only the type differs from the GROUP_LOGIN ACTIVE test, so this shows the colour
            // lookup treating these two types the same way.
            functionKey.setType(FunctionKeyType.SIGNAL_NUMBER);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                functionKey.setState(FunctionKeyState.ACTIVE);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.False);
            // Tick 2 gives active, not flashing, on Confirmation500.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Confirmation500));
        });
    }

    /// <summary>
    /// MODULE_ACTIVATION in ACTIVE state should use Warning300 rather than Confirmation500.
    /// </summary>
    [Test]
    public void Scheduler_TypeModuleActivationStateActive_ShouldBeActiveColorWarning300()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            // Together with the next test, this type is checked both in ACTIVE and in FLASHY
            // state.
            functionKey.setType(FunctionKeyType.MODULE_ACTIVATION);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                functionKey.setState(FunctionKeyState.ACTIVE);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.False);
            // ACTIVE for this type maps to Warning300.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Warning300));
        });
    }

    /// <summary>
    /// MODULE_ACTIVATION going to FLASHY should use Signal500, even though its ACTIVE colour is
    /// Warning300.
    /// </summary>
    [Test]
    public void Scheduler_TypeModuleActivationStateFlashy_ShouldBeActiveFlashyColorSignal500()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            functionKey.setType(FunctionKeyType.MODULE_ACTIVATION);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                functionKey.setState(FunctionKeyState.FLASHY);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.True);
            // FLASHY ends on Signal500 for every type tested here, whatever colour that type uses
            // when ACTIVE.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Signal500));
        });
    }

    /// <summary>
    /// DO_NOT_DISTURB in ACTIVE state should use Warning300, like MODULE_ACTIVATION.
    /// </summary>
    [Test]
    public void Scheduler_TypeDoNotDisturbStateActive_ShouldBeActiveColorWarning300()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            // Only the ACTIVE case is tested for this type; FLASHY is not checked.
            functionKey.setType(FunctionKeyType.DO_NOT_DISTURB);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                functionKey.setState(FunctionKeyState.ACTIVE);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.False);
            // Tick 2 gives active, not flashing, on Warning300.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Warning300));
        });
    }

    /// <summary>
    /// COMPLETION_OF_CALLS_TO_BUSY_SUBSCRIBER in ACTIVE state is the one type here that maps to
    /// Queue500.
    /// </summary>
    [Test]
    public void Scheduler_TypeCcbsStateActive_ShouldBeActiveColorQueue500()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            // The type is used as written; its colour in both ACTIVE and FLASHY states is checked
            // here and in the next test.
            functionKey.setType(FunctionKeyType.COMPLETION_OF_CALLS_TO_BUSY_SUBSCRIBER);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                functionKey.setState(FunctionKeyState.ACTIVE);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.False);
            // Queue500 is expected only for this type when it is ACTIVE.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Queue500));
        });
    }

    /// <summary>
    /// The same type in FLASHY state drops Queue500 and uses Signal500.
    /// </summary>
    [Test]
    public void Scheduler_TypeCcbsStateFlashy_ShouldBeActiveFlashyColorSignal500()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            functionKey.setType(FunctionKeyType.COMPLETION_OF_CALLS_TO_BUSY_SUBSCRIBER);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                functionKey.setState(FunctionKeyState.FLASHY);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.True);
            // Signal500 with IsFlashy true, as for the other flashing types.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Signal500));
        });
    }

    /// <summary>
    /// PARK_AND_ORBIT is tested only in FLASHY state, which should give active, flashing and
    /// Signal500.
    /// </summary>
    [Test]
    public void Scheduler_TypeParkAndOrbitStateFlashy_ShouldBeActiveFlashyColorSignal500()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            // No ACTIVE test exists for this type, so its ACTIVE colour is not fixed by these
            // tests.
            functionKey.setType(FunctionKeyType.PARK_AND_ORBIT);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                functionKey.setState(FunctionKeyState.FLASHY);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.True);
            // Tick 2 gives active, flashing, on Signal500.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Signal500));
        });
    }

    /// <summary>
    /// FORWARD_CALL_BUSY in ACTIVE state should use Warning300.
    /// </summary>
    [Test]
    public void Scheduler_TypeForwardStateActive_ShouldBeActiveColorWarning300()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            // This is the only forwarding type tested; its ACTIVE case is here and its FLASHY case
            // is in the next test.
            functionKey.setType(FunctionKeyType.FORWARD_CALL_BUSY);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                functionKey.setState(FunctionKeyState.ACTIVE);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.False);
            // Tick 2 gives active, not flashing, on Warning300.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Warning300));
        });
    }

    /// <summary>
    /// FORWARD_CALL_BUSY in FLASHY state should use Signal500 with IsFlashy true.
    /// </summary>
    [Test]
    public void Scheduler_TypeForwardStateFlashy_ShouldBeActiveFlashyColorSignal500()
    {
        new TestScheduler().With(scheduler =>
        {
            // Arrange
            var functionKey = new FunctionKey();
            functionKey.setType(FunctionKeyType.FORWARD_CALL_BUSY);
            functionKey.setState(FunctionKeyState.INACTIVE);

            var userId = Guid.NewGuid().ToString();

            var mock = new Mock<IUciFunctionKeyService>();

            var uciFunctionKey = new UciFunctionKey(functionKey, userId, mock.Object);
            var sut = new FunctionKeyViewModel(new UciFunctionKeyProxy(uciFunctionKey), mock.Object, scheduler);

            // Act
            scheduler.Schedule(TimeSpan.FromTicks(1), () =>
            {
                // The only change from the ACTIVE forwarding test is FLASHY in place of ACTIVE.
                functionKey.setState(FunctionKeyState.FLASHY);
                uciFunctionKey.UpdateFunctionKey(functionKey);
            });

            scheduler.AdvanceTo(1);

            // Assert
            Assert.That(sut.IsActive, Is.False);
            Assert.That(sut.IsFlashy, Is.False);
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Base400));

            scheduler.AdvanceTo(2);

            Assert.That(sut.IsActive, Is.True);
            Assert.That(sut.IsFlashy, Is.True);
            // The last tick-2 check: Signal500 holds for FLASHY here as well.
            Assert.That(sut.ActiveBrushResourceKey, Is.EqualTo(ResourceKeys.Signal500));
        });
    }
}
