/*
 * Collects a name, an optional phone number and an email for a participant entered by hand and, on
 * submit, adds it as a blank ConferenceEntityStatusFieldViewModel to the owning dialog's
 * SelectedEntities. Two validation rules feed ValidationContext.Valid, which gates
 * SubmitAsyncCommand, so submission needs a non-empty name and a parsable email. The rule
 * subscriptions and the command are released on disposal.
 */
using System;
using System.Net.Mail;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using ReactiveUI.Validation.Extensions;
using CYTEREN.Localization;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Controls;

namespace CYTEREN.UI.ViewModels.Widgets.Conferences.Dialogs;

public class AddParticipantManuallyViewModel : ValidateDialogViewModel
{
    private bool _disposed;
    private readonly IDisposable _fullNameValidation;
    private readonly IDisposable _emailValidation;
    private readonly AddConferenceViewModel _addConferenceViewModel;
    [Reactive] public string? FullName { get; set; }
    [Reactive] public string? PhoneNumber { get; set; }
    [Reactive] public string? Email { get; set; }
    public override ReactiveCommand<Unit, Unit> SubmitAsyncCommand { get; }

    public AddParticipantManuallyViewModel(AddConferenceViewModel addConferenceViewModel)
    {
        _addConferenceViewModel = addConferenceViewModel;

        _fullNameValidation = this.ValidationRule(vm => vm.FullName,
            fn => !string.IsNullOrEmpty(fn),
            LocalizationResource.ConferenceAddParticipantManuallyConferencenameValidation);

        _emailValidation = this.ValidationRule(vm => vm.Email,
            em => !string.IsNullOrEmpty(em) && MailAddress.TryCreate(em, out _),
            LocalizationResource.ConferenceAddParticipantManuallyEmailValidation);

        SubmitAsyncCommand = ReactiveCommand.CreateFromTask(SubmitAsync, ValidationContext.Valid);
    }

    protected override Task<bool> SubmitAsyncEx()
    {
        // The null-forgiving operators rest on the validation rules, which keep the command
        // disabled while FullName or Email is empty.
        var participant = new ConferenceEntityStatusFieldViewModel(_addConferenceViewModel)
        {
            Name = FullName!,
            Number = PhoneNumber ?? string.Empty,
            Email = Email!
        };

        _addConferenceViewModel.SelectedEntities.Add(participant);

        // The participant is already in the list before the base submit step runs, and its result
        // is returned as is.
        return base.SubmitAsyncEx();
    }

    #region IDispose

    protected override void Dispose(bool disposing)
    {
        // The flag makes the rule and command disposals happen at most once, while base.Dispose
        // still runs on every call.
        if (!_disposed)
        {
            if (disposing)
            {
                _fullNameValidation?.Dispose();
                _emailValidation?.Dispose();
                SubmitAsyncCommand?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
