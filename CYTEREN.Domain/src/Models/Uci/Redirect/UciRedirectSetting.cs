using System.ComponentModel;
using System.Reactive.Linq;
using System.Runtime.CompilerServices;
using CYTEREN.Domain.Models.Uci.Lists;
using de.cyteren.integration.uci.java.v30.types;

namespace CYTEREN.Domain.Models.Uci.Redirect;

/// <summary>
/// The redirect of one type for one of the user's numbers or groups. The object is updated in place
/// from the server's setting, so whoever holds it sees the changes; each changed property is
/// announced. RedirectSetting is the server's setting it was last updated from.
/// </summary>
public class UciRedirectSetting : INotifyPropertyChanged
{
    private bool _isEnabled;
    private UciRedirectSettingDestinationType _destinationType;
    private string _destination = string.Empty;
    private List<UciMailbox> _mailboxes = new();
    private UciMailbox? _lastDestinationMailbox;
    private string _lastDestinationNumber = string.Empty;
    private int _timeout;

    public event PropertyChangedEventHandler? PropertyChanged;

    public RedirectSetting RedirectSetting { get; private set; }

    public UciRedirectSettingType UciRedirectType { get; }
    public string CalledNumber { get; }
    public string CalledNumberId { get; }
    public string GroupId { get; }
    public bool IsGroupRedirect { get; }

    public bool IsEnabled
    {
        get => _isEnabled;
        private set => Set(ref _isEnabled, value);
    }

    /// <summary>
    /// The enabled state at once and then each time it changes.
    /// </summary>
    public IObservable<bool> IsEnabledChanged =>
        Observable.Defer(() => Observable.FromEventPattern<PropertyChangedEventHandler, PropertyChangedEventArgs>(
                                             handler => PropertyChanged += handler, handler => PropertyChanged -= handler)
                                         .Where(pattern => pattern.EventArgs.PropertyName == nameof(IsEnabled))
                                         .Select(_ => IsEnabled)
                                         .StartWith(IsEnabled));

    public UciRedirectSettingDestinationType DestinationType
    {
        get => _destinationType;
        private set => Set(ref _destinationType, value);
    }

    /// <summary>
    /// The phone number, or the mailbox id for a voicemail destination.
    /// </summary>
    public string Destination
    {
        get => _destination;
        private set => Set(ref _destination, value);
    }

    /// <summary>
    /// The mailboxes the redirect may lead to.
    /// </summary>
    public List<UciMailbox> Mailboxes
    {
        get => _mailboxes;
        private set => Set(ref _mailboxes, value);
    }

    /// <summary>
    /// The mailbox last chosen as destination, kept while the destination is a phone number.
    /// </summary>
    public UciMailbox? LastDestinationMailbox
    {
        get => _lastDestinationMailbox;
        private set => Set(ref _lastDestinationMailbox, value);
    }

    /// <summary>
    /// The phone number last chosen as destination, kept while the destination is a mailbox.
    /// </summary>
    public string LastDestinationNumber
    {
        get => _lastDestinationNumber;
        private set => Set(ref _lastDestinationNumber, value);
    }

    /// <summary>
    /// Seconds until a redirect on no answer applies.
    /// </summary>
    public int Timeout
    {
        get => _timeout;
        private set => Set(ref _timeout, value);
    }

    public UciRedirectSetting(RedirectSetting redirectSetting)
    {
        RedirectSetting = redirectSetting;
        UciRedirectType = (UciRedirectSettingType)(redirectSetting.getType()?.ordinal() ?? 0);
        CalledNumber = redirectSetting.getCalledNumber() ?? string.Empty;
        CalledNumberId = redirectSetting.getCalledNumberId() ?? string.Empty;
        GroupId = redirectSetting.getGroupId() ?? string.Empty;
        IsGroupRedirect = redirectSetting.isGroupRedirect();
        Update(redirectSetting);
    }

    /// <summary>
    /// Takes the changeable fields of the server's setting for the same redirect.
    /// </summary>
    public void Update(RedirectSetting redirectSetting)
    {
        RedirectSetting = redirectSetting;
        var mailboxes = new List<UciMailbox>();
        var serverMailboxes = redirectSetting.getMailboxes();
        for (var i = 0; i < (serverMailboxes?.size() ?? 0); i++)
        {
            if (serverMailboxes!.get(i) is Mailbox mailbox)
            {
                mailboxes.Add(new UciMailbox(mailbox.getId() ?? string.Empty, mailbox.getName() ?? string.Empty));
            }
        }

        Mailboxes = mailboxes;
        DestinationType = (UciRedirectSettingDestinationType)(redirectSetting.getDestinationType()?.ordinal()
                                                              ?? (int)UciRedirectSettingDestinationType.PhoneNumber);
        Destination = redirectSetting.getDestination() ?? string.Empty;
        LastDestinationMailbox = mailboxes.FirstOrDefault(mailbox => mailbox.MailboxId == redirectSetting.getLastDestinationMailbox());
        LastDestinationNumber = redirectSetting.getLastDestinationNumber() ?? string.Empty;
        Timeout = redirectSetting.getTimeout();
        IsEnabled = redirectSetting.isEnabled();
    }

    private void Set<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return;
        }

        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
