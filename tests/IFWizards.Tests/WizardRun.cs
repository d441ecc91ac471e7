using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.WizardFramework;
using WizardHost;
using Xunit;

// The dialogs and the COM template folder's environment variable are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IFWizards.Tests
{
    /// <summary>
    /// Runs a wizard through the start into a new folder, as the README's start line does, and
    /// reads the project file that it saved.
    /// </summary>
    internal sealed class WizardRun
    {
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
        public static readonly string[] Platforms = { "Win32", "x64" };

        public readonly Start Start = new Start();
        public readonly string Output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public XElement Project;

        public WizardRun(string wizardClass, string template = null)
        {
            Environment.SetEnvironmentVariable("COMMONPROGRAMFILES(X86)", Path.Combine(Stubs, "CommonFiles"));
            Start.Run("IFWizards." + wizardClass, "My App", Output, template == null ? null : Path.Combine(Stubs, "Templates", template));
            Project = XElement.Load(Start.Project.FullName);
        }

        public string Folder
        {
            get { return Path.GetDirectoryName(Start.Project.FullName); }
        }

        public string Active
        {
            get
            {
                SolutionConfiguration active = Start.Project.DTE.Solution.SolutionBuild.ActiveConfiguration;
                return active.Name + "|" + active.PlatformName;
            }
        }

        public string[] Filters
        {
            get { return Project.Element("Files").Elements("Filter").Select(f => f.Attribute("Name").Value + "=" + f.Attribute("Filter").Value).ToArray(); }
        }

        /// <summary>
        /// The properties set in a configuration such as "Debug|x64", as sorted
        /// "Tool.Property=value" entries, the tool named without "VF" and "Tool".
        /// </summary>
        public string[] Settings(string configuration)
        {
            return Project.Element("Configurations").Elements().Single(c => c.Attribute("Name").Value == configuration)
                .Elements("Tool").SelectMany(tool => tool.Attributes().Skip(1).Select(a =>
                    tool.Attribute("Name").Value.Substring(2).Replace("Tool", "") + "." + a.Name + "=" + a.Value))
                .OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Checks the settings of both configurations on both platforms; x64 also gets the MIDL
        /// target AMD64.
        /// </summary>
        public void AssertSettings(string[] debug, string[] release)
        {
            Assert.Equal(Platforms.SelectMany(p => new[] { "Debug|" + p, "Release|" + p }),
                Project.Element("Configurations").Elements().Select(c => c.Attribute("Name").Value));
            foreach (string platform in Platforms)
            {
                string[] amd64 = platform == "x64" ? new[] { "Midl.TargetEnvironment=midlTargetAMD64" } : new string[0];
                Assert.Equal(debug.Concat(amd64).OrderBy(s => s, StringComparer.Ordinal), Settings("Debug|" + platform));
                Assert.Equal(release.Concat(amd64).OrderBy(s => s, StringComparer.Ordinal), Settings("Release|" + platform));
            }
        }

        public static IEnumerable<T> Find<T>(Control control) where T : Control
        {
            return control.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)c } : new T[0]).Concat(Find<T>(c)));
        }

        public static void Click(Form form, string button)
        {
            Find<Button>(form).Single(b => b.Text == button).PerformClick();
        }
    }

    /// <summary>
    /// Works a wizard dialog as a user would while it is shown modally: runs one step a tick, and
    /// closes each message box, counting them.
    /// </summary>
    internal sealed class DialogDriver : IDisposable
    {
        public int Messages;
        private readonly Timer timer = new Timer();
        private readonly Queue<Action<WizardForm>> steps;
        private bool running;

        public DialogDriver(params Action<WizardForm>[] steps)
        {
            this.steps = new Queue<Action<WizardForm>>(steps);
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
            Form box = forms.FirstOrDefault(f => !(f is WizardForm));
            WizardForm form = forms.OfType<WizardForm>().FirstOrDefault();
            if (box != null)
            {
                Messages++;
                box.Close();
            }
            else if (form != null && !running && steps.Count > 0)
            {
                // A step runs outside the tick, so that the timer goes on while a message box is
                // shown.
                running = true;
                Action<WizardForm> step = steps.Dequeue();
                form.BeginInvoke((Action)(() => { step(form); running = false; }));
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
