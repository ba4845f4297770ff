namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// Events type of a UCI service whose requests interface has no events; nothing subscribes it.
/// </summary>
public interface IUciPseudoEvents
{
}
