/*
 * Declares how to create a filter of a run-time type around a workspace frame content filter.
 */
using System;
using CYTEREN.UI.Models.Workspace.Filter;

namespace CYTEREN.UI.Factories.Interfaces
{
    public interface IContentFilterFactory
    {
        T Create<T>(Type filterType, WorkspaceFrameContentFilter workspaceFrameContentFilter);
    }
}
