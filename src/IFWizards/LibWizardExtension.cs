namespace IFWizards
{
    using EnvDTE;
    using EnvDTE80;
	using Microsoft.VisualStudio.TemplateWizard ;
    using Microsoft.VisualStudio.VFProject;
	using System.Collections.Generic ;
	using System.Resources;
    using System.Windows.Forms ;

    /// <summary>
    /// Wizard loads during static library project creation and sets some project properties.
    /// </summary>
    public class LibWizardExtension : IWizard
	{
    /// <summary>
    /// Dictionary with customer arguments
    /// </summary>
    private Dictionary< string, string > gReplacementsDictionary = null ;
    /// <summary>
    /// Runs custom wizard logic at the beginning of a template wizard run.
    /// </summary>
    /// <param name="automationObject">The automation object being extended, or null.</param>
    /// <param name="replacementsDictionary">
    /// A dictionary of standard parameters to be replaced in the template.
    /// </param>
    /// <param name="runKind">
    /// A WizardRunKind indicating the type of wizard run.
    /// </param>
    /// <param name="customParams">
    /// An object array from the .vstemplate file, of the form 'Param1[,Param2[,...]]',
    /// containing custom parameters specific to the wizard.
    /// </param>
    public void RunStarted( object automationObject,
			                Dictionary< string, string > replacementsDictionary,
                            WizardRunKind runKind ,
                            object[] customParams )
	{
		try
		{
            gReplacementsDictionary = replacementsDictionary ;
        }
        catch( System.Exception ex )
        {
            MessageBox.Show( ex.ToString() );
        }
    }
    /// <summary>
    /// Adds specified project configuration.
    /// </summary>
    /// <param name="vfProject"></param>
    /// <param name="configurationManager"></param>
    /// <param name="platformName"></param>
    private void SetConfigurationWithSpecificPlatform( VFProject vfProject , 
                                                       ConfigurationManager configurationManager ,
                                                       string platformName )
    {
        // Adds the platform and copies settings from an existing one, so the Debug and Release
        // configurations for it exist before they are looked up below.
        configurationManager.AddPlatform( platformName , platformName , true ) ;
        IVFCollection configurations = vfProject.Configurations as IVFCollection ;
        // Configurations are keyed as "Name|Platform", e.g. "Debug|x64"; this works only after the
        // platform was added above.
        VFConfiguration DebugConfiguration = configurations.Item( "Debug|" + platformName ) as VFConfiguration ;
        VFConfiguration ReleaseConfiguration = configurations.Item( "Release|" + platformName ) as VFConfiguration ;

        // Debug gets full debug checking; Release only gets its runtime library and MIDL target
        // changed, and keeps the other settings it was created with.
        IVFCollection collection = DebugConfiguration.Tools as IVFCollection ;
        VFFortranCompilerTool FortranCompilerTool = collection.Item( "VFFortranCompilerTool" ) as VFFortranCompilerTool ;

        // Setting debug information
        FortranCompilerTool.DebugInformationFormat = debugOption.debugEnabled ;
        FortranCompilerTool.Optimization = optimizeOption.optimizeDisabled ;
        FortranCompilerTool.WarnInterfaces = true ;
        FortranCompilerTool.Traceback = true ;
        // Debug links against the debug multithreaded DLL runtime; Release uses the non-debug one
        // below, so the two must stay paired.
        FortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebugDLL ;
        FortranCompilerTool.BoundsCheck = true ;
        FortranCompilerTool.StackFrameCheck = true ;

        VFMidlTool MidlTool = collection.Item( "VFMidlTool" ) as VFMidlTool ;

        // Setting platform
        if( "x64" == platformName )
        {
            MidlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64 ;
        }
        // From here on, settings apply to the Release configuration of the same platform.
        collection = ReleaseConfiguration.Tools as IVFCollection ;
        FortranCompilerTool = collection.Item( "VFFortranCompilerTool" ) as VFFortranCompilerTool ;
        FortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDLL ;

        MidlTool = collection.Item( "VFMidlTool" ) as VFMidlTool ;
        if( "x64" == platformName )
        {
            MidlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64 ;
        }
    }
    /// <summary>
    /// Runs custom wizard logic when the wizard has completed all tasks.
    /// Setups project properties.
    /// </summary>
    /// <param name="project"></param>
    public void ProjectFinishedGenerating( Project project )
    {
        VFProject vfProject = project.Object as VFProject ;
        // The project type is set first, before any configurations are added.
        vfProject.ProjectType = ProjectTypes.typeStaticLibrary ;
        vfProject.Keyword = "Static Library" ;
        ConfigurationManager configurationManager = project.ConfigurationManager ;
        // Adds the Debug and Release rows before the platforms, so that adding each platform
        // creates both configurations for it.
        configurationManager.AddConfigurationRow( "Debug" , "Debug" , false ) ;
        configurationManager.AddConfigurationRow( "Release" , "Release" , false ) ;

        // Win32 is set up before x64; each call configures both Debug and Release for its
        // platform.
        SetConfigurationWithSpecificPlatform( vfProject , 
                                              configurationManager , 
                                              Utils.Win32PlatformName ) ;
        SetConfigurationWithSpecificPlatform( vfProject , 
                                              configurationManager , 
                                              Utils.X64PlatformName ) ;

        // Runs after both platforms exist, since it looks for an x64 solution configuration; it
        // does nothing if none matches.
        Utils.ActivateX64Platform( project ) ;

        // Saves the project so the settings above are written to the project file.
        vfProject.Save() ;
    }
    /// <summary>
    /// Runs custom wizard logic when a ProjectItem has finished generating.
    /// </summary>
    /// <param name="projectItem">
    /// The wizard-created ProjectItem that has finished generating.
    /// </param>
    public void ProjectItemFinishedGenerating( ProjectItem projectItem )
    {
    }
    public bool ShouldAddProjectItem( string filePath )
    {
        return true ;
    }


    /// <summary>
    /// This method is only called for item templates,
    /// not for project templates.
    /// </summary>
    /// <param name="projectItem"></param>
    public void BeforeOpeningFile( ProjectItem projectItem )
    {
    }
    /// <summary>
    /// Runs custom wizard logic after the wizard run is terminated.
    /// </summary>
    public void RunFinished()
    {
    }
  }
}
