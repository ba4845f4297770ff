// Stand-in for DotNetProjects.SVGImage's SVGImage element: loads the SVG named by UriSource and draws it scaled uniformly into its space.
using System;
using System.Windows;
using System.Windows.Media;
using System.Diagnostics;

namespace SVGImage.SVG;

public class SVGImage : FrameworkElement
{
    public static readonly DependencyProperty UriSourceProperty = DependencyProperty.Register(
        nameof(UriSource), typeof(Uri), typeof(SVGImage), new FrameworkPropertyMetadata(null, OnSourceChanged));

    public static readonly DependencyProperty OverrideColorProperty = DependencyProperty.Register(
        nameof(OverrideColor), typeof(Color?), typeof(SVGImage), new FrameworkPropertyMetadata(null, OnSourceChanged));

    private Drawing _drawing;

    public Uri UriSource
    {
        get => (Uri)GetValue(UriSourceProperty);
        set => SetValue(UriSourceProperty, value);
    }

    /// <summary>
    /// Paints every shape of the SVG in this colour.
    /// </summary>
    public Color? OverrideColor
    {
        get => (Color?)GetValue(OverrideColorProperty);
        set => SetValue(OverrideColorProperty, value);
    }

    private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        ((SVGImage)d).Reload();
    }

    /// <summary>
    /// A source that is missing or not readable leaves the image empty.
    /// </summary>
    private void Reload()
    {
        _drawing = null;
        if (UriSource != null)
        {
            try
            {
                using var stream = SvgStreams.Open(UriSource);
                if (stream != null)
                {
                    _drawing = new SVGRender { OverrideColor = OverrideColor }.LoadDrawing(stream);
                }
            }
            catch (Exception e)
            {
                Trace.TraceWarning($"SVG {UriSource} could not be read: {e.Message}");
            }
        }

        InvalidateMeasure();
        InvalidateVisual();
    }

    /// <summary>
    /// The drawing's own size, shrunk or grown uniformly to the space offered.
    /// </summary>
    protected override Size MeasureOverride(Size availableSize)
    {
        var bounds = _drawing?.Bounds ?? Rect.Empty;
        if (bounds.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
        {
            return new Size();
        }

        var scale = Math.Min(availableSize.Width / bounds.Width, availableSize.Height / bounds.Height);
        if (double.IsInfinity(scale))
        {
            scale = 1;
        }

        return new Size(bounds.Width * scale, bounds.Height * scale);
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        var bounds = _drawing?.Bounds ?? Rect.Empty;
        if (bounds.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0 || ActualWidth <= 0 || ActualHeight <= 0)
        {
            return;
        }

        var scale = Math.Min(ActualWidth / bounds.Width, ActualHeight / bounds.Height);
        var offsetX = (ActualWidth - bounds.Width * scale) / 2 - bounds.X * scale;
        var offsetY = (ActualHeight - bounds.Height * scale) / 2 - bounds.Y * scale;
        drawingContext.PushTransform(new MatrixTransform(scale, 0, 0, scale, offsetX, offsetY));
        drawingContext.DrawDrawing(_drawing);
        drawingContext.Pop();
    }
}
