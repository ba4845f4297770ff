/*
 * Builds a WPF ContextMenu from ContextMenuEntry items. One overload opens the menu at once. The
 * extension overload on ContextMenuEventArgs only assigns the menu to the element, or marks the
 * event handled so nothing opens. An entry with sub-entries becomes a parent item whose children
 * share the entry's command. Icons are rendered from SVG and tinted with the Base100Color
 * resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CYTEREN.UI.Models;
using CYTEREN.UI.Resources;
using SVGImage.SVG;

namespace CYTEREN.UI.Helper;

public static class ContextMenuHelper
{
    public static void ShowContextMenu(FrameworkElement frameworkElement, List<ContextMenuEntry>? contextMenuEntries)
    {
        if (contextMenuEntries == null) return;
        var contextMenu = CreateContextMenu(contextMenuEntries);

        // An empty entry list gives an empty menu, so nothing opens and the element's current
        // ContextMenu stays in place.
        if (contextMenu.Items.Count <= 0) return;
        frameworkElement.ContextMenu = contextMenu;
        contextMenu.IsOpen = true;
    }
    
    /// <summary>
    /// The menu assigned here is the one the pending opening event goes on to show. Marking the
    /// event handled for a null or empty list stops any menu from appearing.
    /// </summary>
    public static void ShowContextMenu(this ContextMenuEventArgs e, FrameworkElement frameworkElement, List<ContextMenuEntry>? contextMenuEntries)
    {
        if (contextMenuEntries == null)
        {
            e.Handled = true;
            return;
        }
        var contextMenu = CreateContextMenu(contextMenuEntries);

        if (contextMenu.Items.Count > 0)
        {
            frameworkElement.ContextMenu = contextMenu;
        }
        else
        {
            e.Handled = true;
        }
    }
    
    private static ContextMenu CreateContextMenu(IEnumerable<ContextMenuEntry> contextMenuEntries)
    {
        var result = new ContextMenu();
        foreach (var contextMenuEntry in contextMenuEntries)
        {
            result.Items.Add(CreateMenuItem(contextMenuEntry));
        }
        return result;
    }
    
    private static MenuItem CreateMenuItem(ContextMenuEntry contextMenuEntry)
    {
        var iconUri = contextMenuEntry.IconUri;
        switch (contextMenuEntry.HasSubEntries)
        {
            case true:
            {
                var result = new MenuItem
                {
                    Header = contextMenuEntry.Title,
                    Icon = contextMenuEntry.HasIcon ? CreateImage(iconUri) : null
                };

                // Each sub-entry string is both the header and the CommandParameter. With
                // sub-entries "A" and "B", clicking "B" runs the parent entry's Command with "B".
                // The parent item itself gets no command.
                foreach (var header in contextMenuEntry.SubEntries)
                {
                    result.Items.Add(new MenuItem
                    {
                        Header = header,
                        Command = contextMenuEntry.Command,
                        CommandParameter = header
                    });
                }
                return result;
            }
            default:
                return new MenuItem
                {
                    Header = contextMenuEntry.Title,
                    Icon = contextMenuEntry.HasIcon ? CreateImage(iconUri) : null,
                    Command = contextMenuEntry.Command
                };
        }
    }
    
    private static Image CreateImage(Uri iconUri)
    {
        // When the resource key is not found, TryFindResource returns null and OverrideColor stays
        // null.
        var iconSource = new SvgIconExtension(iconUri.OriginalString)
        {
            OverrideColor = (System.Windows.Media.Color?)(Application.Current.TryFindResource(ResourceKeys.Base100Color))
        };
        return new()
        {
            Source = (iconSource.ProvideValue(null!) as System.Windows.Media.DrawingImage)!
        };
    }
}
