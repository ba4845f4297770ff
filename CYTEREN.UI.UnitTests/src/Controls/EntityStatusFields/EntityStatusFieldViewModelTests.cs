/*
 * Checks that executing the base entity status field's place-call command, with a consultation
 * field as its parameter, leaves the consultation field's own place-call command idle. Settings
 * come from a mock loaded once for the fixture. The test runs on a ReactiveUI TestScheduler, so
 * virtual time only moves when it is advanced.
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
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Controls.EntityStatusFields;
using CYTEREN.UI.Various;
using Directory = System.IO.Directory;

namespace CYTEREN.UI.UnitTests.Controls.EntityStatusFields;

[TestFixture]
public class EntityStatusFieldViewModelTests
{
    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        var mockSettings = new Mock<ISettings>();
        var setSubject = new ReplaySubject<bool>();
        
        mockSettings
            .Setup(x => x.ShowInternalNumberOnFavoriteChanged)
            .Returns(setSubject.AsObservable());
        
        SettingsManager.Load(mockSettings.Object);
    }
    
    [Test]
    public void PlaceCall_WithConsultationEntityStatusFieldViewModel_PlaceCallWithPhoneNotExecuted()
    {
        new TestScheduler().With(scheduler =>
        {
            var mockPhoneService = new Mock<IUciPhoneService>();
            mockPhoneService.Setup(x => x.ConnectPhoneIds()).Returns(new SourceList<string>().Connect());
            var mockUser = new UciUser(new UciUserData(), new UciUserState(), new UciPhone());
            // A second user with the same empty data backs the base view model and is kept
            // separate from the user given to the consultation field.
            var emptyUser = new UciUser(new UciUserData(), new UciUserState(), new UciPhone());
        
            var mockChatService = new Mock<IChatService>();
        
            // The consultation field gets a default CurrentCallsViewModel and null in place of the
            // call list service.
            var consultationEvm = new ConsultationEntityStatusFieldViewModel(new CurrentCallsViewModel(), mockUser, mockPhoneService.Object, null, scheduler);
            var entityStatusFieldViewModel = new EntityStatusFieldViewModel(emptyUser, mockPhoneService.Object, mockChatService.Object);

            // The consultation view model is passed in as the command parameter.
            entityStatusFieldViewModel
                .PlaceCallCommand
                .Execute(consultationEvm)
                .Subscribe();
        
            scheduler.AdvanceTo(TimeSpan.FromDays(500).Ticks);
        
            Assert.Multiple(() =>
            {
                // After the clock has run 500 days ahead, the current value of IsExecuting is
                // expected to be false.
                Assert.That(consultationEvm.PlaceCallCommand.IsExecuting.FirstAsync().Wait(), Is.False);
            });
        });
    }
}
