namespace CYTEREN.Utils.CommandLine;

/// <summary>
/// A print job of the fax printer: the text file with the fax number (/TEXTFILE="...") and the
/// printed PDF (/PDFFILE="...").
/// </summary>
public class FaxPrinterCommandLineArgs : CommandLineArgs
{
    public string TextFile { get; init; } = string.Empty;

    public string PdfFile { get; init; } = string.Empty;
}
