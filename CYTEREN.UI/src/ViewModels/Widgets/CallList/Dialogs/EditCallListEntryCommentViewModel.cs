/*
 * Backs the dialog that adds, edits or clears the comment on one call list entry, identified by
 * the id given at construction. The title depends on whether the entry already had a comment.
 * Submitting sends the current Comment to the call list service. Running ClearCommentCommand
 * clears the stored comment and then runs CloseCommand.
 */
using System.Reactive.Concurrency;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Services.Uci.Interfaces;
using CYTEREN.Localization;
using CYTEREN.UI.ViewModels.Dialogs.Base;

namespace CYTEREN.UI.ViewModels.Widgets.CallList.Dialogs;

#nullable enable

public class EditCallListEntryCommentViewModel : DialogViewModel
{
    private readonly System.IDisposable _clearCommentCloseSubscribe;
    private readonly string _callListEntryId;
    private readonly IUciCallListService _uciCallListService;

    private bool _disposed;
    public string? Comment { get; set; }
    public string Title { get; }
    public bool IsEdit { get; }

    public ReactiveCommand<System.Reactive.Unit, System.Reactive.Unit> ClearCommentCommand { get; }

    public EditCallListEntryCommentViewModel(string callListEntryId, string? comment, IUciCallListService? uciCallListService = null)
    {
        _callListEntryId = callListEntryId;
        _uciCallListService = uciCallListService ?? Splat.Locator.Current.GetService<IUciCallListService>()!;
        
        Comment = comment;
        // A null or empty starting comment selects the add title, and any other text selects the
        // edit title; for example, "call back" gives the edit title.
        IsEdit = !string.IsNullOrEmpty(comment);
        Title = IsEdit ? LocalizationResource.EditCallListEntryCommentEdit : LocalizationResource.EditCallListEntryCommentAdd;
        ClearCommentCommand = ReactiveCommand.Create(ClearComment);
        // Feeds each completed clear into CloseCommand, which only runs if it can execute at that
        // moment.
        _clearCommentCloseSubscribe = ClearCommentCommand.InvokeCommand(CloseCommand);
    }

    private void ClearComment()
        => _uciCallListService.ClearCommentAsync(_callListEntryId);

    /// <summary>
    /// Sends the comment as it stands, including null or empty text, and leaves the return value to
    /// the base dialog.
    /// </summary>
    protected override bool SubmitEx()
    {
        _uciCallListService.EditCommentAsync(_callListEntryId, Comment);
        return base.SubmitEx();
    }

    /// <summary>
    /// Disposes the clear-to-close subscription before the command it listens to; the base class is
    /// called on every call.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _clearCommentCloseSubscribe?.Dispose();
                ClearCommentCommand?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
