namespace CYTEREN.Domain.Models.Chat;

/// <summary>
/// State of a file transfer. The values up to Cancelled follow the order of the XMPP library's
/// transfer status, which is converted by its ordinal; the others are set by the client itself.
/// </summary>
public enum FileTransferStatus
{
   Error,
   Initial,
   NegotiatingTransfer,
   Refused,
   NegotiatingStream,
   Negotiated,
   InProgress,
   Complete,
   Cancelled,

   NotConnected,
   NoDestinationWithResource,
   FileNotFound,
   StreamNotFound,
   FolderNotFound,
   ProvidedByClient,
   WaitingForStarConnector,
   Finished
}
