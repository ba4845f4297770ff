/*
 * Represents one frame in the workspace setup grid, built either from an attachable being newly
 * placed or from an existing workspace frame being edited. A new placement gets a fresh Id and
 * takes its sizes from the content type's AttachableInfo, leaving row, column, height and width at
 * 0. An existing frame copies its Id, position, sizes and any content filter or info from its
 * content. Both paths end by creating the visual from this frame. DetachVisual raises
 * OnDetachElement, passing whether the size should be reset.
 */
using System;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Filter;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.Base;
using CYTEREN.UI.ViewModels.Workspace;
using CYTEREN.Utils;

namespace CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls
{
    /// <summary>
    ///     ViewModel for the frame that takes a view and wraps it as attachable models to the overview container. This way we
    ///     don't have any ViewModels on our model that would lead to tight coupling here.
    /// </summary>
    public class WorkspaceSetupFrameViewModel : IExtendedGridFrame
    {
        /// <summary>
        /// Starts with an empty delegate, so raising the event never fails for lack of subscribers.
        /// </summary>
        public event IExtendedGridFrame.DetachElement OnDetachElement = delegate { };

        /// <summary>
        /// True only for frames built from an attachable and false for existing frames. It is
        /// passed along on detach.
        /// </summary>
        private readonly bool _resetSize;

        public string                             Title   { get; }
        public Uri                                IconUri { get; }
        public AttachableType                     AttachableType { get; }
        public WorkspaceFrameContentFilter?       WorkspaceFrameContentFilter { get; }
        public WorkspaceFrameContentInfo?         WorkspaceFrameContentInfo { get; }
        public Type                               ContentType { get; }

        /// <summary>
        /// Either a new base64 GUID or the existing frame's Id, so an edited frame keeps its
        /// identity.
        /// </summary>
        public string Id      { get; }
        public int    Row     { get; set; }
        public int    Column  { get; set; }
        public int    Height  { get; set; }
        public int    Width   { get; set; }
        
        public int    DefaultHeight { get; private set; }
        public int    DefaultWidth  { get; private set; }
        public int    MinimalHeight { get; private set; }
        public int    MinimalWidth  { get; private set; }

        /// <summary>
        /// Assigned only in the attachable-based constructor.
        /// </summary>
        public IExtendedGridAttachable GridAttachable { get; set; }
        public IExtendedGridVisual     Visual         { get; }

        public WorkspaceSetupFrameViewModel(WorkspaceSetupAttachableViewModel workspaceSetupAttachableViewModel)
        {
            // Reads sizes from the content type's AttachableInfo. The position and actual size
            // stay 0 here.
            Initialize(workspaceSetupAttachableViewModel.ContentType);
            _resetSize = true;

            Title              = workspaceSetupAttachableViewModel.Title;
            IconUri            = workspaceSetupAttachableViewModel.IconUri;
            AttachableType     = workspaceSetupAttachableViewModel.AttachableType;
            WorkspaceFrameContentInfo = workspaceSetupAttachableViewModel.WorkspaceFrameContentInfo;
            ContentType        = workspaceSetupAttachableViewModel.ContentType;

            Id = CommonUtils.GetBase64EncodedGuid();

            GridAttachable = workspaceSetupAttachableViewModel;

            // Created last, because the visual copies Title, IconUri and AttachableType from this
            // frame.
            Visual = new WorkspaceSetupVisualViewModel(this);
        }

        public WorkspaceSetupFrameViewModel(WorkspaceFrameViewModel workspaceFrame)
        {
            _resetSize = false;

            Title          = workspaceFrame.Title;
            IconUri        = workspaceFrame.IconUri;
            AttachableType = workspaceFrame.AttachableType;
            // The filter and info are taken only when the content implements the matching
            // interface.
            WorkspaceFrameContentFilter = TryGetContentFilter(workspaceFrame.Content);
            WorkspaceFrameContentInfo    = TryGetContentInfo(workspaceFrame.Content);
            ContentType    = workspaceFrame.ContentType;

            Id = workspaceFrame.Id;

            Row    = workspaceFrame.Row;
            Column = workspaceFrame.Column;
            Height = workspaceFrame.Height;
            Width  = workspaceFrame.Width;

            DefaultHeight = workspaceFrame.DefaultHeight;
            DefaultWidth  = workspaceFrame.DefaultWidth;
            MinimalHeight = workspaceFrame.MinimalHeight;
            MinimalWidth  = workspaceFrame.MinimalWidth;

            Visual = new WorkspaceSetupVisualViewModel(this);
        }

        private void Initialize (Type contentType)
        {
            SetContentSizes(contentType);
        }

        private void SetContentSizes(Type contentType)
        {
            // Same static lookup as the attachable. When it is missing, all four sizes stay 0.
            AttachableInfo? attachableInfo = AttributeHelper.GetStaticProperty<AttachableInfo?>(contentType, "AttachableInfo");
            if (attachableInfo == null)
            {
                return;
            }

            DefaultHeight = attachableInfo.Value.DefaultHeight;
            DefaultWidth  = attachableInfo.Value.DefaultWidth;
            MinimalHeight = attachableInfo.Value.MinimalHeight;
            MinimalWidth  = attachableInfo.Value.MinimalWidth;
        }

        /// <summary>
        /// Returns null when the content has no filter interface or its FilterViewModel is null.
        /// </summary>
        private WorkspaceFrameContentFilter? TryGetContentFilter(IContent content)
        {
            if (content is IContentFilter contentFilter)
            {
                return contentFilter.FilterViewModel?.WorkspaceFrameContentFilter;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the content does not implement IContentInfo or its ContentInfo is
        /// null.
        /// </summary>
        private WorkspaceFrameContentInfo? TryGetContentInfo(IContent content)
        {
            if (content is IContentInfo contentInfo)
            {
                return contentInfo.ContentInfo?.WorkspaceFrameContentInfo;
            }

            return null;
        }

        /// <summary>
        /// Raises OnDetachElement with this frame and the reset-size flag.
        /// </summary>
        public void DetachVisual()
        {
            OnDetachElement(this, _resetSize);
        }
    }
}
