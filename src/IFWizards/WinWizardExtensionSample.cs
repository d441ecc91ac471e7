/*
 * A Visual Studio template wizard that turns a freshly generated Fortran Windows GUI project into
 * a ready-to-build one. The wizard engine calls RunStarted before the project is generated, and it
 * adds a Fortran-valid project name to the template replacements. ProjectFinishedGenerating then
 * adds Debug and Release configurations for the Win32 and x64 platforms and sets their compiler,
 * linker and MIDL options. It also attaches a custom build step to Resource.h, fills the name
 * placeholders in that file, activates x64 and saves the project. The derived classes differ only
 * in the flag passed to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using EnvDTE;
using Microsoft.VisualStudio.VFProject;
using Microsoft.VisualStudio.TemplateWizard;

namespace IFWizards
{

	/// <summary>
	/// Implements every IWizard callback, but only RunStarted, ProjectFinishedGenerating and
	/// ShouldAddProjectItem have bodies.
	/// </summary>
	public class WinWizardExtensionSample : IWizard
	{
        private Dictionary<string, string> gReplacementsDictionary = null;
		private bool bSDIorMDI = false;	// determines linking of additional libs

		public WinWizardExtensionSample(bool SDIorMDI)
		{
			bSDIorMDI = SDIorMDI;
		}
	
		public void BeforeOpeningFile(ProjectItem projectItem)
		{
		}

        /// <summary>
        /// Configurations are looked up by "Configuration|Platform" keys, so for "x64" the keys are
        /// "Debug|x64" and "Release|x64". The Debug configuration gets debug info, no optimization
        /// and runtime checks. Release changes only the runtime library, Windows libraries,
        /// subsystem and MIDL settings, so it keeps the template's other defaults.
        /// </summary>
        private void SetConfigurationWithSpecificPlatform(VFProject vfProject, ConfigurationManager configurationManager,
                                                                string platformName)
        {
            // Runs before the lookups below, which expect configurations for this platform to
            // exist.
            configurationManager.AddPlatform(platformName, platformName, true);

            IVFCollection theConfigurations = (IVFCollection)vfProject.Configurations;
            VFConfiguration debugConfig = (VFConfiguration)theConfigurations.Item("Debug|" + platformName);
            VFConfiguration releaseConfig = (VFConfiguration)theConfigurations.Item("Release|" + platformName);

            IVFCollection theTools = (IVFCollection)debugConfig.Tools;
            VFFortranCompilerTool FDctool = (VFFortranCompilerTool)theTools.Item("VFFortranCompilerTool");
            FDctool.DebugInformationFormat = debugOption.debugEnabled;
            FDctool.Optimization = optimizeOption.optimizeDisabled;
            FDctool.WarnInterfaces = true;
            FDctool.Traceback = true;
            FDctool.BoundsCheck = true;
            FDctool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebugDLL;
            FDctool.UseWindowsLibs = true;
            FDctool.StackFrameCheck = true;      // set Stack Frame Check = Yes

            VFLinkerTool FLdtool = (VFLinkerTool)theTools.Item("VFLinkerTool");
            FLdtool.LinkIncremental = linkIncrementalType.linkIncrementalNo;
            FLdtool.GenerateDebugInformation = true;
            FLdtool.SubSystem = subSystemOption.subSystemWindows;   // build GUI app
            // When the flag is false, the linker's existing AdditionalDependencies value is left
            // untouched rather than cleared.
            if (bSDIorMDI)
            {
                FLdtool.AdditionalDependencies = "advapi32.lib ws2_32.lib";
            }

            VFMidlTool FMdtool = (VFMidlTool)theTools.Item("VFMidlTool");
            FMdtool.HeaderFileName = "$(InputName).h";
            // This is an exact, case-sensitive match. For any other platform, such as Win32, the
            // MIDL target stays at its default.
            if (platformName.Equals("x64"))
            {
                FMdtool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }

            //
            // Release Config
            //
            theTools = (IVFCollection)releaseConfig.Tools;
            FDctool = (VFFortranCompilerTool)theTools.Item("VFFortranCompilerTool");
            FDctool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDLL;
            FDctool.UseWindowsLibs = true;

            FLdtool = (VFLinkerTool)theTools.Item("VFLinkerTool");
            FLdtool.SubSystem = subSystemOption.subSystemWindows;   // build GUI app

            if (bSDIorMDI)
            {
                FLdtool.AdditionalDependencies = "advapi32.lib ws2_32.lib";
            }

            FMdtool = (VFMidlTool)theTools.Item("VFMidlTool");
            FMdtool.HeaderFileName = "$(InputName).h";
            if (platformName.Equals("x64"))
            {
                FMdtool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
            }
        }

		/// <summary>
		/// Adds the configurations, configures both platforms in turn, and patches the first
		/// Resource.h found among the project files. After that it switches to the x64 platform and
		/// saves the project.
		/// </summary>
		public void ProjectFinishedGenerating(Project project)
		{
			VFProject VFPrj = (VFProject)project.Object;
			VFPrj.Keyword = "Win32 Application";

			//
			// Modify the default configurations to what we require
			//
			ConfigurationManager configurationManager 
				= project.ConfigurationManager;
			// The final false argument is the Propagate flag of EnvDTE's AddConfigurationRow.
			configurationManager.AddConfigurationRow( "Debug", "Debug",
													  false );
			configurationManager.AddConfigurationRow( "Release", "Release",
													  false );

            SetConfigurationWithSpecificPlatform(VFPrj, configurationManager, Utils.Win32PlatformName);
            SetConfigurationWithSpecificPlatform(VFPrj, configurationManager, Utils.X64PlatformName);

            IVFCollection theVFiles = (IVFCollection)VFPrj.Files;
			VFFile VFFile;

			// The COM collection is 1-based, so the loop runs from 1 to Count inclusive.
			for (int fl=1; fl<=theVFiles.Count; fl++)
			{
				VFFile = (VFFile)theVFiles.Item(fl);

				// The name match is exact and case-sensitive. Only the first match is handled,
				// because of the break below.
				if (VFFile.ItemName == "Resource.h")
				{
					// Loads the localized description text for the custom build step from the
					// assembly's "IFWizards.IFWizards" resources.
					ResourceManager resourceMgr = new ResourceManager("IFWizards.IFWizards",
						Assembly.GetExecutingAssembly());
					string strIncFile = resourceMgr.GetString( "GenIncFile" );

					IVFCollection fileConfigurations
						= VFFile.FileConfigurations as IVFCollection;
					// If the file configurations are not an IVFCollection, the custom build setup
					// is skipped, but the text replacement below still runs.
					if (null != fileConfigurations)
					{
                        string[] platformNameArray = new string[] { Utils.Win32PlatformName, Utils.X64PlatformName };
                        foreach (string platformName in platformNameArray)
                        {
                            // The Release lookup is nested inside this check, so a platform's
                            // Release file configuration is only set when its Debug one was found.
                            VFFileConfiguration fileConfiguration = fileConfigurations.Item("Debug|" + platformName) as VFFileConfiguration;
                            if (null != fileConfiguration)
                            {
                                VFCustomBuildTool tool
                                    = fileConfiguration.Tool as VFCustomBuildTool;
                                if (null != tool)
                                {
                                    // Runs deftofd on Resource.h and writes a .fd file of the same
                                    // base name in the same folder. Outputs names that same path.
                                    tool.CommandLine = "deftofd \"$(InputPath)\" \"$(InputDir)$(InputName).fd\"";
                                    tool.Description = strIncFile;
                                    tool.Outputs = "$(InputDir)$(InputName).fd";
                                }
                                fileConfiguration = fileConfigurations.Item("Release|" + platformName) as VFFileConfiguration;
                                if (null != fileConfiguration)
                                {
                                    tool
                                        = fileConfiguration.Tool as VFCustomBuildTool;
                                    if (null != tool)
                                    {
                                        tool.CommandLine = "deftofd \"$(InputPath)\" \"$(InputDir)$(InputName).fd\"";
                                        tool.Description = strIncFile;
                                        tool.Outputs = "$(InputDir)$(InputName).fd";
                                    }
                                }
                            }
                        }
					}

					// get the resource file and do the text replacements
					string	sResFilePath
						= Path.Combine(
							  Path.GetDirectoryName(project.FullName),
							  "Resource.h");

					// The path is built from the project's directory, not from the VFFile's own
					// path.
					string sText = File.ReadAllText(sResFilePath);

						// replace the two IF projectname occurences
					sText = sText.Replace( "$projectname$", project.Name );
					// $safeprojectname$ must be replaced after $projectname$ as
					//  it may contain the project name
					string sTrueName = IVFNames.DoValidFortranName(project.Name);
					sText = sText.Replace( "$ivfsafeprojectname$", sTrueName );
					sText = sText.Replace( "$safeprojectname$", sTrueName );

					File.WriteAllText(sResFilePath, sText);
					break;
				}
			}

            // Runs after both platforms are configured, so the platform it activates already
            // exists.
            Utils.ActivateX64Platform(project);

			VFPrj.Save();
		}

		public void ProjectItemFinishedGenerating(ProjectItem projectItem)
		{
		}

		public void RunFinished()
		{
		}

		/// <summary>
		/// Stores the replacements and adds "$ivfsafeprojectname$" for the template to use. The
		/// indexer throws if "$projectname$" is absent. Dictionary.Add throws if
		/// "$ivfsafeprojectname$" is already present.
		/// </summary>
		public void RunStarted(object automationObject, 
							System.Collections.Generic.Dictionary<string, string> replacementsDictionary, 
							WizardRunKind runKind, 
							object[] customParams)
		{
			DialogResult result = DialogResult.None;

			try
			{
				gReplacementsDictionary = replacementsDictionary;
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}

            // setup the safe version of the project name; needed when the
            //  project name doesn't fit our naming rules.
            string sTrueProjName 
                = IVFNames.DoValidFortranName(replacementsDictionary["$projectname$"]);
            replacementsDictionary.Add("$ivfsafeprojectname$", sTrueProjName);
 
			if (result == DialogResult.Cancel)
			{
				throw new WizardBackoutException();
			}
		}

		/// <summary>
		/// Every template item is added to the project.
		/// </summary>
		public bool ShouldAddProjectItem(string filePath)
		{
			return true;
		}
	};

	/// <summary>
	/// The dialog variants pass false, so no extra libraries are linked.
	/// </summary>
	public class WinDialogWizardExtensionSample : WinWizardExtensionSample
	{
		public WinDialogWizardExtensionSample() : base(false)
		{
		}
	};

	public class WinDialogXWizardExtensionSample : WinWizardExtensionSample
	{
		public WinDialogXWizardExtensionSample() : base(false /* same as dlg */)
		{
		}
	};

	/// <summary>
	/// The MDI and SDI variants, including the X forms, pass true, which adds advapi32.lib and
	/// ws2_32.lib to both configurations' linker dependencies.
	/// </summary>
	public class WinMDIWizardExtensionSample : WinWizardExtensionSample
	{
		public WinMDIWizardExtensionSample() : base(true)
		{
		}
	};

	public class WinMDIXWizardExtensionSample : WinWizardExtensionSample
	{
		public WinMDIXWizardExtensionSample() : base(true /* same as MDI */)
		{
		}
	};

	public class WinSDIWizardExtensionSample : WinWizardExtensionSample
	{
		public WinSDIWizardExtensionSample() : base(true)
		{
		}
	};

	public class WinSDIXWizardExtensionSample : WinWizardExtensionSample
	{
		public WinSDIXWizardExtensionSample() : base(true /* same as SDI */)
		{
		}
	};

}
