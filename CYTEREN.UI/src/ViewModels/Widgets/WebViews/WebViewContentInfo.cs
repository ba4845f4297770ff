/*
 * Wraps a web view frame's content info and exposes its WebViewId as an editable property. Reading
 * WorkspaceFrameContentInfo first writes the current WebViewId back into the wrapped object, so an
 * edit reaches that object only when the getter is read.
 */
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.Base;

namespace CYTEREN.UI.ViewModels.Widgets.WebViews
{
    public class WebViewContentInfo : ContentInfo
    {
        private readonly WebViewWorkspaceFrameContentInfo _workspaceFrameContentInfo;

        #region public properties
        public string WebViewId { get; set; }
        public override WorkspaceFrameContentInfo WorkspaceFrameContentInfo
        {
            get
            {
                // Each read changes and returns the same wrapped instance held in the field.
                _workspaceFrameContentInfo.WebViewId = WebViewId;

                return _workspaceFrameContentInfo;
            }
        }
        #endregion

        #region constructors

        public WebViewContentInfo(WebViewWorkspaceFrameContentInfo workspaceFrameContentInfo)
        {
            _workspaceFrameContentInfo = workspaceFrameContentInfo;

            WebViewId = workspaceFrameContentInfo.WebViewId;
        }
        #endregion
    }
}
