namespace CYTEREN.Domain.Services.Headsets.Interfaces;

/// <summary>
/// Connects the attached headsets with the calls; it works through the event service alone.
/// </summary>
public interface IHeadsetService
{
}
