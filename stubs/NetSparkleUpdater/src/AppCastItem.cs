// Stand-in for NetSparkleUpdater's AppCastItem: one release of an appcast feed.
using System;

namespace NetSparkleUpdater;

public class AppCastItem
{
    public string AppName { get; set; }
    public string Title { get; set; }

    /// <summary>
    /// The version that is compared with the installed one (sparkle:version).
    /// </summary>
    public string Version { get; set; }

    /// <summary>
    /// The version shown to the user (sparkle:shortVersionString); the Version when the feed gives none.
    /// </summary>
    public string ShortVersion { get; set; }

    public DateTime PublicationDate { get; set; }
    public string DownloadLink { get; set; }
    public long UpdateSize { get; set; }
    public string ReleaseNotesLink { get; set; }
    public string Description { get; set; }
    public bool IsCriticalUpdate { get; set; }
}
