/*
 * Holds the platform names that the wizards use when adding configurations, and switches the
 * solution's active configuration to the x64 one with the same name.
 */
namespace IFWizards
{
    using EnvDTE;
    using EnvDTE80;

    class Utils
    {
        public static void ActivateX64Platform( Project project )
        {
			try
			{
				EnvDTE80.Solution2 sl2 = ((EnvDTE80.DTE2)(project.DTE)).Solution as EnvDTE80.Solution2;

				string strActiveConfigName = sl2.SolutionBuild.ActiveConfiguration.Name ;

				foreach( EnvDTE80.SolutionConfiguration2 sc2 in sl2.SolutionBuild.SolutionConfigurations)
				{
					// An active "Debug" configuration becomes "Debug" with x64; if nothing matches
					// or any call throws, the active configuration stays unchanged.
					if( sc2.Name.Equals( strActiveConfigName ) &&
						sc2.PlatformName.Equals( X64PlatformName ) )
					{
						sc2.Activate() ;
						break ;
					}
				}
			}
			catch( System.Exception )
			{
			}
		}
        public static string X64PlatformName
        {
            get { return "x64" ; }
        }
        public static string Win32PlatformName
        {
            get { return "Win32" ; }
        }
    }
}
