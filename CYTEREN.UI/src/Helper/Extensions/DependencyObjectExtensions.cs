/*
 * Visual-tree helpers. FindVisualParent walks up through ancestors, and GetDataGridRow uses it to
 * find the enclosing row. FindVisualChild returns the first matching descendant, while
 * FindVisualChildren lazily yields every match. GetFirstVisualChild returns child 0. RemoveChild
 * detaches an element from whichever container type holds it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CYTEREN.UI.Helper.Extensions;

public static class DependencyObjectExtensions
{
    public static T? FindVisualParent<T>(this DependencyObject child) where T : DependencyObject
    {
        // The starting element itself is never tested, only its ancestors. Recursion stops when
        // GetParent returns null, which yields null.
        if (child == null) return null;
        var parent = VisualTreeHelper.GetParent(child);
        return parent as T ?? FindVisualParent<T>(parent);
    }
        
    public static T? FindVisualChild<T>(this DependencyObject parent) where T : DependencyObject
    {
        if (parent == null) return null;
        var childrenCount = VisualTreeHelper.GetChildrenCount(parent);

        for (var i = 0; i < childrenCount; i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            // The search is depth-first: the whole subtree of child 0 is searched before child 1.
            // A deep match under child 0 therefore wins over a direct match at child 1.
            var correctlyTypedChild = child as T ?? FindVisualChild<T>(child);

            if (correctlyTypedChild != null)
            {
                return correctlyTypedChild;
            }
        }
        return null;
    }
    
    /// <summary>
    /// Unlike FindVisualChild, this yields the parent itself when it is a T, then every match in
    /// pre-order. Because it uses yield, the tree is walked only while the caller enumerates.
    /// </summary>
    public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject? parent) where T : DependencyObject
    {
        if (parent != null)
        {
            if (parent is T)
            {
                yield return (T) parent;
            }

            var childCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < childCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                foreach (var subChild in FindVisualChildren<T>(child))
                {
                    yield return subChild;
                }
            }
        }
    }

    public static object? GetFirstVisualChild(this DependencyObject parent)
    {
        if (parent == null) return null;
        var childCount = VisualTreeHelper.GetChildrenCount(parent);
        // Returns null when the parent is null or has no visual children.
        return childCount > 0 
            ? VisualTreeHelper.GetChild(parent, 0) 
            : null;
    }

    public static DataGridRow? GetDataGridRow(this DependencyObject dependencyObject)
    {
        // Only ancestors are searched, so a DataGridRow passed in directly is not returned.
        return FindVisualParent<DataGridRow>(dependencyObject);
    }
    
    /// <summary>
    /// Container types are tried in this order: Panel, Decorator, ContentPresenter, ContentControl.
    /// Any other parent is left unchanged.
    /// </summary>
    public static void RemoveChild(this DependencyObject parent, UIElement child)
    {
        switch (parent)
        {
            case Panel panel:
                panel.Children.Remove(child);
                break;
            default:
            {
                switch (parent)
                {
                    case Decorator decorator:
                    {
                        // A Decorator is cleared only when its single Child is this exact
                        // instance.
                        if (decorator.Child == child)
                        {
                            decorator.Child = null;
                        }

                        break;
                    }
                    default:
                    {
                        switch (parent)
                        {
                            case ContentPresenter contentPresenter:
                            {
                                // Content is compared with Equals; a null Content leaves the
                                // parent untouched.
                                if (contentPresenter.Content?.Equals(child) == true)
                                {
                                    contentPresenter.Content = null;
                                }

                                break;
                            }
                            default:
                            {
                                if (parent is ContentControl contentControl && contentControl.Content?.Equals(child) == true)
                                {
                                    contentControl.Content = null;
                                }

                                break;
                            }
                        }

                        break;
                    }
                }

                break;
            }
        }
    }
}
