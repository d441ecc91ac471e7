/*
 * Turns a newly created Fortran project into a COM server executable as a template wizard.
 * RunStarted shows IFCOMEXEWizardForm, stores the replacements dictionary and the user's choices,
 * including bLinkDLL, and adds the names and three new GUIDs as template tokens.
 * ProjectFinishedGenerating then sets the application project type and adds Debug and Release. It
 * configures Win32 and x64 through SetConfigurationWithSpecificPlatform, copies the template files
 * beside the .hie file, activates x64 and saves. The runtime library picked for each configuration
 * depends on the bLinkDLL value stored in RunStarted, so that call has to come first.
 */
using System;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.VisualStudio.VFProject;
using Microsoft.VisualStudio.TemplateWizard;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace IFWizards
{
	public class COMEXEWizardExtensionSample : IWizard
	{
		#region IWizard Members

		/// <summary>
		/// Copied from the form's check box in RunStarted; true selects the DLL runtime libraries,
		/// false the static ones.
		/// </summary>
		private bool bLinkDLL;
		private string className;
		private string interfaceName;
		private string derivedTypeName;
		/// <summary>
		/// The dictionary passed to RunStarted; ProjectFinishedGenerating reads $safeprojectname$
		/// from it afterwards.
		/// </summary>
		private Dictionary<string, string> gReplacementsDictionary;

		// This method is called before opening any item that
		// has the OpenInEditor attribute.
		public void BeforeOpeningFile(ProjectItem projectItem)
		{
		}

		/// <summary>
		/// Adds one platform and sets tools on its Debug and Release configurations; unlike the DLL
		/// wizard it sets no module definition file and no DLL linking.
		/// </summary>
		private void SetConfigurationWithSpecificPlatform (VFProject vfProject, ConfigurationManager configurationManager,
			string platformName, bool bUseFpp)
		{
			configurationManager.AddPlatform (platformName, platformName, true);

			IVFCollection vsConfigurations = vfProject.Configurations as IVFCollection;

			// Keys follow "Name|Platform", e.g. "Release|Win32" when platformName is Win32.
			VFConfiguration debugConfig = vsConfigurations.Item ("Debug|" + platformName) as VFConfiguration;
			VFConfiguration releaseConfig = vsConfigurations.Item ("Release|" + platformName) as VFConfiguration;

			string def_file;
			gReplacementsDictionary.TryGetValue ("$safeprojectname$", out def_file);

			string cppopt = "/cpp_cmdifort /cpp_opt\"/nologo /fpp /P /E /Qoption,fpp,/no-fort-cont\"";

			IVFCollection debugTools = debugConfig.Tools as IVFCollection;
			VFFortranCompilerTool debugFortranCompilerTool = debugTools.Item ("VFFortranCompilerTool") as VFFortranCompilerTool;
			// Debug uses the debug DLL runtime when bLinkDLL is true and the static debug runtime
			// otherwise.
			if (bLinkDLL)
			{
				debugFortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebugDLL;
			}
			else
			{
				debugFortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDebug;
			}
			debugFortranCompilerTool.DebugInformationFormat = debugOption.debugEnabled;
			debugFortranCompilerTool.Optimization = optimizeOption.optimizeDisabled;
			debugFortranCompilerTool.WarnInterfaces = true;
			debugFortranCompilerTool.StackFrameCheck = true;

			VFLinkerTool debugLinkerTool = debugTools.Item ("VFLinkerTool") as VFLinkerTool;
			debugLinkerTool.GenerateDebugInformation = true;
			debugLinkerTool.SubSystem = subSystemOption.subSystemWindows;
			// Both configurations register the built output after linking.
			debugLinkerTool.RegisterOutput = true;

			VFResourceCompilerTool debugResTool = debugTools.Item ("VFResourceCompilerTool") as VFResourceCompilerTool;
			debugResTool.AdditionalIncludeDirectories = @"$(IntDir)\";

			VFMidlTool debugMidlTool;
			// MIDL gets the extra options only when bUseFpp is true, and the AMD64 target only on
			// x64.
			if (bUseFpp)
			{
				debugMidlTool = debugTools.Item ("VFMidlTool") as VFMidlTool;
				debugMidlTool.AdditionalOptions = cppopt;
				if (platformName.Equals ("x64"))
				{
					debugMidlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
				}
			}

			IVFCollection releaseTools = releaseConfig.Tools as IVFCollection;
			VFFortranCompilerTool releaseFortranCompilerTool = releaseTools.Item ("VFFortranCompilerTool") as VFFortranCompilerTool;
			// Release mirrors the Debug choice: DLL runtime when bLinkDLL is true, static runtime
			// otherwise.
			if (bLinkDLL)
			{
				releaseFortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreadedDLL;
			}
			else
			{
				releaseFortranCompilerTool.RuntimeLibrary = runtimeLibraryOption.rtMultiThreaded;
			}

			VFLinkerTool releaseLinkerTool = releaseTools.Item ("VFLinkerTool") as VFLinkerTool;
			releaseLinkerTool.SubSystem = subSystemOption.subSystemWindows;
			releaseLinkerTool.RegisterOutput = true;

			VFResourceCompilerTool releaseResTool = releaseTools.Item ("VFResourceCompilerTool") as VFResourceCompilerTool;
			releaseResTool.AdditionalIncludeDirectories = @"$(IntDir)\";

			VFMidlTool releaseMidlTool;
			if (bUseFpp)
			{
				releaseMidlTool = releaseTools.Item ("VFMidlTool") as VFMidlTool;
				releaseMidlTool.AdditionalOptions = cppopt;
				if (platformName.Equals ("x64"))
				{
					releaseMidlTool.TargetEnvironment = midlTargetEnvironment.midlTargetAMD64;
				}
			}
		}

		// This method is called after the project is created.
		public void ProjectFinishedGenerating (Project project)
		{
			bool bUseFpp = false;
			// bUseFpp is true only when this registry key is absent; an opened key is closed
			// immediately since only its existence is tested.
			RegistryKey vcSubKey = Registry.LocalMachine.OpenSubKey (@"SOFTWARE\Microsoft\VisualStudio\18.0\Setup\VC");
			if (vcSubKey == null)
			{
				bUseFpp = true;
			}
			else
			{
				vcSubKey.Close ();
			}

			VFProject vfProject = project.Object as VFProject;
			// Application output instead of a dynamic library, while the same "COM Server" keyword
			// is kept.
			vfProject.ProjectType = ProjectTypes.typeApplication;
			// Fortran component needs VFProject.Keyword to be set to "COM Server" to have correct
			// Project -> Properties -> Fortran -> Libraries setting. It is used in Fortran FPM.
			vfProject.Keyword = "COM Server";

			ConfigurationManager configurationManager = project.ConfigurationManager;
			// Rows are added before the per-platform calls, which look configurations up by these
			// names.
			configurationManager.AddConfigurationRow ("Debug", "Debug", false);
			configurationManager.AddConfigurationRow ("Release", "Release", false);
			SetConfigurationWithSpecificPlatform (vfProject, configurationManager, Utils.Win32PlatformName, bUseFpp);
			SetConfigurationWithSpecificPlatform (vfProject, configurationManager, Utils.X64PlatformName, bUseFpp);

			string safeProjectName;
			gReplacementsDictionary.TryGetValue ("$safeprojectname$", out safeProjectName);

			IVFCollection projectFiles = vfProject.Files as IVFCollection;
			string hieFileName = safeProjectName + ".hie";
			// The .hie file named after $safeprojectname$ must be in the project, since its folder
			// receives the Templates and Generated directories.
			VFFile hieFile = projectFiles.Item (hieFileName) as VFFile;
			ProjectItem hieItem = project.ProjectItems.Item (hieFileName);

			String templates_path = System.Environment.GetEnvironmentVariable("COMMONPROGRAMFILES(X86)");
			// Template source is the COMMONPROGRAMFILES(X86) variable plus a fixed subpath ending
			// in a backslash.
			templates_path += @"\intel\shared files\VS integration\VS18\Intel Fortran\Templates\COMServer\";
			string parent_path = Path.GetDirectoryName (hieFile.FullPath);
			string child_path = parent_path + @"\Templates\";
			System.IO.Directory.CreateDirectory (child_path);
			// CreateDirectory is a no-op for folders that already exist.
			System.IO.Directory.CreateDirectory (parent_path + @"\Generated\");
			//  Copy over the template files
			string[] filenames = {
									 "ccccim.f90",
									 "ccccty.f90",
									 "clsfact.f90",
									 "clsfactty.f90",
									 "csmain.tpl",
									 "dllmain.f90",
									 "exemain.f90",
									 "output.hie",
									 "server.idl",
									 "serverglobal.f90",
									 "serverhelper.f90",
									 "userim.f90",
									 "userty.f90",
									 "version.txt"
								 };
			// The list also holds DLL-only files such as dllmain.f90.
			for (int i = 0; i < filenames.Length; i++)
			{
				// Copy without overwrite throws on an existing target or missing source, ending
				// the loop early.
				System.IO.File.Copy (templates_path + filenames[i], child_path + filenames[i]);
			}

			hieItem.Save (hieFile.FullPath);

			// Activation and the save come after all settings and copies.
			Utils.ActivateX64Platform(project);

			vfProject.Save ();
		}

		// This method is only called for item templates, not for project templates.
		public void ProjectItemFinishedGenerating (ProjectItem projectItem)
		{
		}

		// This method is called after the project is created.
		public void RunFinished ()
		{
		}

		// This method is called when the wizard starts, before the project is created.
		public void RunStarted (object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
		{
			DialogResult result = DialogResult.None;
			try
			{
				// Stored before building the form because the page reads $safeprojectname$ from
				// it.
				gReplacementsDictionary = replacementsDictionary;
				using (IFCOMEXEWizardForm form = new IFCOMEXEWizardForm(gReplacementsDictionary))
				{
					form.Start();
					result = form.DialogResult;
					// Read after Start returns; the form fills these fields only in OnFinish.
					bLinkDLL = form.bLinkDLL;
					className = form.className;
					interfaceName = form.interfaceName;
					derivedTypeName = form.derivedTypeName;
				}
			}
			catch (Exception ex)
			{
				// A thrown exception is shown and swallowed, result stays None, and the method
				// continues instead of backing out.
				MessageBox.Show(ex.ToString());
			}

			// Cancel aborts through WizardBackoutException before any tokens are added.
			if (result == DialogResult.Cancel)
				throw new WizardBackoutException();

			// Add throws if a key already exists, so these tokens must not be present yet.
			replacementsDictionary.Add("$CLASS_NAME$", className);
			replacementsDictionary.Add("$INTERFACE_NAME$", interfaceName);
			replacementsDictionary.Add("$CLASS_TYPE$", derivedTypeName);
			try
			{
				// Three separate NewGuid calls keep the type library, interface and class ids
				// distinct.
				Guid gid = System.Guid.NewGuid();
				replacementsDictionary.Add("$typelib_id$", gid.ToString());
				gid = System.Guid.NewGuid();
				replacementsDictionary.Add("$IID$", gid.ToString());
				gid = System.Guid.NewGuid();
				replacementsDictionary.Add("$CLSID$", gid.ToString());
			}
			catch (System.FormatException)
			{
			}

			// Throws if $projectname$ is missing; the converted name is added as
			// $ivfsafeprojectname$.
			string projname = replacementsDictionary["$projectname$"];
			projname = IVFNames.DoValidFortranName(projname);
			replacementsDictionary.Add("$ivfsafeprojectname$", projname);
		}

		// This method is only called for item templates, not for project templates.
		public bool ShouldAddProjectItem (string filePath)
		{
			return true;
		}

		#endregion
	}
}
