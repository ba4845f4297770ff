// Stand-in for DotNetProjects.SVGImage's path reader: turns SVG path data (M L H V C S Q T A Z, absolute and relative, compact number forms) into a WPF PathGeometry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace SVGImage.SVG;

internal sealed class SvgPathParser
{
    private readonly string _text;
    private int _position;

    private SvgPathParser(string text)
    {
        _text = text;
    }

    public static PathGeometry Parse(string data, FillRule fillRule)
    {
        var parser = new SvgPathParser(data);
        var geometry = new PathGeometry { FillRule = fillRule };
        PathFigure figure = null;
        var current = new Point();
        var start = new Point();
        var lastControl = new Point();
        var previous = ' ';
        var command = ' ';

        while (parser.SkipSeparators())
        {
            var c = parser._text[parser._position];
            if (char.IsLetter(c))
            {
                command = c;
                parser._position++;
            }
            else if (command == ' ')
            {
                break;
            }

            var relative = char.IsLower(command);
            var origin = relative ? current : new Point();
            var upper = char.ToUpperInvariant(command);

            if (upper != 'M' && upper != 'Z' && figure == null)
            {
                figure = NewFigure(geometry, current);
            }

            switch (upper)
            {
                case 'M':
                    current = parser.ReadPoint(origin);
                    start = current;
                    figure = NewFigure(geometry, current);
                    // Further coordinate pairs after a move are line segments.
                    command = relative ? 'l' : 'L';
                    break;
                case 'L':
                    current = parser.ReadPoint(origin);
                    figure.Segments.Add(new LineSegment(current, true));
                    break;
                case 'H':
                    current = new Point(parser.ReadNumber() + (relative ? current.X : 0), current.Y);
                    figure.Segments.Add(new LineSegment(current, true));
                    break;
                case 'V':
                    current = new Point(current.X, parser.ReadNumber() + (relative ? current.Y : 0));
                    figure.Segments.Add(new LineSegment(current, true));
                    break;
                case 'C':
                {
                    var control1 = parser.ReadPoint(origin);
                    lastControl = parser.ReadPoint(origin);
                    current = parser.ReadPoint(origin);
                    figure.Segments.Add(new BezierSegment(control1, lastControl, current, true));
                    break;
                }
                case 'S':
                {
                    var control1 = previous is 'C' or 'S' ? Reflect(lastControl, current) : current;
                    lastControl = parser.ReadPoint(origin);
                    current = parser.ReadPoint(origin);
                    figure.Segments.Add(new BezierSegment(control1, lastControl, current, true));
                    break;
                }
                case 'Q':
                    lastControl = parser.ReadPoint(origin);
                    current = parser.ReadPoint(origin);
                    figure.Segments.Add(new QuadraticBezierSegment(lastControl, current, true));
                    break;
                case 'T':
                    lastControl = previous is 'Q' or 'T' ? Reflect(lastControl, current) : current;
                    current = parser.ReadPoint(origin);
                    figure.Segments.Add(new QuadraticBezierSegment(lastControl, current, true));
                    break;
                case 'A':
                {
                    var radiusX = Math.Abs(parser.ReadNumber());
                    var radiusY = Math.Abs(parser.ReadNumber());
                    var rotation = parser.ReadNumber();
                    var largeArc = parser.ReadFlag();
                    var sweep = parser.ReadFlag();
                    current = parser.ReadPoint(origin);
                    figure.Segments.Add(new ArcSegment(current, new Size(radiusX, radiusY), rotation, largeArc,
                        sweep ? SweepDirection.Clockwise : SweepDirection.Counterclockwise, true));
                    break;
                }
                case 'Z':
                    if (figure != null)
                    {
                        figure.IsClosed = true;
                    }

                    // A drawing command after the close starts a new figure at the closed figure's start.
                    figure = null;
                    current = start;
                    command = ' ';
                    break;
                default:
                    throw new FormatException($"Unknown path command '{command}'.");
            }

            previous = upper;
        }

        geometry.Freeze();
        return geometry;
    }

    /// <summary>
    /// All numbers of a list separated by white space or commas (viewBox, points, transform arguments).
    /// </summary>
    public static List<double> ParseNumbers(string text)
    {
        var parser = new SvgPathParser(text);
        var numbers = new List<double>();
        while (parser.SkipSeparators())
        {
            numbers.Add(parser.ReadNumber());
        }

        return numbers;
    }

    private static PathFigure NewFigure(PathGeometry geometry, Point start)
    {
        var figure = new PathFigure { StartPoint = start, IsFilled = true };
        geometry.Figures.Add(figure);
        return figure;
    }

    private static Point Reflect(Point control, Point around)
    {
        return new Point(2 * around.X - control.X, 2 * around.Y - control.Y);
    }

    /// <summary>
    /// Skips white space and commas; false at the end of the text.
    /// </summary>
    private bool SkipSeparators()
    {
        while (_position < _text.Length && (char.IsWhiteSpace(_text[_position]) || _text[_position] == ','))
        {
            _position++;
        }

        return _position < _text.Length;
    }

    private Point ReadPoint(Point origin)
    {
        var x = ReadNumber();
        var y = ReadNumber();
        return new Point(origin.X + x, origin.Y + y);
    }

    /// <summary>
    /// An arc flag is a single 0 or 1 and may touch the next number ("a1 1 0 011 1").
    /// </summary>
    private bool ReadFlag()
    {
        SkipSeparators();
        if (_position >= _text.Length || (_text[_position] != '0' && _text[_position] != '1'))
        {
            throw new FormatException($"Arc flag expected at {_position}.");
        }

        return _text[_position++] == '1';
    }

    /// <summary>
    /// Reads a number that ends where it can no longer go on, so "10-5" gives 10 and -5 and "1.5.5"
    /// gives 1.5 and .5.
    /// </summary>
    private double ReadNumber()
    {
        SkipSeparators();
        var begin = _position;
        if (_position < _text.Length && (_text[_position] == '-' || _text[_position] == '+'))
        {
            _position++;
        }

        var seenDot = false;
        while (_position < _text.Length && (char.IsDigit(_text[_position]) || (_text[_position] == '.' && !seenDot)))
        {
            seenDot |= _text[_position] == '.';
            _position++;
        }

        if (_position < _text.Length && (_text[_position] == 'e' || _text[_position] == 'E') && _position + 1 < _text.Length
            && (char.IsDigit(_text[_position + 1]) || _text[_position + 1] == '-' || _text[_position + 1] == '+'))
        {
            _position += 2;
            while (_position < _text.Length && char.IsDigit(_text[_position]))
            {
                _position++;
            }
        }

        if (!double.TryParse(_text.AsSpan(begin, _position - begin), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
        {
            throw new FormatException($"Number expected at {begin} in \"{_text}\".");
        }

        return value;
    }
}
