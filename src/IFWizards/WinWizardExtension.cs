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
    /// Wizard loads during Win32 project creation and sets some project properties.
    /// </summary>
    public class WinWizardExtension : IWizard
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
        // Adds the platform so that both configurations for it can be fetched below.
        configurationManager.AddPlatform( platformName , platformName , true ) ;
        IVFCollection configurations = vfProject.Configurations as IVFCollection ;
        // Configurations are keyed as "Name|Platform", e.g. "Release|x64".
        VFConfiguration DebugConfiguration = configurations.Item( "Debug|" + platformName ) as VFConfiguration ;
        VFConfiguration ReleaseConfiguration = configurations.Item( "Release|" + platformName ) as VFConfiguration ;

        IVFCollection collection = DebugConfiguration.Tools as IVFCollection ;
        // MIDL is set up first here; for the other project types the compiler comes first. The
        // order does not matter, since each tool is set on its own.
        VFMidlTool MidlTool= collection.Item( "VFMidlTool" ) as VFMidlTool ;
        MidlTool.SuppressStartupBanner = true ;
        // Each IDL file produces a header named after that file, e.g. app.idl gives app.h.
        MidlTool.HeaderFileName = "$(InputName).h" ;

        // Setting platform
        if( "x64" == platformName )
        {
            MidlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64 ;
        }

        VFFortranCompilerTool FortranCompilerTool = collection.Item( "VFFortranCompilerTool" ) as VFFortranCompilerTool ;

        // Setting debug information
        FortranCompilerTool.SuppressStartupBanner = true ;
        // Debug turns on debug information, checks and traceback, and leaves optimization off.
        FortranCompilerTool.DebugInformationFormat = debugOption.debugEnabled ;
        FortranCompilerTool.Optimization = optimizeOption.optimizeDisabled ;
        FortranCompilerTool.WarnInterfaces = true ;
        FortranCompilerTool.Traceback = true ;
        FortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebugDLL ;
        FortranCompilerTool.BoundsCheck = true ;
        // Windows application sources need the Windows libraries; this is set in both Debug and
        // Release.
        FortranCompilerTool.UseWindowsLibs = true ;
        // CompileOnly is off in both Debug and Release, so each build links the application.
        FortranCompilerTool.CompileOnly = false ;
        FortranCompilerTool.StackFrameCheck = true ;
        VFLinkerTool LinkerTool = collection.Item( "VFLinkerTool" ) as VFLinkerTool ;
        LinkerTool.LinkIncremental = linkIncrementalType.linkIncrementalNo ;
        LinkerTool.GenerateDebugInformation = true ;
        // The Windows subsystem is needed for a program that starts from WinMain.
        LinkerTool.SubSystem = subSystemOption.subSystemWindows ;
        VFResourceCompilerTool ResourceCompilerTool = collection.Item( "VFResourceCompilerTool" ) as VFResourceCompilerTool ;
        // Each .rc file compiles to its own .res file in the intermediate directory, e.g.
        // $(IntDir)/app.res.
        ResourceCompilerTool.ResourceOutputFileName = "$(IntDir)/$(InputName).res" ;

        // Release repeats the settings each build needs, such as the banner, header name, Windows
        // libraries and .res output, but not the debug options.
        collection = ReleaseConfiguration.Tools as IVFCollection ;
        MidlTool = collection.Item( "VFMidlTool" ) as VFMidlTool ;
        MidlTool.SuppressStartupBanner = true ;
        MidlTool.HeaderFileName = "$(InputName).h" ;
        if( "x64" == platformName )
        {
            MidlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64 ;
        }
        FortranCompilerTool= collection.Item( "VFFortranCompilerTool" ) as VFFortranCompilerTool ;
        FortranCompilerTool.SuppressStartupBanner = true ;
        // Release uses the non-debug multithreaded DLL runtime, which pairs with the debug DLL
        // runtime in Debug.
        FortranCompilerTool.RuntimeLibrary= runtimeLibraryOption.rtMultiThreadedDLL ;
        FortranCompilerTool.UseWindowsLibs = true ;
        FortranCompilerTool.CompileOnly = false ;
        LinkerTool= collection.Item( "VFLinkerTool" ) as VFLinkerTool ;
        LinkerTool.SubSystem = subSystemOption.subSystemWindows ;
        ResourceCompilerTool = collection.Item( "VFResourceCompilerTool" ) as VFResourceCompilerTool ;
        ResourceCompilerTool.ResourceOutputFileName = "$(IntDir)/$(InputName).res" ;
    }
    /// <summary>
    /// Runs custom wizard logic when the wizard has completed all tasks.
    /// Setups project properties.
    /// </summary>
    /// <param name="project"></param>
    public void ProjectFinishedGenerating( Project project )
    {
        VFProject vfProject = project.Object as VFProject ;
        // The keyword marks this as a Windows application project; the project type stays as the
        // template set it.
        vfProject.Keyword = "Win32 Application" ;
        ConfigurationManager configurationManager = project.ConfigurationManager ;
        // The Debug and Release rows must exist before the platforms are added.
        configurationManager.AddConfigurationRow( "Debug" , "Debug" , false ) ;
        configurationManager.AddConfigurationRow( "Release" , "Release" , false ) ;

        SetConfigurationWithSpecificPlatform( vfProject , 
                                              configurationManager , 
                                              Utils.Win32PlatformName ) ;
        SetConfigurationWithSpecificPlatform( vfProject , 
                                              configurationManager ,
                                              Utils.X64PlatformName ) ;

        // The resource base name must match the embedded resource name of this assembly.
        ResourceManager resourceManager = new ResourceManager( "IFWizards.IFWizards" , Assembly.GetExecutingAssembly() );
		string resourceName ;

        // Source files are added first here; the other wizards add headers first, which only
        // changes the order of the filters.
        resourceName = resourceManager.GetString( "SourceFiles" ) ;
        VFFilter filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        filter.Filter = "f90;for;f;fpp;ftn;def;odl;idl" ;

        resourceName = resourceManager.GetString( "HeaderFiles" ) ;
        filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        filter.Filter = "fi;fd;h;inc" ;

        resourceName = resourceManager.GetString( "ResourceFiles" ) ;
        filter = vfProject.AddFilter( resourceName ) as VFFilter ;
        filter.Filter = "rc;ico;cur;bmp;dlg;rc2;rct;bin;rgs;gif;jpg;jpeg;jpe" ;

        // Runs after both platforms are configured, so that an x64 solution configuration exists.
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
