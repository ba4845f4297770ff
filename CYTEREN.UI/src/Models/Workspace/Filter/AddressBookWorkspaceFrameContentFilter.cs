/*
 * Persists the address book filter state for a frame, and the attribute links it to
 * AddressBookFilterViewModel. The constructor sets IsExpanded to true, unlike the base class's
 * false, so XML without that element restores an expanded filter.
 */
using System;
using CYTEREN.Domain.Models.Uci.AddressBook;
using CYTEREN.Domain.Models.Various.Proxies;
using CYTEREN.UI.Models.Workspace.Info;
using CYTEREN.UI.ViewModels.Widgets.AddressBook;

namespace CYTEREN.UI.Models.Workspace.Filter;

[Serializable]
[WorkspaceFrameContentFilter(typeof(AddressBookFilterViewModel))]
public class AddressBookWorkspaceFrameContentFilter : WorkspaceFrameContentFilter
{
    public AddressBookWorkspaceFrameContentFilter()
    {
        IsExpanded = true;
    }

    public AddressBookTag AddressBookTag { get; set; }
    public SortBy SortBy { get; set; }
}
