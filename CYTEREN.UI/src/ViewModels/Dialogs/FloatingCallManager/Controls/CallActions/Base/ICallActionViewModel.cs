using System;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls.CallActions.Base;

/// <summary>
/// The action controls that a call participant shows for its current call state; the participant
/// disposes the old one when the state brings a new one.
/// </summary>
public interface ICallActionViewModel : IDisposable
{
}
