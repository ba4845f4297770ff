namespace Buildcnt;

/// <summary>
/// Const values are copied into callers at compile time, so rebuild them after any change.
/// </summary>
internal struct SBuildCnt
{
    public const string ASSEMBLY_VERSION = "8.0.0.431";
    public const string ASSEMBLY_COMPANY = "CYTEREN GmbH";
    public const string ASSEMBLY_COPYRIGHT = "Copyright CYTEREN GmbH";
    public const string ASSEMBLY_PRODUCT = "CYTEREN";
    public const string ASSEMBLY_TITLE = "CYTEREN";
    public const string GIT_HASHSUFFIX = "";
}
