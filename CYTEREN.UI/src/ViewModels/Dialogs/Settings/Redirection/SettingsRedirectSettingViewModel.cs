/*
 * Holds the editable state of one call redirect for a settings row: destination type, a mailbox or
 * phone number, timeout and enabled flag, along with read-only details copied from the redirect at
 * construction. Destination is derived reactively from the type and whichever target that type
 * uses, and a second subscription switches the redirect off whenever that derived destination
 * becomes empty. IsChanged compares the edits with the source setting and ResetRedirectSetting
 * restores them from it; the parent reads the edited properties directly when saving, because
 * GetUciRedirectSetting returns the source object, which this class never writes to.
 */
using System.Reactive.Linq;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.Domain.Models.Uci.Lists;
using CYTEREN.Domain.Models.Uci.Redirect;
using CYTEREN.Localization;
using CYTEREN.UI.Models;

namespace CYTEREN.UI.ViewModels.Dialogs.Settings.Redirection;

public class SettingsRedirectSettingViewModel : DisposableReactiveObject
{
    #region Fields

    private readonly IDisposable _destinationSubscribe;
    private readonly IDisposable _isEnabledSubscribe;
    /// <summary>
    /// Serves as the baseline for IsChanged and ResetRedirectSetting; nothing here assigns to it,
    /// so it keeps the values it was constructed with.
    /// </summary>
    private readonly UciRedirectSetting _uciRedirectSetting;

    #endregion

    private bool _disposed;

    [Reactive] public UciRedirectSettingDestinationType DestinationType { get; set; }

    [Reactive] public UciMailbox DestinationMailbox { get; set; }

    [Reactive] public string DestinationPhoneNumber { get; set; }

    [Reactive] public int Timeout { get; set; }

    [Reactive] public bool IsEnabled { get; set; }

    [ObservableAsProperty] public string Destination { get; }

    public string Title { get; }

    public string CalledNumber { get; }
    public string CalledNumberId { get; }

    public bool IsGroupRedirect { get; }

    public UciRedirectSettingType UciRedirectType { get; }

    public List<UciMailbox> Mailboxes { get; }

    public SettingsRedirectSettingViewModel(UciRedirectSetting uciRedirectSetting)
    {
        _uciRedirectSetting = uciRedirectSetting;

        DestinationType = uciRedirectSetting.DestinationType;
        // Both the last mailbox and the last number are loaded whatever the type, so changing
        // DestinationType switches Destination to the other stored target.
        DestinationMailbox = uciRedirectSetting.LastDestinationMailbox;
        DestinationPhoneNumber = uciRedirectSetting.LastDestinationNumber;
        Timeout = uciRedirectSetting.Timeout;
        IsEnabled = uciRedirectSetting.IsEnabled;

        Title = uciRedirectSetting.IsGroupRedirect ? LocalizationResource.CommonGroup : LocalizationResource.CommonPhoneNumber;
        CalledNumber = uciRedirectSetting.CalledNumber;
        CalledNumberId = uciRedirectSetting.CalledNumberId;
        IsGroupRedirect = uciRedirectSetting.IsGroupRedirect;
        UciRedirectType = uciRedirectSetting.UciRedirectType;
        Mailboxes = uciRedirectSetting.Mailboxes;

        // Destination is recomputed from SelectDestination whenever the type, the mailbox or the
        // phone number changes.
        _destinationSubscribe = this
                                .WhenAnyValue(
                                    x => x.DestinationType,
                                    x => x.DestinationMailbox,
                                    x => x.DestinationPhoneNumber,
                                    SelectDestination)
                                .ToPropertyEx(this, x => x.Destination);

        // When Destination turns null or empty, for example with type Mailbox and no mailbox
        // chosen, IsEnabled is forced to false; it is not switched back on when a destination
        // reappears.
        _isEnabledSubscribe = this
                              .WhenAnyValue(x => x.Destination)
                              .Where(string.IsNullOrEmpty)
                              .Subscribe(_ => { IsEnabled = false; });
    }

    /// <summary>
    /// The derived Destination is compared instead of the mailbox and the number, so with a
    /// phone-number type an edit to the mailbox alone does not count; timeout and enabled flag are
    /// compared as they are.
    /// </summary>
    public bool IsChanged()
    {
        if (Destination != _uciRedirectSetting.Destination)
        {
            return true;
        }

        if (DestinationType != _uciRedirectSetting.DestinationType)
        {
            return true;
        }

        if (Timeout != _uciRedirectSetting.Timeout)
        {
            return true;
        }

        if (IsEnabled != _uciRedirectSetting.IsEnabled)
        {
            return true;
        }

        return false;
    }

    public UciRedirectSetting GetUciRedirectSetting()
    {
        return _uciRedirectSetting;
    }

    /// <summary>
    /// IsEnabled is assigned last, so it ends at the stored value even if an intermediate empty
    /// Destination, for example after the type is set but before the target is, has switched it
    /// off.
    /// </summary>
    public void ResetRedirectSetting()
    {
        DestinationType = _uciRedirectSetting.DestinationType;
        DestinationMailbox = _uciRedirectSetting.LastDestinationMailbox;
        DestinationPhoneNumber = _uciRedirectSetting.LastDestinationNumber;
        Timeout = _uciRedirectSetting.Timeout;
        IsEnabled = _uciRedirectSetting.IsEnabled;
    }

    /// <summary>
    /// Any type other than Mailbox yields the phone number unchanged, including null; Mailbox
    /// yields the mailbox id, or an empty string when no mailbox is selected.
    /// </summary>
    private string SelectDestination(UciRedirectSettingDestinationType destinationType, UciMailbox destinationMailbox, string destinationPhoneNumber)
    {
        return destinationType != UciRedirectSettingDestinationType.Mailbox
                   ? destinationPhoneNumber
                   : destinationMailbox?.MailboxId ?? string.Empty;
    }

    protected override void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                _destinationSubscribe?.Dispose();
                _isEnabledSubscribe?.Dispose();
            }

            _disposed = true;
        }

        base.Dispose(disposing);
    }
}
