using System.Reflection;
using System.Resources;
using Intel.Fortran.Settings;

// The assembly's attributes, all taken from the Version class.
[assembly: AssemblyVersion(Version.Assembly)]
[assembly: AssemblyFileVersion(Version.File)]
[assembly: AssemblyCompany(Version.AssemblyCompany)]
[assembly: AssemblyCopyright(Version.AssemblyCopyright)]
[assembly: AssemblyTrademark(Version.AssemblyTrademark)]
[assembly: AssemblyCulture(Version.AssemblyCulture)]
[assembly: AssemblyConfiguration(Version.AssemblyConfiguration)]
[assembly: NeutralResourcesLanguage(Version.NeutralResourcesLanguage)]
