// Stand-in for DotNetProjects.SVGImage's source loading: opens an SVG given as a file path, a pack URI or a path relative to the application (its content and resource files).
using System;
using System.IO;
using System.Windows;

namespace SVGImage.SVG;

internal static class SvgStreams
{
    /// <summary>
    /// The stream of the SVG, or null when it cannot be found.
    /// </summary>
    public static Stream Open(Uri uri)
    {
        if (uri.IsAbsoluteUri && uri.IsFile)
        {
            return File.Exists(uri.LocalPath) ? File.OpenRead(uri.LocalPath) : null;
        }

        if (!uri.IsAbsoluteUri || uri.Scheme == "pack")
        {
            var stream = TryOpen(() => Application.GetResourceStream(uri)?.Stream)
                         ?? TryOpen(() => Application.GetContentStream(uri)?.Stream);
            if (stream != null)
            {
                return stream;
            }
        }

        if (!uri.IsAbsoluteUri)
        {
            var path = Path.Combine(AppContext.BaseDirectory,
                uri.OriginalString.Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar));
            if (File.Exists(path))
            {
                return File.OpenRead(path);
            }
        }

        return null;
    }

    private static Stream TryOpen(Func<Stream> open)
    {
        try
        {
            return open();
        }
        catch (Exception e) when (e is IOException or ArgumentException or InvalidOperationException or UriFormatException)
        {
            return null;
        }
    }
}
