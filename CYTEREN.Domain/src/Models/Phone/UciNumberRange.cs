namespace CYTEREN.Domain.Models.Phone;

/// <summary>
/// A block of internal numbers: the prefix and the first and last number of the range.
/// </summary>
public class UciNumberRange
{
    public string Prefix { get; }
    public string RangeStart { get; }
    public string RangeEnd { get; }

    public UciNumberRange(string prefix, string rangeStart, string rangeEnd)
    {
        Prefix = prefix;
        RangeStart = rangeStart;
        RangeEnd = rangeEnd;
    }
}
