namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// A voice mailbox the user may read.
/// </summary>
public class UciMailbox
{
    public string MailboxId { get; }
    public string MailboxName { get; }

    public UciMailbox(string mailboxId, string mailboxName)
    {
        MailboxId = mailboxId;
        MailboxName = mailboxName;
    }
}
