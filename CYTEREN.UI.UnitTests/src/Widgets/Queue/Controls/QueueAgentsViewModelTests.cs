/*
 * Tests how QueueAgentsViewModel turns the agents of one queue into QueueAgentViewModels. SetUp
 * wires the mocked queue service to a SourceList for queue 2000 and the mocked account service to
 * answer searches for accounts 1000 and 1001. It then builds the view model on a TestScheduler.
 * Each test fills the list at tick 1, advances to tick 2, and checks how many account searches ran
 * and how many view models exist: only logged-in agents are looked up and shown.
 */
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using de.cyteren.integration.uci.java.v30.types;
using DynamicData;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Uci.Account;
using CYTEREN.Domain.Models.Uci.IQueue;
using CYTEREN.Domain.Models.Various.Proxies;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;
using CYTEREN.UI.Various;
using UciQueueCall = CYTEREN.Domain.Models.Uci.IQueue.UciQueueCall;

namespace CYTEREN.UI.UnitTests.Widgets.Queue.Controls;

[TestFixture]
public class QueueAgentsViewModelTests
{
    /// <summary>
    /// Id of the queue whose agents the view model connects to; the agents' own account ids below
    /// are kept different from it.
    /// </summary>
    private const int QueueAccountId = 2000;

    private const int FirstQueueAccountId = 1000;
    private const int SecondQueueAccountId = 1001;

    /// <summary>
    /// Backs the agent stream; tests add agents to it to make them appear in the queue.
    /// </summary>
    private SourceList<UciQueueAgent>? _sourceListQueueAgents;

    private UserData? _firstUserData;
    private UserData? _secondUserData;

    private Mock<IUciQueueService>? _mockUciQueueService;
    private Mock<IUciAccountService>? _mockUciAccountService;
    private TestScheduler? _testScheduler;

    private QueueAgentsViewModel? _viewModel;

    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        // necessary for SettingsManager
        var mockSettings = new Mock<UI.Models.ISettings>();
        var subject = new ReplaySubject<bool>();
        mockSettings.Setup(x => x.ShowInternalNumberOnFavoriteChanged).Returns(subject.AsObservable());
        SettingsManager.Load(mockSettings.Object);
    }
    
    [SetUp]
    public void SetUp()
    {
        _sourceListQueueAgents = new SourceList<UciQueueAgent>();

        _firstUserData = new UserData();
        _firstUserData.setAccountId(FirstQueueAccountId);
        _secondUserData = new UserData();
        _secondUserData.setAccountId(SecondQueueAccountId);

        _mockUciQueueService = new Mock<IUciQueueService>();
        // Only queue 2000 is set up, so the view model must ask for the id it was constructed with
        // in order to receive this list.
        _mockUciQueueService.Setup(x => x.ConnectAgents(QueueAccountId)).Returns(_sourceListQueueAgents.Connect());

        _mockUciAccountService = new Mock<IUciAccountService>();
        // The account search is matched on the id as a string, e.g. "1000", so an agent's account
        // id has to become that exact text for the lookup to return its user data.
        _mockUciAccountService.Setup(x => x.SearchAccountAsync(UciUserDataSearchType.AccountId, FirstQueueAccountId.ToString()))
            .ReturnsAsync(new UciUserData(_firstUserData));
        _mockUciAccountService.Setup(x => x.SearchAccountAsync(UciUserDataSearchType.AccountId, SecondQueueAccountId.ToString()))
            .ReturnsAsync(new UciUserData(_secondUserData));


        _testScheduler = new TestScheduler();
        // Built after all setups, so any service call made during construction already hits the
        // configured mocks.
        _viewModel = new QueueAgentsViewModel(QueueAccountId, _mockUciQueueService.Object, _mockUciAccountService.Object, _testScheduler);
    }

    [Test]
    public void Ctor_NoQueueAgentAvailable_QueueAgentViewModelsIsEmpty()
    {
        // With the list never filled, advancing past construction leaves no view models.
        _testScheduler!.AdvanceTo(1);
        Assert.That(_viewModel!.QueueAgentViewModels, Is.Empty);
    }
    
    [Test]
    public void Ctor_TwoLoggedInQueueAgentsAvailable_QueueAgentViewModelsHasCountTwo()
    {
        const int expectedCount = 2;

        var queueAgentStateOne = new QueueAgentState();
        queueAgentStateOne.setLoggedIn(true);
        queueAgentStateOne.setAccountId(FirstQueueAccountId);
        var agentStateOne = new UciQueueAgentState(queueAgentStateOne);
        var queueCallOne = new de.cyteren.integration.uci.java.v30.types.UciQueueCall();
        queueCallOne.setQueueAccountId(java.lang.Integer.valueOf(QueueAccountId));
        var callOne = new UciQueueCall(queueCallOne);
        // Both agents carry a call on queue 2000, so they differ only in account id and logged-in
        // state.
        var queueAgentOne = new UciQueueAgent(agentStateOne, callOne);
        
        var queueAgentStateTwo= new QueueAgentState();
        queueAgentStateTwo.setLoggedIn(true);
        queueAgentStateTwo.setAccountId(SecondQueueAccountId);
        var agentStateTwo = new UciQueueAgentState(queueAgentStateTwo);

        var queueCallTwo = new de.cyteren.integration.uci.java.v30.types.UciQueueCall();
        queueCallTwo.setQueueAccountId(java.lang.Integer.valueOf(QueueAccountId));
        var callTwo = new UciQueueCall(queueCallTwo);
            
        var queueAgentTwo = new UciQueueAgent(agentStateTwo, callTwo);
        
        // Edit adds both agents in one batch, so the view model receives them as a single change
        // set at tick 1.
        _testScheduler!.Schedule(TimeSpan.FromTicks(1), () =>
        {
           _sourceListQueueAgents!.Edit(x =>
           {
               x.Add(queueAgentOne);
               x.Add(queueAgentTwo);
           }); 
        });
        
        _testScheduler!.AdvanceTo(2);
        // Exactly two searches means one per logged-in agent, with no repeated lookup for the same
        // agent.
        _mockUciAccountService!.Verify(x => x.SearchAccountAsync(UciUserDataSearchType.AccountId, It.IsAny<string>()), Times.Exactly(expectedCount));
        Assert.That(_viewModel!.QueueAgentViewModels, Has.Count.EqualTo(expectedCount));
    }

    [Test]
    public void Ctor_OneLoggedInOneLoggedOffQueueAgentsAvailable_QueueAgentViewModelsHasCountOne()
    {
        const int expectedCount = 1;

        var queueAgentStateOne = new QueueAgentState();
        queueAgentStateOne.setLoggedIn(true);
        queueAgentStateOne.setAccountId(FirstQueueAccountId);
        var agentStateOne = new UciQueueAgentState(queueAgentStateOne);
        var queueCallOne = new de.cyteren.integration.uci.java.v30.types.UciQueueCall();
        queueCallOne.setQueueAccountId(java.lang.Integer.valueOf(QueueAccountId));
        var callOne = new UciQueueCall(queueCallOne);
        var queueAgentOne = new UciQueueAgent(agentStateOne, callOne);
        
        var queueAgentStateTwo= new QueueAgentState();
        // The only difference from the previous test is that this agent is logged off.
        queueAgentStateTwo.setLoggedIn(false);
        queueAgentStateTwo.setAccountId(SecondQueueAccountId);
        var agentStateTwo = new UciQueueAgentState(queueAgentStateTwo);

        var queueCallTwo = new de.cyteren.integration.uci.java.v30.types.UciQueueCall();
        queueCallTwo.setQueueAccountId(java.lang.Integer.valueOf(QueueAccountId));
        var callTwo = new UciQueueCall(queueCallTwo);
            
        var queueAgentTwo = new UciQueueAgent(agentStateTwo, callTwo);
        
        _testScheduler!.Schedule(TimeSpan.FromTicks(1), () =>
        {
            _sourceListQueueAgents!.Edit(x =>
            {
                x.Add(queueAgentOne);
                x.Add(queueAgentTwo);
            }); 
        });
        
        _testScheduler!.AdvanceTo(2);
        // Only one search ran, so the logged-off agent is dropped before any account lookup, not
        // just left out of the list afterwards.
        _mockUciAccountService!.Verify(x => x.SearchAccountAsync(UciUserDataSearchType.AccountId, It.IsAny<string>()), Times.Exactly(expectedCount));
        Assert.That(_viewModel!.QueueAgentViewModels, Has.Count.EqualTo(expectedCount));
    }
}
