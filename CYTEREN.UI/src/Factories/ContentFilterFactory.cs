/*
 * Builds content filter objects by reflection, handing the given WorkspaceFrameContentFilter to
 * the constructor of a type chosen at run time.
 */
using System;
using System.Reflection;
using CYTEREN.UI.Factories.Interfaces;
using CYTEREN.UI.Models.Workspace.Filter;

namespace CYTEREN.UI.Factories
{
    public class ContentFilterFactory : IContentFilterFactory
    {
        public T Create<T>(Type filterType, WorkspaceFrameContentFilter workspaceFrameContentFilter)
        {
            // The filter type needs a public instance constructor that accepts the
            // WorkspaceFrameContentFilter as its argument, and the created object is then cast to
            // T, which throws if T does not fit.
            return (T) Activator.CreateInstance(filterType, BindingFlags.OptionalParamBinding | BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public, null, new object[] { workspaceFrameContentFilter }, Localization.LocalizationResource.Culture);
        }
    }
}
