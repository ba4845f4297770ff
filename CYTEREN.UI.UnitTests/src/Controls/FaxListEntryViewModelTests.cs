/*
 * Unit tests for FaxListEntryViewModel's move and delete commands, plus one skipped icon test.
 * Each test wraps a bare UCI FaxListEntry in UciFaxListEntry and then in FaxListEntryProxy, or
 * wraps a QueuedFax in OutboxFaxListEntryProxy. It builds the view model over Moq mocks of the
 * three list and queue services. It subscribes to a command's CanExecute, executes the command
 * only while that is true, and then verifies which service call the mock received. Apart from the
 * skipped test, every test passes a null scheduler.
 */
using DynamicData;

using de.cyteren.integration.uci.java.v30.types;
using de.cyteren.integration.uci.java.v30.values;

using Microsoft.Reactive.Testing;

using Moq;

using NUnit.Framework;

using ReactiveUI.Testing;

using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models.Proxies;
using CYTEREN.UI.ViewModels.Widgets.FaxList.Controls;

using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace CYTEREN.UI.UnitTests.Controls;

/// <summary>
/// Each test builds its own entry, mocks and view model, so no state is shared between tests.
/// </summary>
[TestFixture]
public class FaxListEntryViewModelTests
{
    /// <summary>
    /// NUnit skips this test and reports it as ignored. The body still shows the expected link
    /// between a non-partial PRIVATE entry and the incoming-success SVG icon.
    /// </summary>
    [Ignore("Images are packed now.")]
    [Test]
    public void Scheduler_FolderFaxPrivateIsNotFailed_FaxStateImagePathContainsSvgName()
    {
        // ReactiveUI.Testing's With makes the TestScheduler the ReactiveUI scheduler inside the
        // lambda, and the same scheduler is also passed to the view model. Work queued on it runs
        // only when virtual time is advanced, as AdvanceTo(2) does below.
        new TestScheduler().With(scheduler =>
        {
            //Arrange
            const string incomingSuccessfulFaxIconName = "incoming_successful_fax.svg";

            // The folder and partial flags are the only inputs set here, because those are the
            // values the expected icon depends on.
            FaxListEntry faxListEntry = new();
            faxListEntry.setFolder(FaxListEntryFolder.PRIVATE);
            faxListEntry.setPartial(false);

            Mock<IPhoneNumberConverterService> mockPhoneNumberConverterService = new();
            // Only the mock's Object reaches UciFaxListEntry. No setups are made, so every
            // converter call gets Moq's default return value.
            FaxListEntryProxy faxListEntryProxy = new(new Domain.Models.Uci.Lists.UciFaxListEntry(faxListEntry, mockPhoneNumberConverterService.Object));

            Mock<IFaxListService> mockFaxListService = new();
            Mock<IFaxQueueService> mockFaxQueueService = new();
            Mock<Domain.Services.Uci.Interfaces.IUciFaxListService> mockUciFaxListService = new();

            // The test scheduler is passed in so that the view model's scheduled state updates can
            // be driven by AdvanceTo.
            FaxListEntryViewModel faxListEntryViewModel = new(faxListEntryProxy,
                mockFaxListService.Object,
                mockFaxQueueService.Object,
                mockUciFaxListService.Object,
                scheduler);

            //Act
            scheduler.AdvanceTo(2);

            //Assert
            Assert.That(faxListEntryViewModel.FaxStateIcon.ToString().Contains(incomingSuccessfulFaxIconName), Is.True);
        });
    }

    /// <summary>
    /// Expects that moving to FaxFolder.PRIVATE calls IFaxListService.MoveEntryAsync once with
    /// UciFaxFolder.PRIVATE.
    /// </summary>
    [Test]
    public void MoveFax_FaxFolderPrivate_ExecuteMoveEntryAsync()
    {
        //Arrange
        FaxListEntry faxListEntry = new();
        // The id travels through UciFaxListEntry into the proxy. Verify uses faxListEntryProxy.Id
        // rather than "ABCD", so the check does not depend on how the id is mapped.
        faxListEntry.setId("ABCD");

        Mock<IPhoneNumberConverterService> mockPhoneNumberConverterService = new();
        Domain.Models.Uci.Lists.UciFaxListEntry uciFaxListEntry = new(faxListEntry, mockPhoneNumberConverterService.Object);

        // No folder is set on this entry, unlike the test that expects no move, so moving to
        // PRIVATE here is expected to reach the service.
        FaxListEntryProxy faxListEntryProxy = new(uciFaxListEntry);

        Mock<IFaxListService> mockFaxListService = new();
        Mock<IFaxQueueService> mockFaxQueueService = new();
        Mock<Domain.Services.Uci.Interfaces.IUciFaxListService> mockUciFaxListService = new();

        // Mocks are created without a behaviour argument, so they are loose. Calls that have no
        // setup return defaults instead of throwing.
        FaxListEntryViewModel viewModel = new(faxListEntryProxy,
            mockFaxListService.Object,
            mockFaxQueueService.Object,
            mockUciFaxListService.Object,
            scheduler: null);

        //Act
        viewModel.MoveFaxCommand.CanExecute.Subscribe(canExecute =>
        {
            // The command is executed only while CanExecute reports true. The Verify below sits
            // inside the same callback, so it is checked once for each value CanExecute emits.
            if (canExecute)
            {
                // Execute returns an observable, and the command's work runs only when it is
                // subscribed to.
                viewModel.MoveFaxCommand.Execute(FaxFolder.PRIVATE).Subscribe();
            }

            //Assert
            mockFaxListService.Verify(x => x.MoveEntryAsync(faxListEntryProxy.Id, Domain.Models.Uci.Lists.UciFaxFolder.PRIVATE), Times.Once);
        });
    }

    /// <summary>
    /// Expects that a null target folder falls back to UciFaxFolder.INBOX in the MoveEntryAsync
    /// call.
    /// </summary>
    [Test]
    public void MoveFax_FaxFolderNull_ExecuteMoveEntryAsync()
    {
        //Arrange
        FaxListEntry faxListEntry = new();
        faxListEntry.setId("ABCD");

        Mock<IPhoneNumberConverterService> mockPhoneNumberConverterService = new();
        Domain.Models.Uci.Lists.UciFaxListEntry uciFaxListEntry = new(faxListEntry, mockPhoneNumberConverterService.Object);

        FaxListEntryProxy faxListEntryProxy = new(uciFaxListEntry);

        Mock<IFaxListService> mockFaxListService = new();
        Mock<IFaxQueueService> mockFaxQueueService = new();
        Mock<Domain.Services.Uci.Interfaces.IUciFaxListService> mockUciFaxListService = new();

        FaxListEntryViewModel viewModel = new(faxListEntryProxy,
            mockFaxListService.Object,
            mockFaxQueueService.Object,
            mockUciFaxListService.Object,
            scheduler: null);

        //Act
        viewModel.MoveFaxCommand.CanExecute.Subscribe(canExecute =>
        {
            if (canExecute)
            {
                // Execute(null) passes no folder, which exercises the fallback case.
                viewModel.MoveFaxCommand.Execute(null).Subscribe();
            }

            //Assert
            mockFaxListService.Verify(x => x.MoveEntryAsync(faxListEntryProxy.Id, Domain.Models.Uci.Lists.UciFaxFolder.INBOX), Times.Once);
        });
    }

    /// <summary>
    /// Expects that FaxFolder.OUTGOING maps to UciFaxFolder.PRIVATEARCHIVE, not to a folder of the
    /// same name.
    /// </summary>
    [Test]
    public void MoveFax_FaxFolderOutgoing_ExecuteMoveEntryAsync()
    {
        //Arrange
        FaxListEntry faxListEntry = new();
        faxListEntry.setId("ABCD");

        Mock<IPhoneNumberConverterService> mockPhoneNumberConverterService = new();
        Domain.Models.Uci.Lists.UciFaxListEntry uciFaxListEntry = new(faxListEntry, mockPhoneNumberConverterService.Object);

        FaxListEntryProxy faxListEntryProxy = new(uciFaxListEntry);

        Mock<IFaxListService> mockFaxListService = new();
        Mock<IFaxQueueService> mockFaxQueueService = new();
        Mock<Domain.Services.Uci.Interfaces.IUciFaxListService> mockUciFaxListService = new();

        FaxListEntryViewModel viewModel = new(faxListEntryProxy,
            mockFaxListService.Object,
            mockFaxQueueService.Object,
            mockUciFaxListService.Object,
            scheduler: null);

        //Act
        viewModel.MoveFaxCommand.CanExecute.Subscribe(canExecute =>
        {
            if (canExecute)
            {
                viewModel.MoveFaxCommand.Execute(FaxFolder.OUTGOING).Subscribe();
            }

            //Assert
            mockFaxListService.Verify(x => x.MoveEntryAsync(faxListEntryProxy.Id, Domain.Models.Uci.Lists.UciFaxFolder.PRIVATEARCHIVE), Times.Once);
        });
    }

    /// <summary>
    /// Expects that FaxFolder.QUEUE maps to UciFaxFolder.SCHEDULED.
    /// </summary>
    [Test]
    public void MoveFax_FaxFolderQueue_ExecuteMoveEntryAsync()
    {
        //Arrange
        FaxListEntry faxListEntry = new();
        faxListEntry.setId("ABCD");

        Mock<IPhoneNumberConverterService> mockPhoneNumberConverterService = new();
        Domain.Models.Uci.Lists.UciFaxListEntry uciFaxListEntry = new(faxListEntry, mockPhoneNumberConverterService.Object);

        FaxListEntryProxy faxListEntryProxy = new(uciFaxListEntry);

        Mock<IFaxListService> mockFaxListService = new();
        Mock<IFaxQueueService> mockFaxQueueService = new();
        Mock<Domain.Services.Uci.Interfaces.IUciFaxListService> mockUciFaxListService = new();

        FaxListEntryViewModel viewModel = new(faxListEntryProxy,
            mockFaxListService.Object,
            mockFaxQueueService.Object,
            mockUciFaxListService.Object,
            scheduler: null);

        //Act
        viewModel.MoveFaxCommand.CanExecute.Subscribe(canExecute =>
        {
            if (canExecute)
            {
                viewModel.MoveFaxCommand.Execute(FaxFolder.QUEUE).Subscribe();
            }

            //Assert
            mockFaxListService.Verify(x => x.MoveEntryAsync(faxListEntryProxy.Id, Domain.Models.Uci.Lists.UciFaxFolder.SCHEDULED), Times.Once);
        });
    }


    /// <summary>
    /// Expects that moving an entry already in PRIVATE to PRIVATE never calls MoveEntryAsync. The
    /// pass does not depend on whether CanExecute is false or the command skips the call
    /// internally.
    /// </summary>
    [Test]
    public void MoveFax_FaxFolderPrivate_DoNotExecuteMoveEntryAsync()
    {
        //Arrange
        FaxListEntry faxListEntry = new();
        faxListEntry.setId("ABCD");
        // Setting the entry's own folder to PRIVATE is the only difference from
        // MoveFax_FaxFolderPrivate_ExecuteMoveEntryAsync, and it turns an expected single call
        // into no call.
        faxListEntry.setFolder(FaxListEntryFolder.PRIVATE);

        Mock<IPhoneNumberConverterService> mockPhoneNumberConverterService = new();
        FaxListEntryProxy faxListEntryProxy = new(new Domain.Models.Uci.Lists.UciFaxListEntry(faxListEntry, mockPhoneNumberConverterService.Object));

        Mock<IFaxListService> mockFaxListService = new();
        Mock<IFaxQueueService> mockFaxQueueService = new();
        Mock<Domain.Services.Uci.Interfaces.IUciFaxListService> mockUciFaxListService = new();

        FaxListEntryViewModel viewModel = new(faxListEntryProxy,
            mockFaxListService.Object,
            mockFaxQueueService.Object,
            mockUciFaxListService.Object,
            scheduler: null);

        //Act
        viewModel.MoveFaxCommand.CanExecute.Subscribe(canExecute =>
        {
            if (canExecute)
            {
                viewModel.MoveFaxCommand.Execute(FaxFolder.PRIVATE).Subscribe();
            }

            //Assert
            mockFaxListService.Verify(x => x.MoveEntryAsync(It.IsAny<string>(), It.IsAny<Domain.Models.Uci.Lists.UciFaxFolder>()), Times.Never);
        });
    }

    /// <summary>
    /// Expects that deleting a normal list entry calls IFaxListService.DeleteEntryAsync once with
    /// the proxy's id.
    /// </summary>
    [Test]
    public void DeleteFaxEntry_FaxFolderNew_ExecuteDeleteEntryAsync()
    {
        //Arrange
        FaxListEntry faxListEntry = new();
        faxListEntry.setId("ABCD");

        Mock<IPhoneNumberConverterService> mockPhoneNumberConverterService = new();
        Domain.Models.Uci.Lists.UciFaxListEntry uciFaxListEntry = new(faxListEntry, mockPhoneNumberConverterService.Object);

        FaxListEntryProxy faxListEntryProxy = new(uciFaxListEntry);

        Mock<IFaxListService> mockFaxListService = new();
        Mock<IFaxQueueService> mockFaxQueueService = new();
        Mock<Domain.Services.Uci.Interfaces.IUciFaxListService> mockUciFaxListService = new();

        FaxListEntryViewModel viewModel = new(faxListEntryProxy,
            mockFaxListService.Object,
            mockFaxQueueService.Object,
            mockUciFaxListService.Object,
            scheduler: null);

        //Act
        viewModel.DeleteFaxEntryCommand.CanExecute.Subscribe(canExecute =>
        {
            if (canExecute)
            {
                // Unit.Default is the placeholder argument for a command whose input carries no
                // data.
                viewModel.DeleteFaxEntryCommand.Execute(Unit.Default).Subscribe();
            }

            //Assert
            mockFaxListService.Verify(x => x.DeleteEntryAsync(faxListEntryProxy.Id), Times.Once);
        });
    }

    /// <summary>
    /// Expects that deleting an outbox entry goes to IFaxQueueService.DeleteQueuedFax instead of
    /// the fax list service.
    /// </summary>
    [Test]
    public void DeleteFaxEntry_FaxFolderOutbox_ExecuteDeleteQueuedFax()
    {
        //Arrange
        OutboxFaxListEntryProxy faxListEntryProxy = new(new QueuedFax());

        Mock<IFaxListService> mockFaxListService = new();
        Mock<IFaxQueueService> mockFaxQueueService = new();
        Mock<Domain.Services.Uci.Interfaces.IUciFaxListService> mockUciFaxListService = new();

        // The view model receives an OutboxFaxListEntryProxy here instead of a FaxListEntryProxy.
        // The expected routing of the delete depends on that proxy type.
        FaxListEntryViewModel viewModel = new(faxListEntryProxy,
            mockFaxListService.Object,
            mockFaxQueueService.Object,
            mockUciFaxListService.Object,
            scheduler: null);

        //Act
        viewModel.DeleteFaxEntryCommand.CanExecute.Subscribe(canExecute =>
        {
            if (canExecute)
            {
                viewModel.DeleteFaxEntryCommand.Execute(Unit.Default).Subscribe();
            }

            //Assert
            mockFaxQueueService.Verify(x => x.DeleteQueuedFax(faxListEntryProxy.Id), Times.Once);
        });
    }
}
