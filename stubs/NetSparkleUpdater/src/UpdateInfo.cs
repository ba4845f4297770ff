// Stand-in for NetSparkleUpdater's UpdateInfo and UpdateStatus: the result of an update check.
using System.Collections.Generic;

namespace NetSparkleUpdater;

public enum UpdateStatus
{
    UpdateAvailable,
    UpdateNotAvailable,
    CouldNotDetermine
}

public class UpdateInfo
{
    public UpdateInfo(UpdateStatus status, List<AppCastItem> updates = null)
    {
        Status = status;
        Updates = updates ?? new List<AppCastItem>();
    }

    public UpdateStatus Status { get; }

    /// <summary>
    /// The releases newer than the installed version, newest first.
    /// </summary>
    public List<AppCastItem> Updates { get; }
}
