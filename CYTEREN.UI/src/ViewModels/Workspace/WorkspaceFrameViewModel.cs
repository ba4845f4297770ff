/*
 * Models one frame of a workspace grid: its position, its size and the content object shown in it,
 * which is resolved from the service locator by type. One constructor rebuilds a frame from a
 * saved WorkspaceFrame, whose content-type value is mapped through AttributeHelper to a type and
 * an AttachableInfo. The other takes a frame from the setup dialog, which already carries the
 * content type. Both paths then fill the content filter, the content info and the sizes from the
 * AttachableInfo. Title and icon are filled from it only when not already set. The frame owns its
 * content and disposes it.
 */
using System;
using CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls;
using System.Reactive;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Factories.Interfaces;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.Utils;
using Splat;

namespace CYTEREN.UI.ViewModels.Workspace;

public class WorkspaceFrameViewModel: DisposableReactiveObject, IWorkspaceFrame 
{
    private readonly IContentFilterFactory _contentFilterFactory;

    private bool _disposed;
    
    private WorkspaceFrameContentFilter _workspaceFrameContentFilter;
    
    public string Title { get; private set; }

    public Uri IconUri { get; private set; }

    public AttachableType AttachableType { get; private set; }

    public string Id { get; }
    
    public int Row { get; }
    
    public int Column { get; }
    
    public int Height { get; }
    
    public int Width { get; }
    
    public int DefaultHeight { get; private set; }
    
    public int DefaultWidth { get; private set; }
    
    public int MinimalHeight { get; private set; }
    
    public int MinimalWidth { get; private set; }

    public IContent Content { get; private set; }
    
    public Type ContentType { get; private set; }
    
    public WorkspaceFrameContentType WorkspaceFrameContentType { get; private set; }
    
    public WorkspaceFrameContentInfo WorkspaceFrameContentInfo { get; }

    #region Constructors
    
    /// <summary>
    /// Both public constructors chain here, so the filter factory is set before Initialize needs
    /// it.
    /// </summary>
    private WorkspaceFrameViewModel(IContentFilterFactory contentFilterFactory = null)
    {
        _contentFilterFactory = contentFilterFactory ?? Locator.Current.GetService<IContentFilterFactory>();
    }

    public WorkspaceFrameViewModel(WorkspaceFrame workspaceFrame, string title = null, IContentFilterFactory contentFilterFactory = null): this(contentFilterFactory)
    {
        _workspaceFrameContentFilter = workspaceFrame.WorkspaceFrameContentFilter;
        WorkspaceFrameContentInfo = workspaceFrame.WorkspaceFrameContentInfo;
        // A saved frame without an id gets a newly generated one; the setup constructor takes its
        // id as it comes.
        Id = string.IsNullOrEmpty(workspaceFrame.Id) ? CommonUtils.GetBase64EncodedGuid() : workspaceFrame.Id;
        // The title is set before Initialize, so SetTitle keeps a caller's title and falls back to
        // the attachable title only when this is null.
        Title = title;
        Row = workspaceFrame.Row;
        Column = workspaceFrame.Column;
        Height = workspaceFrame.Height;
        Width = workspaceFrame.Width;
        WorkspaceFrameContentType = workspaceFrame.WorkspaceFrameContentType;
        
        Initialize(workspaceFrame.WorkspaceFrameContentType);
    }

    public WorkspaceFrameViewModel(WorkspaceSetupFrameViewModel workspaceSetupFrame, IContentFilterFactory contentFilterFactory = null) : this(contentFilterFactory)
    {
        _workspaceFrameContentFilter = workspaceSetupFrame.WorkspaceFrameContentFilter;
        WorkspaceFrameContentInfo = workspaceSetupFrame.WorkspaceFrameContentInfo;
        Id = workspaceSetupFrame.Id;
        Title = workspaceSetupFrame.Title;
        IconUri = workspaceSetupFrame.IconUri;
        AttachableType = workspaceSetupFrame.AttachableType;
        Row = workspaceSetupFrame.Row;
        Column = workspaceSetupFrame.Column;
        Height = workspaceSetupFrame.Height;
        Width = workspaceSetupFrame.Width;
        ContentType = workspaceSetupFrame.ContentType;
        
        Initialize(workspaceSetupFrame.ContentType);
    }
    
    #endregion Constructors

    /// <summary>
    /// Each check stops initialization early: with no mapped type or info, or no resolvable
    /// content, Content stays null and sizes stay 0. For example, a content-type value with no
    /// attachable mapping returns at the first check. ContentType and the settings below are
    /// applied only once the content exists.
    /// </summary>
    private void Initialize(WorkspaceFrameContentType workspaceFrameContentType)
    {
        (var contentType, var attachableInfo) = AttributeHelper.GetAttachableInfos(workspaceFrameContentType) ?? (null, null);
        if (contentType == null)
        {
            return;
        }
        
        if (attachableInfo == null)
        {
            return;
        }

        if (!TrySetContent(contentType))
        {
            return;
        }
        
        ContentType = contentType;

        SetTitle(attachableInfo.Value);
        SetIconUri(attachableInfo.Value);
        SetAttachableType(attachableInfo.Value);
        SetContentOptions(attachableInfo.Value);
        SetContentSizes(attachableInfo.Value);
    }
    
    /// <summary>
    /// Title, icon and attachable type are skipped here because the setup frame supplied them. The
    /// info comes from a static property named AttachableInfo on the content type.
    /// </summary>
    private void Initialize(Type contentType)
    {
        if (!TrySetContent(contentType))
        {
            return;
        }
        
        var attachableInfo = AttributeHelper.GetStaticProperty<AttachableInfo?>(contentType, "AttachableInfo");
        if (attachableInfo == null)
        {
            return;
        }
        
        SetContentOptions(attachableInfo.Value);
        SetContentSizes(attachableInfo.Value);
    }
    
    private bool TrySetContent(Type contentType)
    {
        // A missing registration gives null, which the cast passes through. A registered object
        // that does not implement IContent makes the cast throw InvalidCastException.
        var contentService = (IContent)Locator.Current.GetService(contentType);
        if (contentService == null)
        {
            return false;
        }

        Content = contentService;

        return true;
    }
    
    private void SetTitle(AttachableInfo attachableInfo)
    {
        if (Title == null)
        {
            Title = attachableInfo.Title;
        }
    }

    private void SetIconUri(AttachableInfo attachableInfo)
    {
        if (IconUri == null)
        {
            IconUri = attachableInfo.IconUri;
        }
    }

    private void SetAttachableType(AttachableInfo attachableInfo)
    {
        AttachableType = attachableInfo.AttachableType;
    }
    
    /// <summary>
    /// Filter and info are applied after the content type, and each casts Content, so content whose
    /// info names a filter or info type must implement IContentFilter or IContentInfo.
    /// </summary>
    private void SetContentOptions(AttachableInfo attachableInfo)
    {
        SetWorkspaceFrameContentType(attachableInfo.WorkspaceFrameContentType);
        SetContentFilter(attachableInfo);
        SetContentInfo(attachableInfo);
    }
    
    private void SetWorkspaceFrameContentType(WorkspaceFrameContentType workspaceFrameContentType)
    {
        WorkspaceFrameContentType = workspaceFrameContentType;
    }

    private void SetContentFilter(AttachableInfo attachableInfo)
    {
        var contentFilterType = attachableInfo.WorkspaceFrameContentFilterType;
        if (contentFilterType == null)
        {
            return;
        }

        var workspaceContentFilterAttribute = AttributeHelper.GetCustomAttribute<WorkspaceFrameContentFilterAttribute>(contentFilterType);

        // A filter restored from the saved frame is kept, so its settings survive. A new one is
        // created only if none exists, through the filter type's parameterless constructor.
        _workspaceFrameContentFilter ??= (WorkspaceFrameContentFilter)Activator.CreateInstance(contentFilterType);

        var contentFilterViewModel = _contentFilterFactory.Create<ContentFilterViewModel>(workspaceContentFilterAttribute.FilterType, _workspaceFrameContentFilter);
        // If the factory returns no view model, the content is left without a filter.
        if (contentFilterViewModel == null)
        {
            return;
        }

        ((IContentFilter)Content).FilterViewModel = contentFilterViewModel;

    }
    
    private void SetContentInfo(AttachableInfo attachableInfo)
    {
        var contentInfoType = attachableInfo.WorkspaceFrameContentInfoType;
        if (contentInfoType == null)
        {
            return;
        }

        // The info type needs a constructor that takes the frame's WorkspaceFrameContentInfo as
        // its one argument.
        var contentInfo = (ContentInfo)Activator.CreateInstance(contentInfoType, WorkspaceFrameContentInfo);
        if (contentInfo == null)
        {
            return;
        }

        ((IContentInfo)Content).ContentInfo = contentInfo;
    }

    private void SetContentSizes(AttachableInfo attachableInfo)
    {
        // These come only from the attachable info; Height and Width remain the frame's own saved
        // or set-up size.
        DefaultHeight = attachableInfo.DefaultHeight;
        DefaultWidth = attachableInfo.DefaultWidth;
        MinimalHeight = attachableInfo.MinimalHeight;
        MinimalWidth = attachableInfo.MinimalWidth;
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // The content is owned by this frame, so it is disposed and its reference cleared
                // here.
                Content?.Dispose();
                Content = null;
            }

            _disposed = true;
        }
        
        base.Dispose(disposing);
    }
}
