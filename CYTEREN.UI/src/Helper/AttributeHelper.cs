/*
 * Reflection helpers that read a single custom attribute from a type, read a public static
 * property by name, and find a content type by its attachable info. GetAttachableInfos builds on
 * GetStaticProperty: it scans the types of the running assembly that implement IContent and are
 * not interfaces, reads each one's static AttachableInfo property, and returns the first whose
 * WorkspaceFrameContentType matches.
 */
using System;
using System.Linq;
using CYTEREN.UI.Models.Workspace;
using CYTEREN.UI.ViewModels.Widgets.Base;

namespace CYTEREN.UI.Helper;

using System.Reflection;

public static class AttributeHelper
{
    public static TAttribute? GetCustomAttribute<TAttribute>(Type type)
    {
        // Inherited attributes are included. SingleOrDefault returns default when none match and
        // throws InvalidOperationException when more than one does.
        return type.GetCustomAttributes(true).SingleOrDefault(customAttribute => customAttribute is TAttribute) is TAttribute attribute
            ? attribute
            : default;
    }
        
    /// <summary>
    /// Returns default when no public static property has this name, or when its value is not a
    /// TPropertyType.
    /// </summary>
    public static TPropertyType? GetStaticProperty<TPropertyType>(Type type, string propertyName)
    {
        var property = type.GetProperty(propertyName, BindingFlags.Static | BindingFlags.Public);
        var value = property?.GetValue(null);
        return value is TPropertyType values 
            ? values 
            : default;
    }
    
    /// <summary>
    /// Types are tried in GetTypes order and the first match wins; null means no type matched.
    /// </summary>
    public static (Type type, AttachableInfo? attachableInfo)? GetAttachableInfos(WorkspaceFrameContentType workspaceFrameContentType)
    {
        foreach (var type in Assembly.GetExecutingAssembly().GetTypes().Where(type => typeof(IContent).IsAssignableFrom(type) && type.IsInterface == false))
        {
            var response = GetStaticProperty<AttachableInfo?>(type, nameof(AttachableInfo));
            if(response is null) continue;
            if (response.Value.WorkspaceFrameContentType != workspaceFrameContentType) continue;
            return (type, response);
        }
        
        return null;
    }
}
