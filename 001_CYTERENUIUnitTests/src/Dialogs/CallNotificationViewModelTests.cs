using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using System;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using DynamicData;
using CYTEREN.Domain.Models.Calls;
using ReactiveUI.Testing;
using de.cyteren.integration.uci.java.v30.types;
using ReactiveUI;
using System.Reactive.Linq;
using CYTEREN.UI.Extensions;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Services.Uci.Interfaces;

namespace CYTEREN.UI.UnitTests.Dialogs;

[TestFixture]
public class CallNotificationViewModelTests
{
    [Test]
    public void ConnectToPhoneServiceCallGroups_UpdatesCallNotificationViewModelCallGroups_ReturnsCountOne()
    {
        new TestScheduler().With(scheduler =>
        {
            // Give
            SourceList<CallGroup> callGroups = new();
            // The group is added before Connect is called, so the first change set the view model
            // receives already holds it.
            callGroups.Add(new CallGroup(new Call(), String.Empty));

            var phoneService = new Mock<IPhoneService>();
            phoneService.Setup(x => x.Connect()).Returns(callGroups.Connect());

            // Phone calls reach the view model only through the Connect stream set up on the mock
            // above.
            var viewModel = new FloatingCallManagerViewModel(phoneService.Object, scheduler);

            // Advancing one tick lets the view model apply that first change set on the test
            // scheduler.
            scheduler.AdvanceTo(1);

            // Then
            Assert.That(viewModel.CallGroups, Has.Count.EqualTo(1));
        });
    }
}

/// <summary>
/// This class holds no test methods, so NUnit runs nothing from it.
/// </summary>
public class LoginViewModelTests
{

}

/// <summary>
/// This class holds no test methods, so NUnit runs nothing from it.
/// </summary>
public class SendFaxViewModelTests
{

}
