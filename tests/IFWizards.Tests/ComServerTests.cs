/*
 * Tests the Fortran COM server wizards. One test builds the DLL dialog directly from a
 * replacements dictionary. The rest run a whole wizard through WizardRun, or once through
 * WizardHost.Start, while a DialogDriver opened around the run works the dialog with the callbacks
 * it is given. After a run, AssertComServer checks the tokens, the copied templates and the saved
 * project, and AssertSettings compares each configuration with lists of Tool.Property=value
 * strings. Both and Debug hold the entries common to every COM server, and each test adds the
 * runtime library and DLL entries its answers should produce.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.TemplateWizard;
using Microsoft.WizardFramework;
using Xunit;

namespace IFWizards.Tests
{
    /// <summary>
    /// Jobs 10 and 11: the COM server dialogs, and the COM server wizards run through the start
    /// with their dialog worked by the test.
    /// </summary>
    public class ComServerTests
    {
        /// <summary>
        /// Kept in ordinal order because AssertComServer sorts the copied names with
        /// StringComparer.Ordinal and compares in sequence; clsfact.f90 precedes clsfactty.f90
        /// since '.' sorts before 't', so a new file must go at its ordinal place.
        /// </summary>
        private static readonly string[] TemplateFiles =
        {
            "ccccim.f90", "ccccty.f90", "clsfact.f90", "clsfactty.f90", "csmain.tpl", "dllmain.f90", "exemain.f90",
            "output.hie", "server.idl", "serverglobal.f90", "serverhelper.f90", "userim.f90", "userty.f90", "version.txt",
        };
        /// <summary>
        /// Entries expected in Debug and Release alike on every platform.
        /// </summary>
        private static readonly string[] Both =
        {
            "Linker.RegisterOutput=true", "Linker.SubSystem=subSystemWindows",
            "Midl.AdditionalOptions=/cpp_cmdifort /cpp_opt\"/nologo /fpp /P /E /Qoption,fpp,/no-fort-cont\"",
            "ResourceCompiler.AdditionalIncludeDirectories=$(IntDir)\\",
        };
        /// <summary>
        /// Debug adds debug format, disabled optimization, stack and interface checks and linker
        /// debug information to Both; Release uses Both alone.
        /// </summary>
        private static readonly string[] Debug = Both.Concat(new[]
        {
            "FortranCompiler.DebugInformationFormat=debugEnabled", "FortranCompiler.Optimization=optimizeDisabled",
            "FortranCompiler.StackFrameCheck=true", "FortranCompiler.WarnInterfaces=true", "Linker.GenerateDebugInformation=true",
        }).ToArray();

        [Fact]
        public void DllDialogStartsWithTheProjectsNamesAndHandsBackTheEditedOnes()
        {
            Dictionary<string, string> replacements = new Dictionary<string, string>
            {
                { "$projectname$", "My Calc" }, { "$safeprojectname$", "My_Calc" },
            };
            string[] shown = null;
            string headline = null;
            using (IFCOMDLLWizardForm form = new IFCOMDLLWizardForm(replacements))
            using (new DialogDriver(f =>
            {
                // Text boxes are read in tab order, so shown lists the class, interface and
                // derived type names in the order the assertions expect.
                shown = WizardRun.Find<TextBox>(f).OrderBy(t => t.TabIndex).Select(t => t.Text).ToArray();
                headline = WizardRun.Find<WizardPage>(f).Single().Headline;
                WizardRun.Find<TextBox>(f).Single(t => t.Name == "textBox_interfacename").Text = "ICalc";
                WizardRun.Click(f, "Finish");
            }))
            {
                form.Start();
                Assert.Equal(new[] { "My_Calc", "IMy_Calc", "My_Calc_InstanceData" }, shown);
                Assert.Equal("Fortran COM Server DLL Wizard", form.Title);
                Assert.Equal("Name the class, interface and derived type of the COM server DLL", headline);
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Only the interface box was edited, so the other two fields keep their defaults.
                Assert.Equal(new[] { "My_Calc", "ICalc", "My_Calc_InstanceData" }, new[] { form.className, form.interfaceName, form.derivedTypeName });
            }
        }

        [Fact]
        public void ComServerDll()
        {
            WizardRun run;
            // Clicking Finish at once accepts every default; the driver is opened before the
            // WizardRun is made because the run itself shows the dialog.
            using (new DialogDriver(f => WizardRun.Click(f, "Finish")))
            {
                run = new WizardRun("COMDLLWizardExtensionSample", "COMServer");
            }
            AssertComServer(run, "typeDynamicLibrary");
            // The module definition file takes the safe project name My_App; the EXE tests expect
            // neither of these two linker entries.
            string[] dll = { "Linker.LinkDLL=true", "Linker.ModuleDefinitionFile=My_App.def" };
            run.AssertSettings(Debug.Concat(dll).Concat(new[] { "FortranCompiler.RuntimeLibrary=rtMultiThreadedDebugDLL" }).ToArray(),
                Both.Concat(dll).Concat(new[] { "FortranCompiler.RuntimeLibrary=rtMultiThreadedDLL" }).ToArray());
        }

        [Fact]
        public void ComServerExeWithDllRuntimes()
        {
            WizardRun run;
            using (new DialogDriver(f =>
            {
                Assert.Equal("Fortran COM Server EXE Wizard", f.Title);
                // The EXE dialog's single check box selects the DLL runtime libraries; left clear,
                // the static ones are expected, as the next test shows.
                WizardRun.Find<CheckBox>(f).Single().Checked = true;
                WizardRun.Click(f, "Finish");
            }))
            {
                run = new WizardRun("COMEXEWizardExtensionSample", "COMServer");
            }
            AssertComServer(run, "typeApplication");
            run.AssertSettings(Debug.Concat(new[] { "FortranCompiler.RuntimeLibrary=rtMultiThreadedDebugDLL" }).ToArray(),
                Both.Concat(new[] { "FortranCompiler.RuntimeLibrary=rtMultiThreadedDLL" }).ToArray());
        }

        [Fact]
        public void ExeWithoutTheCheckBoxUsesStaticRuntimes()
        {
            WizardRun run;
            using (new DialogDriver(f => WizardRun.Click(f, "Finish")))
            {
                run = new WizardRun("COMEXEWizardExtensionSample", "COMServer");
            }
            foreach (string platform in WizardRun.Platforms)
            {
                Assert.Contains("FortranCompiler.RuntimeLibrary=rtMultiThreadedDebug", run.Settings("Debug|" + platform));
                Assert.Contains("FortranCompiler.RuntimeLibrary=rtMultiThreaded", run.Settings("Release|" + platform));
            }
        }

        [Fact]
        public void CancelBacksOutAndMakesNoProject()
        {
            // A fresh folder name, so its absence afterwards shows that nothing was created.
            string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            using (new DialogDriver(f => WizardRun.Click(f, "Cancel")))
            {
                // Start is used directly, so the class name needs its namespace because Run hands
                // it unchanged to Assembly.GetType; the backout comes from RunStarted, before Run
                // creates any folder.
                Assert.Throws<WizardBackoutException>(() => new WizardHost.Start().Run("IFWizards.COMDLLWizardExtensionSample", "My App", output, null));
            }
            Assert.False(Directory.Exists(output));
        }

        [Fact]
        public void ABannedCharacterIsRefusedAndTheDialogStaysOpen()
        {
            bool stayedOpen = false;
            // Declared outside the using so its Messages count can still be read after the driver
            // is disposed.
            DialogDriver driver;
            WizardRun run;
            // The first callback enters a derived type name the dialog refuses; the second runs
            // after that refusal, records that the dialog is still visible and enters an accepted
            // name.
            using (driver = new DialogDriver(
                f =>
                {
                    WizardRun.Find<TextBox>(f).Single(t => t.Name == "textBox_derivedname").Text = "Calc(1)";
                    WizardRun.Click(f, "Finish");
                },
                f =>
                {
                    stayedOpen = f.Visible;
                    WizardRun.Find<TextBox>(f).Single(t => t.Name == "textBox_derivedname").Text = "Calc_1";
                    WizardRun.Click(f, "Finish");
                }))
            {
                run = new WizardRun("COMEXEWizardExtensionSample", "COMServer");
            }
            Assert.True(stayedOpen);
            Assert.Equal(1, driver.Messages);
            // The accepted derived type name reaches the replacements as $CLASS_TYPE$, and
            // driver.Messages above shows a single refusal message.
            Assert.Equal("Calc_1", run.Start.Replacements["$CLASS_TYPE$"]);
        }

        /// <summary>
        /// The tokens, the copied template files, the saved .hie item and the COM server keyword.
        /// </summary>
        private static void AssertComServer(WizardRun run, string projectType)
        {
            Dictionary<string, string> tokens = run.Start.Replacements;
            // Class, interface and derived type come from the safe name My_App, while
            // $ivfsafeprojectname$ is MyApp, with no underscore.
            Assert.Equal(new[] { "My_App", "IMy_App", "My_App_InstanceData", "MyApp" },
                new[] { tokens["$CLASS_NAME$"], tokens["$INTERFACE_NAME$"], tokens["$CLASS_TYPE$"], tokens["$ivfsafeprojectname$"] });
            string[] guids = { tokens["$typelib_id$"], tokens["$IID$"], tokens["$CLSID$"] };
            // Guid.Parse throws on a malformed value, which fails Assert.All; the Distinct count
            // then requires three different GUIDs.
            Assert.All(guids, g => Guid.Parse(g));
            Assert.Equal(3, guids.Distinct().Count());

            Assert.Equal(TemplateFiles, Directory.GetFiles(Path.Combine(run.Folder, "Templates")).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Assert.True(Directory.Exists(Path.Combine(run.Folder, "Generated")));
            // Start copies the template's $safeprojectname$.hie as My_App.hie, so equal text shows
            // the wizard left its content unchanged.
            Assert.Equal(File.ReadAllText(Path.Combine(WizardRun.Stubs, "Templates", "COMServer", "$safeprojectname$.hie")),
                File.ReadAllText(Path.Combine(run.Folder, "My_App.hie")));
            Assert.Equal("COM Server", (string)run.Project.Attribute("Keyword"));
            Assert.Equal(projectType, (string)run.Project.Attribute("ProjectType"));
            Assert.Equal("Debug|x64", run.Active);
        }
    }
}
