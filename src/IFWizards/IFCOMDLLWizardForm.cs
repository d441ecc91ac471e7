/*
 * Hosts COMDLLWizardPage1 as the only wizard page and, on finish, copies its three text box values
 * into public fields. The constructor builds the page with the replacements dictionary, sets its
 * Id to the type name and adds it. The caller shows the form, then reads DialogResult and the
 * fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace IFWizards
{
	public class IFCOMDLLWizardForm : Microsoft.WizardFramework.WizardForm
	{
		public string className;
		public string interfaceName;
		public string derivedTypeName;

		COMDLLWizardPage1 page1;
		private System.ComponentModel.IContainer components;

		public IFCOMDLLWizardForm (Dictionary<string, string> replacementsDictionary)
		{
			InitializeComponent ();
			this.page1 = new COMDLLWizardPage1 (this, replacementsDictionary);
			this.page1.Id = typeof (COMDLLWizardPage1).Name;
			this.AddPage (this.page1);
		}

		public override void OnFinish ()
		{
			// DialogResult becomes OK only here, so callers see OK only after Finish; the names
			// come from the page's public text boxes.
			this.DialogResult = DialogResult.OK;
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
			this.SuspendLayout ();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 268);
			this.Name = "IFCOMDLLWizardForm";
			// Title is the WelcomeTextDLL string from this assembly's IFWizards.IFWizards
			// resources.
			this.Title = new System.Resources.ResourceManager("IFWizards.IFWizards",
				System.Reflection.Assembly.GetExecutingAssembly()).GetString("WelcomeTextDLL");
			this.ResumeLayout (false);
		}
	}
}
