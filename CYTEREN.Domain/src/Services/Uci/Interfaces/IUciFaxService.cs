using CYTEREN.Domain.Models.Uci.Lists;

namespace CYTEREN.Domain.Services.Uci.Interfaces;

/// <summary>
/// Sends faxes through the server and follows the state of the faxes being sent.
/// </summary>
public interface IUciFaxService
{
    /// <summary>
    /// The fax whose state changed, at each change; the same UciFax object is handed on for every
    /// change of one fax. No replay.
    /// </summary>
    IObservable<UciFax> SendingFaxChanged { get; }

    /// <summary>
    /// Sends the document to the number; the server's id of the fax, or empty when sending could
    /// not start.
    /// </summary>
    Task<string> SendFaxAsync(string faxNumber, string filePath);
}
