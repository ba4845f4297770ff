using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using NLog;
using SolvaRia.Utils.Utils;

namespace CYTEREN.Utils;

/// <summary>
/// Reads and writes settings objects as XML files with XmlSerializer.
/// </summary>
public static class XmlUtils
{
    private static readonly Logger Logger = NLogConfigurator.GetLogger4CurrentClass();

    /// <summary>
    /// Writes the object to the file (its folder is created); root names the root element, null
    /// keeps the type's own name. The file is created only once the serializer exists, so a type it
    /// cannot handle leaves an existing file as it was.
    /// </summary>
    public static void SaveXmlFile<T>(this string filePath, T value, string? root = null)
    {
        var directory = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }

        var serializer = CreateSerializer<T>(root);
        using var stream = File.Create(filePath);
        serializer.Serialize(stream, value);
    }

    /// <summary>
    /// Reads the file; default when it is missing or unreadable. The top-level elements of an
    /// existing forced file replace (or add to) those of the file before it is read, so forced
    /// values always win.
    /// </summary>
    public static T? LoadXmlFile<T>(this string filePath, string? forcedFilePath = null, string? root = null)
    {
        try
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return default;
            }

            var document = XDocument.Load(filePath);
            if (!string.IsNullOrEmpty(forcedFilePath) && File.Exists(forcedFilePath) && document.Root != null)
            {
                var forcedRoot = XDocument.Load(forcedFilePath).Root;
                foreach (var forcedElement in forcedRoot?.Elements().ToList() ?? new())
                {
                    document.Root.Elements(forcedElement.Name).Remove();
                    document.Root.Add(forcedElement);
                }
            }

            using var reader = document.CreateReader();
            return (T?)CreateSerializer<T>(root).Deserialize(reader);
        }
        catch (Exception exception)
        {
            Logger.Error(exception, "Cannot read " + filePath);
            return default;
        }
    }

    private static XmlSerializer CreateSerializer<T>(string? root)
    {
        return string.IsNullOrEmpty(root) ? new XmlSerializer(typeof(T)) : new XmlSerializer(typeof(T), new XmlRootAttribute(root));
    }
}
