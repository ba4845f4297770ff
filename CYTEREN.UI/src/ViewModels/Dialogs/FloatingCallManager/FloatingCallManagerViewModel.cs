using System;
using System.Collections.ObjectModel;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using DynamicData;
using DynamicData.Binding;
using ReactiveUI;
using Splat;
using CYTEREN.Domain.Models.Calls;
using CYTEREN.Domain.Services.Phone.Interfaces;
using CYTEREN.UI.ViewModels.Dialogs.Base;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager.Controls;

namespace CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager {
  /// <summary>
  /// Represents a view model for floating call manager.
  /// </summary>
  public class FloatingCallManagerViewModel : DialogViewModel {

    #region Fields

    private bool _disposed;

    private readonly IDisposable? _callGroupsSubscribe;

    private readonly ReadOnlyObservableCollection<CallGroupViewModel>? _callGroups;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the list of call groups.
    /// </summary>
    public ReadOnlyObservableCollection<CallGroupViewModel>? CallGroups {
      get { return _callGroups; }
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Creates a new instance of <see cref="FloatingCallManagerViewModel"/>.
    /// </summary>
    /// <param name="phoneService">Reference to an instance of <see cref="IPhoneService"/>.</param>
    /// <param name="scheduler">The Scheduler to use.</param>
    public FloatingCallManagerViewModel(IPhoneService? phoneService = null, IScheduler? scheduler = null) {
      // Falls back to the locator; if no phone service is found, nothing is subscribed and
      // CallGroups stays null.
      phoneService ??= Locator.Current.GetService<IPhoneService>();
      // Each call group gets its own view model, bound on the UI scheduler; DisposeMany disposes a
      // view model when its group is removed or the subscription ends.
      _callGroupsSubscribe = phoneService?.Connect()
          .Transform(callGroupProxy => new CallGroupViewModel(callGroupProxy))
          .ObserveOn(scheduler ?? RxApp.MainThreadScheduler)
          .Bind(out _callGroups)
          .DisposeMany()
          .Subscribe();
    }
    #endregion

    #region Protected methods

    /// <inheritdoc />
    protected override void Dispose(bool disposing) {
      if (!_disposed) {
        if (disposing) {
          // Disposing the subscription also disposes every call group view model created from it.
          _callGroupsSubscribe?.Dispose();
        }
        _disposed = true;
      }

      base.Dispose(disposing);
    }
    #endregion

  }
}
