using NUnit.Framework;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Events;

namespace CYTEREN.Domain.IntegrationTests;

/// <summary>
///     Class to test the telephony implementation.
/// </summary>
[TestFixture("192.168.47.104", new[] {"11", "12", "13", "23"}, "<password>")]
[NonParallelizable]
public class TelephonyTests : IntegrationTestsBase
{
    // The login ids map to TestClients by position: index 0 is Alice, 1 is Bob, 2 is Charlie and 3
    // is the extra caller used only by the presence test.
    public TelephonyTests(string networkHost, string[] loginIds, string password) : base(networkHost, loginIds, password)
    {
    }
    /// <summary>Gets called once before any test is called.</summary>
    [OneTimeSetUp]
    public override void OneTimeSetUp()
    {
        base.OneTimeSetUp();
    }
    /// <summary>Gets called once after all tests have finished.</summary>
    [OneTimeTearDown]
    public override void OneTimeTearDown()
    {
        base.OneTimeTearDown();
    }
    /// <summary>Gets called before each test.</summary>
    [SetUp]
    [Timeout(30_000)]
    public override async Task SetUp()
    {
        await base.SetUp();
    }
    /// <summary>Gets called after each test.</summary>
    [TearDown]
    [Timeout(30_000)]
    public override async Task TearDown()
    {
        await base.TearDown();
    }

    /// <summary>
    ///     Log-In
    /// </summary>
    [Test]
    [NonParallelizable]
    [Order(1)]
    public override void LoginTest()
    {
        base.LoginTest();
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob then picks up and afterwards hangs up.
    /// </summary>
    [Test]
    [NonParallelizable]
    [Order(2)]
    public async Task SimpleCallTest()
    {
        Logger.Info("");

        // Each test asserts the minimum number of logged-in clients it indexes into, before
        // touching TestClients.
        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice and Bob
        var alice = TestClients[0];
        var bob = TestClients[1];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        // Peer checks run after each transition, so a mismatch between the two sides shows up at
        // the step that caused it.
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await bob.WaitForCallRemoved(calledParticipant, 10);

        // Assert that no calls are left at either side
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob then picks up, put Alice on hold and afterwards
    ///     resumes. Finally Bob hangs up.
    /// </summary>
    [Test]
    [NonParallelizable]
    [Order(3)]
    public async Task HoldResumeCalledPartyTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice and Bob
        var alice = TestClients[0];
        var bob = TestClients[1];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob holding the call, i.e. while Alice is placed on hold
        bob.Hold(calledParticipant);

        // Wait until the call is on hold at both sides
        await bob.WaitForCallState(calledParticipant, UciCallState.OnHold, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob resume holding the call
        bob.Resume(calledParticipant);

        // Wait until the call is active at both sides
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob hanging up
        bob.HangupCall(calledParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await bob.WaitForCallRemoved(calledParticipant, 10);

        // Assert that no calls are left at either side
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Let Alice make a call to Bob twice, which should lead to just one call group.
    /// </summary>
    [Test]
    [NonParallelizable]
    [Order(4)]
    public async Task PreventDoubleCallTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice and Bob
        var alice = TestClients[0];
        var bob = TestClients[1];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob twice
        alice.PlaceCall(bobsNumber);
        alice.PlaceCall(bobsNumber);
        // Waiting for a count of 1 would pass right after the first call is created. The fixed 5 s
        // pause gives the second PlaceCall time to create a duplicate group if it were going to.
        await Task.Delay(5_000);

        // Assert that only on call group is created
        Assert.AreEqual(alice.CallGroupObservableCollection.Count, 1);
        Assert.AreEqual(bob.CallGroupObservableCollection.Count, 1);

        // Have Alice hanging up all calls
        alice.HangupAllCalls();

        // Assert that no calls are left at either side
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob then picks up,Alice then put on hold and
    ///     afterwards resumes. Finally Alice hangs up.
    /// </summary>
    [Test]
    [NonParallelizable]
    [Order(4)]
    public async Task HoldResumeCallerTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice and Bob
        var alice = TestClients[0];
        var bob = TestClients[1];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Alice holding the call, i.e. while Bob is placed on hold
        alice.Hold(callerParticipant);

        // Wait until the call is on hold at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.OnHold, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Alice resume holding the call
        alice.Resume(callerParticipant);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await bob.WaitForCallRemoved(calledParticipant, 10);

        // Assert that no calls are left at either side
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob then picks up and afterwards transfers the call
    ///     to Charlie.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task AttendedTransferByCalledPartyTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 3);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Charlies number
        var charliesNumber = await charlie.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(charliesNumber));

        // Have Bob place a consultation call on Alice from Charlie
        bob.PlaceConsultationCall(charliesNumber, calledParticipant);

        // Wait until the consultation call establishes
        var transferDestinationParticipant = await charlie.WaitForCall(UciCallState.Alerting, 10);
        // On Bob's side the consultation leg can show up as either of the two states, so both are
        // accepted to avoid a race on which event arrives first.
        var transferSourceParticipant = await bob.WaitForCall(UciCallState.RetrieveEligible, UciCallState.Active, 10);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Charlie answer the consultation call
        charlie.AnswerCall(transferDestinationParticipant, true);

        // Wait until the consultation call is active
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Connected, 10);
        // After Charlie answers, Bob's consultation leg is expected to stay RetrieveEligible
        // rather than turn Connected. This is the state the transfer action is issued from.
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.RetrieveEligible, 10);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        // A consultation call stays inside Bob's existing call group: one group holding two
        // participant ids, the held leg to Alice and the leg to Charlie. TransferCallTest uses a
        // plain PlaceCall instead and gets two separate groups.
        Assert.AreEqual(2, bob.CallGroupObservableCollection[0].CallParticipantIds.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Transfer the call, i.e. have Bob quitting the transferred call leg and releasing himself
        bob.TransferConsultationCall(transferSourceParticipant);

        // Wait until the call groups at both sides are removed and therefore terminated at both sides
        await bob.WaitForCallRemoved(calledParticipant, 10);
        await bob.WaitForCallRemoved(transferSourceParticipant, 10);

        // Assert that no calls are left at Bobs side
        await bob.WaitForCallGroupCount(0, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(0, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);
        // These states are read straight from the participant objects obtained earlier, not waited
        // for. They rely on the transfer having already updated them by the time Bob's group count
        // reached zero.
        Assert.AreEqual(UciCallState.Connected, callerParticipant.UciCallState);
        Assert.AreEqual(UciCallState.Connected, transferDestinationParticipant.UciCallState);
        AssertArePeers(callerParticipant, transferDestinationParticipant);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await charlie.WaitForCallRemoved(transferDestinationParticipant, 10);

        // Assert that no calls are left at both sides
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob the swaps the call to Alice, picks up the transfer call from
    ///     Charlie
    ///     and finally transfers the call to Charlie.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task SwapCallAndAttendedTransferByCalledPartyTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 3);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Charlies number
        var charliesNumber = await charlie.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(charliesNumber));

        // Have Bob place a consultation call on Alice from Charlie
        bob.PlaceConsultationCall(charliesNumber, calledParticipant);

        // Wait until the consultation call establishes
        var transferDestinationParticipant = await charlie.WaitForCall(UciCallState.Alerting, 10);
        var transferSourceParticipant =
            await bob.WaitForCall(UciCallState.RetrieveEligible, UciCallState.Active, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Have Charlie answer the consultation call
        charlie.AnswerCall(transferDestinationParticipant, true);

        // Wait until the consultation call is active
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.RetrieveEligible, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(2, bob.CallGroupObservableCollection[0].CallParticipantIds.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Invoke the cancel and swap action on the held call leg (from Alice at Bob side, i.e. the first transfer participant)
        bob.Resume(calledParticipant);

        // Wait until the call is not held and the consultation call is held
        await bob.WaitForCallState(calledParticipant, UciCallState.RetrieveEligible, 10);
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.OnHold, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(UciCallState.Connected, callerParticipant.UciCallState);
        Assert.AreEqual(UciCallState.Connected, transferDestinationParticipant.UciCallState);
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(2, bob.CallGroupObservableCollection[0].CallParticipantIds.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);
        AssertArePeers(callerParticipant, calledParticipant);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Transfer the call, i.e. have Bob quitting the both call legs and releasing himself
        bob.TransferConsultationCall(calledParticipant);

        // Wait until the call groups at both sides are removed and therefore terminated at both sides
        await bob.WaitForCallRemoved(calledParticipant, 10);
        await bob.WaitForCallRemoved(transferSourceParticipant, 10);

        // Assert that no calls are left at Bobs side
        await bob.WaitForCallGroupCount(0, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(0, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);
        Assert.AreEqual(UciCallState.Connected, callerParticipant.UciCallState);
        Assert.AreEqual(UciCallState.Connected, transferDestinationParticipant.UciCallState);
        AssertArePeers(callerParticipant, transferDestinationParticipant);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await charlie.WaitForCallRemoved(transferDestinationParticipant, 10);

        // Assert that no calls are left at both sides
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob then picks up and afterwards transfers the call
    ///     to the conference of Alice and himself.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task AttendedTransferToConferenceByCalledPartyTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 3);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Charlies number
        var charliesNumber = await charlie.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(charliesNumber));

        // Have Bob place a consultation call on Alice from Charlie
        bob.PlaceConsultationCall(charliesNumber, calledParticipant);

        // Wait until the consultation call establishes
        var transferDestinationParticipant = await charlie.WaitForCall(UciCallState.Alerting, 10);
        var transferSourceParticipant =
            await bob.WaitForCall(UciCallState.RetrieveEligible, UciCallState.Active, 10);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Charlie answer the consultation call
        charlie.AnswerCall(transferDestinationParticipant, true);

        // Wait until the consultation call is active
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.RetrieveEligible, 10);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(2, bob.CallGroupObservableCollection[0].CallParticipantIds.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Transfer the call to the conference, i.e. have Bob quitting the transferred call leg
        bob.TransferToConferenceConsultationCall(transferSourceParticipant);

        // Wait until the call group at both sides are removed and therefore terminated at both sides
        await bob.WaitForCallRemoved(calledParticipant, 10);

        // Wait until the occupied conference call is established at all sites
        await alice.WaitForCallState(callerParticipant, UciCallState.Conferenced, 10);
        // All three sides must reach Conferenced, each on the participant object it already holds.
        // No new participant is delivered for the conference.
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.Conferenced, 10);
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Conferenced, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have all participants quitting the conference
        bob.QuitConferenceCall(transferSourceParticipant);

        // Wait until all participants hung up
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await bob.WaitForCallRemoved(transferSourceParticipant, 10);
        await charlie.WaitForCallRemoved(transferDestinationParticipant, 10);

        // Assert that no calls are left at both sides
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob then picks up and afterwards transfers the call
    ///     to Charlie.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task TransferCallTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 3);

        // Log-in Alice, Bob, and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Charlies number
        var charliesNumber = await charlie.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(charliesNumber));

        // Have Bob place a consultation call on Alice from Charlie, i.e. Bob is going to transfer the call to Charlie, from Alice point of view
        bob.PlaceCall(charliesNumber);

        // Wait until the consultation call is ringing at Charlie
        var transferDestinationParticipant = await charlie.WaitForCall(UciCallState.Alerting, 10);

        // Wait until the consultation call is ringing at Bob
        var transferSourceParticipant = await bob.WaitForCall(UciCallState.Active, 10);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(2, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Charlie answer the transfer call
        charlie.AnswerCall(transferDestinationParticipant, true);

        // Wait until both transfer participants are connected at both sides
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.Connected, 10);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(2, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Bob transferring the call from Charlie to Alice, i.e. removing himself together with the second call leg
        bob.TransferCall(transferSourceParticipant, calledParticipant);

        // Wait for the call group to be removed and therefore terminated at both sides
        await bob.WaitForCallRemoved(calledParticipant, 10);
        await bob.WaitForCallRemoved(transferSourceParticipant, 10);

        // Assert that the call group does not exist at Bobs side
        await bob.WaitForCallGroupCount(0, 10);

        // Assert the correct call state at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Connected, 10);
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(0, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await charlie.WaitForCallRemoved(transferDestinationParticipant, 10);

        // Assert that no calls are left at both sides
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob then picks up, calls Charlie and joins all
    ///     participants into an ad hoc conference.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task AdHocConferenceCallTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 3);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Charlies number
        var charliesNumber = await charlie.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(charliesNumber));

        // Have Bob place a consultation call on Alice from Charlie, i.e. Bob is going to transfer the call to Charlie, from Alice point of view
        bob.PlaceCall(charliesNumber);

        // Wait until the consultation call is ringing at Charlie
        var transferDestinationParticipant = await charlie.WaitForCall(UciCallState.Alerting, 10);

        // Wait until the consultation call is ringing at Bob
        var transferSourceParticipant = await bob.WaitForCall(UciCallState.Active, 10);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(2, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Charlie answer the transfer call
        charlie.AnswerCall(transferDestinationParticipant, true);

        // Wait until both transfer participants are connected at both sides
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.Connected, 10);
        AssertArePeers(transferSourceParticipant, transferDestinationParticipant);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(2, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Initiate an ad hoc conference between all participants, i.e. Alice, Bob, and Charlie
        bob.Conference(new List<CallParticipant> {transferSourceParticipant, calledParticipant});

        // Wait until the call group are combined to a single conference
        await alice.WaitForCallState(callerParticipant, UciCallState.Conferenced, 10);
        await bob.WaitForCallRemoved(calledParticipant, 10);
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.Conferenced, 10);
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Conferenced, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(1, alice.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);

        // Assert that no calls are left at Alice side
        await alice.WaitForCallGroupCount(0, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(0, alice.CallGroupObservableCollection.Count);     // Alice dropped out
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);       // Bob+Charlie in conference
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Bob leaving the conference
        bob.LeaveConferenceCall(transferSourceParticipant);

        // Wait until Bob has left the conference while Charlie stays conferenced
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.ConferenceLeft, 10);
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Conferenced, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(0, alice.CallGroupObservableCollection.Count);     // Alice dropped out
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Bob joining the conference again
        bob.JoinConferenceCall(transferSourceParticipant);

        // Wait until Bob and Charlie are conferenced at both sides
        await bob.WaitForCallState(transferSourceParticipant, UciCallState.Conferenced, 10);
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Conferenced, 10);

        // Assert correct call state at both sides
        Assert.AreEqual(0, alice.CallGroupObservableCollection.Count);     // Alice dropped out
        Assert.AreEqual(1, bob.CallGroupObservableCollection.Count);                              // Bob+Charlie in conference again
        Assert.AreEqual(1, charlie.CallGroupObservableCollection.Count);

        // Have Bob hanging up, i.e. all participants are quitting the conference
        bob.QuitConferenceCall(transferSourceParticipant);

        // Wait for the calls to be removed and therefore terminated at both sides
        await bob.WaitForCallRemoved(transferSourceParticipant, 10);
        await charlie.WaitForCallRemoved(transferDestinationParticipant, 10);

        // Assert that no calls are left at any side
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob will instantly forward the call to Charlie, who
    ///     picks up and finishes the call.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task ForwardCallTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Charlies number
        var charliesNumber = await charlie.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(charliesNumber));

        // Have Bob forwarding the incoming call immediately to Charlie
        bob.ForwardCall(calledParticipant, charliesNumber);

        // Wait until the first call group of Bob is removed
        await bob.WaitForCallRemoved(calledParticipant, 10);
        await bob.WaitForCallGroupCount(0, 10);

        // Wait until Alice is still active while the call is forwarded to Charlie
        await alice.WaitForCallState(callerParticipant, UciCallState.Active, 10);

        // Wait until the call is ringing at Charlie
        var transferDestinationParticipant = await charlie.WaitForCall(UciCallState.Alerting, 10);

        // Have Charlie answer the transfer call
        charlie.AnswerCall(transferDestinationParticipant, true);

        // Wait until both transfer participants are connected at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Connected, 10);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await charlie.WaitForCallRemoved(transferDestinationParticipant, 10);

        // Assert that no calls are left at any side
        await alice.WaitForCallGroupCount(0, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob picks up, invokes blind transfer to Charlie and hangs up.
    ///     Afterwards Charlie picks up and finishes the call.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task BlindTransferCallTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Charlies number
        var charliesNumber = await charlie.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(charliesNumber));

        // Have Bob forwarding the connected call to Charlie
        bob.ForwardCall(calledParticipant, charliesNumber);

        // Wait until the first call group of Bob is removed
        await bob.WaitForCallRemoved(calledParticipant, 10);
        await bob.WaitForCallGroupCount(0, 10);

        // Wait until Alice is active again while the call is forwarded to Charlie
        await alice.WaitForCallState(callerParticipant, UciCallState.Active, 10);

        // Wait until the call is ringing at Charlie
        var transferDestinationParticipant = await charlie.WaitForCall(UciCallState.Alerting, 10);

        // Have Charlie answer the transfer call
        charlie.AnswerCall(transferDestinationParticipant, true);

        // Wait until both transfer participants are connected at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await charlie.WaitForCallState(transferDestinationParticipant, UciCallState.Connected, 10);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await charlie.WaitForCallRemoved(transferDestinationParticipant, 10);

        // Assert that no calls are left at any side
        await alice.WaitForCallGroupCount(0, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob picks up, invokes blind transfer to Charlie and hangs up.
    ///     Afterwards the call bounces back to Bob who picks up and they finish the call.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task BlindTransferReturnTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Charlies number
        var charliesNumber = await charlie.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(charliesNumber));

        // Have Bob forwarding the connected call to Charlie
        bob.ForwardCall(calledParticipant, charliesNumber);

        // Wait until the first call group of Bob is removed
        await bob.WaitForCallRemoved(calledParticipant, 10);
        await bob.WaitForCallGroupCount(0, 10);

        // Wait until Alice is active again while the call is forwarded to Charlie
        await alice.WaitForCallState(callerParticipant, UciCallState.Active, 10);

        // Wait until the call is ringing at Charlie
        var charliesParticipant = await charlie.WaitForCall(UciCallState.Alerting, 10);

        // Let Charlie not picking up, so the call will bounce back to Bob
        // Wait for the call to bounce back
        Thread.Sleep(30_000);
        await charlie.WaitForCallRemoved(charliesParticipant, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        // Wait until Alice is still active while the call returns to Bob
        await alice.WaitForCallState(callerParticipant, UciCallState.Active, 10);

        // Have Bob receiving the call again
        var returnedBlindTransferParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        bob.AnswerCall(returnedBlindTransferParticipant, true);

        // Wait until both participants are connected at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(returnedBlindTransferParticipant, UciCallState.Connected, 10);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await bob.WaitForCallRemoved(returnedBlindTransferParticipant, 10);

        // Assert that no calls are left at any side
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number. Bob transfers the call directly to
    ///     his voicemail, where he grabs the call and finally Alice hangs up.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task ForwardCallToVoicemailTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice and Bob
        var alice = TestClients[0];
        var bob = TestClients[1];

        // Acquire Bobs number
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Acquire Bobs mailbox
        var bobsMailboxdNumber = bob.GetMailboxId();
        Assert.IsFalse(string.IsNullOrEmpty(bobsMailboxdNumber));

        // Have Bob transferring the incoming call immediately directly to his mailbox
        bob.TransferCallToVoicemail(calledParticipant, bobsMailboxdNumber);

        // Wait until Alice is connected to the mailbox
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);

        // Wait until the mailbox is arrived
        var mailboxParticipant = await bob.WaitForCall(UciCallState.BoxActive, 10);

        // Wait until the first call group of Bob is removed, but the call group of the mailbox exists
        await bob.WaitForCallRemoved(calledParticipant, 10);
        await bob.WaitForCallGroupCount(1, 10);

        // Have Bob grabbing the mailbox call
        bob.GrabVoicemailBoxCaller(mailboxParticipant);

        // Wait until Alice is re-called
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);

        // Wait until the mailbox call is grabbed and connected at Bob
        var returnedMailboxParticipant = await bob.WaitForCall(UciCallState.Connected, 10);
        await bob.WaitForCallRemoved(mailboxParticipant, 10);
        await bob.WaitForCallGroupCount(1, 10);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await bob.WaitForCallRemoved(returnedMailboxParticipant, 10);

        // Assert that no calls are left at any side
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number which Bob answers. Charlie then calls the busy Bob and
    ///     requests the CCBS service. After Alice hung up, Charlie and Bob are connected by the retry call.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task CcbsCallTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Configure Bob
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));
        // With call waiting indication off, Charlie's call to the busy Bob is not offered to Bob.
        // Charlie's call then sits in CallWaiting with callback on busy available, which is
        // asserted below.
        await bob.SetCallWaitingIndicationAsync(false);

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Now we have Charlies calling unsuccessfully Bob
        charlie.PlaceCall(bobsNumber);

        // Wait until the unanswered call establish
        var charliesPrimaryCaller = await charlie.WaitForCall(UciCallState.CallWaiting, 10);

        // Assert that we have an possible CCBS call
        Assert.IsTrue(charliesPrimaryCaller.IsCallbackOnBusyPossible);

        // Wait for some time until Charlie triggers CCBS
        Thread.Sleep(5_000);
        charlie.RequestCallbackOnBusy(charliesPrimaryCaller);

        // Wait until the unanswered call state switches to RUNNING_RESERVED
        await charlie.WaitForCallState(charliesPrimaryCaller, UciCallState.Reserved, 10);

        // Wait for some time
        Thread.Sleep(10_000);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallRemoved(calledParticipant, 10);

        // Wait until Charlie receives the retry call
        var charliesRetryCaller = await charlie.WaitForCall(UciCallState.Active, 10);

        // Wait for some time
        Thread.Sleep(5_000);

        // Have Charlie answer the call
        charlie.AnswerCall(charliesRetryCaller, true);

        // Wait until Bob receives the retry call now
        var bobsRetryCalled = await bob.WaitForCall(UciCallState.Alerting, 10);

        // Wait for some time
        Thread.Sleep(5_000);

        // Have Bob answer the call
        bob.AnswerCall(bobsRetryCalled, true);

        // Wait for some time
        Thread.Sleep(5_000);

        // Have Charlie hanging up
        charlie.HangupCall(charliesRetryCaller, true);

        // Wait until the call on termination at both sides
        await charlie.WaitForCallRemoved(charliesRetryCaller, 10);
        await bob.WaitForCallRemoved(bobsRetryCalled, 10);

        // Assert that no calls are left at any side
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallGroupCount(0, 10);
        await charlie.WaitForCallGroupCount(0, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number which Bob answers. Charlie then calls the busy Bob,
    ///     requests the CCBS service and cancels it again.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task CancelCcbsCallTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Configure Bob
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));
        // Call waiting indication is turned off here for the same reason as in CcbsCallTest:
        // Charlie must meet a busy Bob.
        await bob.SetCallWaitingIndicationAsync(false);

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Now we have Charlies calling unsuccessfully Bob
        charlie.PlaceCall(bobsNumber);

        // Wait until the unanswered call establish
        var charliesPrimaryCaller = await charlie.WaitForCall(UciCallState.CallWaiting, 10);

        // Assert that we have an possible CCBS call
        Assert.IsTrue(charliesPrimaryCaller.IsCallbackOnBusyPossible);

        // Wait for some time until Charlie triggers CCBS
        Thread.Sleep(5_000);
        charlie.RequestCallbackOnBusy(charliesPrimaryCaller);

        // Wait until the unanswered call state switches to RUNNING_RESERVED
        await charlie.WaitForCallState(charliesPrimaryCaller, UciCallState.Reserved, 10);

        // Cancel Charlies CCBS request
        charlie.RemoveCallbackOnBusy(charliesPrimaryCaller);

        // Wait until the call is removed
        await charlie.WaitForCallRemoved(charliesPrimaryCaller, 10);

        // Assert that we have no leftover calls at Charlies side
        await charlie.WaitForCallGroupCount(0, 10);

        // Wait for some time
        Thread.Sleep(10_000);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallRemoved(calledParticipant, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Make a call from Alice to Bobs internal number which Bob answers. Charlie then calls the busy Bob
    ///     and ignores the possible CCBS service.
    /// </summary>
    [Test]
    [NonParallelizable]
    public async Task IgnoreCcbsCallTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 2);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];

        // Configure Bob
        var bobsNumber = await bob.GetInternalNumberAsync();
        Assert.IsFalse(string.IsNullOrEmpty(bobsNumber));
        // Call waiting indication is turned off here as well, so Charlie meets a busy Bob and gets
        // the callback offer.
        await bob.SetCallWaitingIndicationAsync(false);

        // Place call from Alice to Bob
        alice.PlaceCall(bobsNumber);

        // Wait until the call is arriving and active at both sides
        var callerParticipant = await alice.WaitForCall(UciCallState.Active, 10);
        var calledParticipant = await bob.WaitForCall(UciCallState.Alerting, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Have Bob picking up the call
        bob.AnswerCall(calledParticipant, true);

        // Wait until the call is active at both sides
        await alice.WaitForCallState(callerParticipant, UciCallState.Connected, 10);
        await bob.WaitForCallState(calledParticipant, UciCallState.Connected, 10);
        AssertArePeers(callerParticipant, calledParticipant);

        // Now we have Charlies calling unsuccessfully Bob
        charlie.PlaceCall(bobsNumber);

        // Wait until the unanswered call establishes
        var charliesPrimaryCaller = await charlie.WaitForCall(UciCallState.CallWaiting, 10);

        // Assert that we have an possible CCBS call
        Assert.IsTrue(charliesPrimaryCaller.IsCallbackOnBusyPossible);

        // Wait for some time
        Thread.Sleep(5_000);

        // Have Charlie ignoring the opportunity
        charlie.RemoveCallbackOnBusy(charliesPrimaryCaller);

        // Wait until the unanswered call is removed
        await charlie.WaitForCallRemoved(charliesPrimaryCaller, 10);

        // Assert that we have no leftover calls at Charlies side
        await charlie.WaitForCallGroupCount(0, 10);

        // Wait for some time
        Thread.Sleep(10_000);

        // Have Alice hanging up
        alice.HangupCall(callerParticipant, true);

        // Wait until the call is removed and therefore terminated at both sides
        await alice.WaitForCallRemoved(callerParticipant, 10);
        await alice.WaitForCallGroupCount(0, 10);
        await bob.WaitForCallRemoved(calledParticipant, 10);

        Logger.Info("Done");
    }
    /// <summary>
    ///     Repeatedly call Alice and check that her BLF status follows the call.
    /// </summary>
    [Test]
    [NonParallelizable]
    [Explicit]
    public async Task SimpleCallBlfStatusTest()
    {
        Logger.Info("");

        Assert.IsTrue(TestClients.Count >= 4);

        // Log-in Alice, Bob and Charlie
        var alice = TestClients[0];
        var bob = TestClients[1];
        var charlie = TestClients[2];
        // The fourth login is used only here as the caller, so Alice is watched purely as a called
        // party. The fixture must therefore supply at least four login ids.
        var otherClient = TestClients[3];

        // Alice searches for last name
        var ownUserName = "";
        // The subscription must have delivered a value before the next line. With the initial
        // empty string, IndexOf returns -1 and Substring throws.
        alice.OwnUserNameChanged.Subscribe(x => ownUserName = x);
        // The own user name must contain ", ". Everything before the first occurrence is taken as
        // the last name, e.g. "Doe, Jane" gives "Doe". If the separator is missing, IndexOf
        // returns -1 and Substring throws.
        var idxOfRSep = ownUserName.IndexOf(", ", StringComparison.InvariantCulture);
        var lastName = ownUserName.Substring(0, idxOfRSep);

        // Perform search and wait for results
        Assert.AreEqual(0, alice.ObservableSearchResultUsers.Count);
        var searchFinished = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        alice.SearchFinished.Subscribe(x => searchFinished.TrySetResult(true));
        alice.Search(lastName);
        await searchFinished.Task;
        {
            // Assert general search results
            Assert.IsTrue(alice.ObservableSearchResultUsers.Count == 1);
            // The same entry object is read again in the loops below, so its TelephonyState must
            // be updated in place as presence events arrive.
            var blf = alice.ObservableSearchResultUsers[0];
            Assert.AreEqual(TelephonyUserState.Idle, blf.UciUserState.TelephonyState);

            var aliceNumber = await alice.GetInternalNumberAsync();
            Assert.IsFalse(string.IsNullOrEmpty(aliceNumber));

            // Perform call
            for (var idx = 0; idx < 20; idx++)
            {
                Logger.Info($"Trial {idx}");
                var startCallTime = DateTime.Now;
                otherClient.PlaceCall(aliceNumber);

                // Wait for call arrival on both side
                var callerParticipant =
                    await otherClient.WaitForCall(UciCallState.Active, 10);
                var calledParticipant = await alice.WaitForCall(UciCallState.Alerting, 10);
                AssertArePeers(callerParticipant, calledParticipant);

                // This polls every 100 ms. The 30 s limit counts from before PlaceCall, so call
                // setup time uses up part of the budget for the presence update.
                while (blf.UciUserState.TelephonyState != TelephonyUserState.Active)
                {
                    Thread.Sleep(100);

                    if (DateTime.Now - startCallTime >= TimeSpan.FromSeconds(30))
                        throw new TimeoutException("BLF for " + lastName +
                                                   " did not reach active state within 20 seconds.");
                }

                // Anything slower than 2 s still passes, but it is logged as a warning so slow
                // presence updates show up in the logs without failing the run.
                if (DateTime.Now - startCallTime >= TimeSpan.FromSeconds(2))
                    Logger.Warn($"BLF for {lastName} took {DateTime.Now - startCallTime} for reaching active state after placing call.");

                // Assert general search results
                Assert.AreEqual(TelephonyUserState.Active, blf.UciUserState.TelephonyState);

                // Hang up the call
                var endCallTime = DateTime.Now;
                otherClient.HangupCall(callerParticipant, true);

                // Wait for termination
                await otherClient.WaitForCallRemoved(callerParticipant, 10);
                await alice.WaitForCallRemoved(calledParticipant, 10);

                // Assert that no calls are left at either side
                await otherClient.WaitForCallGroupCount(0, 10);
                await alice.WaitForCallGroupCount(0, 10);

                // This mirrors the Active wait above. The 30 s budget starts before HangupCall, so
                // waiting for call removal on both sides counts against it.
                while (blf.UciUserState.TelephonyState != TelephonyUserState.Idle)
                {
                    await Task.Delay(100);

                    if (DateTime.Now - endCallTime >= TimeSpan.FromSeconds(30))
                        throw new TimeoutException("BLF for " + lastName +
                                                   " did not reach inactive state within 20 seconds.");
                }

                // The same 2 s warning threshold as for reaching Active, measured from the hang-up
                // request.
                if (DateTime.Now - endCallTime >= TimeSpan.FromSeconds(2))
                    Logger.Warn($"BLF for {lastName} took {DateTime.Now - endCallTime} for reaching inactive state after hanging up.");

                // Assert general search results
                Assert.AreEqual(TelephonyUserState.Idle, blf.UciUserState.TelephonyState);
            }

            Logger.Info("Done");
        }
    }
}
