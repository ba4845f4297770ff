/*
 * Round-trips a workspace with one call list frame through the workspaces file on disk. SetUp
 * backs up that file and registers with the Splat locator the services and the CallListViewModel
 * factory that loaded frames resolve. The test saves through one service and reads the file back
 * through a second one. TearDown removes the registrations and restores the old file, or deletes
 * the new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using DynamicData;
using Moq;
using NUnit.Framework;
using Splat;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Various.Proxies.Lists.Filter;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Domain.Services.Various.Proxies.Interfaces;
using CYTEREN.Domain.WCF.Services.Interfaces;
using CYTEREN.UI.Factories;
using CYTEREN.UI.Factories.Interfaces;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Services;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.ViewModels.Widgets.CallList;
using CYTEREN.UI.ViewModels.Workspace;
using CYTEREN.Utils;

namespace CYTEREN.UI.UnitTests;

/// <summary>
/// Saves through one WorkspaceService and loads through a new one. The file lies in the user's
/// settings folder, so the one that was there is put back after the test.
/// </summary>
[TestFixture]
public class WorkspaceServiceTests
{
    /// <summary>
    /// This is the application's own settings path, not a temporary file, so the backup in SetUp
    /// matters.
    /// </summary>
    private readonly string _workspacesFile = CommonUtils.GetCombinedSettingsPath("workspaces.xml");
    /// <summary>
    /// Null means no file existed before the test, and TearDown then deletes the one the test
    /// wrote.
    /// </summary>
    private byte[]? _previousWorkspacesFile;
    /// <summary>
    /// The same mock goes to both WorkspaceService instances and to every CallListViewModel the
    /// locator builds.
    /// </summary>
    private Mock<IWebViewService> _webViewServiceMock = null!;

    /// <summary>
    /// Frames take their content and its filter view model from the locator.
    /// </summary>
    [SetUp]
    public void SetUp()
    {
        // The bytes are read before anything can write the file, so TearDown can put back exactly
        // what was there.
        _previousWorkspacesFile = File.Exists(_workspacesFile) ? File.ReadAllBytes(_workspacesFile) : null;

        _webViewServiceMock = new Mock<IWebViewService>();
        // The lambda form of Returns builds a fresh empty list on each Connect call, so every
        // subscriber gets its own stream, not one shared instance.
        _webViewServiceMock.Setup(x => x.Connect()).Returns(() => new SourceList<WebView>().Connect());
        var callListServiceMock = new Mock<ICallListService>();
        callListServiceMock.Setup(x => x.Connect()).Returns(() => new SourceList<UciCallListEntry>().Connect());
        var wcfServiceMock = new Mock<IWcfService>();
        // The subject never emits, so the call list sees no change in the connection state during
        // the test.
        wcfServiceMock.Setup(x => x.IsOutlookConnectedChanged).Returns(new Subject<bool>());
        var uciGroupServiceMock = new Mock<IUciGroupService>();
        uciGroupServiceMock.Setup(x => x.Connect()).Returns(() => new SourceList<UciGroupSetting>().Connect());

        // RegisterConstant hands out this one instance on each resolve.
        Locator.CurrentMutable.RegisterConstant(uciGroupServiceMock.Object, typeof(IUciGroupService));
        Locator.CurrentMutable.RegisterConstant(new ContentFilterFactory(), typeof(IContentFilterFactory));
        // Register with a factory builds a new CallListViewModel on each resolve, so every loaded
        // frame gets its own content.
        Locator.CurrentMutable.Register(() => new CallListViewModel(callListServiceMock.Object, Mock.Of<IChatService>(), _webViewServiceMock.Object,
                                                                    Mock.Of<IAudioPlayerService>(), wcfServiceMock.Object),
                                        typeof(CallListViewModel));
    }

    [TearDown]
    public void TearDown()
    {
        // The locator is static and shared, so these registrations would otherwise stay in place
        // for the tests that run after this one.
        Locator.CurrentMutable.UnregisterCurrent(typeof(IUciGroupService));
        Locator.CurrentMutable.UnregisterCurrent(typeof(IContentFilterFactory));
        Locator.CurrentMutable.UnregisterCurrent(typeof(CallListViewModel));

        // Runs even when the test fails, so a failed run does not leave its workspace in the
        // user's settings.
        if (_previousWorkspacesFile == null)
            File.Delete(_workspacesFile);
        else
            File.WriteAllBytes(_workspacesFile, _previousWorkspacesFile);
    }

    [Test]
    public async Task SaveWorkspaces_CallListFrameWithFilter_LoadsWorkspaceAndFilter()
    {
        // Every filter value is set away from a likely default, such as Today, Missed and
        // ascending, so the asserts show that each one was written and read back.
        var frame = new WorkspaceFrame
        {
            Id = "callListFrame",
            Height = 8,
            Width = 8,
            WorkspaceFrameContentType = WorkspaceFrameContentType.CallList,
            WorkspaceFrameContentFilter = new CallListWorkspaceFrameContentFilter
            {
                TimeFilter = TimeFilter.Today,
                Folder = CallFolder.Missed,
                GroupFilter = new GroupFilter("7", "Sales", false),
                IsAscending = true
            }
        };
        var workspace = new Models.Workspace.Workspace { Id = "ownWorkspace", Title = "Own", Deletable = true };
        // No attachable view models are passed, so the file only has to carry the frame and its
        // filter.
        var service = new WorkspaceService(Array.Empty<WorkspaceSetupAttachableViewModel>(), _webViewServiceMock.Object);
        await service.InitializeWorkspacesAsync(new[] { new WorkspaceViewModel(workspace, new List<WorkspaceFrameViewModel> { new(frame) }) });

        // Writes the workspaces file that the second service reads.
        service.SaveWorkspaces();

        var loadedService = new WorkspaceService(Array.Empty<WorkspaceSetupAttachableViewModel>(), _webViewServiceMock.Object);
        // No workspaces are passed this time, so what the second service finds has to come from
        // the saved file.
        await loadedService.InitializeWorkspacesAsync();
        // Single also asserts that exactly one frame was restored.
        WorkspaceFrameViewModel loadedFrame = loadedService.SearchWorkspaceViewModel("ownWorkspace").WorkspaceFrames.Single();
        // The casts fail if the content was not built as a CallListViewModel through the locator,
        // or if it carries another filter type.
        var loadedFilter = (CallListWorkspaceFrameContentFilter)((CallListViewModel)loadedFrame.Content).FilterViewModel!.WorkspaceFrameContentFilter;

        Assert.That(loadedFrame.Id, Is.EqualTo("callListFrame"));
        Assert.That(loadedFilter.TimeFilter, Is.EqualTo(TimeFilter.Today));
        Assert.That(loadedFilter.Folder, Is.EqualTo(CallFolder.Missed));
        Assert.That(loadedFilter.GroupFilter, Is.EqualTo(new GroupFilter("7", "Sales", false)));
        // The group name is checked directly, apart from the GroupFilter equality above.
        Assert.That(loadedFilter.GroupFilter.GroupName, Is.EqualTo("Sales"));
        Assert.That(loadedFilter.IsAscending, Is.True);
    }
}
