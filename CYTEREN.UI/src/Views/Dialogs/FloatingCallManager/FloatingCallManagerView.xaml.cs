/*
 * Shows a floating window that lists the view model's call groups and keeps itself placed next to
 * its owner window. While the view is activated, its bindings and event subscriptions share one
 * disposable, so they all end together on deactivation. Once an owner is assigned, moving or
 * resizing the owner calls Reposition, and a change in the owner's state calls Reactivate, which
 * repositions this window and may bring it back. IsClosing becomes true when the Closing event
 * fires and nothing here resets it.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Windows;
using ReactiveUI;
using Splat;
using CYTEREN.UI.Helper;
using CYTEREN.UI.Helper.Extensions;
using CYTEREN.UI.Models;
using CYTEREN.UI.ViewModels.Dialogs.FloatingCallManager;
using CYTEREN.UI.Views.Dialogs.Base;
using System.Reactive.Disposables;

// ReSharper disable once CheckNamespace

namespace CYTEREN.UI.Views.Dialogs.FloatingCallManager
{
    /// <summary>
    ///     Interaction logic for FloatingCallManagerView.xaml
    /// </summary>
    public partial class FloatingCallManagerView : ReactiveWindow<FloatingCallManagerViewModel>, IWindow, IRepositionableDialogView, IEnableLogger
    {
        /// <summary>
        /// Set after the first content render; from then on Reactivate only repositions and skips
        /// WindowHelper.Reactivate.
        /// </summary>
        private bool _wasReactivated;

        public FloatingCallManagerView()
        {
            InitializeComponent();

            this.WhenActivated(disposable =>
            {
                this
                    .Events()
                    .Closing
                    .Select(_ => Unit.Default)
                    .Subscribe(_ => { IsClosing = true; })
                    .DisposeWith(disposable);

                this
                    .OneWayBind(ViewModel, viewModel => viewModel.CallGroups, view => view.ItemsControlCalls.ItemsSource)
                    .DisposeWith(disposable);

                // Subscribes to the owner's events only once an owner exists; each owner that
                // appears adds its own three subscriptions, all tied to the activation disposable.
                this
                    .WhenAnyValue(x => x.Owner)
                    .WhereNotNull()
                    .Subscribe(owner =>
                    {
                        owner
                            .Events()
                            .StateChanged
                            .Subscribe(_ => { Reactivate(); })
                            .DisposeWith(disposable);

                        owner
                            .Events()
                            .LocationChanged
                            .Subscribe(_ => Reposition())
                            .DisposeWith(disposable);

                        owner
                            .Events()
                            .SizeChanged
                            .Subscribe(_ => Reposition())
                            .DisposeWith(disposable);
                    })
                    .DisposeWith(disposable);
            });
        }

        #region -- Public properties --

        public bool IsClosing { get; private set; }

        #endregion
        #region -- Public methods --

        /// <summary>
        /// Repositions this window near its owner window
        /// </summary>
        public void Reposition(Window? owner = null)
        {
            // Uses the argument first, then the current Owner, then the main window from
            // WindowHelper; if all of them are null the method returns without moving the window.
            owner ??= Owner ?? WindowHelper.MainWindow;

            this.Log().Debug($"Owner: {owner}");

            if (owner is null)
            {
                return;
            }

            // Width is read at call time, so if this window is resized, the point changes only on
            // the next Reposition.
            var point = owner.GetTopRightPoint(60, Width + 3);

            Owner = owner;

            // With a Manual startup location, WPF uses the Left and Top values set below instead
            // of its own default placement.
            WindowStartupLocation = WindowStartupLocation.Manual;

            Left = point.X;
            Top = point.Y;
        }

        #endregion
        #region -- Overrides --

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            // The first placement happens once content has rendered, and the flag set after it
            // limits later owner state changes to repositioning.
            Reposition();

            _wasReactivated = true;
        }

        #endregion
        #region -- Private methods --

        private void Reactivate()
        {
            Reposition();

            if (_wasReactivated)
            {
                return;
            }

            WindowHelper.Reactivate(this);
        }

        #endregion

        #region IDialogView Implementations

        /// <summary>
        /// These explicit interface members forward to the window's own properties and methods, so
        /// the IDialogView surface stays off the public class API.
        /// </summary>
        System.Windows.Window IDialogView.Owner
        {
            get => Owner;
            set => Owner = value;
        }

        System.Windows.WindowState IDialogView.WindowState
        {
            get => WindowState;
            set => WindowState = value;
        }

        System.Windows.WindowStartupLocation IDialogView.WindowStartupLocation
        {
            get => WindowStartupLocation;
            set => WindowStartupLocation = value;
        }

        void IDialogView.Show()
        {
            Show();
        }

        bool? IDialogView.ShowDialog()
        {
            return ShowDialog();
        }

        void IDialogView.Close()
        {
            Close();
        }

        void IDialogView.Hide()
        {
            Hide();
        }

        #endregion
    }
}
