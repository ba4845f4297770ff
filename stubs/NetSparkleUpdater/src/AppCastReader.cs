// Stand-in for NetSparkleUpdater's appcast handling: parses an RSS appcast with the sparkle extensions and compares version strings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NetSparkleUpdater;

public static class AppCastReader
{
    private static readonly XNamespace Sparkle = "http://www.andymatuschak.org/xml-namespaces/sparkle";

    /// <summary>
    /// Reads every item of the feed. The version comes from the enclosure's sparkle:version
    /// attribute or the item's sparkle:version element.
    /// </summary>
    public static List<AppCastItem> Parse(string appCastXml)
    {
        var document = XDocument.Parse(appCastXml);
        var channel = document.Root?.Element("channel");
        var appName = channel?.Element("title")?.Value;
        var items = new List<AppCastItem>();

        foreach (var item in channel?.Elements("item") ?? Enumerable.Empty<XElement>())
        {
            var enclosure = item.Element("enclosure");
            var version = (string)enclosure?.Attribute(Sparkle + "version") ?? item.Element(Sparkle + "version")?.Value;
            if (string.IsNullOrWhiteSpace(version))
            {
                continue;
            }

            var shortVersion = (string)enclosure?.Attribute(Sparkle + "shortVersionString")
                               ?? item.Element(Sparkle + "shortVersionString")?.Value;
            items.Add(new AppCastItem
            {
                AppName = appName,
                Title = item.Element("title")?.Value,
                Version = version.Trim(),
                ShortVersion = string.IsNullOrWhiteSpace(shortVersion) ? version.Trim() : shortVersion.Trim(),
                PublicationDate = ParseDate(item.Element("pubDate")?.Value),
                DownloadLink = (string)enclosure?.Attribute("url"),
                UpdateSize = long.TryParse((string)enclosure?.Attribute("length"), out var length) ? length : 0,
                ReleaseNotesLink = item.Element(Sparkle + "releaseNotesLink")?.Value.Trim(),
                Description = item.Element("description")?.Value,
                IsCriticalUpdate = item.Element(Sparkle + "criticalUpdate") != null
                                   || string.Equals((string)enclosure?.Attribute(Sparkle + "criticalUpdate"), "true", StringComparison.OrdinalIgnoreCase)
            });
        }

        return items;
    }

    /// <summary>
    /// Compares dotted versions part by part, numerically where both parts are numbers ("1.10" is
    /// newer than "1.9"); missing parts count as zero, and a pre-release suffix after '-' is older
    /// than the release without one.
    /// </summary>
    public static int CompareVersions(string left, string right)
    {
        SplitSuffix(left, out var leftCore, out var leftSuffix);
        SplitSuffix(right, out var rightCore, out var rightSuffix);
        var leftParts = leftCore.Split('.');
        var rightParts = rightCore.Split('.');

        for (var i = 0; i < Math.Max(leftParts.Length, rightParts.Length); i++)
        {
            var leftPart = i < leftParts.Length ? leftParts[i] : "0";
            var rightPart = i < rightParts.Length ? rightParts[i] : "0";
            int result;
            if (long.TryParse(leftPart, out var leftNumber) && long.TryParse(rightPart, out var rightNumber))
            {
                result = leftNumber.CompareTo(rightNumber);
            }
            else
            {
                result = string.Compare(leftPart, rightPart, StringComparison.OrdinalIgnoreCase);
            }

            if (result != 0)
            {
                return result;
            }
        }

        if (leftSuffix.Length == 0 || rightSuffix.Length == 0)
        {
            return rightSuffix.Length.CompareTo(leftSuffix.Length) switch { > 0 => 1, < 0 => -1, _ => 0 };
        }

        return string.Compare(leftSuffix, rightSuffix, StringComparison.OrdinalIgnoreCase);
    }

    private static void SplitSuffix(string version, out string core, out string suffix)
    {
        version = (version ?? string.Empty).Trim().TrimStart('v', 'V');
        var dash = version.IndexOfAny(new[] { '-', '+' });
        core = dash < 0 ? version : version.Substring(0, dash);
        suffix = dash < 0 ? string.Empty : version.Substring(dash + 1);
    }

    private static DateTime ParseDate(string text)
    {
        if (string.IsNullOrWhiteSpace(text))
        {
            return DateTime.MinValue;
        }

        return DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var date)
            ? date.LocalDateTime
            : DateTime.MinValue;
    }
}
