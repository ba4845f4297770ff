/*
 * Keeps the app's workspace tabs and their widget frames. Saved models are read from an XML
 * settings file when the service is built; defaults and custom workspaces fill in when nothing is
 * stored. InitializeWorkspacesAsync turns the models into a live DynamicData list of view models
 * that the UI reads through Connect, and that list is what all selecting, adding, deleting and
 * reordering works on. SaveWorkspaces copies the view models back into the models and writes the
 * file. The current selection is pushed to subscribers through a replaying subject, and a second
 * list holds the content types offered when setting up a workspace.
 */
using DynamicData;
using NLog;
using CYTEREN.Localization;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Widgets.Queue;
using CYTEREN.UI.ViewModels.Widgets.WebViews;
using CYTEREN.UI.ViewModels.Workspace;
using CYTEREN.UI.ViewModels.Workspace.Interfaces;
using CYTEREN.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Reflection;
using System.Threading.Tasks;
using CYTEREN.UI.ViewModels.Settings;
using Splat;

namespace CYTEREN.UI.Services;

public class WorkspaceService : IWorkspaceService
{
    #region Fields

    /// <summary>
    /// Root element name used both when reading and when writing workspace XML, so saved files and
    /// the custom file must share it.
    /// </summary>
    private const string XmlRoot = "Workspaces";
    private const string CustomWorkspacesFile = "customworkspaces.xml";
        
    private readonly NLog.Logger _logger = SolvaRia.Utils.Utils.NLogConfigurator.GetLogger4CurrentClass();
    private readonly IWebViewService _webViewService;
    /// <summary>
    /// Replays only the latest selection, so a subscriber that arrives after startup still gets the
    /// workspace that is currently selected.
    /// </summary>
    private readonly ISubject<WorkspaceViewModel> _selectedWorkspaceChanged = new ReplaySubject<WorkspaceViewModel>(1);
    /// <summary>
    /// Persisted models, separate from the live view models. They are filled once by LoadWorkspaces
    /// and brought back in line with the view models only during SaveWorkspaces.
    /// </summary>
    private readonly List<Workspace> _workspaces;
    private readonly ISourceList<WorkspaceViewModel> _workspaceViewModels;
    private readonly ISourceList<WorkspaceSetupAttachableViewModel> _workspaceSetupAttachableViewModels;
        
    private WorkspaceViewModel _selectedWorkspace;

    #endregion
        
    #region Workspaces

    /// <summary>
    /// The six built-in tabs. Their fixed Id strings are how saved workspaces are matched against
    /// the defaults on load. Each layout tiles a 24 by 24 grid without overlap: for Calls,
    /// Favorites covers rows 0 to 15 of columns 0 to 6, FunctionKeys rows 16 to 23 of those
    /// columns, and CallList all rows of columns 7 to 23. The array's own objects go into the model
    /// list, not copies.
    /// </summary>
    private static readonly Workspace[] DefaultWorkspaces =
    {
        new()
        {
            // Calls is the only default marked Selected, and it is also the tab DeleteWorkspace
            // falls back to.
            Id = "12EFF0ED-F946-4549-BF95-C43D68C3488E",
            Title = LocalizationResource.CommonCalls,
            Icon = "telephone.svg",
            Position = 0,
            Selected = true,
            Deletable = false,
            DefaultWorkspace = DefaultWorkspace.Calls,
            Frames =
            {
                new WorkspaceFrame
                {
                    Id = "73409A38-C4F0-45F1-B8AC-8AD834713773",
                    Row = 0,
                    Column = 0,
                    Height = 16,
                    Width = 7,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.Favorites
                },
                new WorkspaceFrame
                {
                    Id = "576107AF-D8BC-41F2-99E7-2EB75E526F0A",
                    Row = 16,
                    Column = 0,
                    Height = 8,
                    Width = 7,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.FunctionKeys
                },
                new WorkspaceFrame
                {
                    Id = "79AD08C7-0E72-4EC5-BA85-FBC37BEE7742",
                    Row = 0,
                    Column = 7,
                    Height = 24,
                    Width = 17,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.CallList,
                    WorkspaceFrameContentFilter = new CallListWorkspaceFrameContentFilter()
                }
            }
        },
        new()
        {
            Id = "2C20ABCF-0BED-4C10-8A57-3BAB72D00AC9",
            Title = LocalizationResource.CommonChat,
            Icon = "chat.svg",
            Position = 1,
            Selected = false,
            Deletable = false,
            DefaultWorkspace = DefaultWorkspace.Chat,
            Frames =
            {
                new WorkspaceFrame
                {
                    Id = "CE1FAC73-BD3D-4385-B2FF-E95FFA205504",
                    Row = 0,
                    Column = 0,
                    Height = 24,
                    Width = 24,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.Chat
                }
            }
        },
        new()
        {
            Id = "91EE1600-CE86-47F7-99F4-415192464F9F",
            Title = LocalizationResource.CommonMeetings,
            Icon = "meeting.svg",
            Position = 2,
            Selected = false,
            Deletable = false,
            DefaultWorkspace = DefaultWorkspace.Meetings,
            Frames =
            {
                new WorkspaceFrame
                {
                    Id = "97BE07B6-7509-482A-8A27-B2DF3FF27A2C",
                    Row = 0,
                    Column = 0,
                    Height = 24,
                    Width = 24,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.Neon
                }
            }
        },
        new()
        {
            Id = "8C41A302-EE33-4831-AEA8-953E4E760010",
            Title = LocalizationResource.CommonContacts,
            Icon = "contacts.svg",
            Position = 3,
            Selected = false,
            Deletable = false,
            DefaultWorkspace = DefaultWorkspace.Contacts,
            Frames =
            {
                new WorkspaceFrame
                {
                    Id = "1B9DCD9C-BF8A-47B3-BACA-98EF912D1CB2",
                    Row = 0,
                    Column = 0,
                    Height = 24,
                    Width = 7,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.Favorites
                },
                new WorkspaceFrame
                {
                    Id = "424CEB0A-D77B-4FB8-A10F-7B131D010AE5",
                    Row = 0,
                    Column = 7,
                    Height = 24,
                    Width = 17,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.AddressBook,
                    WorkspaceFrameContentFilter = new AddressBookWorkspaceFrameContentFilter()
                }
            }
        },
        new()
        {
            Id = "B0A6EA6D-D836-4684-9BFE-81FC2646D283",
            Title = LocalizationResource.CommonOverview,
            Icon = "overview.svg",
            Position = 4,
            Selected = false,
            Deletable = false,
            DefaultWorkspace = DefaultWorkspace.Overview,
            Frames =
            {
                new WorkspaceFrame
                {
                    Id = "B84A68B6-C6C4-44BB-B86D-629B57FCB921",
                    Row = 0,
                    Column = 0,
                    Height = 16,
                    Width = 7,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.Favorites
                },
                new WorkspaceFrame
                {
                    Id = "334EE358-0945-4F80-95A8-5E05B0B56460",
                    Row = 0,
                    Column = 7,
                    Height = 16,
                    Width = 11,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.CallList
                },
                new WorkspaceFrame
                {
                    Id = "FA652230-DC28-46F7-AF99-77298AE658C7",
                    Row = 0,
                    Column = 18,
                    Height = 9,
                    Width = 6,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.Groups
                },
                new WorkspaceFrame
                {
                    Id = "01E692CE-D0F2-4B2A-A6D2-4F79EB4EFD84",
                    Row = 9,
                    Column = 18,
                    Height = 7,
                    Width = 6,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.AlwaysRedirects
                },
                new WorkspaceFrame
                {
                    Id = "1600F1F2-AA9F-4818-AF79-0938E24DA8DA",
                    Row = 16,
                    Column = 0,
                    Height = 8,
                    Width = 7,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.FunctionKeys
                },
                new WorkspaceFrame
                {
                    Id = "0B1BABBF-8426-431E-954F-C4F281F1D4CB",
                    Row = 16,
                    Column = 7,
                    Height = 8,
                    Width = 11,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.Conferences
                },
                new WorkspaceFrame
                {
                    Id = "3EE8188C-085B-464D-BA96-84897005DB28",
                    Row = 16,
                    Column = 18,
                    Height = 8,
                    Width = 6,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.FmcPhones
                }
            }
        },
        new()
        {
            Id = "C5D9B7D0-649F-49E5-BF78-80462C93A4A6",
            Title = LocalizationResource.CommonLists,
            Icon = "list.svg",
            Position = 5,
            Selected = false,
            Deletable = false,
            DefaultWorkspace = DefaultWorkspace.Lists,
            Frames =
            {
                new WorkspaceFrame
                {
                    Id = "05B6BC68-9FBF-4C0E-B8CD-1E7C20A9D25F",
                    Row = 0,
                    Column = 0,
                    Height = 13,
                    Width = 24,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.CallList
                },
                new WorkspaceFrame
                {
                    Id = "233CD388-BDF1-4AA1-8023-E61E83090C07",
                    Row = 13,
                    Column = 0,
                    Height = 11,
                    Width = 12,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.VoiceList
                },
                new WorkspaceFrame
                {
                    Id = "CFC17FD2-5004-4BBB-813C-3BED802918E6",
                    Row = 13,
                    Column = 12,
                    Height = 11,
                    Width = 12,
                    WorkspaceFrameContentType = WorkspaceFrameContentType.FaxList
                }
            }
        }
    };

    #endregion

    #region Properties

    /// <summary>
    /// Write-only setter. It compares by reference and notifies subscribers only when the workspace
    /// actually changes, so selecting the current one twice emits nothing.
    /// </summary>
    private WorkspaceViewModel SelectedWorkspace
    {
        set
        {
            if (_selectedWorkspace == value)
            {
                return;
            }

            _selectedWorkspace = value;
            _selectedWorkspaceChanged.OnNext(value);
        }
    }
    
    public IObservable<WorkspaceViewModel> SelectedWorkspaceChanged => _selectedWorkspaceChanged;

    #endregion

    #region Constructor

    /// <summary>
    /// Both arguments are optional. The web view service comes from Splat's locator when it is not
    /// passed in, and attachables come from a reflection scan. Models are loaded here, but no view
    /// models exist until InitializeWorkspacesAsync runs.
    /// </summary>
    public WorkspaceService(IEnumerable<WorkspaceSetupAttachableViewModel> attachable = null,
        IWebViewService webViewService = null)
    {
        _webViewService = webViewService ?? Locator.Current.GetService<IWebViewService>();
        _workspaces = new List<Workspace>();
        _workspaceViewModels = new SourceList<WorkspaceViewModel>();
        _workspaceSetupAttachableViewModels = new SourceList<WorkspaceSetupAttachableViewModel>();

        LoadWorkspaces();
        SetAttachables(attachable);
    }

    #endregion

    #region Methods

    #region IWorkspaceService

    public IObservable<IChangeSet<WorkspaceViewModel>> Connect() => _workspaceViewModels.Connect();
    
    public IObservable<IChangeSet<WorkspaceSetupAttachableViewModel>> ConnectAttachable() =>
        _workspaceSetupAttachableViewModels.Connect();

    public async Task InitializeWorkspacesAsync(IEnumerable<WorkspaceViewModel> workspaces = null)
    {
        await Task.Run(() =>
        {
            // Runs on a thread-pool thread, so list changes and any selection event raised by
            // ConvertWorkspaces happen off the caller's thread. Supplied view models skip
            // ConvertWorkspaces, so no selection is made from them. Each call appends, so a second
            // call adds a second set.
            _workspaceViewModels.AddRange(workspaces ?? ConvertWorkspaces());
        });
    }

    /// <summary>
    /// A null workspace is ignored. Otherwise every Selected flag is cleared before the new one is
    /// set, then the selection event fires.
    /// </summary>
    public void SetSelectedWorkspace(WorkspaceViewModel workspace)
    {
        if (workspace == null)
        {
            return;
        }

        SetSelectedProperty(workspace);
        SelectedWorkspace = workspace;
    }
    
    public void SetSelectedWorkspace(DefaultWorkspace defaultWorkspace)
    {
        // Takes the first tab with that DefaultWorkspace value. If there is none, null reaches the
        // overload above and nothing changes.
        WorkspaceViewModel workspace = _workspaceViewModels.Items.FirstOrDefault(x =>
            x.DefaultWorkspace == defaultWorkspace);

        SetSelectedWorkspace(workspace);
    }

    public void SetSelectedWorkspace(string workspaceId)
    {
        // SearchWorkspaceViewModel uses SingleOrDefault, so two tabs sharing an Id make this throw
        // InvalidOperationException.
        WorkspaceViewModel workspace = SearchWorkspaceViewModel(workspaceId);

        SetSelectedWorkspace(workspace);
    }
    
    public bool IsDefaultWorkspaceSelected(DefaultWorkspace defaultWorkspace)
    {
        // False when nothing has been selected yet, because the null-propagated value never equals
        // an enum value.
        return _selectedWorkspace?.DefaultWorkspace == defaultWorkspace;
    }

    public WorkspaceViewModel CreateWorkspace()
    {
        // Deletable is true, so this workspace survives the custom-file filter and
        // RemoveDefaultWorkspaces on later loads.
        var workspace = new Workspace
        {
            Title = LocalizationResource.DefaultWorkspaceTitle,
            Deletable = true
        };

        // Starts with no frames and is not added to the list; pass it to AddWorkspace to show it.
        return new WorkspaceViewModel(workspace, new List<WorkspaceFrameViewModel>());
    }

    public void AddWorkspace(WorkspaceViewModel workspaceViewModel)
    {
        // The count is read before the add, so the new tab goes last. With the six defaults it
        // gets position 6.
        workspaceViewModel.Position = _workspaceViewModels.Count;

        _workspaceViewModels.Add(workspaceViewModel);
    }

    public void DeleteWorkspace(WorkspaceViewModel workspaceViewModel)
    {
        // The selection moves to Calls before removal so the deleted tab is never left as the
        // current one.
        if (workspaceViewModel.Selected)
        {
            SetSelectedWorkspace(DefaultWorkspace.Calls);
        }

        _workspaceViewModels.Remove(workspaceViewModel);
        // Closes the gap left by the removed position, using the position the view model still
        // carries.
        ReducePositionsFrom(workspaceViewModel.Position);
    }
    
    public void MovePosition(WorkspaceViewModel workspaceViewModel, WorkspaceMoveDirection workspaceMoveDirection)
    {
        int actualPosition = workspaceViewModel.Position;
        // Swaps with the neighbour. Example: tabs at 0 to 5, moving position 2 Left gives
        // newPosition 1; the tab at 1 becomes 2 and the moved tab becomes 1.
        int newPosition = workspaceMoveDirection == WorkspaceMoveDirection.Left ? actualPosition - 1 : actualPosition + 1;

        try
        {
            // The lookup runs before the range check. SingleOrDefault throws when two tabs share
            // newPosition, and the catch below then renumbers every tab by list order.
            WorkspaceViewModel workspaceToMoveViewModel = _workspaceViewModels.Items.SingleOrDefault(x => x.Position == newPosition);

            // Moving the first tab left or the last tab right leaves everything unchanged.
            if (newPosition < 0 || newPosition >= _workspaceViewModels.Count)
            {
                return;
            }

            workspaceViewModel.Position = newPosition;

            if (workspaceToMoveViewModel == null)
            {
                // No tab sits at the target position, for example after a gap in numbering, so
                // only the moved tab changes.
                return;
            }
            
            workspaceToMoveViewModel.Position = actualPosition;
        }
        catch (InvalidOperationException)
        {
            FixPositions();
        }
    }

    public WorkspaceViewModel SearchWorkspaceViewModel(string workspaceId)
    {
        return _workspaceViewModels.Items.SingleOrDefault(workspace => workspace.Id.Equals(workspaceId));
    }

    public IEnumerable<T> SearchWidgets<T>() where T : class
    {
        var fittingWidgets = new List<T>();

        foreach (IContent content in _workspaceViewModels.Items.SelectMany(workspaceViewModel => workspaceViewModel.WorkspaceFrames.Select(workspaceFrameViewModel => workspaceFrameViewModel.Content)))
        {
            // Matches the exact runtime type, so subclasses of T are not returned. Results follow
            // workspace order, then frame order.
            if (content == null || content.GetType() != typeof(T))
            {
                continue;
            }

            fittingWidgets.Add(content as T);
        }

        return fittingWidgets;
    }

    public void InvokeOnFirst<T>(Action<T> action, DefaultWorkspace? defaultWorkspace = null)
    {
        if (defaultWorkspace.HasValue)
        {
            // The tab switch happens first. The widget search that follows still scans every
            // workspace, not only the one just selected.
            SetSelectedWorkspace(defaultWorkspace.GetValueOrDefault());
        }

        var widget = SearchFirstWidget<T>();

        if (widget == null)
        {
            return;
        }

        // Runs only when a frame holds content whose exact type is T; otherwise nothing happens.
        action?.Invoke(widget);
    }

    public void ResetAttachableActiveState()
    {
        foreach (WorkspaceSetupAttachableViewModel attachable in _workspaceSetupAttachableViewModels.Items)
        {
            attachable.IsActive = false;
        }
    }

    #endregion

    public void SaveWorkspaces()
    {
        try
        {
            // Order matters: models whose view model was deleted are dropped first, then the rest
            // are updated or created from the view models, and only then is the file written. Any
            // failure is logged and not rethrown, so the caller sees no error.
            RemoveObsoleteWorkspaces();
            ConvertWorkspaceViewModel();
            CommonUtils.GetCombinedSettingsPath("workspaces.xml").SaveXmlFile(_workspaces.ToList(), XmlRoot);
        }
        catch(Exception ex)
        {
            _logger.Error(ex);
        }
    }

    #region Private

    private void LoadWorkspaces()
    {
        // Reads the same settings file SaveWorkspaces writes. The custom-workspace file is read
        // only when this yields null.
        List<Workspace> workspaces = CommonUtils.GetCombinedSettingsPath("workspaces.xml").LoadXmlFile<List<Workspace>>(null, XmlRoot);
        if (workspaces == null)
        {
            List<Workspace> newWorkspaces = new List<Workspace>();
            // The defaults come first, then the deletable custom workspaces, so defaults lead when
            // positions must be renumbered.
            newWorkspaces.Add(DefaultWorkspaces);
            newWorkspaces.Add(GetCustomWorkspaces());
            workspaces = newWorkspaces;
        }
        else
        {
            ValidateDefaultWorkspaces(workspaces);
        }

        // Runs on both branches, because replaced defaults or custom entries can bring duplicate
        // or undefined positions.
        ValidatePositions(workspaces);
        _workspaces.AddRange(workspaces);
    }

    /// <summary>
    /// Searches tabs in list order and returns the first match found.
    /// </summary>
    private IContent SearchFirstWidget(Type widgetType)
    {
        // Walks workspaces in list order and frames in frame order. Content must match widgetType
        // exactly; null is returned when nothing matches.
        IContent iContent = null;
        foreach (WorkspaceViewModel workspaceViewModel in _workspaceViewModels.Items)
        {
            foreach (WorkspaceFrameViewModel workspaceFrameViewModel in workspaceViewModel.WorkspaceFrames)
            {
                IContent content = workspaceFrameViewModel.Content;
                if (content != null && content.GetType() == widgetType)
                {
                    iContent = content;
                    return iContent;
                }
            }
        }

        return iContent;
    }
    
    private T SearchFirstWidget<T>()
    {
        return (T)SearchFirstWidget(typeof(T));
    }

    private void SetAttachables(IEnumerable<WorkspaceSetupAttachableViewModel> attachable)
    {
        // When null is passed, the content types are found by reflection. That enumeration is lazy
        // and runs only here, as AddRange reads it.
        _workspaceSetupAttachableViewModels.AddRange(attachable ?? GetAttachable());
    }

    private void ValidateDefaultWorkspaces(List<Workspace> workspaces)
    {
        // Drops non-deletable entries whose Id is no longer among the current defaults. If every
        // default Id is then present, the saved defaults are kept as they are; otherwise all
        // non-deletable entries are replaced by fresh defaults. Example: a file holding five of
        // the six default Ids loses those five and gets all six from the array, while custom tabs
        // stay.
        RemoveOldDefaultWorkspaces(workspaces);

        if (CheckDefaultWorkspacesExists(workspaces))
        {
            return;
        }

        RemoveDefaultWorkspaces(workspaces);
        workspaces.AddRange(DefaultWorkspaces);
    }

    private void RemoveOldDefaultWorkspaces(List<Workspace> workspaces)
    {
        workspaces.RemoveAll(workspace =>
            !workspace.Deletable && DefaultWorkspaces.All(defaultWorkspace => defaultWorkspace.Id != workspace.Id));
    }

    private bool CheckDefaultWorkspacesExists(IEnumerable<Workspace> workspaces)
    {
        // True only if each of the six default Ids occurs at least once in the list.
        return DefaultWorkspaces.All(defaultWorkspace => workspaces.Any(workspace =>
            workspace.Id.Equals(defaultWorkspace.Id)));
    }

    private void RemoveDefaultWorkspaces(List<Workspace> workspaces)
    {
        workspaces.RemoveAll(workspace => !workspace.Deletable);
    }

    private List<Workspace> GetCustomWorkspaces()
    {
        var customWorkspaces =
            CommonUtils.GetBaseDirectoryWithArgument(CustomWorkspacesFile)
                .LoadXmlFile<List<Workspace>>(null, XmlRoot);

        // Only deletable entries are taken from the custom file, so it cannot add or replace fixed
        // tabs. A missing result yields an empty list.
        return customWorkspaces?.Where(workspace => workspace.Deletable)?.ToList() ?? new List<Workspace>();
    }

    private void ValidatePositions(List<Workspace> workspaces)
    {
        List<int> workspacesPositions = workspaces.Select(workspace => workspace.Position).ToList();
        int countWorkspaces = workspaces.Count;

        // Positions are kept only if none is -1 and all are distinct. The range is not checked, so
        // 0, 5 and 9 pass. Example: defaults at 0 to 5 plus two custom tabs at 0 and 1 give six
        // distinct values for eight tabs, so all are renumbered 0 to 7 in list order.
        if (IsPositionDefined(workspacesPositions) && IsPositionUniq(workspacesPositions, countWorkspaces))
        {
            return;
        }

        for (int position = 0; position < workspaces.Count; position++)
        {
            workspaces[position].Position = position;
        }
    }

    /// <summary>
    /// Lowers by one every tab whose position lies after the removed one, whatever its list index.
    /// Example: positions 0,1,2,3, delete position 1; the rest are now 0,2,3 and drop to 0,1,2.
    /// </summary>
    private void ReducePositionsFrom(int startPosition)
    {
        // Runs after the removal, so the deleted tab is not in this snapshot.
        List<WorkspaceViewModel> workspaces = _workspaceViewModels.Items.ToList();
        int countWorkspaces = _workspaceViewModels.Count;

        for (int index = 0; index < countWorkspaces; index++)
        {
            if (workspaces[index].Position > startPosition)
            {
                workspaces[index].Position--;
            }
        }
    }

    /// <summary>
    /// -1 counts as an undefined position.
    /// </summary>
    private bool IsPositionDefined(IEnumerable<int> workspacesPositions) => workspacesPositions.All(position => position != -1);

    private bool IsPositionUniq(IEnumerable<int> workspacesPositions, int countWorkspaces)
    {
        return workspacesPositions.Distinct().Count() == countWorkspaces;
    }

    private void FixPositions()
    {
        // Edit batches the change into one change set. New positions follow list order, not the
        // old Position values.
        _workspaceViewModels.Edit(innerList =>
        {
            int countWorkspaces = innerList.Count;
            
            for (int position = 0; position < countWorkspaces; position++)
            {
                innerList[position].Position = position;
            }
        });
    }

    private IEnumerable<WorkspaceViewModel> ConvertWorkspaces()
    {
        var workspaces = new List<WorkspaceViewModel>();

        _workspaces.ForEach(workspace =>
        {
            // Frames for which CreateWorkspaceFrame returns null, such as a web view that no
            // longer resolves, are left out of the view model.
            List<WorkspaceFrameViewModel> workspaceFrames = workspace.Frames
                .Select(CreateWorkspaceFrame)
                .Where(workspaceFrame => workspaceFrame != null)
                .ToList();
            
            var workspaceViewModel = new WorkspaceViewModel(workspace, workspaceFrames);

            if (workspaceViewModel.Selected)
            {
                // The new view models are not in the source list yet, so SetSelectedProperty
                // clears no flags here. If several models are marked Selected, the last one
                // becomes the current selection.
                SetSelectedWorkspace(workspaceViewModel);
            }
            
            workspaces.Add(workspaceViewModel);
        });

        return workspaces;
    }

    private IEnumerable<WorkspaceSetupAttachableViewModel> GetAttachable()
    {
        // Every non-interface type in this assembly that implements IContent is offered, except
        // those excluded by IsBaseClass.
        return Assembly.GetExecutingAssembly().GetTypes()
            .Where(IsTypeAttachable)
            .Select(contentType => new WorkspaceSetupAttachableViewModel(contentType));
    }

    private bool IsTypeAttachable(Type type)
    {
        if (type.IsInterface) return false;
        if (!typeof(IContent).IsAssignableFrom(type)) return false;
        if (IsBaseClass(type)) return false;

        return true;
    }

    private bool IsBaseClass(Type type)
    {
        // IsAssignableFrom is true for these three classes themselves and for any class deriving
        // from them, so all of those are left out of the attachable list.
        return typeof(WebViewUrlViewModel).IsAssignableFrom(type) || typeof(WebViewDoorCameraViewModel).IsAssignableFrom(type) || typeof(QueueViewModel).IsAssignableFrom(type);
    }
    
    private void ConvertWorkspaceViewModel()
    {
        foreach (WorkspaceViewModel workspaceViewmodel in _workspaceViewModels.Items)
        {
            // A null view model passes a null Id; the check below then ends the whole loop, so
            // later view models are not copied either.
            Workspace workspace = FindOrAddWorkspace(workspaceViewmodel?.Id);

            if (workspace == null || workspaceViewmodel == null)
            {
                // should not be happen
                return;
            }

            // Icon and DefaultWorkspace are not copied, so an existing model keeps the values it
            // was loaded with and a new one keeps the Workspace defaults.
            workspace.Title = workspaceViewmodel.Title;
            workspace.Position = workspaceViewmodel.Position;
            workspace.Selected = workspaceViewmodel.Selected;
            workspace.Deletable = workspaceViewmodel.Deletable;
            workspace.Frames.Clear();
            // Frames are rebuilt from scratch on each save. Filter and info come from the live
            // widget, and each is null when the content does not provide one.
            workspace.Frames.AddRange(workspaceViewmodel.WorkspaceFrames.Select(workspaceFrameViewModel =>
                    new WorkspaceFrame
                    {
                        Id = workspaceFrameViewModel.Id,
                        Row = workspaceFrameViewModel.Row,
                        Column = workspaceFrameViewModel.Column,
                        Height = workspaceFrameViewModel.Height,
                        Width = workspaceFrameViewModel.Width,
                        WorkspaceFrameContentType = workspaceFrameViewModel.WorkspaceFrameContentType,
                        WorkspaceFrameContentFilter = TryGetContentFilter(workspaceFrameViewModel.Content),
                        WorkspaceFrameContentInfo = TryGetContentInfo(workspaceFrameViewModel.Content)
                    }));
        }
    }

    private void RemoveObsoleteWorkspaces()
    {
        // Removes models with no view model of the same Id, which means tabs deleted in this
        // session.
        _workspaces.RemoveAll(workspace =>
            _workspaceViewModels.Items.All(workspaceViewModel => workspaceViewModel.Id != workspace.Id));
    }

    private Workspace FindOrAddWorkspace(string id)
    {
        try
        {
            // Throws if two models share the Id or a model's Id is null. The catch logs the error
            // and returns null.
            Workspace workspace = _workspaces.SingleOrDefault(x => x.Id.Equals(id));

            if (workspace != null)
            {
                return workspace;
            }

            workspace = new Workspace();
            workspace.Id = id;
            // An unknown Id means a tab created in this session, so its model is appended and then
            // filled in by ConvertWorkspaceViewModel.
            _workspaces.Add(workspace);

            return workspace;
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }

        return null;
    }
    
    private WorkspaceFrameContentFilter TryGetContentFilter(IContent content)
    {
        return (content as IContentFilter)?.FilterViewModel?.WorkspaceFrameContentFilter;
    }
    
    private WorkspaceFrameContentInfo TryGetContentInfo(IContent content)
    {
        return (content as IContentInfo)?.ContentInfo?.WorkspaceFrameContentInfo;
    }

    private WorkspaceFrameViewModel CreateWorkspaceFrame(WorkspaceFrame workspaceFrame)
    {
        switch (workspaceFrame.WorkspaceFrameContentType)
        {
            case WorkspaceFrameContentType.Queue:
                // The info is cast without a guard. Info of another type, or no info at all,
                // throws, and this is not caught anywhere on the ConvertWorkspaces path.
                return new WorkspaceFrameViewModel(workspaceFrame,
                    ((QueueWorkspaceFrameContentInfo)workspaceFrame.WorkspaceFrameContentInfo).QueueName,
                    null);
            case WorkspaceFrameContentType.DoorCamera:
            case WorkspaceFrameContentType.CustomPage:
            case WorkspaceFrameContentType.WebViewUrl:
                // Door camera, custom page and URL frames are kept only if their web view still
                // resolves as a widget; otherwise the frame is dropped.
                if (!IsWebViewValid(workspaceFrame, out WebView webView) || webView == null)
                {
                    return null;
                }

                return new WorkspaceFrameViewModel(workspaceFrame, webView.Title, null);
            default:
                return new WorkspaceFrameViewModel(workspaceFrame, null, null);
        }
    }

    private bool IsWebViewValid(WorkspaceFrame workspaceFrame, out WebView webView)
    {
        webView = null;

        try
        {
            // A missing info or info of another type throws here; the exception is logged and the
            // method returns false.
            string id = ((WebViewWorkspaceFrameContentInfo)workspaceFrame.WorkspaceFrameContentInfo).WebViewId;
            webView = _webViewService.Get<WebView>(id);

            // The web view must exist, carry the requested Id and be set to display as a widget.
            return webView != null && webView.Id.Equals(id) && webView.DisplayType == WebViewDisplayType.Widget;
        }
        catch (Exception e)
        {
            _logger.Error(e);
        }

        return false;
    }
    
    private void SetSelectedProperty(WorkspaceViewModel workspace)
    {
        // Clearing every flag first keeps at most one tab in the live list marked Selected.
        foreach (WorkspaceViewModel wvm in _workspaceViewModels.Items)
        {
            wvm.Selected = false;
        }

        workspace.Selected = true;
    }

    #endregion

    #endregion
}
