using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.TemplateWizard;
using IFWizards;
using Microsoft.VisualStudio.VFProject;
using EnvDTE;

namespace IFWizards
{
    /// <summary>
    /// Same as the plain console wizard but adds no filters and supplies starter-code tokens.
    /// </summary>
    public class ConsoleWizardExtensionSample : IWizard
    {
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Console settings per platform: Debug checks and symbols, Release runtime, MIDL AMD64
        /// target only on "x64".
        /// </summary>
        private void SetConfigurationWithSpecificPlatform(VFProject vfProject, ConfigurationManager configurationManager, String platformName)
        {
            // Adds the platform first so both configuration names below resolve.
            configurationManager.AddPlatform(platformName, platformName, true);
            IVFCollection configurations = vfProject.Configurations as IVFCollection;
            VFConfiguration configuration = configurations.Item("Debug|" + platformName) as VFConfiguration;
            VFConfiguration configuration2 = configurations.Item("Release|" + platformName) as VFConfiguration;
            IVFCollection collection = configuration.Tools as IVFCollection;
            VFFortranCompilerTool tool = collection.Item("VFFortranCompilerTool") as VFFortranCompilerTool;
            tool.DebugInformationFormat = debugOption.debugEnabled;
            tool.Optimization = optimizeOption.optimizeDisabled;
            tool.WarnInterfaces = true;
            tool.Traceback = true;
            tool.BoundsCheck = true;
            tool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebugDLL;
            tool.StackFrameCheck = true;
            VFLinkerTool tool2 = collection.Item("VFLinkerTool") as VFLinkerTool;
            tool2.LinkIncremental = linkIncrementalType.linkIncrementalNo;
            tool2.GenerateDebugInformation = true;
            tool2.SubSystem = subSystemOption.subSystemConsole;
            VFMidlTool tool3 = collection.Item("VFMidlTool") as VFMidlTool;
            if (platformName.Equals("x64"))
            {
                tool3.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }
            IVFCollection onlys2 = configuration2.Tools as IVFCollection;
            VFFortranCompilerTool tool4 = onlys2.Item("VFFortranCompilerTool") as VFFortranCompilerTool;
            tool4.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDLL;
            VFLinkerTool tool5 = onlys2.Item("VFLinkerTool") as VFLinkerTool;
            tool5.LinkIncremental = linkIncrementalType.linkIncrementalNo;
            tool5.SubSystem = subSystemOption.subSystemConsole;
            tool3 = onlys2.Item("VFMidlTool") as VFMidlTool;
            if (platformName.Equals("x64"))
            {
                tool3.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }
        }

        /// <summary>
        /// Builds both configurations on both platforms, activates x64, then saves.
        /// </summary>
        public void ProjectFinishedGenerating(EnvDTE.Project project)
        {
            VFProject vfProject = project.Object as VFProject;
            vfProject.Keyword = "Console Application";
            vfProject.ProjectType = ProjectTypes.typeApplication;
            ConfigurationManager configurationManager = project.ConfigurationManager;
            configurationManager.AddConfigurationRow("Debug", "Debug", false);
            configurationManager.AddConfigurationRow("Release", "Release", false);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.Win32PlatformName);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.X64PlatformName);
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
            // Supplies the starter statement the sample template substitutes for "$helloworld$".
            string helloWorld = "";
            helloWorld = "print *, 'Hello World'\r\n";
            // Dictionary.Add throws if the key already exists, so the template must not define
            // this token itself.
            replacementsDictionary.Add("$helloworld$", helloWorld);
            // "$ivfsafeprojectname$" holds the project name converted to a valid Fortran name;
            // indexing throws if "$projectname$" is absent.
            string str2 = IVFNames.DoValidFortranName(replacementsDictionary["$projectname$"]);
            replacementsDictionary.Add("$ivfsafeprojectname$", str2);
            
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            return true;
        }

        // Private members
        private Dictionary<string, string> gReplacementsDictionary;
    }
}
