/*
 * Hosts COMEXEWizardPage1 as the only wizard page and copies its link choice and three names into
 * public fields on finish. The constructor adds the page with the replacements dictionary and its
 * type name as Id. After the form is shown, the caller reads DialogResult and these fields.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IFWizards
{
	public class IFCOMEXEWizardForm : Microsoft.WizardFramework.WizardForm
	{
		public bool bLinkDLL;
		public string className;
		public string interfaceName;
		public string derivedTypeName;
		private COMEXEWizardPage1 page1;
		private System.ComponentModel.IContainer components;

		public IFCOMEXEWizardForm (Dictionary<string, string> replacementsDictionary)
		{
			InitializeComponent ();
			this.page1 = new COMEXEWizardPage1 (this, replacementsDictionary);
			this.page1.Id = typeof (COMEXEWizardPage1).Name;
			this.AddPage (this.page1);
		}

		public override void OnFinish ()
		{
			this.DialogResult = DialogResult.OK;
			// OK is set first; bLinkDLL mirrors the page's check box and the names come from its
			// text boxes.
			this.bLinkDLL = this.page1.checkBox_linkdll.Checked;
			this.className = this.page1.textBox_classname.Text;
			this.interfaceName = this.page1.textBox_interfacename.Text;
			this.derivedTypeName = this.page1.textBox_derivedname.Text;
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		void InitializeComponent ()
		{
			this.ShowOrientationPanel = false;
			// A container is created here so that Dispose has something to release.
			this.components = new System.ComponentModel.Container ();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			System.Resources.ResourceManager rm =
				new System.Resources.ResourceManager("IFWizards.IFWizards",
				System.Reflection.Assembly.GetExecutingAssembly());
			// Title is the WelcomeTextEXE resource string.
			this.Title = rm.GetString("WelcomeTextEXE");
		}
	}
}
