namespace CYTEREN.Utils.CommandLine;

/// <summary>
/// A serial fax: the list of numbers (/SERIALFAXINPUTFILE="..."), the PDF sent to each of them
/// (/SERIALFAXOUTPUTFILE="..."), /DELETEPDFFILESAFTERSENT and how many are sent at once
/// (/COUNTOFCONCURRENTSERIALFAXES=n).
/// </summary>
public class SerialFaxCommandLineArgs : CommandLineArgs
{
    public string SerialFaxInputFile { get; init; } = string.Empty;

    public string SerialFaxOutputFile { get; init; } = string.Empty;

    public bool DeletePdfFilesAfterSent { get; init; }

    public int CountOfConcurrentSerialFaxes { get; init; } = 1;
}
