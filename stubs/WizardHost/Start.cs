// The start: does the IDE template engine's part for one project wizard (the engine is not
// here), against the stand-ins of the IDE and its Fortran project system in this folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.VisualStudio.TemplateWizard;

namespace WizardHost
{
    /// <summary>
    /// Makes a project from a template with a named wizard: RunStarted with the replacements,
    /// the project folder with the template's files, ProjectFinishedGenerating, RunFinished.
    /// </summary>
    public class Start
    {
        public readonly Dictionary<string, string> Replacements = new Dictionary<string, string>();

        public Project Project { get; private set; }

        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: WizardHost <wizard class> <project name> <output folder> [<template folder>]");
                return 2;
            }
            Start start = new Start();
            try
            {
                start.Run(args[0], args[1], args[2], args.Length > 3 ? args[3] : null);
            }
            catch (WizardBackoutException)
            {
                Console.WriteLine("The wizard was cancelled; no project was created.");
                return 1;
            }
            foreach (KeyValuePair<string, string> pair in start.Replacements.Skip(2))
            {
                Console.WriteLine(pair.Key + " = " + pair.Value);
            }
            SolutionConfiguration active = start.Project.DTE.Solution.SolutionBuild.ActiveConfiguration;
            Console.WriteLine("Active solution configuration: " + active.Name + "|" + active.PlatformName);
            Console.WriteLine("Saved project: " + start.Project.FullName);
            return 0;
        }

        public void Run(string wizardClass, string projectName, string outputFolder, string templateFolder)
        {
            Assembly wizards = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IFWizards.dll"));
            IWizard wizard = (IWizard)Activator.CreateInstance(wizards.GetType(wizardClass, true));
            string safeName = new string(projectName.Select(c => char.IsLetterOrDigit(c) || c == '_' ? c : '_').ToArray());
            // Only $projectname$ and $safeprojectname$ are supplied here, while the Visual Studio
            // template engine also fills in others such as $guid1$, $year$ and
            // $destinationdirectory$.
            Replacements.Add("$projectname$", projectName);
            Replacements.Add("$safeprojectname$", safeName);
            DTE dte = new DTE();
            // customParams is an empty array in this stub, whereas the Visual Studio engine passes
            // the template file's path as its first element.
            wizard.RunStarted(dte.Proxy, Replacements, WizardRunKind.AsNewProject, new object[0]);

            string folder = Path.Combine(outputFolder, safeName);
            Directory.CreateDirectory(folder);
            Project = new Project(dte, projectName, folder, safeName);
            if (templateFolder != null)
            {
                foreach (string file in Directory.GetFiles(templateFolder))
                {
                    string copy = Path.Combine(folder, Path.GetFileName(file).Replace("$safeprojectname$", safeName));
                    File.Copy(file, copy, true);
                    Project.AddFile(copy);
                }
            }
            wizard.ProjectFinishedGenerating((EnvDTE.Project)Project.Proxy);
            wizard.RunFinished();
        }
    }
}
