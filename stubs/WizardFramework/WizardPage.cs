// Stand-in for the IDE's wizard dialog framework (not served by any registry): one page of a
// WizardForm.
using System.Windows.Forms;

namespace Microsoft.WizardFramework
{
    /// <summary>
    /// A page of a wizard dialog. The form calls OnActivated when it shows the page, then shows
    /// the page's Headline above it.
    /// </summary>
    public class WizardPage : UserControl
    {
        /// <summary>
        /// The page's background panel, already among its controls.
        /// </summary>
        protected Panel infoPanel = new Panel();

        public WizardPage()
        {
            infoPanel.Name = "infoPanel";
            Controls.Add(infoPanel);
        }

        public WizardPage(WizardForm parent) : this()
        {
        }

        public string Headline { get; set; }

        public string Id { get; set; }

        public virtual void OnActivated()
        {
        }
    }
}
