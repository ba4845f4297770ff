/*
 * Backs the contact tab of the add chat dialog. Each available participant becomes an entry whose
 * command opens a peer-to-peer session through the dialog. Typing into UserFilterTerm produces a
 * new predicate on the UI scheduler. DynamicData applies that predicate to the participant list,
 * wraps the matches and binds them into ChatSessionEntities. With no participant list, the
 * subscription and the collection both stay null.
 */
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using CYTEREN.Domain.Models.Chat;
using CYTEREN.Localization;
using CYTEREN.UI.Models;
using CYTEREN.Utils;
using DynamicData;
using DynamicData.Binding;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CYTEREN.UI.ViewModels.Widgets.Chat.Dialogs.Controls;

public class AddPeerToPeerChatSessionEntityFieldViewModel
{
    private readonly AddChatSessionViewModel _addChatSession;
    private readonly ChatParticipant _chatParticipant;
    public string DisplayName => _chatParticipant.DisplayName;

    public System.Windows.Input.ICommand CommandOpenChatSession { get; }

    public AddPeerToPeerChatSessionEntityFieldViewModel(AddChatSessionViewModel addChatSession, ChatParticipant chatParticipant)
    {
        _addChatSession = addChatSession;
        _chatParticipant = chatParticipant;

        CommandOpenChatSession = ReactiveCommand.CreateFromTask(OpenChatSessionAsync);
    }

    /// <summary>
    /// For a participant with a null or empty JabberId, no session is opened and the dialog is not
    /// submitted.
    /// </summary>
    private async Task OpenChatSessionAsync()
    {
        string jabberId = _chatParticipant.JabberId;
        if (string.IsNullOrEmpty(jabberId))
        {
            return;
        }

        await _addChatSession.OpenChatSessionAsync(jabberId);
    }
}

public class AddPeerToPeerChatSessionTabViewModel : AddChatSessionTabViewModel
{
    private bool _disposed;
    private readonly IDisposable? _chatSessionEntitiesSubscribe;
    private readonly ReadOnlyObservableCollection<AddPeerToPeerChatSessionEntityFieldViewModel>? _chatSessionEntities;
    public ReadOnlyObservableCollection<AddPeerToPeerChatSessionEntityFieldViewModel>? ChatSessionEntities => _chatSessionEntities;

    public override string Title => LocalizationResource.CommonContact;

    [Reactive] public string? UserFilterTerm { get; set; }

    public AddPeerToPeerChatSessionTabViewModel(AddChatSessionViewModel addChatSession, List<ChatParticipant>? chatParticipants, IScheduler? scheduler = null)
    {
        // The term is lowered here and display names are lowered in the predicate, so matching
        // ignores case: "ann" matches "Joanna".
        IObservable<Func<ChatParticipant, bool>> chatParticipantPredicate = this
            .WhenValueChanged(x => x.UserFilterTerm)
            .Select(searchTerm => searchTerm?.ToLower())
            .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
            .Select(FilterChatParticipant);

        // Filtering comes before Transform, so entries are built only for participants that pass
        // the current filter.
        _chatSessionEntitiesSubscribe = chatParticipants?
            .AsObservableChangeSet()
                .Filter(chatParticipantPredicate)
                    .Transform(x => new AddPeerToPeerChatSessionEntityFieldViewModel(addChatSession, x))
                .Bind(out _chatSessionEntities)
            .Subscribe();
    }

    /// <summary>
    /// A null or empty term lets every participant through; otherwise the display name must contain
    /// the term.
    /// </summary>
    private Func<ChatParticipant, bool> FilterChatParticipant(string? filterTerm) => (ChatParticipant chatParticipant) =>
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

        return false;
    };

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Disposing the subscription stops filtering and updates to ChatSessionEntities.
                _chatSessionEntitiesSubscribe?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
