namespace CYTEREN.UI.ViewModels.Widgets.Base;

/// <summary>
/// A widget that needs saved information (which web view, which queue) to show its content.
/// </summary>
public interface IContentInfo : IContent
{
    ContentInfo ContentInfo { get; set; }
}

public interface IContentInfo<T> : IContentInfo where T : ContentInfo
{
    new T ContentInfo { get; set; }
}
