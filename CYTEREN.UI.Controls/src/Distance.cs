namespace CYTEREN.UI.Controls;

/// <summary>
/// The edges of an element in the coordinates of its grid.
/// </summary>
public struct Distance(double leftDistance, double rightDistance, double topDistance, double bottomDistance)
{
    public double LeftDistance { get; } = leftDistance;

    public double RightDistance { get; } = rightDistance;

    public double TopDistance { get; } = topDistance;

    public double BottomDistance { get; } = bottomDistance;
}
