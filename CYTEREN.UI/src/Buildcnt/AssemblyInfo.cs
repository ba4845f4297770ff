using System.Reflection;
using Buildcnt;

// The program's version and names come from the build counter.
[assembly: AssemblyVersion(SBuildCnt.ASSEMBLY_VERSION)]
[assembly: AssemblyFileVersion(SBuildCnt.ASSEMBLY_VERSION)]
[assembly: AssemblyInformationalVersion(SBuildCnt.ASSEMBLY_VERSION + SBuildCnt.GIT_HASHSUFFIX)]
[assembly: AssemblyCompany(SBuildCnt.ASSEMBLY_COMPANY)]
[assembly: AssemblyCopyright(SBuildCnt.ASSEMBLY_COPYRIGHT)]
[assembly: AssemblyProduct(SBuildCnt.ASSEMBLY_PRODUCT)]
[assembly: AssemblyTitle(SBuildCnt.ASSEMBLY_TITLE)]
