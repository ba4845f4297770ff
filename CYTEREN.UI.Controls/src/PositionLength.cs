/*
 * An immutable pair of an integer position and a length, fixed at construction.
 */
namespace CYTEREN.UI.Controls;

public struct PositionLength(int position, int length)
{
    public int Position { get; } = position;

    public int Length { get; } = length;
}
