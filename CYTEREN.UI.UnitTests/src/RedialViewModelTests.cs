/*
 * Tests that the redial view model passes its commands on to the injected phone and chat services.
 * Each test fills a call list entry through its Java-style setters. It wraps the entry in a
 * UciCallListEntry and then a CallListEntryProxy, and gives that proxy and the mocks to the view
 * model. It then runs one reactive command and checks the call made on the matching mock. The
 * mocks are created again before every test, so call counts never carry over from one test to the
 * next.
 */
using System;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Services.Chat;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Utils;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels;
using de.cyteren.integration.uci.java.v30.types;
using java.util;
using Moq;
using NUnit.Framework;

namespace CYTEREN.UI.UnitTests
{
    [TestFixture]
    public class RedialViewModelTests
    {
        private Mock<IPhoneService> _phoneServiceMock = null!;
        private Mock<IChatService> _chatServiceMock = null!;

        [SetUp]
        public void SetUp()
        {
            // New mocks for each test keep the Times.Once and Times.Never checks limited to calls
            // made in that test.
            _phoneServiceMock = new Mock<IPhoneService>();
            _chatServiceMock = new Mock<IChatService>();
        }

        [Test]
        public void ShowRelatedChatCommand_WithJabberId_ShowsRelatedChat()
        {
            var callListEntry = new CallListEntry();
            callListEntry.setCallDescription("John Smith");
            callListEntry.setCallerNumber("123-456-7890");
            // Setting the jabber id is the only difference in input between this test and the next
            // one.
            callListEntry.setCallerJabberId("john.smith@company.com");
            // The start time converts a fixed DateTime with TimeUtils.ToJavaTimeStamp and wraps
            // the result in a java.util.Date.
            callListEntry.setStartTime(new Date(TimeUtils.ToJavaTimeStamp(new DateTime(2023, 4, 28, 12, 0, 0))));

            // The second constructor argument is null! only to silence the nullable warning; these
            // tests supply nothing for it.
            var uciCallListEntry = new UciCallListEntry(callListEntry, null!);

            var xmlCallListEntryProxy = new CallListEntryProxy(uciCallListEntry);

            RedialViewModel viewModel = new RedialViewModel(xmlCallListEntryProxy, _phoneServiceMock.Object, _chatServiceMock.Object);

            // Execute returns an observable that does nothing until subscribed; the Verify right
            // after it relies on the command having run during Subscribe.
            viewModel.ShowRelatedChatCommand.Execute().Subscribe();

            // The match needs the proxy's JabberId and the flags true, false, true exactly once; a
            // call with any other flag combination does not count.
            _chatServiceMock.Verify(x => x.OpenPeer2PeerChatSessionAsync(xmlCallListEntryProxy.JabberId, true, false, true), Times.Once);
        }

        [Test]
        public void ShowRelatedChatCommand_WithoutJabberId_DoesNotShowChat()
        {
            var callListEntry = new CallListEntry();
            callListEntry.setCallDescription("John Smith");
            callListEntry.setCallerNumber("123-456-7890");
            // setCallerJabberId is not called here, so the proxy is built from an entry with no
            // jabber id.
            callListEntry.setStartTime(new Date(TimeUtils.ToJavaTimeStamp(new DateTime(2023, 4, 28, 12, 0, 0))));

            var uciCallListEntry = new UciCallListEntry(callListEntry, null!);

            var xmlCallListEntryProxy = new CallListEntryProxy(uciCallListEntry);

            RedialViewModel viewModel = new RedialViewModel(xmlCallListEntryProxy, _phoneServiceMock.Object, _chatServiceMock.Object);

            viewModel.ShowRelatedChatCommand.Execute().Subscribe();

            // It.IsAny on every parameter means that no chat may be opened with any arguments at
            // all.
            _chatServiceMock.Verify(x => x.OpenPeer2PeerChatSessionAsync(It.IsAny<string>(), It.IsAny<bool>(), It.IsAny<bool>(), It.IsAny<bool>()), Times.Never);
        }

        [Test]
        public void PlaceCallCommand_PlacesCallWithPhoneService()
        {
            var callListEntry = new CallListEntry();
            callListEntry.setCallDescription("John Smith");
            callListEntry.setCallerNumber("123-456-7890");
            callListEntry.setCallerJabberId("john.smith@company.com");
            callListEntry.setStartTime(new Date(TimeUtils.ToJavaTimeStamp(new DateTime(2023, 4, 28, 12, 0, 0))));

            var uciCallListEntry = new UciCallListEntry(callListEntry, null!);

            var xmlCallListEntryProxy = new CallListEntryProxy(uciCallListEntry);

            RedialViewModel viewModel = new RedialViewModel(xmlCallListEntryProxy, _phoneServiceMock.Object, _chatServiceMock.Object);

            viewModel.PlaceCallCommand.Execute().Subscribe();

            // Expects the proxy's PhoneNumber, empty strings for both text arguments and Manual as
            // the number source, exactly once.
            _phoneServiceMock.Verify(x => x.PlaceCallWithPhone(xmlCallListEntryProxy.PhoneNumber, String.Empty, PhoneNumberSource.Manual, String.Empty), Times.Once);
        }
    }
}
