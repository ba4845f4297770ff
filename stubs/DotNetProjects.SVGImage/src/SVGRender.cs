// Stand-in for DotNetProjects.SVGImage's SVGRender: reads an SVG document (svg, g, path, rect, circle, ellipse, line, polyline, polygon with fill, stroke, opacity and transform) into a WPF DrawingGroup.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;

namespace SVGImage.SVG;

public class SVGRender
{
    /// <summary>
    /// When set, every painted fill and stroke takes this colour (keeping its own opacity).
    /// </summary>
    public Color? OverrideColor { get; set; }

    public DrawingGroup LoadDrawing(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException(nameof(stream));
        }

        var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        using var reader = XmlReader.Create(stream, settings);
        var root = XDocument.Load(reader).Root ?? throw new InvalidDataException("The SVG document is empty.");

        var content = ReadContainer(root, new SvgStyle().Inherit(ReadProperties(root)));

        // The viewport is the width and height of the root, in the viewBox's units when only those
        // are given; the content is scaled uniformly and centred into it.
        var viewBox = ParseViewBox(Attribute(root, "viewBox"));
        var width = ParseLength(Attribute(root, "width"));
        var height = ParseLength(Attribute(root, "height"));
        Rect viewport;
        if (viewBox.HasValue)
        {
            var box = viewBox.Value;
            viewport = new Rect(0, 0, width ?? box.Width, height ?? box.Height);
            var scale = Math.Min(viewport.Width / box.Width, viewport.Height / box.Height);
            var offsetX = (viewport.Width - box.Width * scale) / 2 - box.X * scale;
            var offsetY = (viewport.Height - box.Height * scale) / 2 - box.Y * scale;
            content.Transform = new MatrixTransform(scale, 0, 0, scale, offsetX, offsetY);
        }
        else if (width.HasValue && height.HasValue)
        {
            viewport = new Rect(0, 0, width.Value, height.Value);
        }
        else
        {
            content.Freeze();
            return content;
        }

        // A transparent rectangle keeps the empty margins of the viewport in the drawing's bounds.
        var drawing = new DrawingGroup { ClipGeometry = new RectangleGeometry(viewport) };
        drawing.Children.Add(new GeometryDrawing(Brushes.Transparent, null, new RectangleGeometry(viewport)));
        drawing.Children.Add(content);
        drawing.Freeze();
        return drawing;
    }

    private DrawingGroup ReadContainer(XElement element, SvgStyle style)
    {
        var group = new DrawingGroup();
        foreach (var child in element.Elements())
        {
            var drawing = ReadElement(child, style);
            if (drawing != null)
            {
                group.Children.Add(drawing);
            }
        }

        return group;
    }

    private Drawing ReadElement(XElement element, SvgStyle parentStyle)
    {
        var properties = ReadProperties(element);
        if (properties.TryGetValue("display", out var display) && display == "none")
        {
            return null;
        }

        var style = parentStyle.Inherit(properties);
        Drawing drawing;
        switch (element.Name.LocalName)
        {
            case "g":
            case "a":
            case "svg":
            case "switch":
                drawing = ReadContainer(element, style);
                break;
            case "path":
                drawing = Paint(SvgPathParser.Parse(Attribute(element, "d") ?? string.Empty, style.FillRule), style);
                break;
            case "rect":
                drawing = Paint(ReadRect(element), style);
                break;
            case "circle":
                var radius = Number(element, "r");
                drawing = Paint(new EllipseGeometry(new Point(Number(element, "cx"), Number(element, "cy")), radius, radius), style);
                break;
            case "ellipse":
                drawing = Paint(new EllipseGeometry(new Point(Number(element, "cx"), Number(element, "cy")), Number(element, "rx"), Number(element, "ry")), style);
                break;
            case "line":
                drawing = Paint(new LineGeometry(new Point(Number(element, "x1"), Number(element, "y1")), new Point(Number(element, "x2"), Number(element, "y2"))), style);
                break;
            case "polyline":
                drawing = Paint(ReadPolygon(element, false, style.FillRule), style);
                break;
            case "polygon":
                drawing = Paint(ReadPolygon(element, true, style.FillRule), style);
                break;
            // Text, use and image elements also land here and draw nothing in this stub, unlike
            // the library, which renders them.
            default:
                // defs, title, metadata, gradients, clip paths and the rest draw nothing themselves.
                return null;
        }

        if (drawing == null)
        {
            return null;
        }

        var transform = ParseTransform(Attribute(element, "transform"));
        var opacity = properties.TryGetValue("opacity", out var opacityText) ? ParseNumber(opacityText) ?? 1 : 1;
        if (transform == null && opacity >= 1)
        {
            return drawing;
        }

        if (drawing is not DrawingGroup wrapper || wrapper.Transform != null)
        {
            wrapper = new DrawingGroup();
            wrapper.Children.Add(drawing);
        }

        wrapper.Transform = transform;
        wrapper.Opacity = opacity;
        return wrapper;
    }

    private Drawing Paint(Geometry geometry, SvgStyle style)
    {
        var fill = CreateBrush(style.Fill, style.FillOpacity);
        var stroke = CreateBrush(style.Stroke, style.StrokeOpacity);
        Pen pen = null;
        if (stroke != null && style.StrokeWidth > 0)
        {
            pen = new Pen(stroke, style.StrokeWidth)
            {
                StartLineCap = style.LineCap,
                EndLineCap = style.LineCap,
                LineJoin = style.LineJoin
            };
        }

        if (fill == null && pen == null)
        {
            return null;
        }

        return new GeometryDrawing(fill, pen, geometry);
    }

    private Brush CreateBrush(Color? color, double opacity)
    {
        if (!color.HasValue)
        {
            return null;
        }

        var paint = color.Value;
        if (OverrideColor.HasValue)
        {
            var replacement = OverrideColor.Value;
            paint = Color.FromArgb((byte)(replacement.A * paint.A / 255), replacement.R, replacement.G, replacement.B);
        }

        paint.A = (byte)Math.Round(paint.A * Math.Clamp(opacity, 0, 1));
        var brush = new SolidColorBrush(paint);
        brush.Freeze();
        return brush;
    }

    private static Geometry ReadRect(XElement element)
    {
        var rect = new Rect(Number(element, "x"), Number(element, "y"), Math.Max(0, Number(element, "width")), Math.Max(0, Number(element, "height")));
        var rx = ParseLength(Attribute(element, "rx"));
        var ry = ParseLength(Attribute(element, "ry"));
        return new RectangleGeometry(rect, rx ?? ry ?? 0, ry ?? rx ?? 0);
    }

    private static Geometry ReadPolygon(XElement element, bool closed, FillRule fillRule)
    {
        var numbers = SvgPathParser.ParseNumbers(Attribute(element, "points") ?? string.Empty);
        var points = new List<Point>();
        for (var i = 0; i + 1 < numbers.Count; i += 2)
        {
            points.Add(new Point(numbers[i], numbers[i + 1]));
        }

        var geometry = new PathGeometry { FillRule = fillRule };
        if (points.Count > 0)
        {
            geometry.Figures.Add(new PathFigure(points[0], points.Skip(1).Select(p => (PathSegment)new LineSegment(p, true)), closed));
        }

        return geometry;
    }

    /// <summary>
    /// Presentation attributes, overridden by the declarations of the style attribute.
    /// </summary>
    private static Dictionary<string, string> ReadProperties(XElement element)
    {
        var properties = element.Attributes()
            .Where(a => a.Name.NamespaceName.Length == 0)
            .ToDictionary(a => a.Name.LocalName, a => a.Value.Trim());
        if (properties.TryGetValue("style", out var declarations))
        {
            foreach (var declaration in declarations.Split(';'))
            {
                var colon = declaration.IndexOf(':');
                if (colon > 0)
                {
                    properties[declaration.Substring(0, colon).Trim()] = declaration.Substring(colon + 1).Trim();
                }
            }
        }

        return properties;
    }

    private static string Attribute(XElement element, string name)
    {
        return element.Attribute(name)?.Value;
    }

    private static double Number(XElement element, string name)
    {
        return ParseLength(Attribute(element, name)) ?? 0;
    }

    internal static double? ParseNumber(string text)
    {
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : null;
    }

    /// <summary>
    /// A length in user units; px is the unit itself, pt, mm, cm and in are converted at 96 dpi, and
    /// percentages are not resolved (null).
    /// </summary>
    internal static double? ParseLength(string text)
    {
        if (string.IsNullOrWhiteSpace(text) || text.EndsWith('%'))
        {
            return null;
        }

        var match = Regex.Match(text.Trim(), @"^([-+]?(?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?)\s*([a-z]*)$");
        if (!match.Success)
        {
            return null;
        }

        var value = ParseNumber(match.Groups[1].Value) ?? 0;
        return match.Groups[2].Value switch
        {
            "pt" => value * 96 / 72,
            "pc" => value * 16,
            "mm" => value * 96 / 25.4,
            "cm" => value * 96 / 2.54,
            "in" => value * 96,
            _ => value
        };
    }

    private static Rect? ParseViewBox(string text)
    {
        var numbers = SvgPathParser.ParseNumbers(text ?? string.Empty);
        if (numbers.Count != 4 || numbers[2] <= 0 || numbers[3] <= 0)
        {
            return null;
        }

        return new Rect(numbers[0], numbers[1], numbers[2], numbers[3]);
    }

    /// <summary>
    /// The SVG transform list (matrix, translate, scale, rotate, skewX, skewY); the rightmost one is
    /// applied to the shape first.
    /// </summary>
    internal static Transform ParseTransform(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return null;
        }

        var result = Matrix.Identity;
        foreach (Match match in Regex.Matches(text, @"(\w+)\s*\(([^)]*)\)"))
        {
            var a = SvgPathParser.ParseNumbers(match.Groups[2].Value);
            double Arg(int index, double fallback) => index < a.Count ? a[index] : fallback;
            var matrix = Matrix.Identity;
            switch (match.Groups[1].Value)
            {
                case "matrix":
                    matrix = new Matrix(Arg(0, 1), Arg(1, 0), Arg(2, 0), Arg(3, 1), Arg(4, 0), Arg(5, 0));
                    break;
                case "translate":
                    matrix.Translate(Arg(0, 0), Arg(1, 0));
                    break;
                case "scale":
                    matrix.Scale(Arg(0, 1), Arg(1, Arg(0, 1)));
                    break;
                case "rotate":
                    matrix.RotateAt(Arg(0, 0), Arg(1, 0), Arg(2, 0));
                    break;
                case "skewX":
                    matrix = new Matrix(1, 0, Math.Tan(Arg(0, 0) * Math.PI / 180), 1, 0, 0);
                    break;
                case "skewY":
                    matrix = new Matrix(1, Math.Tan(Arg(0, 0) * Math.PI / 180), 0, 1, 0, 0);
                    break;
            }

            result = Matrix.Multiply(matrix, result);
        }

        var transform = new MatrixTransform(result);
        transform.Freeze();
        return transform;
    }

    /// <summary>
    /// The inherited paint properties of an element.
    /// </summary>
    private sealed class SvgStyle
    {
        public Color? Fill { get; private set; } = Colors.Black;
        public Color? Stroke { get; private set; }
        public double FillOpacity { get; private set; } = 1;
        public double StrokeOpacity { get; private set; } = 1;
        public double StrokeWidth { get; private set; } = 1;
        public FillRule FillRule { get; private set; } = FillRule.Nonzero;
        public PenLineCap LineCap { get; private set; } = PenLineCap.Flat;
        public PenLineJoin LineJoin { get; private set; } = PenLineJoin.Miter;
        public Color CurrentColor { get; private set; } = Colors.Black;

        public SvgStyle Inherit(IReadOnlyDictionary<string, string> properties)
        {
            var style = (SvgStyle)MemberwiseClone();
            if (properties.TryGetValue("color", out var color))
            {
                style.CurrentColor = ParsePaint(color, style.CurrentColor) ?? style.CurrentColor;
            }

            if (properties.TryGetValue("fill", out var fill))
            {
                style.Fill = ParsePaint(fill, style.CurrentColor);
            }

            if (properties.TryGetValue("stroke", out var stroke))
            {
                style.Stroke = ParsePaint(stroke, style.CurrentColor);
            }

            if (properties.TryGetValue("fill-opacity", out var fillOpacity))
            {
                style.FillOpacity = ParseNumber(fillOpacity) ?? 1;
            }

            if (properties.TryGetValue("stroke-opacity", out var strokeOpacity))
            {
                style.StrokeOpacity = ParseNumber(strokeOpacity) ?? 1;
            }

            if (properties.TryGetValue("stroke-width", out var strokeWidth))
            {
                style.StrokeWidth = ParseLength(strokeWidth) ?? 1;
            }

            if (properties.TryGetValue("fill-rule", out var fillRule))
            {
                style.FillRule = fillRule == "evenodd" ? FillRule.EvenOdd : FillRule.Nonzero;
            }

            if (properties.TryGetValue("stroke-linecap", out var lineCap))
            {
                style.LineCap = lineCap switch { "round" => PenLineCap.Round, "square" => PenLineCap.Square, _ => PenLineCap.Flat };
            }

            if (properties.TryGetValue("stroke-linejoin", out var lineJoin))
            {
                style.LineJoin = lineJoin switch { "round" => PenLineJoin.Round, "bevel" => PenLineJoin.Bevel, _ => PenLineJoin.Miter };
            }

            return style;
        }

        /// <summary>
        /// A colour, or null for none. Gradient references are painted with their fallback colour,
        /// or black when they name none.
        /// </summary>
        private static Color? ParsePaint(string text, Color currentColor)
        {
            text = text.Trim();
            if (text.StartsWith("url(", StringComparison.Ordinal))
            {
                var fallback = text.Substring(text.IndexOf(')') + 1).Trim();
                return fallback.Length > 0 ? ParsePaint(fallback, currentColor) : Colors.Black;
            }

            switch (text)
            {
                case "none":
                    return null;
                case "currentColor":
                    return currentColor;
                case "transparent":
                    return Colors.Transparent;
            }

            if (Regex.IsMatch(text, "^#[0-9a-fA-F]{3}$"))
            {
                text = $"#{text[1]}{text[1]}{text[2]}{text[2]}{text[3]}{text[3]}";
            }

            var rgb = Regex.Match(text, @"^rgba?\(([^)]*)\)$");
            if (rgb.Success)
            {
                var parts = rgb.Groups[1].Value.Split(',').Select(p => p.Trim()).ToArray();
                byte Channel(string part) => (byte)Math.Clamp(part.EndsWith('%') ? (ParseNumber(part.TrimEnd('%')) ?? 0) * 2.55 : ParseNumber(part) ?? 0, 0, 255);
                var alpha = parts.Length > 3 ? (byte)Math.Clamp((ParseNumber(parts[3]) ?? 1) * 255, 0, 255) : (byte)255;
                return parts.Length >= 3 ? Color.FromArgb(alpha, Channel(parts[0]), Channel(parts[1]), Channel(parts[2])) : Colors.Black;
            }

            try
            {
                return (Color)ColorConverter.ConvertFromString(text);
            }
            catch (FormatException)
            {
                return Colors.Black;
            }
        }
    }
}
