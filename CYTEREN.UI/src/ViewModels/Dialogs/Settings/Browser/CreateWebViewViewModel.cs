/*
 * Backs the dialog that creates or edits one web view. The private constructor copies the fields
 * all web views share and sets up the caller-ID validation and the variable-insert command. The
 * public constructors pick new-entry mode, with a door-camera flag, or edit mode for a WebViewUrl
 * or WebViewDoorCamera. On submit either a new object with a fresh Id is built or the passed
 * object is changed in place, and the result is left in WebView for the caller.
 */
using System;
using System.Reactive;
using System.Text.RegularExpressions;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Extensions;
using CYTEREN.Utils;
using CYTEREN.UI.Models.WebViews;
using CYTEREN.UI.Various;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.Localization;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Browser;

public class CreateWebViewViewModel : ValidateDialogViewModel
{
    #region Variables

    private          bool            _disposed;
    private readonly IDisposable?    _callIdValidation;
    /// <summary>
    /// The object being edited; null means the dialog creates a new entry, and SubmitEx chooses its
    /// path from this.
    /// </summary>
    private readonly WebView? _webView;

    #endregion

    #region Properties

    [Reactive] public string Title { get; set; }

    [Reactive] public string Url { get; set; }

    [Reactive] public string CallResponseUrl { get; set; }

    [Reactive] public string CallIdFilter { get; set; }

    [Reactive] public bool ShowInCallMenu { get; set; }

    [Reactive] public bool ExecuteSilentAsCommandLine { get; set; }

    [Reactive] public bool IsCallResponse { get; set; }

    [Reactive] public WebViewCallState SelectedCallState { get; set; }

    [Reactive] public WebViewCallDirection SelectedCallDirection { get; set; }

    [Reactive] public WebViewDisplayType SelectedDisplayType { get; set; }

    /// <summary>
    /// Set by the public constructors, from the flag for a new entry or from the runtime type of
    /// the edited object.
    /// </summary>
    public bool IsDoorCamera { get; }

    /// <summary>
    /// Filled only by SubmitEx, so it stays null until a submit.
    /// </summary>
    public WebView WebView { get; private set; }

    public ReactiveCommand<string, Unit> CallResponseUrlVariableCommand { get; }

    #endregion

    #region Constructors

    private CreateWebViewViewModel(WebView? webView)
    {
        _webView     = webView;

        Title              = webView?.Title;
        Url                = webView?.Url;
        SelectedDisplayType = webView?.DisplayType ?? default;

        // The filter is valid when empty or when it holds only digits, '*' and '?', because the
        // pattern matches any other character. For example "0049*" passes and "12a" fails on the
        // 'a'.
        _callIdValidation = this.ValidationRule(
            viewModel => viewModel.CallIdFilter,
            callIdFilter => String.IsNullOrEmpty(callIdFilter) || !Regex.IsMatch(callIdFilter, "[^0-9*?]"),
            LocalizationResource.CreateWebViewValidationCallerIdFilter);

        // Appends the passed variable text to the end of CallResponseUrl; a null URL simply
        // becomes the variable text.
        CallResponseUrlVariableCommand = ReactiveCommand.Create<string>(variable => CallResponseUrl += variable);
    }

    /// <summary>
    /// The cast to WebView? binds the call to the private constructor, since a bare null would
    /// match both the WebViewUrl and WebViewDoorCamera overloads.
    /// </summary>
    public CreateWebViewViewModel(bool isDoorCamera) : this((WebView?)null)
    {
        IsDoorCamera = isDoorCamera;
    }

    public CreateWebViewViewModel(WebViewUrl webViewUrl) : this((WebView?)webViewUrl)
    {
        IsDoorCamera            = false;
        CallResponseUrl         = webViewUrl.CallResponseUrl;
        CallIdFilter            = webViewUrl.CallIdFilter;
        ShowInCallMenu          = webViewUrl.ShowInCallMenu;
        ExecuteSilentAsCommandLine = webViewUrl.ExecuteHidden;
        // An edited entry counts as a call response exactly when it has a non-empty
        // CallResponseUrl, and this later decides between the CallResponse and Url types.
        IsCallResponse          = !String.IsNullOrEmpty(CallResponseUrl);
        SelectedCallState       = webViewUrl.CallState;
        SelectedCallDirection   = webViewUrl.CallDirection;
    }

    public CreateWebViewViewModel(WebViewDoorCamera webViewDoorCamera) : this((WebView?)webViewDoorCamera)
    {
        IsDoorCamera = true;
    }

    #endregion

    #region Methods

    protected override Boolean SubmitEx()
    {
        WebView = _webView == null ? CreateWebView() : UpdateWebView();

        return base.SubmitEx();
    }

    private WebView CreateWebView()
    {
        return !IsDoorCamera ? CreateWebViewUrl() : CreateWebViewDoorCamera();
    }

    private WebView CreateWebViewDoorCamera()
    {
        return new WebViewDoorCamera()
        {
            Id          = CommonUtils.GetBase64EncodedGuid(),
            Title       = Title,
            Url         = Url,
            DisplayType = SelectedDisplayType,
            
            WebViewType = WebViewType.DoorCamera
        };
    }

    /// <summary>
    /// The type comes from IsCallResponse and not from the URL field, so a set call-response switch
    /// saves a CallResponse entry even with an empty CallResponseUrl.
    /// </summary>
    private WebView CreateWebViewUrl()
    {
        return new WebViewUrl()
        {
            Id                 = CommonUtils.GetBase64EncodedGuid(),
            Title              = Title,
            Url                = Url,
            CallResponseUrl      = CallResponseUrl,
            CallIdFilter         = CallIdFilter,
            ShowInCallMenu       = ShowInCallMenu,
            ExecuteHidden      = ExecuteSilentAsCommandLine,
            CallState          = SelectedCallState,
            CallDirection      = SelectedCallDirection,
            DisplayType        = SelectedDisplayType,
            
            WebViewType = IsCallResponse ? WebViewType.CallResponse : WebViewType.Url
        };
    }

    private WebView UpdateWebView()
    {
        // The instance passed in is returned itself, so a list holding it sees the new values
        // without replacing the item. An object of neither subtype is returned unchanged.
        switch (_webView)
        {
            case WebViewDoorCamera webViewDoorCamera:
                UpdateWebViewDoorCamera(webViewDoorCamera);
                break;
            case WebViewUrl webViewUrl:
                UpdateWebViewUrl(webViewUrl);
                break;
        }

        return _webView;
    }

    private void UpdateWebViewDoorCamera(WebViewDoorCamera webViewDoorCamera)
    {
        webViewDoorCamera.Title                = Title;
        webViewDoorCamera.Url                  = Url;
        webViewDoorCamera.DisplayType          = SelectedDisplayType;
        webViewDoorCamera.WebViewType          = WebViewType.DoorCamera;
    }

    private void UpdateWebViewUrl(WebViewUrl webViewUrl)
    {
        webViewUrl.Title                = Title;
        webViewUrl.Url                  = Url;
        webViewUrl.CallResponseUrl      = CallResponseUrl;
        webViewUrl.CallIdFilter         = CallIdFilter;
        webViewUrl.ShowInCallMenu       = ShowInCallMenu;
        webViewUrl.ExecuteHidden        = ExecuteSilentAsCommandLine;
        webViewUrl.CallState            = SelectedCallState;
        webViewUrl.CallDirection        = SelectedCallDirection;
        webViewUrl.DisplayType          = SelectedDisplayType;
        webViewUrl.WebViewType          = IsCallResponse ? WebViewType.CallResponse : WebViewType.Url;
    }

    /// <summary>
    /// The _disposed flag releases the validation rule and the command only once, while
    /// base.Dispose is still called every time.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _callIdValidation?.Dispose();
                CallResponseUrlVariableCommand?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
    
    #endregion
}
