/*
 * Checks how the active call's hangup command behaves when the call is the user's own active
 * conference. It builds a real call and call group, wraps them in proxies for the view model, and
 * mocks only the phone service to record which hangup path the command takes.
 */
using System;
using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions;

namespace CYTEREN.UI.UnitTests.Calls.Controls.CallActions
{
    [TestFixture]
    public class ActiveCallActionViewModelTests
    {
        /// <summary>
        /// The hangup reads the server's active conference state as a conference, so the admin of
        /// the own conference quits it instead of hanging up the call.
        /// </summary>
        [Test]
        public void HangupCall_OwnConferenceAsAdmin_QuitConferenceCallExecuted()
        {
            // With runs the body with ReactiveUI's schedulers set to this test scheduler, so the
            // command runs without a dispatcher.
            new TestScheduler().With(scheduler =>
            {
                var call = new Call();
                call.setId(Guid.NewGuid().ToString());
                call.setState(CallState.CONFERENCE_ACTIVE);
                call.setConferenceRoomId("room");
                // The active conference state, the room id and the admin flag together make this
                // call the user's own conference.
                call.setConferenceAdmin(true);
                var callGroup = new CallGroup(call, "");
                var phoneServiceMock = new Mock<IPhoneService>();
                var viewModel = new ActiveCallActionViewModel(new CallGroupProxy(callGroup),
                    new CallParticipantProxy(callGroup.PrimaryCallParticipant), phoneServiceMock.Object);

                viewModel.HangupCallCommand.Execute().Subscribe();

                phoneServiceMock.Verify(x => x.QuitConferenceCall(call.getId()), Times.Once);
                // Never ensures the command quits the conference instead of hanging up, not in
                // addition to it.
                phoneServiceMock.Verify(x => x.HangupCall(It.IsAny<string>()), Times.Never);
            });
        }
    }
}
