/*
 * Checks that a CallGroupViewModel built from a CallGroup shows the right participants, state
 * text, state image and group actions, and that it reacts to later changes. Each test builds a UCI
 * Call, and for the conference case a ConferenceCall, then wraps it in a CallGroup. It mocks
 * IUciConnectionService to grant "instant_messaging" and drives the view model on a
 * TestScheduler's virtual clock. Actions are scheduled at fixed ticks, and the clock is advanced
 * to absolute ticks so that assertions fall before and after each action. Expected text and
 * actions come from CallUtils fed the same converted state, so the view model is compared against
 * those helpers rather than fixed values.
 */
using System;
using System.Linq;
using System.Reactive.Concurrency;

using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

using Microsoft.Reactive.Testing;

using Moq;

using NUnit.Framework;

using ReactiveUI.Testing;

using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Utils;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.UI.Models.Calls;
using CYTEREN.UI.Utils;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.OtherActions.Base;

namespace CYTEREN.UI.UnitTests.Calls;

[TestFixture]
public class CallGroupViewModelTests
{
    [Test]
    public void SingleCallParticipantTests()
    {
        // With runs the body with ReactiveUI's schedulers swapped for this virtual-time scheduler,
        // so nothing scheduled runs until the clock is advanced.
        new TestScheduler().With(scheduler =>
        {
            CallState callState = CallState.INCOMING;
            java.lang.Boolean callerFlag = java.lang.Boolean.TRUE;
            const string callerName = "Max";
            const string jid = "max@localhost";
            var callStateText = CallUtils.GetCallStateText(UciUtils.ConvertCallState(callState));
            // The expected action set uses the same converted state as the view model. The
            // assertion compares only ParticipantAction values and ignores their order.
            var callGroupActions = CallUtils.SelectGroupActions(UciUtils.ConvertCallState(callState),
                                                                true,
                                                                false,
                                                                false,
                                                                false);

            var call = new Call();
            call.setId(Guid.NewGuid()
                           .ToString());
            call.setState(callState);
            call.setCaller(callerFlag);
            call.setCalledName(callerName);
            call.setJabberId(jid);

            var callGroup = new CallGroup(call, "");

            var wcfServiceMock = new Mock<IUciConnectionService>();
            // Only this permission is set up. On a default loose Moq mock, any other
            // IsPermissionGranted argument returns false.
            wcfServiceMock.Setup(x => x.IsPermissionGranted("instant_messaging")).Returns(true);

            // The scheduler is passed in so the view model's reactive updates run on virtual time;
            // no phone service is needed for these checks.
            var callGroupViewModel = new CallGroupViewModel(callGroup, default(IPhoneService), wcfServiceMock.Object,
                                                            scheduler);

            // The scheduler starts at tick 0, so this fires at absolute tick 3. That is after the
            // AdvanceTo(2) checks and before the AdvanceTo(4) check.
            scheduler.Schedule(TimeSpan.FromTicks(3), () =>
            {
                // First() throws if the view model produced no actions, so the test also requires
                // at least one action for this state.
                callGroupViewModel.SelectedCallGroupActionViewModel = callGroupViewModel.CallGroupActionViewModels.First();
            });

            // At tick 2 the scheduled selection has not run yet, so these assertions see only the
            // state set up by the constructor.
            scheduler.AdvanceTo(2);

            Assert.That(callGroupViewModel.CallParticipantViewModels,
                        Has.Count.EqualTo(1));

            Assert.That(callGroupViewModel.CallParticipantViewModels[0].CallParticipantProxy.PeerName,
                        Is.EqualTo(callerName));

            Assert.That(callGroupViewModel.CallStateImage,
                        Is.Not.Null);

            Assert.That(callGroupViewModel.CallStateText,
                        Is.EqualTo(callStateText));

            Assert.That(callGroupViewModel.CallGroupActionViewModels.Select(x => x.ParticipantAction),
                        Is.EquivalentTo(callGroupActions.Select(x => x.ParticipantAction)));

            // The action menu stays null until an action is selected.
            Assert.That(callGroupViewModel.CallGroupActionMenuViewModel,
                        Is.Null);

            // Advancing past tick 3 runs the selection, which must populate the menu view model.
            scheduler.AdvanceTo(4);

            Assert.That(callGroupViewModel.CallGroupActionMenuViewModel,
                        Is.Not.Null);
        });
    }

    [Test]
    public void ConferenceCallParticipantTests()
    {
        new TestScheduler().With(scheduler =>
        {
            CallState callState = CallState.CONFERENCE_ACTIVE;
            java.lang.Boolean callerFlag = java.lang.Boolean.TRUE;
            const string callerName = "Max";
            const string jid = "max@localhost";
            var callStateText = CallUtils.GetCallStateText(UciUtils.ConvertCallState(callState));
            var callGroupActions = CallUtils.SelectGroupActions(UciUtils.ConvertCallState(callState),
                                                                true,
                                                                false,
                                                                false,
                                                                false);

            var call = new Call();
            call.setId(Guid.NewGuid()
                           .ToString());
            call.setState(callState);
            call.setCaller(callerFlag);
            call.setCalledName(callerName);
            call.setJabberId(jid);

            var conferenceCall = new ConferenceCall();
            conferenceCall.setId(Guid.NewGuid()
                                     .ToString());
            conferenceCall.setState(callState);
            conferenceCall.setName("Anne");

            var callGroup = new CallGroup(call, "");

            // Merging the conference call into the group adds a second participant, so two
            // participant view models are expected below.
            callGroup.UpdateFromConferenceCall(conferenceCall);

            var wcfServiceMock = new Mock<IUciConnectionService>();
            wcfServiceMock.Setup(x => x.IsPermissionGranted("instant_messaging")).Returns(true);

            var callGroupViewModel = new CallGroupViewModel(callGroup, default(IPhoneService), wcfServiceMock.Object,
                                                            scheduler);

            scheduler.Schedule(TimeSpan.FromTicks(3), () =>
            {
                callGroupViewModel.SelectedCallGroupActionViewModel = callGroupViewModel.CallGroupActionViewModels.First();
            });

            // At tick 5 the original call switches to CONFERENCE_CONSULT and the group is
            // refreshed from it. This is what reduces the participants before the tick-7 check.
            scheduler.Schedule(TimeSpan.FromTicks(5), () =>
            {
                call.setState(CallState.CONFERENCE_CONSULT);
                callGroup.UpdateFromUciCall(call, "");
            });

            scheduler.AdvanceTo(2);

            Assert.That(callGroupViewModel.CallParticipantViewModels,
                        Has.Count.EqualTo(2));

            // The call the group was built from is expected first, ahead of the participant merged
            // from the conference.
            Assert.That(callGroupViewModel.CallParticipantViewModels[0].CallParticipantProxy.PeerName,
                        Is.EqualTo(callerName));

            Assert.That(callGroupViewModel.CallStateImage,
                        Is.Not.Null);

            Assert.That(callGroupViewModel.CallStateText,
                        Is.EqualTo(callStateText));

            Assert.That(callGroupViewModel.CallGroupActionViewModels.Select(x => x.ParticipantAction),
                        Is.EquivalentTo(callGroupActions.Select(x => x.ParticipantAction)));

            Assert.That(callGroupViewModel.CallGroupActionMenuViewModel,
                        Is.Null);

            // The menu check runs at tick 4, between the selection at tick 3 and the state change
            // at tick 5.
            scheduler.AdvanceTo(4);

            Assert.That(callGroupViewModel.CallGroupActionMenuViewModel,
                        Is.Not.Null);

            // Reaching tick 7 runs the consult update. After it, the view model must have dropped
            // back to a single participant.
            scheduler.AdvanceTo(7);

            Assert.That(callGroupViewModel.CallParticipantViewModels,
                        Has.Count.EqualTo(1));
        });
    }
}
