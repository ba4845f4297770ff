namespace CYTEREN.Domain.Models.Chat;

/// <summary>
/// Which publish-subscribe request an IqSfPubSubRequest stands for.
/// </summary>
public enum CyterenPubSubRequestType
{
   CreateNode,
   DeleteNode,
   Subsribe,
   Unsubscribe,
   Publish
}
