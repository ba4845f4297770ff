/*
 * An attached behaviour for a ScrollViewer. While Active is true, it scrolls to the bottom on
 * initialization. When the content extent grows, it shifts the offset by the growth so the content
 * in view stays in place. When the offset sits inside the top Gap band, it runs the attached
 * Command with CommandParameter. Active wires up both handlers; Gap, Command and CommandParameter
 * are read on every scroll change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CYTEREN.UI.Helper.Properties;

public static class PropertyInverseScrollViewer
{
    public static readonly DependencyProperty ActiveProperty = DependencyProperty.RegisterAttached("Active", typeof(bool), typeof(PropertyInverseScrollViewer), new PropertyMetadata(false, OnActive));

    /// <summary>
    /// Gap is measured in the same units as VerticalOffset and defaults to 50.
    /// </summary>
    public static readonly DependencyProperty GapProperty = DependencyProperty.RegisterAttached("Gap", typeof(int), typeof(PropertyInverseScrollViewer), new PropertyMetadata(50));

    public static bool GetActive(DependencyObject d)
    {
        return (bool) d.GetValue(ActiveProperty);
    }

    public static void SetActive(DependencyObject d, bool value)
    {
        d.SetValue(ActiveProperty, value);
    }

    private static void OnActive(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Other element types are ignored.
        if (d is not ScrollViewer scrollViewer) return;
        // Handlers are removed before being added and only added while Active is true, so each
        // is attached at most once.
        scrollViewer.Initialized -= OnInitialized;
        scrollViewer.ScrollChanged -= OnScrollChanged;
        if (e.NewValue is not true) return;
        scrollViewer.Initialized += OnInitialized;
        scrollViewer.ScrollChanged += OnScrollChanged;
    }

    /// <summary>
    /// This runs only if Active was set before the ScrollViewer raised Initialized, as it is when
    /// set in XAML.
    /// </summary>
    private static void OnInitialized(object sender, EventArgs e)
    {
        ((ScrollViewer) sender).ScrollToBottom();
    }

    private static void OnScrollChanged(object sender, ScrollChangedEventArgs args)
    {
        var scrollViewer = (ScrollViewer) sender;
        var gap = GetGap(scrollViewer);
        var command = GetCommand(scrollViewer);
        var commandParameter = GetCommandParameter(scrollViewer);
        // The branch runs when the extent grew and the offset did not already move by the same
        // amount, within 0.1. For example, with an old offset of 10 and 200 added to the extent
        // with no vertical change, the offset becomes 200 + 10 − 0 = 210.
        if (args.ExtentHeightChange > 0 && Math.Abs(args.ExtentHeightChange - args.VerticalChange) > 0.1)
        {
            args.Handled = true;
            var offset = args.ExtentHeightChange + args.VerticalOffset - args.VerticalChange;
            scrollViewer.ScrollToVerticalOffset(offset);
        }
        else if (args.VerticalOffset < gap && args.VerticalOffset > 0)
        {
            if (command != null)
            {
                command.Execute(commandParameter);
            }
        }
    }

    public static int GetGap(DependencyObject d)
    {
        return (int) d.GetValue(GapProperty);
    }

    public static void SetGap(DependencyObject d, int value)
    {
        d.SetValue(GapProperty, value);
    }

    /// <summary>
    /// With no Command set, reaching the top band does nothing.
    /// </summary>
    public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(PropertyInverseScrollViewer), new PropertyMetadata(null));

    public static ICommand GetCommand(DependencyObject d)
    {
        return (ICommand) d.GetValue(CommandProperty);
    }

    public static void SetCommand(DependencyObject d, ICommand value)
    {
        d.SetValue(CommandProperty, value);
    }

    public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(PropertyInverseScrollViewer), new PropertyMetadata(null));

    public static object GetCommandParameter(DependencyObject d)
    {
        return d.GetValue(CommandParameterProperty);
    }

    public static void SetCommandParameter(DependencyObject d, object value)
    {
        d.SetValue(CommandParameterProperty, value);
    }
}
