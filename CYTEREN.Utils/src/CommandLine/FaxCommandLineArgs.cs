using System.Collections.Generic;

namespace CYTEREN.Utils.CommandLine;

/// <summary>
/// PDF files to send as faxes (/PDFFILE="...", once per file), to an optional number
/// (/FAXNUMBER=...); /DELETEPDFAFTERSENT removes the files once sent.
/// </summary>
public class FaxCommandLineArgs : CommandLineArgs
{
    public string FaxNumber { get; init; } = string.Empty;

    public List<string> PdfFiles { get; init; } = new();

    public bool DeletePdfAfterSent { get; init; }
}
