/*
 * Checks that running the forward field's ForwardCommand leaves its PlaceCallCommand reporting
 * that it is executing. The test wires a PlaceCallViewModel and a forward field over mocks that
 * return an empty phone id list. It runs the command on a ReactiveUI TestScheduler, advances
 * virtual time, and reads the command's current IsExecuting value. Settings come from a mock that
 * is loaded once per fixture.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Extensions;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Numbers.Temporary.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Controls.EntityStatusFields;
using CYTEREN.UI.Various;
using Directory = System.IO.Directory;

namespace CYTEREN.UI.UnitTests.Controls.EntityStatusFields;

[TestFixture]
public class ForwardEntityStatusFieldViewModelTests
{
    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        var mockSettings = new Mock<ISettings>();
        // The subject is never fed a value, so ShowInternalNumberOnFavoriteChanged stays silent
        // during the test.
        var setSubject = new ReplaySubject<bool>();
        
        mockSettings
            .Setup(x => x.ShowInternalNumberOnFavoriteChanged)
            .Returns(setSubject.AsObservable());
        
        SettingsManager.Load(mockSettings.Object);
    }

    [Test]
    public void ForwardCall_ForwardExecuted()
    {
        new TestScheduler().With(scheduler =>
        {
            var mockPhoneService = new Mock<IUciPhoneService>();
            // An empty SourceList means the phone id stream carries no ids.
            mockPhoneService.Setup(x => x.ConnectPhoneIds()).Returns(new SourceList<string>().Connect());

            var mockUser = new UciUser(new UciUserData(){NickName = "TestUser"}, new UciUserState(), new UciPhone());
            
            var mockChatService = new Mock<IChatService>();
            
            var currentCallsViewModel = new PlaceCallViewModel(mockUser, mockPhoneService.Object, mockChatService.Object, scheduler);
            
            var forwardViewModel = new ForwardEntityStatusFieldViewModel(currentCallsViewModel, mockPhoneService.Object, scheduler);

            // ReactiveCommand.Execute is cold, so without Subscribe the forward command would
            // never run.
            forwardViewModel.ForwardCommand
                .Execute()
                .Subscribe();

            // The virtual clock is moved far enough ahead that any scheduled work has run before
            // the assertion.
            scheduler.AdvanceTo(TimeSpan.FromDays(500).Ticks);
            
            Assert.Multiple(() =>
            {
                // The current IsExecuting value is read through FirstAsync().Wait(); true means
                // the place-call command is still running.
                Assert.That(forwardViewModel.PlaceCallCommand.IsExecuting.FirstAsync().Wait(), Is.True);
            });
        });
    }
}
