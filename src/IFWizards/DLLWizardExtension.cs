/*
 * Configures a newly generated Fortran dynamic-library project. RunStarted stores the replacement
 * dictionary and does nothing else. After generation, ProjectFinishedGenerating sets the keyword
 * and library type, adds Debug and Release rows, and runs SetConfigurationWithSpecificPlatform for
 * Win32 and x64. It then adds header, resource and source filters with display names from
 * resources, activates x64 and saves once. The remaining IWizard hooks are empty, and
 * ShouldAddProjectItem accepts every file.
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
    public class DLLWizardExtension : IWizard
    {
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Unlike the console setup, both configurations link a DLL for the Windows subsystem.
        /// Debug also gets debug information, no optimization and runtime checks with the debug DLL
        /// runtime. Release sets only the release DLL runtime, the subsystem and LinkDLL.
        /// </summary>
        private void SetConfigurationWithSpecificPlatform(VFProject vfProject, EnvDTE.ConfigurationManager configurationManager, String platformName)
        {
            // The platform is added before the configuration lookups, which use keys such as
            // Debug|x64 built from its name.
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
            debugLinkerTool.GenerateDebugInformation = true;
            debugLinkerTool.SubSystem = subSystemOption.subSystemWindows;
            debugLinkerTool.LinkDLL = true;
            // Only Debug turns off incremental linking; the Release block below leaves this
            // setting unchanged.
            debugLinkerTool.LinkIncremental = linkIncrementalType.linkIncrementalNo;
            VFMidlTool midlTool = debugTools.Item("VFMidlTool") as VFMidlTool;
            // Only the literal name x64 selects the AMD64 MIDL target; other platforms keep their
            // existing target.
            if (platformName.Equals("x64"))
            {
                midlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }

            IVFCollection releaseTools = releaseConfiguration.Tools as IVFCollection;
            VFFortranCompilerTool releaseFortranCompilerTool = releaseTools.Item("VFFortranCompilerTool") as VFFortranCompilerTool;
            releaseFortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDLL;
            VFLinkerTool releaseLinkerTool = releaseTools.Item("VFLinkerTool") as VFLinkerTool;
            releaseLinkerTool.SubSystem = subSystemOption.subSystemWindows;
            releaseLinkerTool.LinkDLL = true;
            midlTool = releaseTools.Item("VFMidlTool") as VFMidlTool;
            if (platformName.Equals("x64"))
            {
                midlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }
        }

        public void ProjectFinishedGenerating(EnvDTE.Project project)
        {
            VFProject vfProject = project.Object as VFProject;
            vfProject.Keyword = "Dll";
            // Marked as a dynamic library here, matching the LinkDLL that the helper sets on both
            // configurations.
            vfProject.ProjectType =  ProjectTypes.typeDynamicLibrary;
            ConfigurationManager configurationManager = project.ConfigurationManager;
            // Added before the helper runs, because it fetches configurations by these Debug and
            // Release names.
            configurationManager.AddConfigurationRow("Debug", "Debug", false);
            configurationManager.AddConfigurationRow("Release", "Release", false);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.Win32PlatformName);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.X64PlatformName);

            ResourceManager resManager = new ResourceManager("IFWizards.IFWizards", System.Reflection.Assembly.GetExecutingAssembly());
            // Filter display names are resource strings. Each Filter value is a
            // semicolon-separated extension list; for example, the source filter takes f90 and for
            // files.
            String text = resManager.GetString("HeaderFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "fi;fd;h;inc";
            text = resManager.GetString("ResourceFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "rc;ico;cur;bmp;dlg;rc2;rct;bin;rgs;gif;jpg;jpeg;jpe";
            text = resManager.GetString("SourceFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "f90;for;f;fpp;ftn;def;odl;idl";

            // x64 is made active only after both platforms are configured, and Save comes last so
            // that it follows every change.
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
                // Stored in the field; this wizard adds no replacement tokens.
                this.gReplacementsDictionary = replacementsDictionary;
                
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            return true;
        }

        // Private members
        private Dictionary<string, string> gReplacementsDictionary;
    }
}
