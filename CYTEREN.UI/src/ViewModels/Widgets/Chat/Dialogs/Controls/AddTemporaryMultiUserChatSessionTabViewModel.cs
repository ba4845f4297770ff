/*
 * Backs the group tab of the add chat dialog. Each participant is wrapped in a selectable entry.
 * The entries are filtered by ChatParticipantFilterTerm, sorted with selected entries first and
 * then by name, and bound to ChatSessionEntities. After each change, the number of selected
 * entries decides whether CommandCreateTemporaryMultiUserChat can run. Running it asks the dialog
 * to open a temporary multi-user chat with the selected participants.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Localization;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using DynamicData;
using DynamicData.Binding;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;

public class AddTemporaryMultiUserChatSessionTabViewModel : AddChatSessionTabViewModel
{
    private readonly AddChatSessionViewModel _addChatSession;
    private bool _disposed;
    private readonly IDisposable? _chatSessionEntitiesSubscribe;
    private readonly ReadOnlyObservableCollection<AddTemporaryMultiUserChatSessionEntityFieldViewModel>? _chatSessionEntities;
    public ReadOnlyObservableCollection<AddTemporaryMultiUserChatSessionEntityFieldViewModel>? ChatSessionEntities => _chatSessionEntities;

    public ReactiveCommand<Unit, Unit> CommandCreateTemporaryMultiUserChat { get; }

    [Reactive] public string? ChatParticipantFilterTerm { get; set; }

    public override string Title => LocalizationResource.CommonGroup;

    public AddTemporaryMultiUserChatSessionTabViewModel(AddChatSessionViewModel addChatSession, List<ChatParticipant>? chatParticipants, IScheduler? scheduler = null)
    {
        _addChatSession = addChatSession;

        IObservable<Func<AddTemporaryMultiUserChatSessionEntityFieldViewModel, bool>> chatParticipantPredicate = this
            .WhenValueChanged(x => x.ChatParticipantFilterTerm)
            .Select(searchTerm => searchTerm?.ToLower())
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Select(FilterChatParticipant);

        // Feeds the command's can-execute state. A ReplaySubject passes values pushed before the
        // command subscribes, and the pipeline below starts before the command is created.
        var canCreateTemporaryMultiUserChat = new ReplaySubject<bool>();

        // Transform runs before Filter so the predicate can read IsSelected, and AutoRefresh
        // re-applies filter and sort whenever an entry's IsSelected changes. The Do step publishes
        // whether at least two entries are selected: two or more gives true, one gives false. A
        // null collection also gives false, because a lifted comparison with null is false.
        _chatSessionEntitiesSubscribe = chatParticipants?
            .AsObservableChangeSet()
                .Transform(x => new AddTemporaryMultiUserChatSessionEntityFieldViewModel(x))
                .Filter(chatParticipantPredicate)
                .AutoRefresh(x => x.IsSelected)
                .Sort(SortExpressionComparer<AddTemporaryMultiUserChatSessionEntityFieldViewModel>
                    .Descending(x => x.IsSelected)
                    .ThenByAscending(x => x.DisplayName))
                .Do(_ =>
                    canCreateTemporaryMultiUserChat.OnNext(_chatSessionEntities?.Count(x => x.IsSelected) >= 2))
            .Bind(out _chatSessionEntities)
                .Subscribe();

        CommandCreateTemporaryMultiUserChat = ReactiveCommand.CreateFromTask(CreateTemporaryMultiUserChatAsync, canCreateTemporaryMultiUserChat.AsObservable());
    }

    /// <summary>
    /// Selected entries always pass, so a new term never hides a selection: with the term "bo", a
    /// selected Alice stays listed while an unselected Carl is hidden. Because of this, counting
    /// selected entries in the bound collection counts all of them.
    /// </summary>
    private Func<AddTemporaryMultiUserChatSessionEntityFieldViewModel, bool> FilterChatParticipant(string? filterTerm) => (AddTemporaryMultiUserChatSessionEntityFieldViewModel chatParticipant) =>
    {
        if (string.IsNullOrEmpty(filterTerm))
        {
            return true;
        }

        if (chatParticipant.DisplayName.ToLower()
            .Contains(filterTerm))
        {
            return true;
        }

        if (chatParticipant.IsSelected)
        {
            return true;
        }

        return false;
    };

    /// <summary>
    /// Collects the JabberIds of the selected entries and opens the chat with an empty subject.
    /// With nothing selected, it returns without opening anything.
    /// </summary>
    private async Task CreateTemporaryMultiUserChatAsync()
    {
        List<AddTemporaryMultiUserChatSessionEntityFieldViewModel> selectedChatSessionEntities = ChatSessionEntities!
            .Where(x => x.IsSelected)
            .ToList();

        if (!selectedChatSessionEntities.Any())
        {
            return;
        }

        List<string> jabberIds = selectedChatSessionEntities
            .Select(chatSessionEntity => chatSessionEntity.GetJabberId()!)
            .ToList();

        await _addChatSession.OpenTemporaryMultiUserChatAsync(string.Empty, jabberIds);
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _chatSessionEntitiesSubscribe?.Dispose();
                CommandCreateTemporaryMultiUserChat?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
