// Stand-in for the event wrapper classes that ReactiveMarbles.ObservableEvents generates: each event of the type as an observable of its event arguments, subscribed to the real event while observed.
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace ReactiveMarbles.ObservableEvents;

/// <summary>
/// Each wrapper class here exposes only a few events of its type, while the classes that
/// ReactiveMarbles.ObservableEvents generates wrap every public event of the type, so an event
/// missing here can still be present in the real class.
/// </summary>
public class RxUIElementEvents
{
    private readonly UIElement _data;

    public RxUIElementEvents(UIElement data)
    {
        _data = data;
    }

    public IObservable<KeyEventArgs> KeyDown => Observable.FromEventPattern<KeyEventHandler, KeyEventArgs>(h => _data.KeyDown += h, h => _data.KeyDown -= h).Select(x => x.EventArgs);

    public IObservable<KeyEventArgs> KeyUp => Observable.FromEventPattern<KeyEventHandler, KeyEventArgs>(h => _data.KeyUp += h, h => _data.KeyUp -= h).Select(x => x.EventArgs);

    public IObservable<KeyEventArgs> PreviewKeyDown => Observable.FromEventPattern<KeyEventHandler, KeyEventArgs>(h => _data.PreviewKeyDown += h, h => _data.PreviewKeyDown -= h).Select(x => x.EventArgs);

    public IObservable<KeyEventArgs> PreviewKeyUp => Observable.FromEventPattern<KeyEventHandler, KeyEventArgs>(h => _data.PreviewKeyUp += h, h => _data.PreviewKeyUp -= h).Select(x => x.EventArgs);

    public IObservable<MouseEventArgs> MouseEnter => Observable.FromEventPattern<MouseEventHandler, MouseEventArgs>(h => _data.MouseEnter += h, h => _data.MouseEnter -= h).Select(x => x.EventArgs);

    public IObservable<MouseButtonEventArgs> MouseLeftButtonUp => Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(h => _data.MouseLeftButtonUp += h, h => _data.MouseLeftButtonUp -= h).Select(x => x.EventArgs);

    public IObservable<MouseButtonEventArgs> PreviewMouseDown => Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(h => _data.PreviewMouseDown += h, h => _data.PreviewMouseDown -= h).Select(x => x.EventArgs);

    public IObservable<MouseButtonEventArgs> PreviewMouseUp => Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(h => _data.PreviewMouseUp += h, h => _data.PreviewMouseUp -= h).Select(x => x.EventArgs);

    public IObservable<MouseButtonEventArgs> PreviewMouseLeftButtonDown => Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(h => _data.PreviewMouseLeftButtonDown += h, h => _data.PreviewMouseLeftButtonDown -= h).Select(x => x.EventArgs);

    public IObservable<MouseButtonEventArgs> PreviewMouseRightButtonDown => Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(h => _data.PreviewMouseRightButtonDown += h, h => _data.PreviewMouseRightButtonDown -= h).Select(x => x.EventArgs);

    public IObservable<TextCompositionEventArgs> PreviewTextInput => Observable.FromEventPattern<TextCompositionEventHandler, TextCompositionEventArgs>(h => _data.PreviewTextInput += h, h => _data.PreviewTextInput -= h).Select(x => x.EventArgs);
}

public class RxFrameworkElementEvents : RxUIElementEvents
{
    private readonly FrameworkElement _data;

    public RxFrameworkElementEvents(FrameworkElement data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<RoutedEventArgs> Loaded => Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(h => _data.Loaded += h, h => _data.Loaded -= h).Select(x => x.EventArgs);

    public IObservable<SizeChangedEventArgs> SizeChanged => Observable.FromEventPattern<SizeChangedEventHandler, SizeChangedEventArgs>(h => _data.SizeChanged += h, h => _data.SizeChanged -= h).Select(x => x.EventArgs);

    public IObservable<ToolTipEventArgs> ToolTipOpening => Observable.FromEventPattern<ToolTipEventHandler, ToolTipEventArgs>(h => _data.ToolTipOpening += h, h => _data.ToolTipOpening -= h).Select(x => x.EventArgs);
}

public class RxControlEvents : RxFrameworkElementEvents
{
    private readonly Control _data;

    public RxControlEvents(Control data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<MouseButtonEventArgs> MouseDoubleClick => Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(h => _data.MouseDoubleClick += h, h => _data.MouseDoubleClick -= h).Select(x => x.EventArgs);
}

public class RxWindowEvents : RxControlEvents
{
    private readonly Window _data;

    public RxWindowEvents(Window data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<CancelEventArgs> Closing => Observable.FromEventPattern<CancelEventHandler, CancelEventArgs>(h => _data.Closing += h, h => _data.Closing -= h).Select(x => x.EventArgs);

    public IObservable<EventArgs> StateChanged => Observable.FromEventPattern<EventHandler, EventArgs>(h => _data.StateChanged += h, h => _data.StateChanged -= h).Select(x => x.EventArgs);

    public IObservable<EventArgs> LocationChanged => Observable.FromEventPattern<EventHandler, EventArgs>(h => _data.LocationChanged += h, h => _data.LocationChanged -= h).Select(x => x.EventArgs);

    public IObservable<EventArgs> SourceInitialized => Observable.FromEventPattern<EventHandler, EventArgs>(h => _data.SourceInitialized += h, h => _data.SourceInitialized -= h).Select(x => x.EventArgs);

    public IObservable<DpiChangedEventArgs> DpiChanged => Observable.FromEventPattern<DpiChangedEventHandler, DpiChangedEventArgs>(h => _data.DpiChanged += h, h => _data.DpiChanged -= h).Select(x => x.EventArgs);
}

public class RxTextBoxBaseEvents : RxControlEvents
{
    private readonly TextBoxBase _data;

    public RxTextBoxBaseEvents(TextBoxBase data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<TextChangedEventArgs> TextChanged => Observable.FromEventPattern<TextChangedEventHandler, TextChangedEventArgs>(h => _data.TextChanged += h, h => _data.TextChanged -= h).Select(x => x.EventArgs);
}

public class RxSelectorEvents : RxControlEvents
{
    private readonly Selector _data;

    public RxSelectorEvents(Selector data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<SelectionChangedEventArgs> SelectionChanged => Observable.FromEventPattern<SelectionChangedEventHandler, SelectionChangedEventArgs>(h => _data.SelectionChanged += h, h => _data.SelectionChanged -= h).Select(x => x.EventArgs);
}

public class RxDataGridEvents : RxSelectorEvents
{
    private readonly DataGrid _data;

    public RxDataGridEvents(DataGrid data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<DataGridSortingEventArgs> Sorting => Observable.FromEventPattern<DataGridSortingEventHandler, DataGridSortingEventArgs>(h => _data.Sorting += h, h => _data.Sorting -= h).Select(x => x.EventArgs);
}

public class RxScrollViewerEvents : RxControlEvents
{
    private readonly ScrollViewer _data;

    public RxScrollViewerEvents(ScrollViewer data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<ScrollChangedEventArgs> ScrollChanged => Observable.FromEventPattern<ScrollChangedEventHandler, ScrollChangedEventArgs>(h => _data.ScrollChanged += h, h => _data.ScrollChanged -= h).Select(x => x.EventArgs);
}

public class RxButtonBaseEvents : RxControlEvents
{
    private readonly ButtonBase _data;

    public RxButtonBaseEvents(ButtonBase data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<RoutedEventArgs> Click => Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(h => _data.Click += h, h => _data.Click -= h).Select(x => x.EventArgs);
}

public class RxMenuItemEvents : RxControlEvents
{
    private readonly MenuItem _data;

    public RxMenuItemEvents(MenuItem data)
        : base(data)
    {
        _data = data;
    }

    public IObservable<RoutedEventArgs> Click => Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(h => _data.Click += h, h => _data.Click -= h).Select(x => x.EventArgs);
}
