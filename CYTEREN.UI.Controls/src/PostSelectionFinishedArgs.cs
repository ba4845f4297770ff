namespace CYTEREN.UI.Controls;

/// <summary>
/// How a suggestion of a CustomSearchTextBox was chosen.
/// </summary>
public enum EventCause
{
    Mouse,
    KeyboardKey
}

public class PostSelectionFinishedArgs( EventCause eventCause ) : EventArgs
{
    public EventCause EventCause { get; } = eventCause;
}
