/*
 * Checks that running the consultation and forward commands of the entity status field view models
 * leaves their place-call command in the executing state. Each test builds the view models over
 * Moq service mocks that return empty DynamicData lists. It then runs the command on a ReactiveUI
 * TestScheduler, advances virtual time, and reads the current IsExecuting value. A one-time setup
 * passes a mocked settings object to SettingsManager.Load before any test in the fixture runs.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using DynamicData;
using Moq;
using NUnit.Framework;
using ReactiveUI;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Extensions;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Services.Agent.Interfaces;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Numbers.Temporary.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Controls.EntityStatusFields;
using CYTEREN.UI.Views.Calls;
using CYTEREN.UI.Various;
using Directory = System.IO.Directory;

namespace CYTEREN.UI.UnitTests.Controls.EntityStatusFields;

[TestFixture]
public class ConsultationEntityStatusFieldViewModelTests
{
    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        var mockSettings = new Mock<ISettings>();
        // The replay subject is never given a value, so subscribers to
        // ShowInternalNumberOnFavoriteChanged get no notifications in these tests.
        var setSubject = new ReplaySubject<bool>();
        
        mockSettings
            .Setup(x => x.ShowInternalNumberOnFavoriteChanged)
            .Returns(setSubject.AsObservable());
        
        // This runs once per fixture before the tests, so the view models built below are created
        // after SettingsManager.Load has received the mock.
        SettingsManager.Load(mockSettings.Object);
    }
    
    [Test]
    public void ConsultationCall_PlaceConsultationCallExecuted()
    {
        // With swaps ReactiveUI's schedulers for this virtual-time scheduler while the lambda
        // runs. Scheduled work therefore happens only when the test advances the clock.
        new TestScheduler().With(scheduler =>
        {
            var mockPhoneService = new Mock<IUciPhoneService>();
            // An empty SourceList means the phone id stream carries no ids.
            mockPhoneService.Setup(x => x.ConnectPhoneIds()).Returns(new SourceList<string>().Connect());

            var mockCallListService = new Mock<ICallListService>();
            // The active-call list is kept in a variable but stays empty, so ConnectActiveCalls
            // reports no calls.
            var returnedCallModel = new SourceList<IUciCallListEntry<IUciCallListData>>();
            mockCallListService
                .Setup(x => x.ConnectActiveCalls())
                .Returns(returnedCallModel.Connect());
            
            var mockAgentService = new Mock<IAgentService>();

            var mockTemporaryNumberService = new Mock<ITemporaryNumberService>();
            
            var uciUser = new UciUser(new UciUserData(){NickName = "TestUser"}, new UciUserState(), new UciPhone());
            
            var currentCallsViewModel = new CurrentCallsViewModel(mockPhoneService.Object, mockCallListService.Object, mockAgentService.Object, mockTemporaryNumberService.Object, uciUser, scheduler, false);
            
            var consultationCallViewModel = new ConsultationEntityStatusFieldViewModel(currentCallsViewModel, uciUser, mockPhoneService.Object, mockCallListService.Object, scheduler);

            // Execute returns a cold observable, so the command starts only when Subscribe is
            // called.
            consultationCallViewModel.PlaceConsultationCallCommand
                .Execute()
                .Subscribe();

            // This moves the virtual clock 500 days ahead, so any work the command queued on the
            // scheduler has run before the check.
            scheduler.AdvanceTo(TimeSpan.FromDays(500).Ticks);
            
            Assert.Multiple(() =>
            {
                // FirstAsync().Wait() blocks for the first value IsExecuting yields on
                // subscription, which is its current state. The test expects true, meaning
                // PlaceCallCommand has started and not finished.
                Assert.That(consultationCallViewModel.PlaceCallCommand.IsExecuting.FirstAsync().Wait(), Is.True);
            });
        });
    }

    [Test]
    public void ForwardCall_ForwardExecuted()
    {
        new TestScheduler().With(scheduler =>
        {
            var mockPhoneService = new Mock<IUciPhoneService>();
            mockPhoneService.Setup(x => x.ConnectPhoneIds()).Returns(new SourceList<string>().Connect());

            var mockUser = new UciUser(new UciUserData(){NickName = "TestUser"}, new UciUserState(), new UciPhone());
            
            var mockChatService = new Mock<IChatService>();
            
            // The place-call view model is the first argument of the forward field; the chat
            // service mock has no setups.
            var currentCallsViewModel = new PlaceCallViewModel(mockUser, mockPhoneService.Object, mockChatService.Object, scheduler);
            
            var forwardViewModel = new ForwardEntityStatusFieldViewModel(currentCallsViewModel, mockPhoneService.Object, scheduler);

            forwardViewModel.ForwardCommand
                .Execute()
                .Subscribe();

            scheduler.AdvanceTo(TimeSpan.FromDays(500).Ticks);
            
            Assert.Multiple(() =>
            {
                Assert.That(forwardViewModel.PlaceCallCommand.IsExecuting.FirstAsync().Wait(), Is.True);
            });
        });
    }
}
