/*
 * Wires a WPF chat widget to its ChatViewModel through ReactiveUI, building every binding and
 * event subscription anew each time the view is activated. Commands, lists, texts and visibility
 * flags are bound to the view model, while scroll events request further search hits or older
 * messages. Ctrl+V in the message box reads files or an image from the clipboard and passes them
 * to the attachment command. Focus of the message box is mirrored into the view model, which can
 * also ask for it back.
 */
#pragma warning disable CA1806 // Do not ignore method results
#pragma warning disable CA2000
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.ViewModels.Widgets.Chat;

namespace CYTEREN.UI.Views.Widgets.Chat
{
    /// <summary>
    ///     Interaction logic for ChatView.xaml
    /// </summary>
    public partial class ChatView : ReactiveUserControl<ChatViewModel>, IEnableLogger
    {
        /// <inheritdoc />
        public ChatView()
        {
            // The named elements used below only exist after this call, so it must come before the
            // activation block.
            InitializeComponent();
            // The block runs on each activation, and every subscription is added to the given
            // disposable, so all of them are torn down on deactivation and rebuilt on the next
            // activation instead of piling up.
            this.WhenActivated(disposable =>
            {
                // The lookup runs after activation, when the visual tree of the messages control
                // exists. It may find no scroll viewer, which is why every later use of it goes
                // through a null-conditional call.
                var scrollViewerChatMessages = ItemsControlChatMessages.FindVisualChild<ScrollViewer>();

                // https://github.com/reactiveui/ReactiveUI/issues/391
                ListBoxChatSessions.Events()
                                   .PreviewMouseRightButtonDown
                                   .Subscribe(e => e.Handled = true)
                                   .DisposeWith(disposable);
                // The extras button opens its context menu on a left click. Without an attached
                // menu the click is ignored and left unhandled.
                ButtonExtras.Events()
                            .Click
                            .Subscribe(e =>
                            {
                                if (ButtonExtras.ContextMenu is null)
                                {
                                    return;
                                }

                                ButtonExtras.ContextMenu.IsOpen = true;
                                e.Handled   = true;
                            })
                            .DisposeWith(disposable);

                // Because this is the tunnelling preview event, marking it handled keeps the key
                // from reaching the text box's own handling. Every key press is turned into a
                // command parameter, which is null unless Ctrl+V found files or an image.
                TextBoxSendMessage.Events()
                                  .PreviewKeyDown
                                  .Select(TryGetClipboardFiles)
                                  .InvokeCommand(ViewModel,
                                                 viewModel => viewModel.CommandSendAttachments)
                                  .DisposeWith(disposable);

                // bind commands
                this.BindCommand(ViewModel,
                                 viewModel => viewModel.CommandOpenAddChatSessionDialog,
                                 view => view.ButtonOpenAddChatSession)
                    .DisposeWith(disposable);
                // Each command binding is kept for the lifetime of one activation, like all other
                // subscriptions here.
                this.BindCommand(ViewModel, 
                                 viewModel => viewModel.CommandOpenSendAttachmentsDialog,
                                 view => view.ButtonSendAttachments).DisposeWith(disposable);

                this.BindCommand(ViewModel,
                                 viewModel => viewModel.CommandSendMessage,
                                 view => view.ButtonSendMessage)
                    .DisposeWith(disposable);
                this.BindCommand(ViewModel,
                                 viewModel => viewModel.CommandPlaceCall,
                                 view => view.MenuItemPlaceCall)
                    .DisposeWith(disposable);
                this.BindCommand(ViewModel,
                                 viewModel => viewModel.CommandSendEmail,
                                 view => view.MenuItemSendEmail)
                    .DisposeWith(disposable);
                this.BindCommand(ViewModel,
                                 viewModel => viewModel.CommandHideChatSession,
                                 view => view.MenuItemHideChatSession)
                    .DisposeWith(disposable);
                // The session list shows the view model's sessions. Its selection is bound two-way
                // further down.
                this.OneWayBind(ViewModel,
                                viewModel => viewModel.ChatSessionViewModels,
                                view => view.ListBoxChatSessions.ItemsSource)
                    .DisposeWith(disposable);
                // The message list follows the messages of whichever session is currently
                // selected, so changing the selection swaps the whole list.
                this.OneWayBind(ViewModel,
                                viewModel => viewModel.SelectedChatSessionViewModel.ChatMessages,
                                view => view.ItemsControlChatMessages.ItemsSource)
                    .DisposeWith(disposable);
                // These results grow through the scroll handler below, which fires only on a
                // downward move that reaches the end: offset 700 plus viewport 300 meets an extent
                // of 1000.
                this.OneWayBind(ViewModel,
                                viewModel => viewModel.ChatSearchResults,
                                view => view.ItemsControlChatSearchResults.ItemsSource)
                    .DisposeWith(disposable);
                // Scrolling to the end of the search results loads the next page of hits, and
                // scrolling to the top of the messages loads older ones from the history.
                ScrollViewerChatSearchResults.Events()
                                             .ScrollChanged
                                             .Where(e => e.VerticalChange > 0 && e.VerticalOffset + e.ViewportHeight >= e.ExtentHeight)
                                             .Select(_ => Unit.Default)
                                             .InvokeCommand(ViewModel, viewModel => viewModel.CommandLoadChatSearchResults)
                                             .DisposeWith(disposable);
                // Only an upward move that reaches the very top loads history. A move of -30
                // ending at offset 0 qualifies, while the programmatic scroll to the bottom moves
                // down and never does.
                scrollViewerChatMessages?.Events()
                                        .ScrollChanged
                                        .Where(e => e.VerticalChange < 0 && e.VerticalOffset <= 0)
                                        .Select(_ => Unit.Default)
                                        .InvokeCommand(ViewModel, viewModel => viewModel.CommandLoadChatMessages)
                                        .DisposeWith(disposable);
                this.OneWayBind(ViewModel,
                                viewModel => viewModel.FilterViewModel,
                                view => view.ContentControlFilter.ViewModel)
                    .DisposeWith(disposable);
                // This binding and the next one use opposite converters, so exactly one of the
                // search results and the session content is visible at a time.
                this.OneWayBind(ViewModel,
                                              viewModel => viewModel.IsSearching,
                                              view => view.BorderChatSearchResults.Visibility,
                                              static value => value ? Visibility.Visible : Visibility.Collapsed)
                                 .DisposeWith(disposable);
                this.OneWayBind(ViewModel,
                                              viewModel => viewModel.IsSearching,
                                              view => view.BorderChatSessionContent.Visibility,
                                              static value => value ? Visibility.Collapsed : Visibility.Visible)
                                 .DisposeWith(disposable);
                // The title bar collapses whenever no session is selected.
                this.OneWayBind(ViewModel,
                                              viewModel => viewModel.SelectedChatSessionViewModel,
                                              view => view.BorderChatSessionTitleBar.Visibility,
                                              static chatSession => chatSession is null ? Visibility.Collapsed : Visibility.Visible)
                                 .DisposeWith(disposable);
                this.OneWayBind(ViewModel,
                                viewModel => viewModel.SelectedChatSessionViewModel.IncomingFileTransfers,
                                view => view.ItemsControlIncomingFileTransfers.ItemsSource,
                                static transfers => transfers)
                    .DisposeWith(disposable);
                this.OneWayBind(ViewModel,
                                viewModel => viewModel.SelectedChatSessionViewModel.OutgoingFileTransfers,
                                view => view.ItemsControlOutgoingFileTransfers.ItemsSource,
                                static transfers => transfers)
                    .DisposeWith(disposable);
                this.OneWayBind(ViewModel,
                                viewModel => viewModel.SelectedChatSessionViewModel.Subject,
                                view => view.TextBlockSelectedChatSessionName.Text,
                                static subject => subject)
                    .DisposeWith(disposable);
                // The extras button is enabled only for peer-to-peer sessions. With no session
                // selected, the converter yields null rather than false.
                this.OneWayBind(ViewModel,
                                              viewModel => viewModel.SelectedChatSessionViewModel,
                                              view => view.ButtonExtras.IsEnabled,
                                              chatSession => chatSession?.IsPeerToPeerChatSession)
                                 .DisposeWith(disposable);

                // This is a two-way binding, so typing in the filter box updates the view model's
                // filter term.
                this.Bind(ViewModel,
                          viewModel => viewModel.FilterChatSessionsTerm,
                          view => view.SearchTextBoxFilterChatSessions.Text)
                    .DisposeWith(disposable);
                this.Bind(ViewModel,
                          viewModel => viewModel.ChatMessageToSend,
                          view => view.TextBoxSendMessage.Text)
                    .DisposeWith(disposable);
                // This two-way binding lets a click in the list and a selection made in code both
                // change the selected session.
                this.Bind(ViewModel,
                          viewModel => viewModel.SelectedChatSessionViewModel,
                          view => view.ListBoxChatSessions.SelectedItem)
                    .DisposeWith(disposable);

                // Focus changes of the message box are pushed into the view model. This assumes a
                // view model is present once the view is active.
                this.WhenAnyValue(x => x.TextBoxSendMessage.IsFocused)
                    .Subscribe(isFocused =>
                    {
                        ViewModel!.IsInputFocused = isFocused;
                    })
                    .DisposeWith(disposable);
                // The view model asks for the input focus when a session is selected, possibly
                // from a background thread.
                this.WhenAnyValue(x => x.ViewModel!.IsInputFocused)
                    .Where(isInputFocused => isInputFocused)
                    .ObserveOn(RxApp.MainThreadScheduler)
                    .Subscribe(_ => TextBoxSendMessage.Focus())
                    .DisposeWith(disposable);
                // On every selection change, including the initial value, the message list jumps
                // to its newest entry. The scroll is skipped when no scroll viewer was found.
                this.WhenAnyValue(x => x.ViewModel!.SelectedChatSessionViewModel)
                    .Subscribe(_ =>
                    {
                        scrollViewerChatMessages?.ScrollToBottom();
                    })
                    .DisposeWith(disposable);
                // Setting the data context to the view model makes plain XAML bindings resolve
                // against it.
                this.WhenAnyValue(x => x.ViewModel)
                    .BindTo(this, x => x.DataContext)
                    .DisposeWith(disposable);
            });
        }

        /// <summary>
        /// Files take precedence over an image when the clipboard holds both. Any exception from
        /// clipboard access is logged and treated as finding nothing, so the key then behaves
        /// normally.
        /// </summary>
        private object? TryGetClipboardFiles(KeyEventArgs e)
        {
            // The modifier test is an exact match, so Ctrl+Shift+V or Ctrl+Alt+V return null and
            // paste as usual.
            if (e.Key != Key.V || Keyboard.Modifiers != ModifierKeys.Control)
            {
                return null;
            }

            try
            {
                if (TryGetFileList(out var list))
                {
                    // The event is marked handled only when something was found. A plain text
                    // paste therefore still reaches the text box.
                    e.Handled = true;
                    return list;
                }
                if (TryGetImage(out var image))
                {
                    e.Handled = true;
                    return image;
                }
            }
            catch (Exception ex)
            {
                this.Log().Error(ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the file drop list from the clipboard and reports false when it is empty. On
        /// success the list is exposed as a sequence of path strings.
        /// </summary>
        private bool TryGetFileList(out IEnumerable<string>? copiedFileList)
        {
            copiedFileList = null;
            var itemList = Clipboard.GetFileDropList();

            if (itemList.Count <= 0)
            {
                return false;
            }
                
            // OfType is deferred, so the paths are read from the returned collection only when the
            // command enumerates them.
            copiedFileList = itemList.OfType<string>();
            return true;
        }
            
        /// <summary>
        /// Reports false when the clipboard holds no image. Otherwise it hands out the bitmap as
        /// returned by the clipboard.
        /// </summary>
        private bool TryGetImage(out BitmapSource? copiedImage)
        {
            copiedImage = null;
            var image = Clipboard.GetImage();

            if (image is null)
            {
                return false;
            }
                
            copiedImage = image;
            return true;
        }

    }
}
