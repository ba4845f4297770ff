using System;

namespace CYTEREN.UI.ViewModels.Widgets.Base;

/// <summary>
/// A widget that a workspace frame can show; the frame disposes it with itself.
/// </summary>
public interface IContent : IDisposable
{
}
