/*
 * Tests that QueueAgentViewModel builds its QueueCallViewModel once a call reaches the agent it
 * was created for. Static settings are loaded once per fixture. Each test gets a fresh scheduler,
 * user agent and view model, and pushes the call at tick 1 of virtual time.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.types;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.IQueue;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.UnitTests.Widgets.Queue.Controls;

[TestFixture]
public class QueueAgentViewModelTests
{
    private Mock<IPhoneService>? _mockPhoneService;
    private Mock<IChatService>? _mockChatService;
    private TestScheduler? _testScheduler;

    private QueueAgentViewModel? _viewModel;
    private UciUserAgent? _uciUserAgent;
    
    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        // necessary for SettingsManager
        var mockSettings = new Mock<UI.Models.ISettings>();
        // A ReplaySubject with nothing pushed never emits, so the setting observable exists but
        // never reports a change.
        var subject = new ReplaySubject<bool>();
        mockSettings.Setup(x => x.ShowInternalNumberOnFavoriteChanged).Returns(subject.AsObservable());
        SettingsManager.Load(mockSettings.Object);
    }

    [SetUp]
    public void SetUp()
    {
        _mockPhoneService = new Mock<IPhoneService>();
        _mockChatService = new Mock<IChatService>();
        _testScheduler = new TestScheduler();

        // The agent starts with a null call, so any QueueCallViewModel seen later can only come
        // from the update made inside the test.
        var queueAgent = new UciQueueAgent(new UciQueueAgentState(new QueueAgentState()), null);
        var userData = new UciUserData(new UserData());
        _uciUserAgent = new UciUserAgent(queueAgent, userData);
        
        _viewModel = new QueueAgentViewModel(_uciUserAgent, _mockPhoneService.Object, _mockChatService.Object, _testScheduler);
    }

    [Test]
    public void Ctor_QueueCallViewModelIsNotNull()
    {
        _testScheduler!.Schedule(TimeSpan.FromTicks(1), () =>
        {
            // The Java-side call needs only a queue account id, boxed as a java.lang.Integer. It
            // is then wrapped in the domain UciQueueCall, which is written out in full because
            // both imported namespaces define a type of that name.
            var queueCall = new de.cyteren.integration.uci.java.v30.types.UciQueueCall();
            queueCall.setQueueAccountId(java.lang.Integer.valueOf(1000));
            var call = new Domain.Models.Uci.IQueue.UciQueueCall(queueCall);
            _uciUserAgent!.UciQueueAgent.UpdateCall(call);
        });
        // Advancing to tick 2 runs the update scheduled at tick 1 together with anything else due
        // by then, before the assertion reads the view model.
        _testScheduler!.AdvanceTo(2);
        
        Assert.That(_viewModel!.QueueCallViewModel, Is.Not.Null);
    }
}
