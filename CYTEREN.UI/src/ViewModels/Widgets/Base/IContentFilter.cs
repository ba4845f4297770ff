namespace CYTEREN.UI.ViewModels.Widgets.Base;

/// <summary>
/// A widget with a filter panel whose state is saved with the workspace frame.
/// </summary>
public interface IContentFilter : IContent
{
    ContentFilterViewModel FilterViewModel { get; set; }
}

public interface IContentFilter<T> : IContentFilter where T : ContentFilterViewModel
{
    new T FilterViewModel { get; set; }
}
