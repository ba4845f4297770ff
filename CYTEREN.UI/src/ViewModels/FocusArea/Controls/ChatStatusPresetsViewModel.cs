/*
 * Backs a popup for choosing or creating a chat presence preset and applies the choice through the
 * status service. DynamicData turns the preset service's live list into ChatStatusPresetViewModel
 * items bound to a read-only collection, and each item is disposed when it leaves the list.
 * Selecting an item, or creating a preset from a chosen option and typed text, yields a presence
 * state and message. That pair is applied on the task-pool scheduler (or one passed in), after
 * which the focus area's presets popup is closed. Each preset item carries its own remove command,
 * disabled for default presets.
 */
using DynamicData;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Events;
using CYTEREN.Domain.Resources;
using CYTEREN.Domain.Services.Various.Interfaces;
using CYTEREN.UI.Models;
using CYTEREN.UI.Models.Chat;
using CYTEREN.UI.Services.Interfaces;
using CYTEREN.Utils;
using Splat;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Unit = System.Reactive.Unit;

namespace CYTEREN.UI.ViewModels.FocusArea.Controls
{
    /// <summary>
    /// ViewModel for setting the chat status over presets.
    /// </summary>
    public class ChatStatusPresetsViewModel
        : DisposableReactiveObject
    {
        #region private fields

        private readonly FocusAreaViewModel _focusAreaViewModel;
        private readonly IChatStatusPresetsService _chatStatusPresetsService;
        private readonly IStatusService _statusService;
        private bool _disposed;

        private readonly IDisposable _chatStatusPresetsSubscribe;
        private readonly IDisposable _setChatPresenceSubscribe;
        private readonly IDisposable _createChatStatusPresetSetSubscribe;
        /// <summary>
        /// Assigned by Bind inside the constructor's DynamicData pipeline and kept in step with the
        /// preset service's change set while that subscription lives.
        /// </summary>
        private readonly ReadOnlyObservableCollection<ChatStatusPresetViewModel> _chatStatusPresets;

        #endregion

        #region public properties

        /// <summary>
        /// Selected chat status message.
        /// </summary>
        [Reactive]
        public ChatStatusPresetViewModel? SelectedChatStatusPreset { get; set; }

        /// <summary>
        /// ObservableCollection containing all the available iQChat status.
        /// </summary>
        public ReadOnlyObservableCollection<ChatStatusPresetViewModel> ChatStatusPresets => _chatStatusPresets;

        /// <summary>
        /// Collection of available chat status options.
        /// </summary>
        public List<ChatStatusOption> ChatStatusOptions { get; }

        /// <summary>
        /// Selected chat status option.
        /// </summary>
        [Reactive]
        public ChatStatusOption SelectedChatStatusOption { get; set; }

        /// <summary>
        /// New chat status message.
        /// </summary>
        [Reactive]
        public string NewChatStatusMessage { get; set; }

        /// <summary>
        /// Command to create a new preset.
        /// </summary>
        public ReactiveCommand<ChatStatusOption, (XmppPresenceState, string)> CommandCreateChatStatusPreset { get; }

        #endregion

        #region constructors

        public ChatStatusPresetsViewModel(
            FocusAreaViewModel focusAreaViewModel,
            IChatStatusPresetsService chatStatusPresetsService = null,
            IStatusService statusService = null,
            IScheduler scheduler = null)
        {
            _chatStatusPresetsService = chatStatusPresetsService ?? Locator.Current.GetService<IChatStatusPresetsService>();
            _statusService = statusService ?? Locator.Current.GetService<IStatusService>();

            _focusAreaViewModel = focusAreaViewModel;

            // The three options offered when creating a preset; the first, Available, is
            // preselected below.
            ChatStatusOptions = new List<ChatStatusOption>()
            {
                new ChatStatusOption(XmppPresenceState.Available),
                new ChatStatusOption(XmppPresenceState.Chat),
                new ChatStatusOption(XmppPresenceState.DoNotDisturb)
            };

            SelectedChatStatusOption = ChatStatusOptions?.First() ?? new ChatStatusOption(XmppPresenceState.Available);
            NewChatStatusMessage = string.Empty;

            // Subscription to the ChatStatusPreset list.
            _chatStatusPresetsSubscribe = _chatStatusPresetsService?
                .Connect()
                .Transform(chatStatusPreset => new ChatStatusPresetViewModel(chatStatusPreset))
                .Bind(out _chatStatusPresets)   // Auto binds to an observable collection
                .DisposeMany()  //this will ensure that each item gets disposed when its removed from the collection.
                .Subscribe();

            // A selected default preset applies its state with an empty message, while a custom
            // one sends its text: a non-default preset (DoNotDisturb, "In a meeting") yields
            // (DoNotDisturb, "In a meeting"). WhereNotNull drops the initial null and any cleared
            // selection. Because the property only notifies on change, choosing the
            // already-selected preset again does not reapply it.
            _setChatPresenceSubscribe = this.WhenAnyValue(x => x.SelectedChatStatusPreset)
                .WhereNotNull()
                .Select(x => x.IsDefault
                    ? new ValueTuple<XmppPresenceState, string>(x.XmppPresenceState, string.Empty)
                    : new ValueTuple<XmppPresenceState, string>(x.XmppPresenceState, x.Message))
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .Subscribe(SetChatPresenceAsync);

            // Creating a preset is allowed only while some message text is typed.
            var anyMessageText = this.WhenAnyValue(x => x.NewChatStatusMessage,
                chatStatusMessage => !string.IsNullOrEmpty(chatStatusMessage));

            // The command's parameter is the option the user picked; its result tuple is what the
            // subscription below applies.
            CommandCreateChatStatusPreset = ReactiveCommand.Create<ChatStatusOption, (XmppPresenceState, string)>(CreateChatStatusPreset, anyMessageText);
            // CreateChatStatusPreset runs when the command executes, while applying the resulting
            // presence is moved to the scheduler, so the status call and popup close happen off
            // the calling thread.
            _createChatStatusPresetSetSubscribe = CommandCreateChatStatusPreset
                .ObserveOn(scheduler ?? RxApp.TaskpoolScheduler)
                .Subscribe(SetChatPresenceAsync);
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Disposing the preset subscription also disposes the remaining preset items through
        /// DisposeMany.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _chatStatusPresetsSubscribe?.Dispose();
                    _setChatPresenceSubscribe?.Dispose();
                    _createChatStatusPresetSetSubscribe?.Dispose();
                    CommandCreateChatStatusPreset?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion protected methods

        #region private methods

        /// <summary>
        /// Sets the chat status.
        /// </summary>
        /// <param name="chatPresenceArgs">The args.</param>
        private void SetChatPresenceAsync((XmppPresenceState presenceState, string message) chatPresenceArgs)
        {
            // Shared by the selection and creation paths and called on the scheduler given to the
            // constructor, so the popup close at the end also runs there.
            TrackingUtils.TrackEvent(TrackedEvent.ChatStatus, "Action", "SetChatPresence");
            (var presenceState, string message) = chatPresenceArgs;
            _statusService.SetChatPresenceAsync(presenceState, message).Await();

            //hide FocusArea from within the ChatStatusPresetsViewModel
            _focusAreaViewModel?.CloseChatStatusPresetsPopup();
        }

        /// <summary>
        /// Create preset
        /// </summary>
        private (XmppPresenceState, string) CreateChatStatusPreset(ChatStatusOption chatStatusOption)
        {
            // Example: option Chat with text "Lunch" stores a (Chat, "Lunch") preset and returns
            // that pair, which then becomes the current presence; the typed text is left in
            // NewChatStatusMessage.
            TrackingUtils.TrackEvent(TrackedEvent.ChatStatus, "Action", "AddChatPresenceDefault");
            var presenceState = chatStatusOption.XmppPresenceState;
            _chatStatusPresetsService.AddChatStatusPreset(presenceState, NewChatStatusMessage);
            return (presenceState, NewChatStatusMessage);
        }

        #endregion private methods
    }

    /// <summary>
    /// Read-only wrapper around one domain preset; its display properties pass straight through,
    /// and the list view model creates and disposes these items.
    /// </summary>
    public class ChatStatusPresetViewModel : DisposableReactiveObject
    {
        #region private fields

        private readonly CYTEREN.Domain.Models.Chat.ChatStatusPreset _chatStatusPreset;
        private readonly IChatStatusPresetsService _chatStatusPresetsService;
        private bool _disposed;

        #endregion private fields

        #region public properties

        public System.Windows.Media.ImageSource ChatPresenceImage => UI.Utils.StatusUtils.GetChatPresenceImage(_chatStatusPreset.XmppPresenceState, true);

        public string Message => _chatStatusPreset.Message;

        public XmppPresenceState XmppPresenceState => _chatStatusPreset.XmppPresenceState;

        public bool IsDefault => _chatStatusPreset.IsDefault;

        /// <summary>
        /// Remove chat status command.
        /// </summary>
        public ReactiveCommand<Unit, Unit> CommandRemoveChatStatusPreset { get; }
        #endregion public properties

        #region constructors

        public ChatStatusPresetViewModel(CYTEREN.Domain.Models.Chat.ChatStatusPreset chatStatusPreset, IChatStatusPresetsService chatStatusPresetsService = null)
        {
            // The list view model builds items without passing a service, so this lookup in
            // Splat's locator is what is normally used.
            _chatStatusPresetsService = chatStatusPresetsService ?? Locator.Current.GetService<IChatStatusPresetsService>();

            _chatStatusPreset = chatStatusPreset;

            // Observable.Return fixes can-execute at construction, so a default preset can never
            // be removed from its item and a later IsDefault change would not re-enable it.
            CommandRemoveChatStatusPreset = ReactiveCommand.Create(RemoveChatStatusPreset, Observable.Return(!chatStatusPreset.IsDefault));
        }

        #endregion constructors

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    CommandRemoveChatStatusPreset?.Dispose();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }
        #endregion protected methods

        #region private methods

        /// <summary>
        /// Removes the status message.
        /// </summary>
        private void RemoveChatStatusPreset()
        {
            TrackingUtils.TrackEvent(TrackedEvent.ChatStatus, "Action", "DeleteChatPresenceDefault");
            // The item is removed only from the service; its disappearance from the bound list
            // depends on the service reporting the change through the list's Connect stream.
            _chatStatusPresetsService.RemoveChatStatusPreset(_chatStatusPreset);
        }

        #endregion private methods
    }
}
