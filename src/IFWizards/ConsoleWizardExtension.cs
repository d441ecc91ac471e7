/*
 * Implements the template wizard hooks for a Fortran console application project. RunStarted only
 * stores the replacement dictionary. The real work is in ProjectFinishedGenerating: it marks the
 * project as a console application and adds Debug and Release rows. It then configures both for
 * Win32 and x64 through SetConfigurationWithSpecificPlatform, adds three file filters named from
 * resources, makes x64 active via Utils and saves. The other hooks do nothing, and every project
 * item is accepted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.TemplateWizard;
using IFWizards;
using Microsoft.VisualStudio.VFProject;
using EnvDTE;
using System.Resources;

namespace IFWizards
{
    public class ConsoleWizardExtension : IWizard
    {
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }
        
        /// <summary>
        /// Adds the platform, then looks up the configurations named Debug|platform and
        /// Release|platform, for example Debug|x64. Debug gets debug info, no optimization,
        /// interface warnings, traceback, bounds and stack checks, and the debug DLL runtime.
        /// Release gets only the DLL runtime. Both link without incremental linking for the console
        /// subsystem.
        /// </summary>
        private void SetConfigurationWithSpecificPlatform(VFProject vfProject, ConfigurationManager configurationManager, String platformName)
        {
            configurationManager.AddPlatform(platformName, platformName, true);
            IVFCollection configurations = vfProject.Configurations as IVFCollection;
            VFConfiguration debugConfiguration = configurations.Item("Debug|" + platformName) as VFConfiguration;
            VFConfiguration releaseConfiguration = configurations.Item("Release|" + platformName) as VFConfiguration;
            IVFCollection debugTools = debugConfiguration.Tools as IVFCollection;
            VFFortranCompilerTool debugFortranCompilerTool = debugTools.Item("VFFortranCompilerTool") as VFFortranCompilerTool;
            debugFortranCompilerTool.DebugInformationFormat = debugOption.debugEnabled;
            debugFortranCompilerTool.Optimization = optimizeOption.optimizeDisabled;
            debugFortranCompilerTool.WarnInterfaces = true;
            debugFortranCompilerTool.Traceback = true;
            debugFortranCompilerTool.BoundsCheck = true;
            debugFortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebugDLL;
            debugFortranCompilerTool.StackFrameCheck = true;
            VFLinkerTool debugLinkerTool = debugTools.Item("VFLinkerTool") as VFLinkerTool;
            debugLinkerTool.LinkIncremental = linkIncrementalType.linkIncrementalNo;
            debugLinkerTool.GenerateDebugInformation = true;
            debugLinkerTool.SubSystem = subSystemOption.subSystemConsole;
            VFMidlTool midlTool = debugTools.Item("VFMidlTool") as VFMidlTool;
            // Equals is case-sensitive, so only a platform named exactly x64 retargets MIDL to
            // AMD64; the Win32 pass leaves its MIDL target as it is.
            if (platformName.Equals("x64"))
            {
                midlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }
            IVFCollection releaseTools = releaseConfiguration.Tools as IVFCollection;
            VFFortranCompilerTool releaseFortranCompilerTool = releaseTools.Item("VFFortranCompilerTool") as VFFortranCompilerTool;
            releaseFortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDLL;
            VFLinkerTool releaseLinkerTool = releaseTools.Item("VFLinkerTool") as VFLinkerTool;
            releaseLinkerTool.LinkIncremental = linkIncrementalType.linkIncrementalNo;
            releaseLinkerTool.SubSystem = subSystemOption.subSystemConsole;
            // midlTool is reused here for the Release configuration's own MIDL tool.
            midlTool = releaseTools.Item("VFMidlTool") as VFMidlTool;
            if (platformName.Equals("x64"))
            {
                midlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }
        }

        public void ProjectFinishedGenerating(EnvDTE.Project project)
        {
            VFProject vfProject = project.Object as VFProject;
            vfProject.Keyword = "Console Application";
            vfProject.ProjectType = ProjectTypes.typeApplication;
            ConfigurationManager configurationManager = project.ConfigurationManager;
            // Both rows are added before the platform passes, because those passes look up
            // configurations by these names.
            configurationManager.AddConfigurationRow("Debug", "Debug", false);
            configurationManager.AddConfigurationRow("Release", "Release", false);
            // The same helper runs once per platform: Win32 first, then x64.
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.Win32PlatformName);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.X64PlatformName);

            ResourceManager resManager = new ResourceManager("IFWizards.IFWizards", System.Reflection.Assembly.GetExecutingAssembly());
            // Each filter's display name comes from the embedded IFWizards resources, and its
            // Filter value is a semicolon-separated list of the extensions sorted into it.
            String text = resManager.GetString("HeaderFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "fi;fd;h;inc";
            text = resManager.GetString("ResourceFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "rc;ico;cur;bmp;dlg;rc2;rct;bin;rgs;gif;jpg;jpeg;jpe";
            text = resManager.GetString("SourceFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "f90;for;f;fpp;ftn;def;odl;idl";

            // Activation and all settings above are in place before the single Save call.
            Utils.ActivateX64Platform(project);
            vfProject.Save();
        }
          
          
        public void ProjectItemFinishedGenerating(ProjectItem projectItem)
        {
        }

        public void RunFinished()
        {
        }

        public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
        {
            try
            {
                // Kept in gReplacementsDictionary; this wizard adds no replacement tokens of its
                // own.
                this.gReplacementsDictionary = replacementsDictionary;
                
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            // Every template item is added.
            return true;
        }

        // Private members
        private Dictionary<string, string> gReplacementsDictionary;
    }
}
