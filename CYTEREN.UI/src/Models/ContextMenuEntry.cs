/*
 * Holds one context menu item's title, optional icon, command and plain-text sub-entry titles,
 * with flags a view can bind to for showing the icon or a submenu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace CYTEREN.UI.Models
{
    public class ContextMenuEntry
    {
        public string Title { get; }
        public Uri? IconUri { get; }
        public ICommand? Command { get; }

        public List<string>? SubEntries { get; }
        
        public bool HasIcon => IconUri != null;
        /// <summary>
        /// False both for a null list and for an empty one.
        /// </summary>
        public bool HasSubEntries => SubEntries?.Any() == true;

        public ContextMenuEntry(string title, Uri? iconUri, ICommand? command, List<string>? subEntries = null)
        {
            Title = title;
            IconUri = iconUri;
            Command = command;
            SubEntries = subEntries;
        }
    }
}
