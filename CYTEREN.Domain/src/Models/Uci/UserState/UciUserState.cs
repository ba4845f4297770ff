using System.ComponentModel;
using System.Runtime.CompilerServices;
using CYTEREN.Domain.Models.Events;
using de.cyteren.integration.uci.java.v30.values;
using JavaUserState = de.cyteren.integration.uci.java.v30.types.UserState;

namespace CYTEREN.Domain.Models.Uci.UserState;

/// <summary>
/// Telephony and chat state of a user account. The object is updated in place from the server's
/// user state, so whoever holds it sees the changes; each changed property is announced.
/// </summary>
public class UciUserState : INotifyPropertyChanged
{
    private int _accountId;
    private TelephonyUserState _telephonyState = TelephonyUserState.Unavailable;
    private XmppPresenceState _chatPresence = XmppPresenceState.Unavailable;
    private string _chatPresenceMessage = string.Empty;
    private string _avatarHash = string.Empty;
    private bool _doNotDisturb;
    private bool _redirectAlways;

    public event PropertyChangedEventHandler? PropertyChanged;

    public int AccountId
    {
        get => _accountId;
        private set => Set(ref _accountId, value);
    }

    public TelephonyUserState TelephonyState
    {
        get => _telephonyState;
        private set => Set(ref _telephonyState, value);
    }

    public XmppPresenceState ChatPresence
    {
        get => _chatPresence;
        private set => Set(ref _chatPresence, value);
    }

    public string ChatPresenceMessage
    {
        get => _chatPresenceMessage;
        private set => Set(ref _chatPresenceMessage, value);
    }

    public string AvatarHash
    {
        get => _avatarHash;
        private set => Set(ref _avatarHash, value);
    }

    public bool DoNotDisturb
    {
        get => _doNotDisturb;
        private set => Set(ref _doNotDisturb, value);
    }

    public bool RedirectAlways
    {
        get => _redirectAlways;
        private set => Set(ref _redirectAlways, value);
    }

    public UciUserState()
    {
    }

    public UciUserState(JavaUserState userState)
    {
        Update(userState);
    }

    /// <summary>
    /// Takes every field from the server's user state; a missing state leaves the object as it is.
    /// </summary>
    public void Update(JavaUserState? userState)
    {
        if (userState == null)
        {
            return;
        }

        AccountId = userState.getAccountId();
        TelephonyState = ConvertTelephonyState(userState.getTelephonyState());
        ChatPresence = ConvertChatPresence(userState.getChatPresence());
        ChatPresenceMessage = userState.getChatPresenceMessage() ?? string.Empty;
        AvatarHash = userState.getAvatarHash() ?? string.Empty;
        DoNotDisturb = userState.isDoNotDisturbSetting();
        RedirectAlways = userState.isRedirectAlwaysActive();
    }

    /// <summary>
    /// Marks the user unreachable; the account and the avatar stay.
    /// </summary>
    public void SetOffline()
    {
        TelephonyState = TelephonyUserState.Unavailable;
        ChatPresence = XmppPresenceState.Unavailable;
        ChatPresenceMessage = string.Empty;
        DoNotDisturb = false;
        RedirectAlways = false;
    }

    /// <summary>
    /// Back to the state of a new object, as after a logout.
    /// </summary>
    public void Reset()
    {
        SetOffline();
        AccountId = 0;
        AvatarHash = string.Empty;
    }

    /// <summary>
    /// The server's telephony states in their order: unavailable, available, ringing, active (in a
    /// call), queue pause.
    /// </summary>
    public static TelephonyUserState ConvertTelephonyState(TelephonyState? telephonyState)
    {
        return telephonyState == null ? TelephonyUserState.Unavailable : (TelephonyUserState)telephonyState.ordinal();
    }

    /// <summary>
    /// The server's chat presences keep the order of XmppPresenceState.
    /// </summary>
    public static XmppPresenceState ConvertChatPresence(ChatPresence? chatPresence)
    {
        return chatPresence == null ? XmppPresenceState.Unavailable : (XmppPresenceState)chatPresence.ordinal();
    }

    private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
    {
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return;
        }

        field = value;
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
