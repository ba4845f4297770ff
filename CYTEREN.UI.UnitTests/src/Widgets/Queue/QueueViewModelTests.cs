/*
 * Tests the queue widget view model's title and its lookup of a group setting on a virtual-time
 * TestScheduler. SetUp gives every test a fresh scheduler, a ReplaySubject behind the mocked group
 * service's settings stream, and a view model whose content info carries account id 2000 and
 * QueueName. Each lookup test pushes one list of settings at tick 1, checks GroupViewModel after
 * advancing to tick 3 and ErrorOccured after tick 4. A list holding a setting with id "2000"
 * should give a group view model and no error; a list without one should give a null group view
 * model and an error.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Microsoft.Reactive.Testing;
using Moq;
using NUnit.Framework;
using CYTEREN.Domain.Models.Uci.Group;
using CYTEREN.Domain.Services.Events.Interfaces;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.UI.Models.Translation;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.Queue;
using CYTEREN.UI.ViewModels.Widgets.Queue.Controls;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.UI.UnitTests.Widgets.Queue;

[TestFixture]
public class QueueViewModelTests
{
    #region Const

    /// <summary>
    /// Used both as the content info's queue name and as the title the view model is expected to
    /// show.
    /// </summary>
    private const string QueueName = "Queue 1";

    #endregion

    #region Mocks

    /// <summary>
    /// A ReplaySubject replays earlier lists to late subscribers, so the view model receives a
    /// pushed list whenever it subscribes.
    /// </summary>
    private ReplaySubject<IEnumerable<UciGroupSetting>> _uciGroupSettingsChanged;
    private Mock<IUciGroupService> _mockUciGroupService;
    private Mock<IEventService> _mockEventService;

    #endregion

    #region Fields

    /// <summary>
    /// The test scheduler.
    /// </summary>
    private TestScheduler? _testScheduler;

    /// <summary>
    /// The <see cref="QueueViewModel"/>.
    /// </summary>
    private QueueViewModel? _viewModel;

    #endregion
    
    #region SetUp

    /// <summary>
    /// NUnit calls this before each test, so no scheduler, subject, mock or view model state
    /// carries over between tests.
    /// </summary>
    [SetUp]
    public void SetUp()
    {
        _testScheduler = new TestScheduler();
        _uciGroupSettingsChanged = new ReplaySubject<IEnumerable<UciGroupSetting>>();
        _mockUciGroupService = new Mock<IUciGroupService>();
        // The service streams lists; the tests push lists, so the cast always holds.
        _mockUciGroupService.Setup(x => x.UciGroupSettingsChanged)
                            .Returns(_uciGroupSettingsChanged.Cast<List<UciGroupSetting>>());
        // No setups: a default loose Moq mock returns default values for any member the view model
        // calls.
        _mockEventService = new Mock<IEventService>();

        // The queue's account id 2000 is the group id the tests treat as a match.
        _viewModel = new QueueViewModel(_mockUciGroupService.Object, _mockEventService.Object, _testScheduler)
        {
            ContentInfo = new QueueContentInfo(new QueueWorkspaceFrameContentInfo { QueueAccountId = 2000, QueueName = QueueName })
        };
    }

    #endregion

    #region Tests

    /// <summary>
    /// AdvanceTo(1) lets work due at tick 0 or 1 run before the title is read.
    /// </summary>
    [Test]
    public void Ctor_TitleIsSetCorrect()
    {
        // given

        // when
        _testScheduler!.AdvanceTo(1);

        // then
        Assert.That(_viewModel!.Title, Is.EqualTo(QueueName));
    }

    [Test]
    public void Ctor_EmptyUciGroupSettings_GroupViewModelIsNullAndErrorOccuredTrue()
    {
        // given
        var uciGroupSettings = new List<UciGroupSetting>();

        // An empty list is pushed at tick 1, so there is no setting to match.
        _testScheduler!.Schedule(TimeSpan.FromTicks(1), () => _uciGroupSettingsChanged.OnNext(uciGroupSettings));

        // when
        _testScheduler!.AdvanceTo(3);

        // then
        Assert.That(_viewModel!.GroupViewModel, Is.Null);

        // ErrorOccured is read only after one more tick, so work the view model queues up to tick
        // 4 runs first.
        _testScheduler!.AdvanceTo(4);

        Assert.That(_viewModel!.ErrorOccured, Is.True);
    }

    [Test]
    public void Ctor_AWrongUciGroupSettings_GroupViewModelIsNullAndErrorOccuredTrue()
    {
        // given
        var modelA = new GroupSetting();
        // 2001 differs from the account id 2000, so this setting does not match.
        modelA.setId("2001");

        var uciGroupSettings = new List<UciGroupSetting>
        {
            new(modelA)
        };

        _testScheduler!.Schedule(TimeSpan.FromTicks(1), () => _uciGroupSettingsChanged.OnNext(uciGroupSettings));

        // when
        _testScheduler!.AdvanceTo(3);

        // then
        Assert.That(_viewModel!.GroupViewModel, Is.Null);

        _testScheduler!.AdvanceTo(4);

        Assert.That(_viewModel!.ErrorOccured, Is.True);
    }

    [Test]
    public void Ctor_ARightUciGroupSettings_GroupViewModelNotNullAndErrorOccuredFalse()
    {
        // given
        var modelA = new GroupSetting();
        // The string id "2000" is expected to match the numeric QueueAccountId 2000.
        modelA.setId("2000");

        var uciGroupSettings = new List<UciGroupSetting>
        {
            new(modelA)
        };

        _testScheduler!.Schedule(TimeSpan.FromTicks(1), () => _uciGroupSettingsChanged.OnNext(uciGroupSettings));

        // when
        _testScheduler!.AdvanceTo(3);

        // then
        Assert.That(_viewModel!.GroupViewModel, Is.Not.Null);

        _testScheduler!.AdvanceTo(4);

        Assert.That(_viewModel!.ErrorOccured, Is.False);
    }

    [Test]
    public void Ctor_ARightAndAWrongUciGroupSettings_GroupViewModelNotNullAndErrorOccuredFalse()
    {
        // given
        var modelA = new GroupSetting();
        modelA.setId("2001");

        var modelB = new GroupSetting();
        modelB.setId("2000");

        // The match comes second, so the lookup must search past a non-matching setting.
        var uciGroupSettings = new List<UciGroupSetting>
        {
            new(modelA),
            new(modelB)
        };

        _testScheduler!.Schedule(TimeSpan.FromTicks(1), () => _uciGroupSettingsChanged.OnNext(uciGroupSettings));

        // when
        _testScheduler!.AdvanceTo(3);

        // then
        Assert.That(_viewModel!.GroupViewModel, Is.Not.Null);

        _testScheduler!.AdvanceTo(4);

        Assert.That(_viewModel!.ErrorOccured, Is.False);
    }

    #endregion
}
