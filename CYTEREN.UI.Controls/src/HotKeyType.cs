namespace CYTEREN.UI.Controls;

/// <summary>
/// The actions a global hot key can run. Each action has one value; the service and the settings
/// name some of them differently, and those names are aliases of the same value, so a hot key
/// saved under one name is found under all.
/// </summary>
public enum HotKeyType
{
    DialSelectedString = 1,
    DialClipboardString = 2,
    AcceptCall = 3,
    DisconnectCall = 4,
    SearchBlf = 5,

    CopyToDialingService = DialSelectedString,
    DialSelectedNumber = DialSelectedString,
    DialNumberFromClipboard = DialClipboardString,
    CyterenCallAnswerCall = AcceptCall,
    AcceptSoftphoneCall = AcceptCall,
    CyterenCallHangupCall = DisconnectCall,
    DisconnectCurrentCall = DisconnectCall
}
