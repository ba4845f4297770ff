/*
 * Wraps a user, a contact or a blank entry as a conference participant row, adding a number, an
 * email and moderator and call-on-start flags to the base entity status field. Every constructor
 * ends in Initialize, which stores the owning add-conference dialog, switches off the base
 * double-click action and hover buttons, and builds the three row commands. The two toggle
 * commands flip the reactive flags, and the delete command removes this row from the dialog's
 * SelectedEntities. The blank form starts without name, number or email, which its creator assigns
 * through the settable properties.
 */
using System;
using System.Linq;
using System.Net.Mail;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Windows;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Phone;
using CYTEREN.Domain.Models.Uci;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Services.Chat.Interfaces;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.ViewModels.Controls;
using CYTEREN.UI.ViewModels.Widgets.Conferences.Dialogs;
using CYTEREN.UI.ViewModels.Widgets.Lists;

namespace CYTEREN.UI.ViewModels.Widgets.Conferences.Controls;

public class ConferenceEntityStatusFieldViewModel : EntityStatusFieldViewModel
{
    private bool _disposed;
    private AddConferenceViewModel _addConferenceViewModel;

    [Reactive] public bool IsModerator { get; set; }
    [Reactive] public bool CallOnStart { get; set; }
    /// <summary>
    /// Number and Email are plain properties without change notification, unlike the two flags
    /// above.
    /// </summary>
    public string? Number { get; set; }
    public string? Email { get; set; }
    public bool IsUser { get; set; }
    public ReactiveCommand<Unit, Unit> DeleteParticipantCommand { get; private set; }
    public ReactiveCommand<Unit, Unit> ToggleCallOnStartStatusCommand { get; private set; }
    public ReactiveCommand<Unit, Unit> ToggleModeratorStatusCommand { get; private set; }

    /// <summary>
    ///   This class is used to represent a User on the UserWidget.
    /// </summary>
    /// <param name="addConference">An object of the AddConferenceViewModel</param>
    /// <param name="uciUser">isUser = true</param>
    public ConferenceEntityStatusFieldViewModel(AddConferenceViewModel addConference, UciUser uciUser,
        IPhoneService? phoneService = null, IChatService? chatService = null, IScheduler? scheduler = null) :
        base(uciUser, phoneService, chatService, scheduler)
    {
        Name = FormatUserName(uciUser.Name);
        Email = uciUser.Email;
        // A user without an internal number gets an empty string, so Number is not null for this
        // form.
        Number = uciUser.InternalPhoneNumber ?? string.Empty;
        IsUser = true;

        Initialize(addConference);
    }

    /// <summary>
    ///   This class is used to represent a Contact on the UserWidget.
    /// </summary>
    public ConferenceEntityStatusFieldViewModel(AddConferenceViewModel addConference, ResolvedContact resolvedContact,
        IPhoneService? phoneService = null, IChatService? chatService = null) : base(resolvedContact, phoneService,
        chatService)
    {
        Email = resolvedContact.EMailAddresses.FirstOrDefault();
        // Takes the contact's first listed number, then the base entity status's primary number,
        // then an empty string; Email stays null when the contact lists no address.
        Number = resolvedContact.PhoneNumbers.FirstOrDefault()?.Number ?? EntityStatusViewModel?.PrimaryPhoneNumber ?? string.Empty;

        Initialize(addConference);
    }

    /// <summary>
    ///   This class is used to represent a Dummy on the UserWidget.
    /// </summary>
    public ConferenceEntityStatusFieldViewModel(AddConferenceViewModel addConference,
        IPhoneService? phoneService = null, IChatService? chatService = null) : base(phoneService, chatService)
    {
        // Name, Number and Email stay unset here; the manual-entry dialog assigns them through an
        // object initializer after this constructor finishes.
        Initialize(addConference);
    }

    private void Initialize(AddConferenceViewModel addConference)
    {
        _addConferenceViewModel = addConference;
        IsDoubleClickExecuteActive = false;
        HoverButtonsVisible = false;

        DeleteParticipantCommand = ReactiveCommand.Create(DeleteParticipantFromDataGrid);
        ToggleModeratorStatusCommand = ReactiveCommand.Create(ToggleIsModerator);
        ToggleCallOnStartStatusCommand = ReactiveCommand.Create(ToggleCallOnStart);
    }

    /// <summary>
    /// Swaps the first two space-separated words, so "Jane Doe" becomes "Doe, Jane". A single word
    /// is returned unchanged, and words after the second are not part of the result.
    /// </summary>
    private string FormatUserName(string name)
    {
        var splitName = name.Split(" ");
        if (splitName.Length < 2)
        {
            return name;
        }

        return $"{splitName[1]}, {splitName[0]}";
    }

    private void ToggleIsModerator()
    {
        IsModerator = !IsModerator;
    }

    private void ToggleCallOnStart()
    {
        CallOnStart = !CallOnStart;
    }

    private void DeleteParticipantFromDataGrid()
    {
        // Depends on Initialize having stored the dialog; the row removes its own instance, so
        // other participants stay in the list.
        _addConferenceViewModel.SelectedEntities.Remove(this);
    }

    #region IDispose

    protected override void Dispose(bool disposing)
    {
        // The flag makes the three command disposals happen at most once, while base.Dispose still
        // runs on every call.
        if (!_disposed)
        {
            if (disposing)
            {
                DeleteParticipantCommand?.Dispose();
                ToggleModeratorStatusCommand?.Dispose();
                ToggleCallOnStartStatusCommand?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }

    #endregion
}
