namespace CYTEREN.Domain.Models.Various.Update;

/// <summary>
/// Step of the update check, the download and the installation of a newer version. Undefined is
/// the state before any check; UpdateAvailableAfterCheckSuppress is a newer version that the
/// automatic check is told to skip.
/// </summary>
public enum UpdateState
{
    Undefined,
    CheckStarted,
    CheckInProgress,
    CheckSuccessful,
    CheckSuccessfulNewestUpdateAvailable,
    CheckError,
    CheckCanceled,
    UpdateAvailable,
    UpdateAvailableAfterCheckSuppress,
    UpdateCanceled,
    DownloadStarted,
    DownloadInProgress,
    DownloadSuccessful,
    DownloadError,
    DownloadCanceled,
    InstallationAskForConfirmation
}
