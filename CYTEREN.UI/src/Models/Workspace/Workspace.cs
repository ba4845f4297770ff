/*
 * Stores one workspace and its frame layout for XML persistence. The constructor sets a default
 * icon file name, an empty frame list and a Position of -1 until a position is assigned.
 */
using System;
using System.Collections.Generic;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using CYTEREN.UI.Controls;
using CYTEREN.UI.Extensions;

#nullable enable
namespace CYTEREN.UI.Models.Workspace;

[Serializable]
public class Workspace : IWorkspace
{
    private const string DefaultWorkspaceIcon = "workspace_custom.svg";

    public Workspace()
    {
        Icon = DefaultWorkspaceIcon;
        // Frames has no setter, so this list is the only one. XmlSerializer fills a get-only List
        // by adding items to the existing instance.
        Frames = new List<WorkspaceFrame>();
        Position = -1;
    }

    public string Id { get; set; }
    public string? Title { get; set; }
    public string? Icon { get; set; }
    public int Position { get; set; }
    public bool Selected { get; set; }
    public bool Deletable { get; set; }
    public DefaultWorkspace DefaultWorkspace { get; set; }
    public List<WorkspaceFrame> Frames { get; }
}
