namespace IFWizards
{
	using System.Collections.Generic ;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms ;
    using EnvDTE;
    using EnvDTE80;
    using Microsoft.VisualStudio.TemplateWizard ;
    using Microsoft.VisualStudio.VFProject;

    /// <summary>
    /// Wizard loads during QuickWin project creation and sets some project properties.
    /// </summary>
    public class QwinWizardExtension : IWizard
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
        // Adds the platform, so that the "Debug|" and "Release|" configurations for it can be
        // found below.
        configurationManager.AddPlatform( platformName , platformName , true ) ;
        IVFCollection configurations = vfProject.Configurations as IVFCollection ;
        // Configuration keys take the form "Name|Platform", e.g. "Release|Win32".
        VFConfiguration DebugConfiguration = configurations.Item( "Debug|" + platformName ) as VFConfiguration ;
        VFConfiguration ReleaseConfiguration = configurations.Item( "Release|" + platformName ) as VFConfiguration ;

        IVFCollection collection = DebugConfiguration.Tools as IVFCollection ;
        VFFortranCompilerTool FortranCompilerTool = collection.Item( "VFFortranCompilerTool" ) as VFFortranCompilerTool ;

        // Setting debug information
        FortranCompilerTool.DebugInformationFormat = debugOption.debugEnabled ;
        FortranCompilerTool.Optimization = optimizeOption.optimizeDisabled ;
        FortranCompilerTool.WarnInterfaces = true ;
        FortranCompilerTool.Traceback = true ;
        // QuickWin projects use the QuickWin runtime library; the debug variant here and the
        // non-debug one in Release.
        FortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtQuickWinDebug ;
        FortranCompilerTool.BoundsCheck = true ;
        FortranCompilerTool.StackFrameCheck = true ;
        VFLinkerTool LinkerTool = collection.Item( "VFLinkerTool" ) as VFLinkerTool ;
        // Debug links without incremental linking but with debug information.
        LinkerTool.LinkIncremental = linkIncrementalType.linkIncrementalNo ;
        LinkerTool.GenerateDebugInformation = true ;
        // The Windows subsystem is set for both Debug and Release, since a QuickWin program opens
        // its own windows instead of using a console.
        LinkerTool.SubSystem = subSystemOption.subSystemWindows ;

        VFMidlTool MidlTool = collection.Item( "VFMidlTool" ) as VFMidlTool ;

        // Setting platform
        if( "x64" == platformName )
        {
            // Only x64 changes the MIDL target environment; Win32 keeps the default one.
            MidlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64 ;
        }
        // Release takes only the runtime library, subsystem and MIDL target; its other options
        // stay at their defaults.
        collection = ReleaseConfiguration.Tools as IVFCollection ;
        FortranCompilerTool= collection.Item( "VFFortranCompilerTool" ) as VFFortranCompilerTool ;
        FortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtQuickWin ;
        LinkerTool= collection.Item( "VFLinkerTool" ) as VFLinkerTool ;
        LinkerTool.SubSystem = subSystemOption.subSystemWindows ;

        MidlTool= collection.Item( "VFMidlTool" ) as VFMidlTool ;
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
        // Keyword marks the project as QuickWin; this wizard leaves the project type as the
        // template set it.
        vfProject.Keyword = "QuickWin" ;
        ConfigurationManager configurationManager = project.ConfigurationManager ;
        // The configuration rows must exist before the platform calls below, which look up
        // "Debug|..." and "Release|...".
        configurationManager.AddConfigurationRow( "Debug" , "Debug" , false ) ;
        configurationManager.AddConfigurationRow( "Release" , "Release" , false ) ;

        SetConfigurationWithSpecificPlatform( vfProject , 
                                              configurationManager ,
                                              Utils.Win32PlatformName ) ;
        SetConfigurationWithSpecificPlatform( vfProject , 
                                              configurationManager, 
                                              Utils.X64PlatformName ) ;

        // The resource base name must match the embedded resource name of this assembly, or
        // GetString will fail.
        ResourceManager resourceManager = new ResourceManager( "IFWizards.IFWizards" , Assembly.GetExecutingAssembly() );
		string resourceName ;

        // Filter names come from localized resources; only the extension lists are fixed.
        resourceName = resourceManager.GetString( "HeaderFiles" ) ;
        VFFilter filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        filter.Filter = "fi;fd;h;inc" ;

        resourceName = resourceManager.GetString( "ResourceFiles" ) ;
        filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        // The extension lists are semicolon-separated and have no dots.
        filter.Filter = "rc;ico;cur;bmp;dlg;rc2;rct;bin;rgs;gif;jpg;jpeg;jpe" ;

        resourceName = resourceManager.GetString( "SourceFiles" ) ;
        filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        filter.Filter = "f90;for;f;fpp;ftn;def;odl;idl" ;

        // Activating x64 comes after both platforms are configured, or there is no x64
        // configuration to find.
        Utils.ActivateX64Platform( project ) ;

        // Saves the project so that the properties and filters are written to the project file.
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
		return true;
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
