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
    /// <summary>
    /// Template wizard for a DLL project: DLL linking on Windows subsystem for both platforms, plus
    /// file filters.
    /// </summary>
    public class DLLWizardExtension : IWizard
    {
        public void BeforeOpeningFile(ProjectItem projectItem)
        {
        }

        /// <summary>
        /// Unlike the console wizard, Release here leaves incremental linking at its default; only
        /// Debug sets it off.
        /// </summary>
        private void SetConfigurationWithSpecificPlatform(VFProject vfProject, EnvDTE.ConfigurationManager configurationManager, String platformName)
        {
            // The platform must be added before its Debug and Release configurations are looked
            // up.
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
            // LinkDLL is set on both configurations so each builds a library rather than an
            // executable.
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
        /// Sets the project type to dynamic library before configurations are built.
        /// </summary>
        public void ProjectFinishedGenerating(EnvDTE.Project project)
        {
            VFProject vfProject = project.Object as VFProject;
            vfProject.Keyword = "Dll";
            vfProject.ProjectType =  ProjectTypes.typeDynamicLibrary;
            ConfigurationManager configurationManager = project.ConfigurationManager;
            configurationManager.AddConfigurationRow("Debug", "Debug", false);
            configurationManager.AddConfigurationRow("Release", "Release", false);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.Win32PlatformName);
            SetConfigurationWithSpecificPlatform(vfProject, configurationManager, Utils.X64PlatformName);

            ResourceManager resManager = new ResourceManager("IFWizards.IFWizards", System.Reflection.Assembly.GetExecutingAssembly());
            String text = resManager.GetString("HeaderFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "fi;fd;h;inc";
            text = resManager.GetString("ResourceFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "rc;ico;cur;bmp;dlg;rc2;rct;bin;rgs;gif;jpg;jpeg;jpe";
            text = resManager.GetString("SourceFiles");
            (vfProject.AddFilter(text) as VFFilter).Filter = "f90;for;f;fpp;ftn;def;odl;idl";

            // Activating x64 must follow both platform setups and precede Save.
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
        }

        public bool ShouldAddProjectItem(string filePath)
        {
            return true;
        }

        // Private members
        private Dictionary<string, string> gReplacementsDictionary;
    }
}
