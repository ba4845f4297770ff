// Stand-in for DotNetProjects.SVGImage's SvgIcon markup extension: gives the SVG at a path as a frozen DrawingImage.
using System;
using System.Windows.Markup;
using System.Windows.Media;

namespace SVGImage.SVG;

public class SvgIconExtension : MarkupExtension
{
    public SvgIconExtension(string path)
    {
        Path = path;
    }

    public string Path { get; set; }

    public Color? OverrideColor { get; set; }

    /// <summary>
    /// An SVG that cannot be found gives an empty image.
    /// </summary>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        Drawing drawing = null;
        if (!string.IsNullOrEmpty(Path) && Uri.TryCreate(Path, UriKind.RelativeOrAbsolute, out var uri))
        {
            using var stream = SvgStreams.Open(uri);
            if (stream != null)
            {
                drawing = new SVGRender { OverrideColor = OverrideColor }.LoadDrawing(stream);
            }
        }

        var image = drawing != null ? new DrawingImage(drawing) : new DrawingImage();
        image.Freeze();
        return image;
    }
}
