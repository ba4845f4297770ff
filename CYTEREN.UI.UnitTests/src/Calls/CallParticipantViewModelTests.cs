/*
 * Tests for CallParticipantViewModel. Each test builds one UCI call or conference call and wraps
 * it both as the participant, in a CallParticipantProxy, and as the group, in a CallGroupProxy. It
 * then constructs the view model with mocked IPhoneService and IUciCallService and the virtual
 * TestScheduler. Properties that the view model fills in later, Avatar and CallAction, are checked
 * before and after virtual time is advanced. The conference tests change flags on the
 * ConferenceCall, push them through CallParticipant.UpdateFromConferenceCall, and then run the
 * mute commands to check which IUciCallService method is called.
 */
using System;
using System.Reactive;
using System.Windows.Media.Imaging;
using java.lang;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using DynamicData;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;
using Microsoft.Reactive.Testing;
using ReactiveUI.Testing;

namespace CYTEREN.UI.UnitTests.Calls
{
    /// <summary>
    /// Every test wraps its body in TestScheduler.With, so ReactiveUI's RxApp schedulers point at
    /// virtual time and nothing runs on real timers.
    /// </summary>
    [TestFixture]
    public class CallParticipantViewModelTests
    {
        [Test]
        public void FindAvatar_WithAvatarHash_ReturnsBitmapImage()
        {
            // With swaps the RxApp schedulers for this TestScheduler only for the lambda and
            // restores them afterwards; the same instance is also passed to the view model
            // constructor.
            new TestScheduler().With(scheduler =>
            {
                // Arrange
                var avatarHash = Guid.NewGuid().ToString();

                // An empty BitmapImage is enough here, because the final assertion only compares
                // this instance with what the view model exposes.
                var avatar = new BitmapImage();
                var call = new Call();
                call.setId(Guid.NewGuid().ToString());
                call.setAvatarHash(avatarHash);

                var callParticipant = new CallParticipant(call, "");
                // The group and the participant wrap the same Call, so both proxies describe one
                // call.
                var proxy = new CallGroupProxy(new CallGroup(call, ""));
                var callParticipantProxy = new CallParticipantProxy(callParticipant);

                var phoneServiceMock = new Mock<IPhoneService>();
                var uciCallServiceMock = new Mock<IUciCallService>();
                // The setup matches only this exact hash string; if the view model asked for any
                // other hash, the mock would not return this bitmap and the last assertion would
                // fail.
                uciCallServiceMock.Setup(x => x.GetImageSourceOfHashAsync(avatarHash)).ReturnsAsync(avatar);
                // The scheduler goes in last, so the view model's delayed work can be driven by
                // AdvanceToMs below.
                var sut = new CallParticipantViewModel(proxy, callParticipantProxy, phoneServiceMock.Object, uciCallServiceMock.Object, scheduler);

                // Assert
                Assert.That(sut.Avatar, Is.Null);
                // Virtual time moves to 150 ms, and all work scheduled on the TestScheduler up to
                // that point runs synchronously. The test therefore expects the avatar lookup to
                // finish within that window.
                scheduler.AdvanceToMs(150);
                // Passes only if Avatar holds the bitmap returned by the mocked
                // GetImageSourceOfHashAsync for this call's hash.
                Assert.That(sut.Avatar, Is.EqualTo(avatar));
            });
        }
        
        [Test]
        public void FindAvatar_WithoutAvatarHash_ReturnsBitmapImage()
        {
            new TestScheduler().With(scheduler =>

            {
                // Arrange
                var call = new Call();
                call.setId(Guid.NewGuid().ToString());
                // Without a hash there is nothing to match a GetImageSourceOfHashAsync setup
                // against, and the mock below has no setup at all.
                call.setAvatarHash(null);

                var callParticipant = new CallParticipant(call, "");
                var proxy = new CallGroupProxy(new CallGroup(call, ""));
                var callParticipantProxy = new CallParticipantProxy(callParticipant);

                var phoneServiceMock = new Mock<IPhoneService>();
                var uciCallServiceMock = new Mock<IUciCallService>();
                // The service mock has no setup, so the non-null Avatar expected at 150 ms cannot
                // be a bitmap configured by this test.
                var sut = new CallParticipantViewModel(proxy, callParticipantProxy, phoneServiceMock.Object, uciCallServiceMock.Object, scheduler);

                // Assert
                Assert.That(sut.Avatar, Is.Null);
                scheduler.AdvanceToMs(150);
                // The test only requires some image, not a specific one, when the call carries no
                // avatar hash.
                Assert.That(sut.Avatar, Is.Not.Null);
            });
        }

        [Test]
        public void GetCallAction_WithActiveCallState_ReturnsActiveCallActionViewModel()
        {
            new TestScheduler().With(scheduler =>
            {
                // Arrange
                var call = new Call();
                call.setId(Guid.NewGuid().ToString());
                // A CONNECTED call is expected to map to ActiveCallActionViewModel; the next two
                // tests cover OUTGOING and INCOMING in the same way.
                call.setState(CallState.CONNECTED);

                var callParticipant = new CallParticipant(call, "");
                var callGroupProxy = new CallGroupProxy(new CallGroup(call, ""));

                var callParticipantProxy = new CallParticipantProxy(callParticipant);
                var phoneServiceMock = new Mock<IPhoneService>();
                var uciCallServiceMock = new Mock<IUciCallService>();

                var sut = new CallParticipantViewModel(callGroupProxy, callParticipantProxy, phoneServiceMock.Object, uciCallServiceMock.Object, scheduler);

                // Assert
                Assert.That(sut.CallAction, Is.Null);
                // CallAction is null right after construction and is expected to be set once 150
                // ms of virtual time have passed.
                scheduler.AdvanceToMs(150);
                Assert.That(sut.CallAction, Is.InstanceOf<ActiveCallActionViewModel>());
            });
        }

        [Test]
        public void GetCallAction_WithOutgoingCallState_ReturnsOutgoingCallActionViewModel()
        {
            new TestScheduler().With(scheduler =>
            {
                // Arrange
                var call = new Call();
                call.setId(Guid.NewGuid().ToString());
                // OUTGOING is expected to produce OutgoingCallActionViewModel.
                call.setState(CallState.OUTGOING);

                var callParticipant = new CallParticipant(call, "");
                var callGroupProxy = new CallGroupProxy(new CallGroup(call, ""));

                var callParticipantProxy = new CallParticipantProxy(callParticipant);
                var phoneServiceMock = new Mock<IPhoneService>();
                var uciCallServiceMock = new Mock<IUciCallService>();

                var sut = new CallParticipantViewModel(callGroupProxy, callParticipantProxy, phoneServiceMock.Object, uciCallServiceMock.Object, scheduler);

                // Assert
                Assert.That(sut.CallAction, Is.Null);
                scheduler.AdvanceToMs(150);
                Assert.That(sut.CallAction, Is.InstanceOf<OutgoingCallActionViewModel>());
            });
        }

        [Test]
        public void GetCallAction_WithIncomingCallState_ReturnsIncomingCallActionViewModel()
        {
            new TestScheduler().With(scheduler =>
            {
                // Arrange
                var call = new Call();
                call.setId(Guid.NewGuid().ToString());
                // INCOMING is expected to produce IncomingCallActionViewModel.
                call.setState(CallState.INCOMING);

                var callParticipant = new CallParticipant(call, "");
                var callGroupProxy = new CallGroupProxy(new CallGroup(call, ""));

                var callParticipantProxy = new CallParticipantProxy(callParticipant);
                var phoneServiceMock = new Mock<IPhoneService>();
                var uciCallServiceMock = new Mock<IUciCallService>();

                var sut = new CallParticipantViewModel(callGroupProxy, callParticipantProxy, phoneServiceMock.Object, uciCallServiceMock.Object, scheduler);

                // Assert
                Assert.That(sut.CallAction, Is.Null);
                scheduler.AdvanceToMs(150);
                Assert.That(sut.CallAction, Is.InstanceOf<IncomingCallActionViewModel>());
            });
        }

        /// <summary>
        /// Despite its name, this test and the next three assert only that updating the participant
        /// and running the command raise no exception; they check no return value or service call.
        /// </summary>
        [Test]
        public void ToggleSpeaker_NotAdminOrOwn_ReturnsTrue()
        {
            new TestScheduler().With(scheduler =>
            {
                //Arrange
                var conferenceCall = new ConferenceCall();
                var callParticipant = new CallParticipant(conferenceCall, "");
                var callGroup = new CallGroup(conferenceCall, "");
                // The view model is built before any conference flags are set, so the updates
                // below reach it only through the participant after construction.
                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(callGroup),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    new Mock<IUciCallService>().Object, scheduler);
                // Not admin, with no room id, and listening set to TRUE as the starting state.
                conferenceCall.setAdmin(java.lang.Boolean.FALSE);
                conferenceCall.setRoomId(null);
                conferenceCall.setListening(java.lang.Boolean.TRUE);
                // UpdateFromConferenceCall copies the ConferenceCall's current flags into the
                // participant the view model observes.
                callParticipant.UpdateFromConferenceCall(conferenceCall);
                
                
                // Update local property when ConferenceCall changed
                Assert.DoesNotThrow(() =>
                {
                    // Flips listening (TRUE becomes FALSE, anything else becomes TRUE) and pushes
                    // it again, simulating a change arriving while the view model is alive.
                    conferenceCall.setListening(conferenceCall.isListening() == java.lang.Boolean.TRUE ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE);
                    callParticipant.UpdateFromConferenceCall(conferenceCall);
                });
                
                // Assert
                Assert.DoesNotThrow(() => callParticipantViewModel.MuteSpeakerCommand.Execute().Subscribe().Dispose());
            });
        }
        
        [Test]
        public void ToggleSpeaker_WithAdmin_ReturnsFalse()
        {
            new TestScheduler().With(scheduler =>
            {
                //Arrange
                var conferenceCall = new ConferenceCall();
                var callParticipant = new CallParticipant(conferenceCall, "");
                var callGroup = new CallGroup(conferenceCall, "");
                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(callGroup),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    new Mock<IUciCallService>().Object, scheduler);
                
                // The same setup as the previous test, except that admin is TRUE.
                conferenceCall.setAdmin(java.lang.Boolean.TRUE);
                conferenceCall.setRoomId(null);
                conferenceCall.setListening(java.lang.Boolean.TRUE);
                callParticipant.UpdateFromConferenceCall(conferenceCall);
                
                // Update local property when ConferenceCall changed
                Assert.DoesNotThrow(() =>
                {
                    conferenceCall.setListening(conferenceCall.isListening() == java.lang.Boolean.TRUE ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE);
                    callParticipant.UpdateFromConferenceCall(conferenceCall);
                });
                
                // Assert
                Assert.DoesNotThrow(() => callParticipantViewModel.MuteSpeakerCommand.Execute().Subscribe().Dispose());
            });
        }
        
        /// <summary>
        /// The microphone variant: the flipped flag is muted instead of listening, and
        /// MuteMicrophoneCommand is run.
        /// </summary>
        [Test]
        public void ToggleMicrophone_NotAdminOrOwn_ReturnsFalse()
        {
            new TestScheduler().With(scheduler =>
            {
                //Arrange
                var conferenceCall = new ConferenceCall();
                var callParticipant = new CallParticipant(conferenceCall, "");
                var callGroup = new CallGroup(conferenceCall, "");
                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(callGroup),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    new Mock<IUciCallService>().Object, scheduler);
                conferenceCall.setAdmin(java.lang.Boolean.FALSE);
                conferenceCall.setRoomId(null);
                // Muted starts as TRUE and is flipped to FALSE inside the DoesNotThrow block.
                conferenceCall.setMuted(java.lang.Boolean.TRUE);
                callParticipant.UpdateFromConferenceCall(conferenceCall);
                
                // Update local property when ConferenceCall changed
                Assert.DoesNotThrow(() =>
                {
                    conferenceCall.setMuted(conferenceCall.isMuted() == java.lang.Boolean.TRUE ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE);
                    callParticipant.UpdateFromConferenceCall(conferenceCall);
                });
                
                // Assert
                Assert.DoesNotThrow(() => callParticipantViewModel.MuteMicrophoneCommand.Execute().Subscribe().Dispose());
            });
        }
        
        /// <summary>
        /// The same as the previous test, except that admin is TRUE.
        /// </summary>
        [Test]
        public void ToggleMicrophone_WithAdmin_ReturnsTrue()
        {
            new TestScheduler().With(scheduler =>
            {
                //Arrange
                var conferenceCall = new ConferenceCall();
                var callParticipant = new CallParticipant(conferenceCall, "");
                var callGroup = new CallGroup(conferenceCall, "");
                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(callGroup),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    new Mock<IUciCallService>().Object, scheduler);
                
                conferenceCall.setAdmin(java.lang.Boolean.TRUE);
                conferenceCall.setRoomId(null);
                conferenceCall.setMuted(java.lang.Boolean.TRUE);
                callParticipant.UpdateFromConferenceCall(conferenceCall);
                
                // Update local property when ConferenceCall changed
                Assert.DoesNotThrow(() =>
                {
                    conferenceCall.setMuted(conferenceCall.isMuted() == java.lang.Boolean.TRUE ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE);
                    callParticipant.UpdateFromConferenceCall(conferenceCall);
                });
                
                // Assert
                Assert.DoesNotThrow(() => callParticipantViewModel.MuteMicrophoneCommand.Execute().Subscribe().Dispose());
            });
        }

        /// <summary>
        /// With a muted participant and no room id set, the microphone command is expected to raise
        /// a hand rather than unmute.
        /// </summary>
        [Test]
        public void RaiseHand_IsMuted_RaiseHandToConferenceExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                //Arrange
                var mockUciCallService = new Mock<IUciCallService>();                
                
                // Here the view model is also constructed before the id, admin and muted values
                // are set on the ConferenceCall.
                var conferenceCall = new ConferenceCall();
                var callParticipant = new CallParticipant(conferenceCall, "");
                var callGroup = new CallGroup(conferenceCall, "");
                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(callGroup),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    mockUciCallService.Object,
                    scheduler);
                
                // The id is set so that the Verify below can match RaiseHandToConference on this
                // call's id; the room id stays unset.
                conferenceCall.setId(Guid.NewGuid().ToString());
                conferenceCall.setAdmin(java.lang.Boolean.TRUE);
                conferenceCall.setMuted(java.lang.Boolean.TRUE);
                callParticipant.UpdateFromConferenceCall(conferenceCall);
                
                // Assert
                callParticipantViewModel.MuteMicrophoneCommand.Execute().Subscribe();
                // No virtual time is advanced, so the test expects RaiseHandToConference to be
                // called during Subscribe itself. Verify without Times passes on one or more
                // calls.
                mockUciCallService.Verify(x => x.RaiseHandToConference(conferenceCall.getId()));
            });
        }
        
        #region Button Executions

        /// <summary>
        /// Both ReleaseConferenceSpeaker tests expect AllHearInRoom for the room id whether admin
        /// is TRUE or FALSE, so the admin flag does not change this outcome.
        /// </summary>
        [Test]
        public void ReleaseConferenceSpeaker_IsAdmin_AllHearInRoomExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                // Arrange
                var conferenceCall = new ConferenceCall();

                var mock = new Mock<IUciCallService>();
                // Unlike the RaiseHand test, a room id is set here, and AllHearInRoom is verified
                // with it.
                conferenceCall.setRoomId(Guid.NewGuid().ToString());
                conferenceCall.setAdmin(java.lang.Boolean.TRUE);
                conferenceCall.setListening(java.lang.Boolean.TRUE);
                // Every flag is set before the participant is created, so the participant starts
                // from this state and is then updated once.
                conferenceCall.setId(Guid.NewGuid().ToString());

                var callParticipant = new CallParticipant(conferenceCall, "");

                // The group and the participant share the same ConferenceCall instance.
                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(new CallGroup(conferenceCall, "")),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    mock.Object, scheduler);

                // Act
                conferenceCall.setListening(conferenceCall.isListening() == java.lang.Boolean.TRUE ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE);
                // Listening starts as TRUE and is now FALSE; the update carries that into the
                // participant before the command runs.
                callParticipant.UpdateFromConferenceCall(conferenceCall);

                // Assert
                callParticipantViewModel.MuteSpeakerCommand.Execute().Subscribe();
                // Verify re-reads getRoomId(), which is the same value set above, and passes on
                // one or more calls.
                mock.Verify(x => x.AllHearInRoom(conferenceCall.getRoomId()));
            });
        }

        [Test]
        public void ReleaseConferenceSpeaker_IsNotAdmin_AllHearInRoomExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                // Arrange
                var conferenceCall = new ConferenceCall();

                var mock = new Mock<IUciCallService>();
                conferenceCall.setRoomId(Guid.NewGuid().ToString());
                // The only difference from the admin test is admin set to FALSE; the same service
                // call is expected.
                conferenceCall.setAdmin(java.lang.Boolean.FALSE);
                conferenceCall.setListening(java.lang.Boolean.TRUE);
                conferenceCall.setId(Guid.NewGuid().ToString());

                var callParticipant = new CallParticipant(conferenceCall, "");

                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(new CallGroup(conferenceCall, "")),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    mock.Object, scheduler);

                // Act
                conferenceCall.setListening(conferenceCall.isListening() == java.lang.Boolean.TRUE ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE);
                callParticipant.UpdateFromConferenceCall(conferenceCall);

                // Assert
                callParticipantViewModel.MuteSpeakerCommand.Execute().Subscribe();
                mock.Verify(x => x.AllHearInRoom(conferenceCall.getRoomId()));
            });
        }

        /// <summary>
        /// Microphone counterpart: after muted is flipped to FALSE with a room id set,
        /// MuteMicrophoneCommand is expected to call AllCanSpeakInRoom. This contrasts with
        /// RaiseHandToConference in the RaiseHand test, which has no room id and leaves muted TRUE.
        /// </summary>
        [Test]
        public void ReleaseConferenceMicrophone_IsAdmin_AllCanSpeakInRoomExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                // Arrange
                var conferenceCall = new ConferenceCall();

                var mock = new Mock<IUciCallService>();
                conferenceCall.setRoomId(Guid.NewGuid().ToString());
                conferenceCall.setAdmin(java.lang.Boolean.TRUE);
                // Muted starts as TRUE and is flipped to FALSE in the Act step below.
                conferenceCall.setMuted(java.lang.Boolean.TRUE);
                conferenceCall.setId(Guid.NewGuid().ToString());

                var callParticipant = new CallParticipant(conferenceCall, "");
                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(new CallGroup(conferenceCall, "")),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    mock.Object, scheduler);

                // Act
                conferenceCall.setMuted(conferenceCall.isMuted() == java.lang.Boolean.TRUE ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE);
                callParticipant.UpdateFromConferenceCall(conferenceCall);

                // Assert
                callParticipantViewModel.MuteMicrophoneCommand.Execute().Subscribe();
                // Like the speaker tests, the call is expected synchronously on Subscribe, with no
                // scheduler advance.
                mock.Verify(x => x.AllCanSpeakInRoom(conferenceCall.getRoomId()));
            });
        }

        [Test]
        public void ReleaseConferenceMicrophone_IsNotAdmin_AllCanSpeakInRoomExecuted()
        {
            new TestScheduler().With(scheduler =>
            {
                // Arrange
                var conferenceCall = new ConferenceCall();

                var mock = new Mock<IUciCallService>();
                conferenceCall.setRoomId(Guid.NewGuid().ToString());
                // Admin is FALSE, yet the same AllCanSpeakInRoom call is expected as in the admin
                // test.
                conferenceCall.setAdmin(java.lang.Boolean.FALSE);
                conferenceCall.setMuted(java.lang.Boolean.TRUE);
                conferenceCall.setId(Guid.NewGuid().ToString());

                var callParticipant = new CallParticipant(conferenceCall, "");
                var callParticipantViewModel = new CallParticipantViewModel(
                    new CallGroupProxy(new CallGroup(conferenceCall, "")),
                    new CallParticipantProxy(callParticipant),
                    new Mock<IPhoneService>().Object,
                    mock.Object, scheduler);

                // Act
                conferenceCall.setMuted(conferenceCall.isMuted() == java.lang.Boolean.TRUE ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE);
                callParticipant.UpdateFromConferenceCall(conferenceCall);

                // Assert
                callParticipantViewModel.MuteMicrophoneCommand.Execute().Subscribe();
                // Verifies with the room id, not the call id that was also set above.
                mock.Verify(x => x.AllCanSpeakInRoom(conferenceCall.getRoomId()));
            });
        }
        #endregion
    }
}
