// Stand-in for the IDE template engine's wizard interface (not served by any registry): the
// members that the engine calls on a project wizard, written from the wizards that implement it.
using System;
using System.Collections.Generic;

namespace Microsoft.VisualStudio.TemplateWizard
{
    /// <summary>
    /// How the template engine runs a wizard; a project template runs it as a new project.
    /// </summary>
    public enum WizardRunKind
    {
        AsNewProject
    }

    /// <summary>
    /// Thrown by a wizard to cancel the template run; the engine then creates nothing.
    /// </summary>
    public class WizardBackoutException : Exception
    {
    }

    /// <summary>
    /// A project wizard: the engine calls RunStarted before it creates the project,
    /// ProjectFinishedGenerating once the project exists, and RunFinished at the end.
    /// </summary>
    public interface IWizard
    {
        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary,
            WizardRunKind runKind, object[] customParams);

        void ProjectFinishedGenerating(EnvDTE.Project project);

        void RunFinished();
    }
}
