/*
 * Runs each plain and sample project wizard through WizardRun with no DialogDriver, then checks
 * the saved project. AssertProject checks the keyword, project type, active configuration and file
 * path, AssertSettings checks each configuration's settings, and the filters are compared as well.
 * The expected settings come from shared arrays: DebugChecks and DebugLink for Debug only, joined
 * with each kind's runtime library, subsystem and DLL entries. Sample wizards add
 * $ivfsafeprojectname$ and write no filters.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace IFWizards.Tests
{
    /// <summary>
    /// Jobs 1 to 9: each project wizard run through the start, its saved project checked.
    /// </summary>
    public class ProjectWizardTests
    {
        /// <summary>
        /// Compiler checks expected in every Debug list and in none of the Release lists below.
        /// </summary>
        private static readonly string[] DebugChecks =
        {
            "FortranCompiler.BoundsCheck=true", "FortranCompiler.DebugInformationFormat=debugEnabled",
            "FortranCompiler.Optimization=optimizeDisabled", "FortranCompiler.StackFrameCheck=true",
            "FortranCompiler.Traceback=true", "FortranCompiler.WarnInterfaces=true",
        };
        /// <summary>
        /// Debug-only linker entries; StaticLibrary expects DebugChecks without them.
        /// </summary>
        private static readonly string[] DebugLink = { "Linker.GenerateDebugInformation=true", "Linker.LinkIncremental=linkIncrementalNo" };
        /// <summary>
        /// Six checks, two linker entries and these two make ten expected Debug entries for a
        /// console project.
        /// </summary>
        private static readonly string[] ConsoleDebug = DebugChecks.Concat(DebugLink).Concat(new[]
        {
            "FortranCompiler.RuntimeLibrary=rtMultiThreadedDebugDLL", "Linker.SubSystem=subSystemConsole",
        }).ToArray();
        /// <summary>
        /// Console Release keeps linkIncrementalNo but has no debug information; DllRelease below
        /// has no incremental entry at all.
        /// </summary>
        private static readonly string[] ConsoleRelease =
        {
            "FortranCompiler.RuntimeLibrary=rtMultiThreadedDLL", "Linker.LinkIncremental=linkIncrementalNo", "Linker.SubSystem=subSystemConsole",
        };
        /// <summary>
        /// A DLL differs from the console lists by LinkDLL and the Windows subsystem.
        /// </summary>
        private static readonly string[] DllDebug = DebugChecks.Concat(DebugLink).Concat(new[]
        {
            "FortranCompiler.RuntimeLibrary=rtMultiThreadedDebugDLL", "Linker.LinkDLL=true", "Linker.SubSystem=subSystemWindows",
        }).ToArray();
        private static readonly string[] DllRelease =
        {
            "FortranCompiler.RuntimeLibrary=rtMultiThreadedDLL", "Linker.LinkDLL=true", "Linker.SubSystem=subSystemWindows",
        };
        /// <summary>
        /// Filters written as Name=extensions; run.Filters is compared in sequence, so
        /// WindowsApplication has to reorder these.
        /// </summary>
        private static readonly string[] StandardFilters =
        {
            "Header Files=fi;fd;h;inc", "Resource Files=rc;ico;cur;bmp;dlg;rc2;rct;bin;rgs;gif;jpg;jpeg;jpe",
            "Source Files=f90;for;f;fpp;ftn;def;odl;idl",
        };

        [Fact]
        public void ConsoleProject()
        {
            WizardRun run = new WizardRun("ConsoleWizardExtension");
            AssertProject(run, "Console Application", "typeApplication");
            run.AssertSettings(ConsoleDebug, ConsoleRelease);
            Assert.Equal(StandardFilters, run.Filters);
            // A count of two means the plain console wizard adds no token beyond the two that
            // Start.Run puts in.
            Assert.Equal(2, run.Start.Replacements.Count);
        }

        [Fact]
        public void ConsoleSample()
        {
            WizardRun run = new WizardRun("ConsoleWizardExtensionSample");
            AssertProject(run, "Console Application", "typeApplication");
            run.AssertSettings(ConsoleDebug, ConsoleRelease);
            Assert.Empty(run.Filters);
            // The sample's line ends in a CR LF pair; the Fortran-valid name MyApp has no
            // underscore, unlike the safe name My_App.
            Assert.Equal("print *, 'Hello World'\r\n", run.Start.Replacements["$helloworld$"]);
            Assert.Equal("MyApp", run.Start.Replacements["$ivfsafeprojectname$"]);
        }

        [Fact]
        public void DllProject()
        {
            WizardRun run = new WizardRun("DLLWizardExtension");
            AssertProject(run, "Dll", "typeDynamicLibrary");
            run.AssertSettings(DllDebug, DllRelease);
            Assert.Equal(StandardFilters, run.Filters);
        }

        [Fact]
        public void DllSample()
        {
            WizardRun run = new WizardRun("DLLWizardExtensionSample");
            AssertProject(run, "Dll", "typeDynamicLibrary");
            run.AssertSettings(DllDebug, DllRelease);
            Assert.Empty(run.Filters);
            Assert.Equal("MyApp", run.Start.Replacements["$ivfsafeprojectname$"]);
        }

        [Fact]
        public void StaticLibrary()
        {
            WizardRun run = new WizardRun("LibWizardExtension");
            AssertProject(run, "Static Library", "typeStaticLibrary");
            // A static library gets no linker or subsystem entries: Debug holds only the checks
            // and the runtime, Release only the runtime.
            run.AssertSettings(DebugChecks.Concat(new[] { "FortranCompiler.RuntimeLibrary=rtMultiThreadedDebugDLL" }).ToArray(),
                new[] { "FortranCompiler.RuntimeLibrary=rtMultiThreadedDLL" });
            Assert.Empty(run.Filters);
        }

        [Fact]
        public void QuickWinProject()
        {
            WizardRun run = new WizardRun("QwinWizardExtension");
            AssertProject(run, "QuickWin", null);
            // QuickWin and Standard Graphics share one shape and differ only in the runtime name
            // passed to the helpers.
            run.AssertSettings(QuickWinDebug("rtQuickWinDebug"), QuickWinRelease("rtQuickWin"));
            Assert.Equal(StandardFilters, run.Filters);
        }

        [Fact]
        public void StandardGraphicsProject()
        {
            WizardRun run = new WizardRun("StandardGraphicsWizardExtension");
            AssertProject(run, "QuickWin StdGraphics", null);
            run.AssertSettings(QuickWinDebug("rtStandardGraphicsDebug"), QuickWinRelease("rtStandardGraphics"));
            Assert.Equal(StandardFilters, run.Filters);
        }

        [Fact]
        public void WindowsApplication()
        {
            WizardRun run = new WizardRun("WinWizardExtension");
            AssertProject(run, "Win32 Application", null);
            // Entries this wizard sets in both configurations, including the Midl and resource
            // compiler output names.
            string[] both =
            {
                "FortranCompiler.CompileOnly=false", "FortranCompiler.SuppressStartupBanner=true", "FortranCompiler.UseWindowsLibs=true",
                "Linker.SubSystem=subSystemWindows", "Midl.HeaderFileName=$(InputName).h", "Midl.SuppressStartupBanner=true",
                "ResourceCompiler.ResourceOutputFileName=$(IntDir)/$(InputName).res",
            };
            run.AssertSettings(both.Concat(DebugChecks).Concat(DebugLink).Concat(new[] { "FortranCompiler.RuntimeLibrary=rtMultiThreadedDebugDLL" }).ToArray(),
                both.Concat(new[] { "FortranCompiler.RuntimeLibrary=rtMultiThreadedDLL" }).ToArray());
            // This wizard writes the same three filters in another order: Source Files, Header
            // Files, Resource Files.
            Assert.Equal(new[] { StandardFilters[2], StandardFilters[0], StandardFilters[1] }, run.Filters);
        }

        [Fact]
        public void WindowingSample()
        {
            WizardRun run = new WizardRun("WinSDIWizardExtensionSample", "WinSample");
            AssertProject(run, "Win32 Application", null);
            run.AssertSettings(WindowingDebug.Concat(new[] { "Linker.AdditionalDependencies=advapi32.lib ws2_32.lib" }).ToArray(),
                WindowingRelease.Concat(new[] { "Linker.AdditionalDependencies=advapi32.lib ws2_32.lib" }).ToArray());
            Assert.Empty(run.Filters);
            Assert.Equal("MyApp", run.Start.Replacements["$ivfsafeprojectname$"]);

            // Resource.h: its tokens rewritten with the Fortran-valid name, and its custom build
            // step set in both configurations on both platforms.
            string header = File.ReadAllText(Path.Combine(run.Folder, "Resource.h"));
            Assert.Contains("of the My App sample, which the wizard rewrites for MyApp.", header);
            Assert.Contains("#define IDD_MyApp_DIALOG", header);
            // Every $-token in the header was replaced while the surrounding text was kept.
            Assert.DoesNotContain("$", header);
            XElement file = run.Project.Element("Files").Element("File");
            Assert.Equal("Resource.h", file.Attribute("RelativePath").Value);
            // Assert.Equal compares in sequence, so the four file configurations must appear in
            // this order.
            Assert.Equal(new[] { "Debug|Win32", "Release|Win32", "Debug|x64", "Release|x64" },
                file.Elements("FileConfiguration").Select(c => c.Attribute("Name").Value));
            // Every file configuration gets the same custom build tool; Outputs names the same
            // path as the command's second argument.
            foreach (XElement tool in file.Elements("FileConfiguration").Select(c => c.Element("Tool")))
            {
                Assert.Equal("VFCustomBuildTool", tool.Attribute("Name").Value);
                Assert.Equal("deftofd \"$(InputPath)\" \"$(InputDir)$(InputName).fd\"", tool.Attribute("CommandLine").Value);
                Assert.Equal("Generating the Fortran include file from Resource.h...", tool.Attribute("Description").Value);
                Assert.Equal("$(InputDir)$(InputName).fd", tool.Attribute("Outputs").Value);
            }
        }

        [Theory]
        [InlineData("WinDialogWizardExtensionSample", false)]
        [InlineData("WinDialogXWizardExtensionSample", false)]
        [InlineData("WinSDIWizardExtensionSample", true)]
        [InlineData("WinSDIXWizardExtensionSample", true)]
        [InlineData("WinMDIWizardExtensionSample", true)]
        [InlineData("WinMDIXWizardExtensionSample", true)]
        public void OnlySdiAndMdiSamplesLinkTheExtraLibraries(string wizardClass, bool extraLibraries)
        {
            WizardRun run = new WizardRun(wizardClass, "WinSample");
            // Dialog samples expect no extra dependencies, so an empty array leaves WindowingDebug
            // and WindowingRelease as they are; SDI and MDI samples, with or without X, add the
            // advapi32 and ws2_32 entry to both.
            string[] extra = extraLibraries ? new[] { "Linker.AdditionalDependencies=advapi32.lib ws2_32.lib" } : new string[0];
            run.AssertSettings(WindowingDebug.Concat(extra).ToArray(), WindowingRelease.Concat(extra).ToArray());
        }

        /// <summary>
        /// Static field initializers run in declaration order, so this must stay below DebugChecks
        /// and DebugLink; above them it would read null, and Concat would throw while the type is
        /// initialized.
        /// </summary>
        private static readonly string[] WindowingDebug = DebugChecks.Concat(DebugLink).Concat(new[]
        {
            "FortranCompiler.RuntimeLibrary=rtMultiThreadedDebugDLL", "FortranCompiler.UseWindowsLibs=true",
            "Linker.SubSystem=subSystemWindows", "Midl.HeaderFileName=$(InputName).h",
        }).ToArray();
        /// <summary>
        /// The windowing Debug list without the checks and linker debug entries.
        /// </summary>
        private static readonly string[] WindowingRelease =
        {
            "FortranCompiler.RuntimeLibrary=rtMultiThreadedDLL", "FortranCompiler.UseWindowsLibs=true",
            "Linker.SubSystem=subSystemWindows", "Midl.HeaderFileName=$(InputName).h",
        };

        private static string[] QuickWinDebug(string runtime)
        {
            // For example, rtQuickWinDebug gives the six checks, the two linker entries,
            // RuntimeLibrary=rtQuickWinDebug and the Windows subsystem.
            return DebugChecks.Concat(DebugLink).Concat(new[] { "FortranCompiler.RuntimeLibrary=" + runtime, "Linker.SubSystem=subSystemWindows" }).ToArray();
        }

        private static string[] QuickWinRelease(string runtime)
        {
            // rtQuickWin gives just FortranCompiler.RuntimeLibrary=rtQuickWin and
            // Linker.SubSystem=subSystemWindows.
            return new[] { "FortranCompiler.RuntimeLibrary=" + runtime, "Linker.SubSystem=subSystemWindows" };
        }

        /// <summary>
        /// Keyword and project type (null where the wizard leaves the type to the template), x64
        /// active, and the project file saved in the folder named after the safe project name.
        /// </summary>
        private static void AssertProject(WizardRun run, string keyword, string projectType)
        {
            Assert.Equal(keyword, (string)run.Project.Attribute("Keyword"));
            // Casting a missing XAttribute to string gives null, so an expected null requires that
            // the saved project has no ProjectType attribute.
            Assert.Equal(projectType, (string)run.Project.Attribute("ProjectType"));
            // Every wizard is expected to leave Debug|x64 as the active solution configuration.
            Assert.Equal("Debug|x64", run.Active);
            // The folder is the one Start.Run makes by joining the output folder and the safe name
            // My_App.
            Assert.Equal(Path.Combine(run.Output, "My_App", "My_App.vfproj"), run.Start.Project.FullName);
        }
    }
}
