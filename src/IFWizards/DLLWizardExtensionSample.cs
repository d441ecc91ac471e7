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
    /// DLL wizard for sample templates: no filters, adds the Fortran-safe project name token.
    /// </summary>
    public class DLLWizardExtensionSample : IWizard
    {
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Same per-platform DLL settings as the plain DLL wizard, MIDL AMD64 only on "x64".
        /// </summary>
        private void SetConfigurationWithSpecificPlatform(VFProject vfProject, EnvDTE.ConfigurationManager configurationManager, String platformName)
        {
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
            tool2.GenerateDebugInformation = true;
            tool2.SubSystem = subSystemOption.subSystemWindows;
            tool2.LinkDLL = true;
            tool2.LinkIncremental = linkIncrementalType.linkIncrementalNo;
            VFMidlTool tool3 = collection.Item("VFMidlTool") as VFMidlTool;
            if (platformName.Equals("x64"))
            {
                tool3.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }
            IVFCollection onlys2 = configuration2.Tools as IVFCollection;
            VFFortranCompilerTool tool4 = onlys2.Item("VFFortranCompilerTool") as VFFortranCompilerTool;
            tool4.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDLL;
            VFLinkerTool tool5 = onlys2.Item("VFLinkerTool") as VFLinkerTool;
            tool5.SubSystem = subSystemOption.subSystemWindows;
            tool5.LinkDLL = true;
            tool3 = onlys2.Item("VFMidlTool") as VFMidlTool;
            if (platformName.Equals("x64"))
            {
                tool3.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }
        }

        /// <summary>
        /// Configurations are created before platforms so each platform gets Debug and Release.
        /// </summary>
        public void ProjectFinishedGenerating(EnvDTE.Project project)
        {
            VFProject vfProject = project.Object as VFProject;
            vfProject.Keyword = "Dll";
            vfProject.ProjectType = ProjectTypes.typeDynamicLibrary;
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
            // Throws if "$projectname$" is missing; Add throws if "$ivfsafeprojectname$" already
            // exists.
            string pname = replacementsDictionary["$projectname$"];
            pname = IVFNames.DoValidFortranName(pname);
            replacementsDictionary.Add("$ivfsafeprojectname$", pname);
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            return true;
        }

        // Private members
        private Dictionary<string, string> gReplacementsDictionary;
    }
}
