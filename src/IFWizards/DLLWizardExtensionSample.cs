/*
 * Creates a Fortran DLL sample project from a template. RunStarted stores the replacement
 * dictionary, then adds $ivfsafeprojectname$ (the project name passed through
 * IVFNames.DoValidFortranName) so template files can use it. ProjectFinishedGenerating marks the
 * project as a dynamic library and adds Debug and Release rows for Win32 and x64. It then applies
 * the DLL compiler and linker settings per platform, activates x64 and saves, without adding file
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.TemplateWizard;
using IFWizards;
using Microsoft.VisualStudio.VFProject;
using EnvDTE;

namespace IFWizards
{
    public class DLLWizardExtensionSample : IWizard
    {
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Looks up configurations by a composite key such as Release|Win32. Both get the Windows
        /// subsystem and LinkDLL. Only Debug gets debug info, checks, no optimization, the debug
        /// DLL runtime and non-incremental linking.
        /// </summary>
        private void SetConfigurationWithSpecificPlatform(VFProject vfProject, EnvDTE.ConfigurationManager configurationManager, String platformName)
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
            debugLinkerTool.GenerateDebugInformation = true;
            debugLinkerTool.SubSystem = subSystemOption.subSystemWindows;
            debugLinkerTool.LinkDLL = true;
            debugLinkerTool.LinkIncremental = linkIncrementalType.linkIncrementalNo;
            VFMidlTool midlTool = debugTools.Item("VFMidlTool") as VFMidlTool;
            // The case-sensitive comparison against x64 decides whether MIDL targets AMD64; no
            // other target is set here.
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
            // Reassigned to the Release configuration's MIDL tool so that the same check applies
            // there.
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
            vfProject.ProjectType = ProjectTypes.typeDynamicLibrary;
            ConfigurationManager configurationManager = project.ConfigurationManager;
            // These rows must exist before the helper looks up the Debug| and Release|
            // configurations.
            configurationManager.AddConfigurationRow("Debug", "Debug", false);
            configurationManager.AddConfigurationRow("Release", "Release", false);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.Win32PlatformName);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.X64PlatformName);
            // Runs after both platform passes and before the single Save.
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
                this.gReplacementsDictionary = replacementsDictionary;

            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.ToString());
            }
            // Indexing throws KeyNotFoundException if $projectname$ is missing. This line sits
            // outside the try block, so that error is not shown in a message box.
            string pname = replacementsDictionary["$projectname$"];
            pname = IVFNames.DoValidFortranName(pname);
            // Add throws if $ivfsafeprojectname$ is already in the dictionary, so that token must
            // come only from this wizard.
            replacementsDictionary.Add("$ivfsafeprojectname$", pname);
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            // All template files are added.
            return true;
        }

        // Private members
        private Dictionary<string, string> gReplacementsDictionary;
    }
}
