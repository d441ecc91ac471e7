// Stand-in for the Fortran project system (Microsoft.VisualStudio.VFProject interfaces; the
// project system is not here): a project's configurations with their tools, filters and files,
// saved as a .vfproj XML file. Only the members that the wizards call.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WizardHost
{
    /// <summary>
    /// The project; Keyword and ProjectType are kept as they are set.
    /// </summary>
    public class VFProject : StandIn
    {
        private readonly string path;
        private readonly List<VFFilter> filters = new List<VFFilter>();

        public VFProject(string path) : base("VFProject")
        {
            this.path = path;
            Configurations = new Collection<VFConfiguration>("IVFCollection");
            Files = new Collection<VFFile>("IVFCollection");
        }

        public Collection<VFConfiguration> Configurations { get; private set; }

        public Collection<VFFile> Files { get; private set; }

        public VFFilter AddFilter(string bstrFilterName)
        {
            VFFilter filter = new VFFilter(bstrFilterName);
            filters.Add(filter);
            return filter;
        }

        /// <summary>
        /// Writes the project file: its type and keyword, each configuration with the properties
        /// set on its tools, the filters, and the files with their custom build steps.
        /// </summary>
        public void Save()
        {
            new XElement("VFProject", Attributes(this),
                new XElement("Configurations", Configurations.Pairs.Select(pair => new XElement("Configuration",
                    new XAttribute("Name", pair.Key), Tools(pair.Value.Tools.Pairs.Select(tool => tool.Value))))),
                new XElement("Files",
                    filters.Select(filter => new XElement("Filter", Attributes(filter))),
                    Files.Pairs.Select(pair => new XElement("File", new XAttribute("RelativePath", pair.Key),
                        pair.Value.FileConfigurations.Pairs.Select(configuration => new XElement("FileConfiguration",
                            new XAttribute("Name", configuration.Key), Tools(new[] { configuration.Value.Tool })))
                        .Where(element => element.HasElements)))))
                .Save(path);
        }

        private static IEnumerable<XElement> Tools(IEnumerable<Tool> tools)
        {
            return tools.Where(tool => tool.Properties.Count > 0)
                .Select(tool => new XElement("Tool", new XAttribute("Name", tool.Name), Attributes(tool)));
        }

        /// <summary>
        /// The properties that were set, enum values by name and booleans as true or false.
        /// </summary>
        private static IEnumerable<XAttribute> Attributes(StandIn standIn)
        {
            return standIn.Properties.Select(pair => new XAttribute(pair.Key,
                pair.Value is bool ? pair.Value.ToString().ToLowerInvariant() : pair.Value.ToString()));
        }
    }

    /// <summary>
    /// One configuration, such as "Debug|x64", with its tools keyed by tool name.
    /// </summary>
    public class VFConfiguration : StandIn
    {
        public VFConfiguration() : base("VFConfiguration")
        {
            Tools = new Collection<Tool>("IVFCollection");
            foreach (string name in new[] { "VFFortranCompilerTool", "VFLinkerTool", "VFMidlTool", "VFResourceCompilerTool" })
            {
                Tools.Add(name, new Tool(name));
            }
        }

        public Collection<Tool> Tools { get; private set; }
    }

    /// <summary>
    /// A tool, which keeps every property set on it; it casts to the interface of its name.
    /// </summary>
    public class Tool : StandIn
    {
        public Tool(string name) : base(name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class VFFilter : StandIn
    {
        public VFFilter(string name) : base("VFFilter")
        {
            Properties["Name"] = name;
        }
    }

    /// <summary>
    /// A file of the project, with one file configuration for each project configuration.
    /// </summary>
    public class VFFile : StandIn
    {
        private readonly VFProject project;
        private readonly Collection<VFFileConfiguration> fileConfigurations = new Collection<VFFileConfiguration>("IVFCollection");

        public VFFile(VFProject project, string fullPath) : base("VFFile")
        {
            this.project = project;
            FullPath = fullPath;
        }

        public string ItemName
        {
            get { return Path.GetFileName(FullPath); }
        }

        public string FullPath { get; private set; }

        public Collection<VFFileConfiguration> FileConfigurations
        {
            get
            {
                foreach (KeyValuePair<string, VFConfiguration> pair in project.Configurations.Pairs)
                {
                    if (fileConfigurations.Item(pair.Key) == null)
                    {
                        fileConfigurations.Add(pair.Key, new VFFileConfiguration());
                    }
                }
                return fileConfigurations;
            }
        }
    }

    /// <summary>
    /// A file's settings in one configuration: its tool is a custom build step.
    /// </summary>
    public class VFFileConfiguration : StandIn
    {
        public VFFileConfiguration() : base("VFFileConfiguration")
        {
            Tool = new Tool("VFCustomBuildTool");
        }

        public Tool Tool { get; private set; }
    }
}
