/*
 * Describes an item that can be placed in the workspace setup grid. Each of the three
 * constructors, for a content type, a web view or a queue, reads the static "AttachableInfo"
 * property of the resolved content type to fill in the group, type, sizes and, where needed, the
 * title and icon. Web views and queues take their title from their own data. Web views get an icon
 * chosen by WebViewType, while queues use the icon from AttachableInfo. CreateGridFrame turns this
 * item into a frame that copies these values.
 */
using System;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.ViewModels.Widgets.Queue;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.ViewModels.Dialogs.WorkspaceSetup.Controls
{
    /// <summary>
    ///     ViewModel for the attachable model. The information in it can be taken from the frame view model. With this we
    ///     don't need to search the frame that a model is attached to because we have all necessary data from the frame.
    /// </summary>
    public class WorkspaceSetupAttachableViewModel : ReactiveObject, IExtendedGridAttachable
    {
        /// <summary>
        /// Stays null when the content type has no AttachableInfo in the type-based constructor.
        /// </summary>
        public string             Title          { get; private set; }
        public Uri                IconUri        { get; private set; }
        public AttachableGroup    AttachableGroup { get; private set; }
        /// <summary>
        /// Set only by the web view and queue constructors. It stays null for the type-based one.
        /// </summary>
        public WorkspaceFrameContentInfo WorkspaceFrameContentInfo { get; }

        [Reactive] public bool IsActive { get; set; }

        /// <summary>
        /// The only writable descriptor, so it can be changed after construction.
        /// </summary>
        public AttachableType AttachableType { get; set; }
        public Type           ContentType    { get; }
        /// <summary>
        /// All four sizes stay 0 when no AttachableInfo is found.
        /// </summary>
        public int            DefaultHeight  { get; private set; }
        public int            DefaultWidth   { get; private set; }
        public int            MinimalHeight  { get; private set; }
        public int            MinimalWidth   { get; private set; }

        /// <summary>
        /// Initialize uses only the parameter, so it can run before ContentType is assigned.
        /// </summary>
        public WorkspaceSetupAttachableViewModel(Type contentType)
        {
            Initialize(contentType);
            ContentType = contentType;
        }

        /// <summary>
        /// The content type comes from the web view itself.
        /// </summary>
        public WorkspaceSetupAttachableViewModel(WebView webView)
        {
            ContentType = Initialize(webView);
            WorkspaceFrameContentInfo = new WebViewWorkspaceFrameContentInfo
                                        {
                                            WebViewId = webView.Id
                                        };
        }

        /// <summary>
        /// Queues always use QueueViewModel as their content type. The ids and name are kept so the
        /// frame can identify the queue later.
        /// </summary>
        public WorkspaceSetupAttachableViewModel(int queueId, int queueAccountId, string queueName)
        {
            ContentType = Initialize(queueName);
            WorkspaceFrameContentInfo = new QueueWorkspaceFrameContentInfo
                                        {
                                            QueueId        = queueId,
                                            QueueAccountId = queueAccountId,
                                            QueueName      = queueName
                                        };
        }

        /// <summary>
        /// Each call creates a separate frame, and that frame gets its own new Id.
        /// </summary>
        public IExtendedGridFrame CreateGridFrame()
        {
            return new WorkspaceSetupFrameViewModel(this);
        }

        private void Initialize(Type contentType)
        {
            // A null result means the type declares no such property. In that case nothing is set
            // and the defaults stay in place.
            AttachableInfo? attachableInfo = AttributeHelper.GetStaticProperty<AttachableInfo?>(contentType, "AttachableInfo");
            if (attachableInfo == null)
            {
                return;
            }

            SetTitle(attachableInfo.Value);
            SetIconUri(attachableInfo.Value);
            SetContentOptions(attachableInfo.Value);
            SetContentSizes(attachableInfo.Value);
        }

        /// <summary>
        /// The title and icon are set even when AttachableInfo is missing. Only the group, type and
        /// sizes depend on it.
        /// </summary>
        private Type Initialize(WebView webView)
        {
            Type contentType = webView.ContentType;

            AttachableInfo? attachableInfo = AttributeHelper.GetStaticProperty<AttachableInfo?>(contentType, "AttachableInfo");

            Title = webView.Title;

            SetIconUri(webView.WebViewType);

            if (attachableInfo != null)
            {
                SetContentOptions(attachableInfo.Value);
                SetContentSizes(attachableInfo.Value);
            }

            return contentType;
        }

        /// <summary>
        /// Unlike the web view case, the queue's icon also comes from AttachableInfo, so without it
        /// IconUri stays null.
        /// </summary>
        private Type Initialize(string queueName)
        {
            Type contentType = typeof(QueueViewModel);

            AttachableInfo? attachableInfo = AttributeHelper.GetStaticProperty<AttachableInfo?>(contentType, "AttachableInfo");

            Title = queueName;

            if (attachableInfo != null)
            {
                SetIconUri(attachableInfo.Value);
                SetContentOptions(attachableInfo.Value);
                SetContentSizes(attachableInfo.Value);
            }

            return contentType;
        }

        private void SetTitle(AttachableInfo attachableInfo)
        {
            Title = attachableInfo.Title;
        }

        private void SetIconUri(AttachableInfo attachableInfo)
        {
            IconUri = attachableInfo.IconUri;
        }

        /// <summary>
        /// Chooses the icon from the web view kind. Website and Browser share browser.svg,
        /// DoorCamera uses camera.svg, and any other kind sets IconUri to null.
        /// </summary>
        private void SetIconUri(WebViewType webViewType)
        {
            Uri? iconUri = null;

            switch (webViewType)
            {
                case WebViewType.Website:
                case WebViewType.Browser:
                    iconUri = ImageManager.GetIconUri("browser.svg");
                    break;
                case WebViewType.DoorCamera:
                    iconUri = ImageManager.GetIconUri("camera.svg");
                    break;
            }

            IconUri = iconUri;
        }

        private void SetContentOptions(AttachableInfo attachableInfo)
        {
            AttachableGroup = attachableInfo.AttachableGroup;
            AttachableType  = attachableInfo.AttachableType;
        }

        private void SetContentSizes(AttachableInfo attachableInfo)
        {
            DefaultHeight = attachableInfo.DefaultHeight;
            DefaultWidth  = attachableInfo.DefaultWidth;
            MinimalHeight = attachableInfo.MinimalHeight;
            MinimalWidth  = attachableInfo.MinimalWidth;
        }
    }
}
