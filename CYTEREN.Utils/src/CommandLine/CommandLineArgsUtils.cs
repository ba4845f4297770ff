using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace CYTEREN.Utils.CommandLine;

/// <summary>
/// Reads the program's arguments (/KEY="value" or /KEY for a switch, as the protocol handlers
/// that RegistryUtils registers pass them) and hands them between instances: a second instance
/// sends its command line to the running one as a WM_COPYDATA message.
/// </summary>
public static class CommandLineArgsUtils
{
    internal const int WmCopyData = 0x004A;

    /// <summary>
    /// Marks a WM_COPYDATA message as a command line of this program.
    /// </summary>
    internal static readonly IntPtr CopyDataId = new(0x43595452);

    private static readonly Regex ArgumentRegex = new("/(?<key>[A-Za-z]+)(=(\"(?<value>[^\"]*)\"|(?<value>[^\\s\"]*)))?", RegexOptions.Compiled);

    [StructLayout(LayoutKind.Sequential)]
    internal struct CopyDataStruct
    {
        public IntPtr DwData;
        public int CbData;
        public IntPtr LpData;
    }

    /// <summary>
    /// The command line of this process without the program itself, or null when it holds no
    /// argument.
    /// </summary>
    public static string? GetCommandLineArgs()
    {
        var commandLine = Environment.CommandLine.TrimStart();
        // The program name comes first, quoted or up to the first blank; the arguments may follow
        // without a blank ("exe"/PHONENUMBER="...").
        var end = commandLine.StartsWith('"') ? commandLine.IndexOf('"', 1) + 1 : commandLine.IndexOf(' ');
        var args = end <= 0 ? string.Empty : commandLine[end..].Trim();
        return Parse(args) is null ? null : args;
    }

    /// <summary>
    /// The arguments a window message carries, or null when it is no command line of this program.
    /// </summary>
    public static CommandLineArgs? CreateCommandLineArgs(int msg, IntPtr lParam)
    {
        if (msg != WmCopyData || lParam == IntPtr.Zero)
        {
            return null;
        }

        var copyData = Marshal.PtrToStructure<CopyDataStruct>(lParam);
        if (copyData.DwData != CopyDataId || copyData.LpData == IntPtr.Zero)
        {
            return null;
        }

        return Parse(Marshal.PtrToStringUni(copyData.LpData, copyData.CbData / 2));
    }

    /// <summary>
    /// A serial fax, a fax printer job, PDF files to fax or a number to call / meeting to join,
    /// checked in that order; null when none of their keys is given.
    /// </summary>
    public static CommandLineArgs? Parse(string? args)
    {
        if (string.IsNullOrWhiteSpace(args))
        {
            return null;
        }

        var values = ArgumentRegex.Matches(args)
                                  .GroupBy(match => match.Groups["key"].Value.ToUpperInvariant())
                                  .ToDictionary(group => group.Key, group => group.Select(match => match.Groups["value"].Value).ToList());

        string? Value(string key) => values.TryGetValue(key, out var list) ? list.FirstOrDefault() : null;
        bool Switch(string key) => values.TryGetValue(key, out var list) && !list.Contains("0") && !list.Contains("false", StringComparer.OrdinalIgnoreCase);

        if (!string.IsNullOrEmpty(Value("SERIALFAXINPUTFILE")))
        {
            return new SerialFaxCommandLineArgs
            {
                SerialFaxInputFile = Value("SERIALFAXINPUTFILE")!,
                SerialFaxOutputFile = Value("SERIALFAXOUTPUTFILE") ?? string.Empty,
                DeletePdfFilesAfterSent = Switch("DELETEPDFFILESAFTERSENT"),
                CountOfConcurrentSerialFaxes = int.TryParse(Value("COUNTOFCONCURRENTSERIALFAXES"), out var count) ? count : 1
            };
        }

        if (!string.IsNullOrEmpty(Value("TEXTFILE")))
        {
            return new FaxPrinterCommandLineArgs
            {
                TextFile = Value("TEXTFILE")!,
                PdfFile = Value("PDFFILE") ?? string.Empty
            };
        }

        if (values.TryGetValue("PDFFILE", out var pdfFiles))
        {
            return new FaxCommandLineArgs
            {
                FaxNumber = Value("FAXNUMBER") ?? string.Empty,
                PdfFiles = pdfFiles.Where(pdfFile => !string.IsNullOrEmpty(pdfFile)).ToList(),
                DeletePdfAfterSent = Switch("DELETEPDFAFTERSENT")
            };
        }

        var phoneNumber = StripScheme(Value("PHONENUMBER"));
        var neonMeetingId = GetMeetingId(Value("NEONURL"));
        if (string.IsNullOrEmpty(phoneNumber) && string.IsNullOrEmpty(neonMeetingId))
        {
            return null;
        }

        return new CommonCommandLineArgs { PhoneNumber = phoneNumber, NeonMeetingId = neonMeetingId };
    }

    /// <summary>
    /// "tel:+49 30 123", "callto://0301234" and "sip:100@pbx" give the number or address alone.
    /// </summary>
    private static string? StripScheme(string? link)
    {
        if (string.IsNullOrEmpty(link))
        {
            return link;
        }

        var value = Uri.UnescapeDataString(link);
        var colon = value.IndexOf(':');
        if (colon > 0 && new[] { "tel", "callto", "phone", "sip", "cyteren.callto" }.Contains(value[..colon], StringComparer.OrdinalIgnoreCase))
        {
            value = value[(colon + 1)..];
        }

        return value.Trim('/', ' ');
    }

    /// <summary>
    /// The meeting of a link such as "neonapp://join/4711" or "neonapp://join?meetingId=4711".
    /// </summary>
    private static string? GetMeetingId(string? link)
    {
        if (string.IsNullOrEmpty(link))
        {
            return link;
        }

        var query = Regex.Match(link, "[?&](meetingId|id)=(?<id>[^&]+)", RegexOptions.IgnoreCase);
        if (query.Success)
        {
            return Uri.UnescapeDataString(query.Groups["id"].Value);
        }

        var path = link.Contains("://", StringComparison.Ordinal) ? link[(link.IndexOf("://", StringComparison.Ordinal) + 3)..] : link;
        return path.Split('?')[0].Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
    }
}
