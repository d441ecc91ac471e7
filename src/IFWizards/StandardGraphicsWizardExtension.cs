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
    /// Wizard loads during Standard Graphics project creation and sets some project properties.
    /// </summary>
    public class StandardGraphicsWizardExtension : IWizard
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
        // Adds the platform, so that the "Debug|" and "Release|" configurations for it exist
        // before they are looked up.
        configurationManager.AddPlatform( platformName , platformName , true ) ;
        IVFCollection configurations = vfProject.Configurations as IVFCollection ;
        // Configurations are keyed as "Name|Platform", e.g. "Debug|x64".
        VFConfiguration DebugConfiguration = configurations.Item( "Debug|" + platformName ) as VFConfiguration ;
        VFConfiguration ReleaseConfiguration = configurations.Item( "Release|" + platformName ) as VFConfiguration ;

        IVFCollection collection = DebugConfiguration.Tools as IVFCollection ;
        VFFortranCompilerTool FortranCompilerTool = collection.Item( "VFFortranCompilerTool" ) as VFFortranCompilerTool ;

        // Setting debug information
        FortranCompilerTool.DebugInformationFormat = debugOption.debugEnabled ;
        FortranCompilerTool.Optimization = optimizeOption.optimizeDisabled ;
        FortranCompilerTool.WarnInterfaces = true ;
        FortranCompilerTool.Traceback = true ;
        // Standard Graphics uses its own runtime library; the debug variant here and the plain one
        // in Release. The two must stay paired.
        FortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtStandardGraphicsDebug ;
        FortranCompilerTool.BoundsCheck = true ;
        FortranCompilerTool.StackFrameCheck = true ;
        VFLinkerTool LinkerTool = collection.Item( "VFLinkerTool" ) as VFLinkerTool ;
        // Debug links without incremental linking, with debug information, as a Windows subsystem
        // program.
        LinkerTool.LinkIncremental = linkIncrementalType.linkIncrementalNo ;
        LinkerTool.GenerateDebugInformation = true ;
        LinkerTool.SubSystem = subSystemOption.subSystemWindows ;

        VFMidlTool MidlTool = collection.Item( "VFMidlTool" ) as VFMidlTool ;

        // Setting platform
        if( "x64" == platformName )
        {
            // Only x64 changes the MIDL target environment; Win32 keeps the default.
            MidlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64 ;
        }
        // Release sets only the runtime library, subsystem and MIDL target; everything else keeps
        // the template defaults.
        collection = ReleaseConfiguration.Tools as IVFCollection ;
        FortranCompilerTool= collection.Item( "VFFortranCompilerTool" ) as VFFortranCompilerTool ;
        FortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtStandardGraphics ;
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
        // The keyword tells this project apart from a plain QuickWin project, which uses
        // "QuickWin".
        vfProject.Keyword = "QuickWin StdGraphics" ;
        ConfigurationManager configurationManager = project.ConfigurationManager ;
        // The Debug and Release rows are added first, so each platform added afterwards gets both
        // configurations.
        configurationManager.AddConfigurationRow( "Debug" , "Debug" , false ) ;
        configurationManager.AddConfigurationRow( "Release" , "Release" , false ) ;

        // Win32 is configured before x64; each call sets both Debug and Release.
        SetConfigurationWithSpecificPlatform( vfProject , 
                                              configurationManager ,
                                              Utils.Win32PlatformName ) ;
        SetConfigurationWithSpecificPlatform( vfProject , 
                                              configurationManager , 
                                              Utils.X64PlatformName ) ;

        // The resource base name must match the embedded resource name of this assembly.
        ResourceManager resourceManager = new ResourceManager( "IFWizards.IFWizards" , Assembly.GetExecutingAssembly() );
		string resourceName ;

        // Filter display names are localized; the extension lists are fixed and separated by
        // semicolons.
        resourceName = resourceManager.GetString( "HeaderFiles" ) ;
        VFFilter filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        filter.Filter = "fi;fd;h;inc" ;

        resourceName = resourceManager.GetString( "ResourceFiles" ) ;
        filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        filter.Filter = "rc;ico;cur;bmp;dlg;rc2;rct;bin;rgs;gif;jpg;jpeg;jpe" ;

        resourceName = resourceManager.GetString( "SourceFiles" ) ;
        filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        filter.Filter = "f90;for;f;fpp;ftn;def;odl;idl" ;

        // Runs after both platforms exist, so that an x64 solution configuration can be found.
        Utils.ActivateX64Platform( project ) ;

        // Saves the project so that all the changes above are written to the project file.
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
