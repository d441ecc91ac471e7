// Stand-in for the IDE's automation model (EnvDTE and EnvDTE80 interfaces; the IDE is not here):
// the DTE with its solution's configurations, and a project with its configuration manager and
// items. Only the members that the wizards call.
using System.Collections.Generic;
using System.IO;

namespace WizardHost
{
    public class DTE : StandIn
    {
        public DTE() : base("DTE", "DTE2")
        {
            Solution = new Solution();
        }

        public Solution Solution { get; private set; }
    }

    public class Solution : StandIn
    {
        public Solution() : base("Solution", "Solution2")
        {
            SolutionBuild = new SolutionBuild();
        }

        public SolutionBuild SolutionBuild { get; private set; }
    }

    public class SolutionBuild : StandIn
    {
        internal SolutionConfiguration Active;

        public SolutionBuild() : base("SolutionBuild")
        {
            SolutionConfigurations = new Collection<SolutionConfiguration>("SolutionConfigurations");
        }

        public Collection<SolutionConfiguration> SolutionConfigurations { get; private set; }

        /// <summary>
        /// The activated configuration; until one is activated, the first one made.
        /// </summary>
        public SolutionConfiguration ActiveConfiguration
        {
            get { return Active ?? (SolutionConfigurations.Count > 0 ? SolutionConfigurations.Item(1) : null); }
        }
    }

    public class SolutionConfiguration : StandIn
    {
        private readonly SolutionBuild build;

        public SolutionConfiguration(SolutionBuild build, string name, string platformName)
            : base("SolutionConfiguration", "SolutionConfiguration2")
        {
            this.build = build;
            Name = name;
            PlatformName = platformName;
        }

        public string Name { get; private set; }

        public string PlatformName { get; private set; }

        public void Activate()
        {
            build.Active = this;
        }
    }

    /// <summary>
    /// A project made from a template: its folder holds the template's files and the saved
    /// project file, and its Object is the Fortran project system's project.
    /// </summary>
    public class Project : StandIn
    {
        public Project(DTE dte, string name, string folder, string safeName) : base("Project")
        {
            DTE = dte;
            Name = name;
            FullName = Path.Combine(Path.GetFullPath(folder), safeName + ".vfproj");
            Object = new VFProject(FullName);
            ConfigurationManager = new ConfigurationManager(this);
            ProjectItems = new Collection<ProjectItem>("ProjectItems");
        }

        public DTE DTE { get; private set; }

        public string Name { get; private set; }

        public string FullName { get; private set; }

        public VFProject Object { get; private set; }

        public ConfigurationManager ConfigurationManager { get; private set; }

        public Collection<ProjectItem> ProjectItems { get; private set; }

        /// <summary>
        /// Adds a file of the project's folder, both as a project item and as a project system file.
        /// </summary>
        public void AddFile(string path)
        {
            ProjectItems.Add(Path.GetFileName(path), new ProjectItem(File.ReadAllBytes(path)));
            Object.Files.Add(Path.GetFileName(path), new VFFile(Object, Path.GetFullPath(path)));
        }
    }

    /// <summary>
    /// Keeps the project's configuration rows (Debug, Release) and platforms (Win32, x64): each
    /// row and platform makes one project configuration and one solution configuration.
    /// </summary>
    public class ConfigurationManager : StandIn
    {
        private readonly Project project;
        private readonly List<string> rows = new List<string>();
        private readonly List<string> platforms = new List<string>();

        public ConfigurationManager(Project project) : base("ConfigurationManager")
        {
            this.project = project;
        }

        public void AddConfigurationRow(string newName, string existingName, bool propagate)
        {
            Add(rows, newName);
        }

        public void AddPlatform(string newName, string existingName, bool propagate)
        {
            Add(platforms, newName);
        }

        private void Add(List<string> names, string name)
        {
            if (names.Contains(name))
            {
                return;
            }
            names.Add(name);
            SolutionBuild build = project.DTE.Solution.SolutionBuild;
            foreach (string row in rows)
            {
                foreach (string platform in platforms)
                {
                    string key = row + "|" + platform;
                    if (project.Object.Configurations.Item(key) == null)
                    {
                        project.Object.Configurations.Add(key, new VFConfiguration());
                        build.SolutionConfigurations.Add(key, new SolutionConfiguration(build, row, platform));
                    }
                }
            }
        }
    }

    /// <summary>
    /// A file of the project, with its contents as they were when it was added.
    /// </summary>
    public class ProjectItem : StandIn
    {
        private readonly byte[] contents;

        public ProjectItem(byte[] contents) : base("ProjectItem")
        {
            this.contents = contents;
        }

        public void Save(string fileName)
        {
            File.WriteAllBytes(fileName, contents);
        }
    }
}
