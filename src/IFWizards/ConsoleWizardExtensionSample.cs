/*
 * Sets up a Fortran console sample project from a template. RunStarted adds two replacement
 * tokens: $helloworld$, holding a one-line print statement, and $ivfsafeprojectname$, derived from
 * the project name. ProjectFinishedGenerating marks the project as a console application and adds
 * Debug and Release for Win32 and x64, with the same compiler and linker settings as
 * ConsoleWizardExtension. It then activates x64 and saves, but adds no file filters.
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
    public class ConsoleWizardExtensionSample : IWizard
    {
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// For each platform name the helper reads the Debug|name and Release|name configurations,
        /// so those rows must already exist. Debug turns on debug info, traceback, bounds,
        /// stack-frame and interface checks with optimization off. Release only switches to the
        /// non-debug DLL runtime and sets linking.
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
            // Equals is ordinal and case-sensitive, so only the exact string x64 retargets MIDL to
            // AMD64.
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
            // The same variable now refers to the MIDL tool in the Release tool collection.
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
            // Rows come before the platform passes because each pass looks up configurations by
            // the names Debug and Release.
            configurationManager.AddConfigurationRow("Debug", "Debug", false);
            configurationManager.AddConfigurationRow("Release", "Release", false);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.Win32PlatformName);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.X64PlatformName);
            // Called after both platforms exist and before Save.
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
            // The value ends with CRLF, so the token expands to one full line of Fortran source.
            string helloWorld = "print *, 'Hello World'\r\n";
            // Dictionary.Add throws ArgumentException if the key is already present, so these
            // tokens must not also be defined elsewhere for the same run.
            replacementsDictionary.Add("$helloworld$", helloWorld);
            // Indexing $projectname$ throws KeyNotFoundException when the key is absent; the name
            // passes through IVFNames.DoValidFortranName before being stored.
            replacementsDictionary.Add("$ivfsafeprojectname$", IVFNames.DoValidFortranName(replacementsDictionary["$projectname$"]));
            
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            // Every template item is kept.
            return true;
        }

        // Private members
        private Dictionary<string, string> gReplacementsDictionary;
    }
}
