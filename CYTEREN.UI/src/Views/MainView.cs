/*
 * Code-behind for the main window that connects WPF window events and named controls to the main
 * view model through ReactiveUI. The constructor sets up a single SourceInitialized subscription,
 * then registers everything else inside WhenActivated, so those subscriptions and bindings are
 * disposed together on deactivation. Window DPI, state, bounds and closing flow to the view model
 * as property writes or command calls. View-model state flows back as bindings, and a true
 * CanClose closes the window. Workspace selection runs from mouse-up through SelectionChanged to a
 * view-model command. A view-model flag decides whether HandleNeonViewGlobal puts a shared web
 * view into a dedicated stack panel or takes it out.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using ReactiveUI;
using Splat;
using CYTEREN.UI.ViewModels;
using CYTEREN.UI.Views.Dialogs.Base;
using CYTEREN.UI.Controls;
using CYTEREN.UI.ViewModels.FocusArea;
using CYTEREN.UI.ViewModels.Workspace;
using CYTEREN.UI.Views.Widgets.WebViews;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.Various;

namespace CYTEREN.UI.Views
{
    /// <summary>
    ///     View of a <see cref="MainViewModel" />.
    /// </summary>
    /// <inheritdoc cref="IDialogView" />
    public partial class MainView : IDialogView, IEnableLogger
    {
        /// <inheritdoc cref="IDialogView.InitializeComponent"/>
        public MainView()
        {
            // Must come first, because the named controls used below (ListBoxWorkspaces,
            // ButtonHelp and the others) exist only after the XAML is loaded.
            InitializeComponent();
            WindowHelper.SetMainWindow(this);
            // Topmost is read from the settings once, at construction, and is not bound, so a
            // later change to the setting does not reach an open window through this line.
            Topmost = SettingsManager.Settings.Topmost;

            // Declared before assignment so the activation block can capture it and dispose it on
            // deactivation. This subscription lives outside WhenActivated because
            // SourceInitialized fires once, before the window is activated, and would be missed
            // inside it. The DPI is seeded first, as the command compares it with the saved one.
            IDisposable? sourceInitializedDisposable = null;
            // Do runs before Select and InvokeCommand, so Dpi and RestoreBounds are already
            // written when InitializedCommand executes. The cast to HwndSource holds for a
            // top-level Window once its Win32 handle exists, which is what SourceInitialized
            // signals.
            sourceInitializedDisposable = this
                                          .Events()
                                          .SourceInitialized
                                          .Do(_ => GetInitialProperties())
                                          .Select(_ => (HwndSource)PresentationSource.FromVisual(this))
                                          .InvokeCommand(this,
                                                         x => x.ViewModel!.InitializedCommand);

            // The block runs on each activation. Every subscription below ends with
            // DisposeWith(disposable), so deactivation tears it down and the next activation does
            // not stack a second copy of each handler.
            this.WhenActivated(disposable =>
                               {
                                   // Seeds the values again on activation. If ViewModel was still
                                   // null during SourceInitialized, GetInitialProperties returned
                                   // without writing anything, and this call fills the gap.
                                   GetInitialProperties();

                                   // Only the new DPI from the event args is used. It is converted
                                   // by CalculateDpi and written into ViewModel.Dpi, replacing the
                                   // value seeded by GetInitialProperties.
                                   this
                                   .Events()
                                   .DpiChanged
                                   .Select(x => x.NewDpi.CalculateDpi())
                                   .BindTo(this,
                                           x => x.ViewModel!.Dpi)
                                   .DisposeWith(disposable);

                                   // The window passes itself as IDialogView, so the command can
                                   // read the new state from the view instead of from the event
                                   // args.
                                   this
                                   .Events()
                                   .StateChanged
                                   .Select(_ => (IDialogView)this)
                                   .InvokeCommand(this,
                                                  x => x.ViewModel!.WindowStateChangedCommand)
                                   .DisposeWith(disposable);

                                   // All three events map to RestoreBounds, so the view model
                                   // always receives the normal-state rectangle, whichever event
                                   // fired. While the window is maximized or minimized, WPF keeps
                                   // RestoreBounds at the size and position the window will return
                                   // to, so a maximize does not overwrite the stored normal
                                   // bounds.
                                   Observable
                                   .Merge(this
                                          .Events()
                                          .StateChanged
                                          .Select(_ => RestoreBounds),
                                          this
                                          .Events()
                                          .SizeChanged
                                          .Select(_ => RestoreBounds),
                                          this
                                          .Events()
                                          .LocationChanged
                                          .Select(_ => RestoreBounds))
                                   .BindTo(this,
                                           x => x.ViewModel!.RestoreBounds)
                                   .DisposeWith(disposable);

                                   // The command receives the CancelEventArgs of the Closing
                                   // event, so it is in a position to set Cancel and keep the
                                   // window open.
                                   this
                                   .Events()
                                   .Closing
                                   .InvokeCommand(this,
                                                  x => x.ViewModel!.ClosingCommand)
                                   .DisposeWith(disposable);

                                   // PreviewKeyUp tunnels from the window down, so Escape is seen
                                   // even when a focused child handles the key itself.
                                   this
                                   .Events()
                                   .PreviewKeyUp
                                   .Where(e => e.Key == Key.Escape)
                                   .Subscribe(_ =>
                                              {
                                                  // Unchecking the toggle also sets
                                                  // IsFocusAreaPopupOpen to false through the two-way
                                                  // binding further down, which closes the focus area.
                                                  ToggleButtonOwnPresence.IsChecked = false;
                                              })
                                   .DisposeWith(disposable);

                                   // The close button clears the same toggle as Escape. Select to
                                   // Unit.Default discards the click args, which are not needed.
                                   ButtonCloseFocusArea
                                   .Events()
                                   .Click
                                   .Select(_ => Unit.Default)
                                   .Subscribe(_ =>
                                              {
                                                  ToggleButtonOwnPresence.IsChecked = false;
                                              })
                                   .DisposeWith(disposable);

                                   ListBoxWorkspaces
                                   .Events()
                                   .PreviewMouseDown
                                   .Subscribe(e =>
                                              {
                                                  // Swallows every mouse-down that does not land
                                                  // inside a button or a scroll bar, so the ListBox
                                                  // never selects on press. Selection happens on
                                                  // mouse-up instead, and clicks on buttons inside an
                                                  // item template still reach the button.
                                                  e.Handled = ((DependencyObject)e.OriginalSource)
                                                                .FindVisualParent<Button>() == null
                                                              && ((DependencyObject)e.OriginalSource)
                                                                .FindVisualParent<ScrollBar>() == null;
                                              })
                                   .DisposeWith(disposable);

                                   // Completes the press/release split set up by the handler
                                   // above: SetSelectedObject picks the item under the pointer on
                                   // release, and the resulting SelectionChanged is handled next.
                                   ListBoxWorkspaces
                                   .Events()
                                   .PreviewMouseUp
                                   .Subscribe(SetSelectedObject)
                                   .DisposeWith(disposable);

                                   // GetSelectedObject returns null when nothing was added, for
                                   // example when the list is cleared, and WhereNotNull drops
                                   // those events, so the command only ever receives a workspace.
                                   // The one-way SelectedItem binding further down also raises
                                   // SelectionChanged, so a workspace chosen by the view model is
                                   // passed back to this command as well.
                                   ListBoxWorkspaces
                                   .Events()
                                   .SelectionChanged
                                   .Select(GetSelectedObject)
                                   .WhereNotNull()
                                   .InvokeCommand(ViewModel,
                                                  viewModel => viewModel.CommandSetSelectedWorkspace)
                                   .DisposeWith(disposable);

                                   // The help button has no command of its own. It opens its
                                   // ContextMenu by code and marks the click handled. Without a
                                   // context menu the click passes through unhandled.
                                   ButtonHelp
                                   .Events()
                                   .Click
                                   .Subscribe(e =>
                                              {
                                                  if (ButtonHelp.ContextMenu is null) return;
                                                  ButtonHelp.ContextMenu.IsOpen = true;
                                                  e.Handled = true;
                                              })
                                   .DisposeWith(disposable);

                                   // BindCommand sets the button's Command, so the button is
                                   // disabled whenever the command's CanExecute is false.
                                   this
                                   .BindCommand(ViewModel,
                                                viewModel => viewModel.CreateWorkspaceCommand,
                                                view => view.ButtonAddWorkspace)
                                   .DisposeWith(disposable);

                                   this
                                   .BindCommand(ViewModel,
                                                viewModel => viewModel.CommandOpenSettingsDialog,
                                                view => view.ButtonSettings)
                                   .DisposeWith(disposable);

                                   // The help menu is opened by code, outside the window's
                                   // DataContext, so its entries are bound here.
                                   this
                                   .BindCommand(ViewModel,
                                                viewModel => viewModel.CommandOpenHelpAreaLink,
                                                view => view.MenuItemHelpAreaLink)
                                   .DisposeWith(disposable);

                                   this
                                   .BindCommand(ViewModel,
                                                viewModel => viewModel.CommandOpenCreateSupportPackageDialog,
                                                view => view.MenuItemCreateSupportPackage)
                                   .DisposeWith(disposable);

                                   this
                                   .BindCommand(ViewModel,
                                                viewModel => viewModel.CommandOpenAboutDialog,
                                                view => view.MenuItemAbout)
                                   .DisposeWith(disposable);

                                   // WindowState only flows from the view model to the window. A
                                   // change made by the user reaches the view model through
                                   // WindowStateChangedCommand instead.
                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.WindowState,
                                               view => view.WindowState)
                                   .DisposeWith(disposable);

                                   // Each child view model is handed to a ReactiveContentControl,
                                   // which chooses the view to display for it. A null view model
                                   // leaves that area empty.
                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.OwnPresenceViewModel,
                                               view => view.ContentControlOwnPresence.ViewModel)
                                   .DisposeWith(disposable);

                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.NotificationCounter,
                                               view => view.TextBlockNotificationCounter.Text)
                                   .DisposeWith(disposable);

                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.FocusAreaViewModel,
                                               view => view.ContentControlFocusArea.ViewModel)
                                   .DisposeWith(disposable);

                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.QuickSearchViewModel,
                                               view => view.ContentControlQuickSearch.ViewModel)
                                   .DisposeWith(disposable);

                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.QuickCallManagerViewModel,
                                               view => view.ContentControlQuickCallManager.ViewModel)
                                   .DisposeWith(disposable);

                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.ImageUriLogo,
                                               view => view.SvgImageLogo.UriSource)
                                   .DisposeWith(disposable);

                                   // ItemsSource and SelectedItem are one-way. The list never
                                   // writes the selection back itself, and user choices reach
                                   // SelectedWorkspace only through CommandSetSelectedWorkspace.
                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.Workspaces,
                                               view => view.ListBoxWorkspaces.ItemsSource)
                                   .DisposeWith(disposable);

                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.SelectedWorkspace,
                                               view => view.ListBoxWorkspaces.SelectedItem)
                                   .DisposeWith(disposable);

                                   // The same SelectedWorkspace drives both the list highlight and
                                   // the displayed workspace content, so the two stay in step.
                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.SelectedWorkspace,
                                               view => view.ContentControlWorkspaces.ViewModel)
                                   .DisposeWith(disposable);

                                   // The converter maps the flag to a Visibility value. The same
                                   // flag drives a second badge in the About entry below.
                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.IsUpdateAvailable,
                                               view => view.EllipseIsUpdateAvailable.Visibility,
                                               vmToViewConverterOverride: new BooleanToVisibilityTypeConverter())
                                   .DisposeWith(disposable);

                                   this
                                   .OneWayBind(ViewModel,
                                               viewModel => viewModel.IsUpdateAvailable,
                                               view => view.EllipseAboutIsUpdateAvailable.Visibility,
                                               vmToViewConverterOverride: new BooleanToVisibilityTypeConverter())
                                   .DisposeWith(disposable);

                                   // Top, Left, Width and Height are two-way: the view model can
                                   // place and size the window, and user moves or resizes are
                                   // written back to it.
                                   this
                                   .Bind(ViewModel,
                                         viewModel => viewModel.Top,
                                         view => view.Top)
                                   .DisposeWith(disposable);

                                   this
                                   .Bind(ViewModel,
                                         viewModel => viewModel.Left,
                                         view => view.Left)
                                   .DisposeWith(disposable);

                                   this
                                   .Bind(ViewModel,
                                         viewModel => viewModel.Width,
                                         view => view.Width)
                                   .DisposeWith(disposable);

                                   this
                                   .Bind(ViewModel,
                                         viewModel => viewModel.Height,
                                         view => view.Height)
                                   .DisposeWith(disposable);

                                   // IsChecked is a nullable bool. This two-way link is what lets
                                   // the Escape and close-button handlers above close the popup by
                                   // only touching the toggle.
                                   this
                                   .Bind(ViewModel,
                                         viewModel => viewModel.IsFocusAreaPopupOpen,
                                         view => view.ToggleButtonOwnPresence.IsChecked)
                                   .DisposeWith(disposable);

                                   // WhenAnyValue emits the current value on subscribe, so the web
                                   // view is moved in or out as soon as the window activates, and
                                   // again on each change of the flag.
                                   this
                                   .WhenAnyValue(x => x.ViewModel!.LoadNeonViewGlobalRequired)
                                   .Subscribe(HandleNeonViewGlobal)
                                   .DisposeWith(disposable);

                                   // Because WhenAnyValue emits the current value, a CanClose that
                                   // is already true closes the window on activation. Close raises
                                   // Closing again, which reaches ClosingCommand.
                                   this
                                   .WhenAnyValue(x => x.ViewModel!.CanClose)
                                   .Where(canClose => canClose)
                                   .Subscribe(_ => Close())
                                   .DisposeWith(disposable);

                                   // Mirrors WindowCyteren's ViewModel into the window's
                                   // DataContext, so plain XAML bindings resolve against the same
                                   // object that the code bindings use.
                                   this
                                   .WindowCyteren
                                   .WhenAnyValue(x => x.ViewModel)
                                   .BindTo(this,
                                           x => x.DataContext)
                                   .DisposeWith(disposable);

                                   // Ties the constructor's SourceInitialized subscription to the
                                   // first deactivation. Later activations do not recreate it,
                                   // which is harmless because that event fires only once per
                                   // window.
                                   Disposable.Create(sourceInitializedDisposable.Dispose)
                                             .DisposeWith(disposable);
                               });
        }

        /// <summary>
        /// Returns without effect while ViewModel is null. The SourceInitialized pipeline and the
        /// activation block both call this, and neither breaks if the view model is not set yet.
        /// </summary>
        private void GetInitialProperties()
        {
            if (ViewModel is null) return;
            ViewModel.Dpi = this.GetDpi();
            ViewModel.RestoreBounds = RestoreBounds;
        }

        /// <summary>
        /// Only a left-button release selects. Right or middle releases leave the selection as it
        /// is.
        /// </summary>
        private void SetSelectedObject(MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left) return;
            if (e.Source is not ListBox listBox) return;
            if (e.OriginalSource is not Visual originalVisual) return;

            // ContainerFromElement walks up from the clicked visual to the ListBoxItem that holds
            // it. A release on empty list space or on a scroll bar has no item, so it returns null
            // and nothing changes.
            var listBoxItem = listBox.ContainerFromElement(originalVisual);
            if (listBoxItem == null) return;

            // For example, a release inside the third item gives index 2. An index of -1 means the
            // container is not mapped to an item, and the method returns.
            var index = listBox.ItemContainerGenerator.IndexFromContainer(listBoxItem);

            if (index < 0) return;

            // Setting the index that is already selected raises no SelectionChanged, so clicking
            // the current workspace again does not call CommandSetSelectedWorkspace again.
            listBox.SelectedIndex = index;
        }

        private WorkspaceViewModel? GetSelectedObject(SelectionChangedEventArgs e)
        {
            // Only the first added item counts, which matches a single-selection list. The cast
            // assumes every entry of Workspaces is a WorkspaceViewModel.
            return e.AddedItems.Count > 0
                    ? (WorkspaceViewModel)e.AddedItems[0]!
                    : null;
        }

        private void HandleNeonViewGlobal(bool loadNeonViewGlobalRequired)
        {
            // The web view is fetched from the application's view locator rather than from this
            // window. If the locator returns anything other than a WebViewNeonView, null included,
            // the flag is ignored.
            if (((CustomViewLocator)ViewLocatorEx.Current).GetNeonViewWithAssociatedViewModel() is not WebViewNeonView neonView)
                return;
            if (loadNeonViewGlobalRequired)
            {
                LoadNeonView(neonView);
            }
            else
            {
                UnloadNeonView(neonView);
            }
        }

        /// <summary>
        /// <para>
        /// The reason to use a <see cref="LoadNeonView">LoadNeonViewGlobal</see> to <see cref="UnloadNeonView">UnloadNeonViewGlobal</see> replacement is the WebView <see cref="WebViewNeonView">NeonView</see>.
        /// When switching the <see cref="System.Windows.Window">Window</see>, the <see cref="UnloadNeonView">UnloadNeonViewGlobal</see>
        /// is triggered and because the WebView is no longer visible, it will crash.
        /// To prevent this exit, the <see cref="WebViewNeonView">NeonView</see> remains in the non-visible WebView Stackpanel
        /// up to and including when the window is to close.
        /// </para>
        /// This method is called by <see cref="HandleNeonViewGlobal"/> and adds an <see cref="UIElement" /> to a <see cref="Panel"/> if necessary.
        /// </summary>
        private void LoadNeonView(UIElement uiElement)
        {
            var uiElements = StackPanelNeonWebViewContainer.Children;
            // The Contains check makes a repeated true flag a no-op, so the web view is not
            // detached and re-added when it is already in the panel.
            if (uiElements.Contains(uiElement)) return;
            try
            {
                // A WPF element can have only one parent, and adding it to Children while another
                // control still holds it throws, so it is detached first.
                RemoveNeonViewFromParentIfRequired(uiElement);

                uiElements.Add(uiElement);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed. Otherwise the exception would end the
                // WhenAnyValue subscription that calls this method, and later flag changes would
                // be lost.
                this.Log()
                    .Error(ex);
            }
        }

        /// Required in case of moving <see cref="UIElement">NeonView</see> to different Parent
        private void RemoveNeonViewFromParentIfRequired(UIElement uiElement)
        {
            // Detaches the web view from the nearest ReactiveContentControl above it in the visual
            // tree, leaving it without a parent for the Add that follows.
            var parent = uiElement.FindVisualParent<ReactiveContentControl>();
            parent.RemoveChild(uiElement);
        }

        /// <summary>
        /// <para>
        /// The reason to use a <see cref="LoadNeonView">LoadNeonViewGlobal</see> to <see cref="UnloadNeonView">UnloadNeonViewGlobal</see> replacement is the WebView <see cref="WebViewNeonView">NeonView</see>.
        /// When switching the <see cref="System.Windows.Window">Window</see>, the <see cref="UnloadNeonView">UnloadNeonViewGlobal</see>
        /// is triggered and because the WebView is no longer visible, it will crash.
        /// To prevent this exit, the <see cref="WebViewNeonView">NeonView</see> remains in the non-visible WebView Stackpanel
        /// up to and including when the window is to close.
        /// </para>
        /// This method is called by <see cref="HandleNeonViewGlobal"/> and removes an <see cref="UIElement" /> from a <see cref="Panel"/> if necessary.
        /// </summary>
        private void UnloadNeonView(UIElement uiElement)
        {
            var uiElements = StackPanelNeonWebViewContainer.Children;
            // Mirrors the Contains guard in LoadNeonView: if the view is not in the panel, there
            // is nothing to remove.
            if (!uiElements.Contains(uiElement)) return;
            try
            {
                uiElements.Remove(uiElement);
            }
            catch (Exception ex)
            {
                // As in LoadNeonView, the error is only logged, so the subscription feeding
                // HandleNeonViewGlobal stays alive.
                this.Log()
                    .Error(ex);
            }
        }
    }
}
