namespace CYTEREN.Domain.Models.Uci.Lists;

/// <summary>
/// Sort order of a list requested from the server.
/// </summary>
public enum UciOrderDirection
{
    OrderAscending,
    OrderDescending
}
