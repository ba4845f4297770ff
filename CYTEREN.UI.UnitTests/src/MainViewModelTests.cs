/*
 * Tests that MainViewModel follows the workspace service's selection stream over virtual time.
 * OneTimeSetUp builds one set of Moq mocks for the whole fixture. The only live data among them is
 * the call group source list, which SetUp empties before each test. The workspace test supplies
 * its own workspace service mock, backed by a replay subject and a source list of two workspace
 * view models. It builds the view model inside TestScheduler.With and checks SelectedWorkspace
 * before and after a second selection is pushed at a later tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Aggregation;
using DynamicData.Binding;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using ReactiveUI;
using CYTEREN.Domain.EventArgs;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Domain.Models.Uci.UserState;
using CYTEREN.Domain.Models.Various;
using CYTEREN.Domain.Models.Various.Update;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels;
using de.cyteren.integration.uci.java.v30.commands;
using ReactiveUI.Testing;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.UI.Models.Notifications;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.ViewModels.Workspace;

namespace CYTEREN.UI.UnitTests;

[TestFixture]
public class MainViewModelTests
{
    /// <summary>
    /// This list backs both phone service streams. It is cleared in SetUp rather than recreated,
    /// because the mock setups hold observables built from this very instance.
    /// </summary>
    private ISourceList<CallGroup> _callGroups = null!;
    /// <summary>
    /// These mocks are created once and shared by every test, so a setup added inside one test
    /// stays on the mock for later tests.
    /// </summary>
    private Mock<IUciConnectionService> _uciConnectionServiceMock = null!;
    private Mock<IFaxQueueService> _faxQueueServiceMock = null!;
    private Mock<IHotKeyService> _hotKeyServiceMock = null!;
    private Mock<IWebViewService> _webViewServiceMock = null!;
    private Mock<IWorkspaceService> _workspaceServiceMock = null!;
    private Mock<IChatStatusPresetsService> _chatStatusPresetsServiceMock = null!;
    private Mock<INotificationService> _notificationServiceMock = null!;
    private Mock<IDialogService> _dialogServiceMock = null!;
    private Mock<IUciUserStateService> _uciUserStateServiceMock = null!;
    private Mock<IUciPhoneService> _uciPhoneServiceMock = null!;
    private Mock<IUciCallService> _uciCallServiceMock = null!;
    private Mock<IUciRedirectService> _uciRedirectService = null!;
    private Mock<ISearchService> _searchServiceMock = null!;
    private Mock<IPhoneService> _phoneServiceMock = null!;
    private Mock<INeonService> _neonServiceMock = null!;
    private Mock<IPhoneNumberConverterService> _phoneNumberConverterServiceMock = null!;
    private Mock<ICallListService> _callListServiceMock = null!;
    private Mock<IImProviderService> _imProviderServiceMock = null!;
    private Mock<IUpdateService> _updateServiceMock = null!;

    [OneTimeSetUp]
    public void OneTimeSetUp()
    {
        // The phone service's call groups are this list, so the view model's call count and
        // primary call group follow what is added to it.
        _callGroups = new SourceList<CallGroup>();
        _phoneServiceMock = new Mock<IPhoneService>();
        // CountChanged emits the list's item count as it changes.
        _phoneServiceMock.Setup(x => x.OngoingCallsCountChanged).Returns(_callGroups.CountChanged);
        // The query is built once here. Each subscriber connects to the list and receives its
        // first group after a change, or null once the list is empty.
        _phoneServiceMock.Setup(x => x.PrimaryCallGroupChanged)
            .Returns(_callGroups.Connect().QueryWhenChanged(callGroups => callGroups.FirstOrDefault()));

        // Every other stream that the view model and its child view models subscribe to is
        // silent, and every list is empty.
        _uciConnectionServiceMock = new Mock<IUciConnectionService>();
        // Returns with an instance, not a lambda, hands the same silent subject to every caller.
        // The lambda form used for ConnectNotifications gives each caller its own empty list.
        _uciConnectionServiceMock.Setup(x => x.IsUciConnectedChanged).Returns(new Subject<bool>());
        _faxQueueServiceMock = new Mock<IFaxQueueService>();
        _faxQueueServiceMock.Setup(x => x.NextQueuedFaxToSendChanged).Returns(new Subject<QueuedFax>());
        _hotKeyServiceMock = new Mock<IHotKeyService>();
        _webViewServiceMock = new Mock<IWebViewService>();
        _workspaceServiceMock = new Mock<IWorkspaceService>();
        _chatStatusPresetsServiceMock = new Mock<IChatStatusPresetsService>();
        _notificationServiceMock = new Mock<INotificationService>();
        _notificationServiceMock.Setup(x => x.ConnectNotifications()).Returns(() => new SourceList<INotification>().Connect());
        _notificationServiceMock.Setup(x => x.NotificationCounterChanged).Returns(new Subject<int>());
        _dialogServiceMock = new Mock<IDialogService>();
        _uciUserStateServiceMock = new Mock<IUciUserStateService>();
        _uciUserStateServiceMock.Setup(x => x.OwnUserNameChanged).Returns(new Subject<string>());
        _uciUserStateServiceMock.Setup(x => x.GetOwnUserStateAsync()).Returns(() => Task.FromResult(new UciUserState()));
        _uciPhoneServiceMock = new Mock<IUciPhoneService>();
        _uciPhoneServiceMock.Setup(x => x.PrimaryPhoneChanged).Returns(new Subject<string>());
        _uciCallServiceMock = new Mock<IUciCallService>();
        _uciRedirectService = new Mock<IUciRedirectService>();
        _uciRedirectService.Setup(x => x.Connect()).Returns(() => new SourceList<UciRedirectSetting>().Connect());
        _searchServiceMock = new Mock<ISearchService>();
        _searchServiceMock.Setup(x => x.ConnectAddressBookResults()).Returns(() => new SourceList<ResolvedContact>().Connect());
        _searchServiceMock.Setup(x => x.ConnectOutlookResults()).Returns(() => new SourceList<ResolvedContact>().Connect());
        _searchServiceMock.Setup(x => x.ConnectUserResults()).Returns(() => new SourceList<UciUser>().Connect());
        _neonServiceMock = new Mock<INeonService>();
        _phoneNumberConverterServiceMock = new Mock<IPhoneNumberConverterService>();
        _callListServiceMock = new Mock<ICallListService>();
        _callListServiceMock.Setup(x => x.ConnectRedials()).Returns(() => new SourceList<UciCallListEntry>().Connect());
        _imProviderServiceMock = new Mock<IImProviderService>();
        _updateServiceMock = new Mock<IUpdateService>();
        _updateServiceMock.Setup(x => x.UpdateStateChanged).Returns(new Subject<UpdateState>());
    }

    [SetUp]
    public void SetUp()
    {
        _callGroups.Clear();
    }

    [Test]
    public void ChangeWorkspace_UpdatesViewModel_ReturnCorrectViewModel()
    {
        // With from ReactiveUI.Testing makes RxApp's main thread and task pool schedulers this
        // TestScheduler until the delegate returns, so work queued through them also waits for
        // AdvanceTo.
        new TestScheduler().With(scheduler =>
        {
       
            const string workspaceId1 = "ABCD";
            const string workspaceId2 = "EFGH";
            const string title = "Test";
            const string iconPath = "n/A.svg";
            const bool selectedState = true;
            const bool selectedStateFalse = false;
            const bool deletable = false;

            // Both workspaces share one empty frame list; they differ only in Id and Selected.
            var workspaceFrameViewModel = new List<WorkspaceFrameViewModel>();
      
            // With a buffer of one, a subscriber that attaches after a push still gets the latest
            // workspace, and only that one.
            var selectedWorkspaceChanged = new ReplaySubject<WorkspaceViewModel>(bufferSize: 1);
            var workspaceViewModel = new WorkspaceViewModel(
                new Models.Workspace.Workspace { Id = workspaceId1, Title = title, Icon = iconPath, Selected = selectedState, Deletable = deletable },
                workspaceFrameViewModel
            );
            var workspace2 = new WorkspaceViewModel(
                new Models.Workspace.Workspace { Id = workspaceId2, Title = title, Icon = iconPath, Selected = selectedStateFalse, Deletable = deletable },
                workspaceFrameViewModel
            );
            // The list is served through Connect; the assertions below rely only on the selection
            // stream.
            var workspaces = new SourceList<WorkspaceViewModel>();
            workspaces.Add(workspaceViewModel);
            workspaces.Add(workspace2);
      
            var workspaceServiceMock = new Mock<IWorkspaceService>();
            workspaceServiceMock.Setup(x => x.SelectedWorkspaceChanged)
                .Returns(selectedWorkspaceChanged!);
            // Each Id resolves to its own view model; this loose mock returns null for any other
            // Id.
            workspaceServiceMock.Setup(x => x.SearchWorkspaceViewModel(workspaceId1))
                .Returns(workspaceViewModel);
            workspaceServiceMock.Setup(x => x.SearchWorkspaceViewModel(workspaceId2))
                .Returns(workspace2);
            workspaceServiceMock.Setup(x => x.Connect())
                .Returns(() => workspaces.Connect());
      
            // This constructor takes every service plus the scheduler; only the workspace service
            // mock is specific to this test.
            var sut = new MainViewModel(
                _uciConnectionServiceMock.Object,
                _faxQueueServiceMock.Object,
                _hotKeyServiceMock.Object,
                _webViewServiceMock.Object,
                workspaceServiceMock.Object,
                _chatStatusPresetsServiceMock.Object,
                _notificationServiceMock.Object,
                _dialogServiceMock.Object,
                _uciUserStateServiceMock.Object,
                _uciCallServiceMock.Object,
                _uciPhoneServiceMock.Object,
                _uciRedirectService.Object,
                _searchServiceMock.Object,
                _phoneServiceMock.Object,
                _neonServiceMock.Object,
                _phoneNumberConverterServiceMock.Object,
                _callListServiceMock.Object,
                _imProviderServiceMock.Object,
                _updateServiceMock.Object,
                scheduler
            );
            
        
            // The first workspace is pushed at once, at virtual time zero, with no scheduler step.
            // The replay buffer keeps it for any subscription made after this point.
            selectedWorkspaceChanged!.OnNext(workspaceViewModel); 
           
            // The second push is due 2 ticks from now, that is at tick 2, so it runs in the second
            // advance and not the first.
            scheduler.Schedule(TimeSpan.FromTicks(2), () => selectedWorkspaceChanged.OnNext(workspace2));

            // Tick 1 runs everything due by then but leaves the tick-2 push pending, so the first
            // workspace must still be selected.
            scheduler.AdvanceTo(1);
            Assert.That(sut.SelectedWorkspace.Id, Is.EqualTo(workspaceViewModel.Id));

            // AdvanceToMs(3) moves to 3 ms, which is 30,000 ticks, well past tick 2. The second
            // push and any work due by then have therefore run.
            scheduler.AdvanceToMs(3);
            // Here the whole view model is compared, not just its Id.
            Assert.That(sut.SelectedWorkspace, Is.EqualTo(workspace2));
            
        });
    }
}
