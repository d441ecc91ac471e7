/*
 * Builds the single wizard page where the user enters the COM class name, the interface name and
 * the instance derived-type name. InitializeComponent seeds the three text boxes from
 * $safeprojectname$ in the replacements dictionary, so the dictionary must be assigned before it
 * runs, as the three-argument constructor does. Each box has a Validating handler that cancels the
 * focus change and shows a message when the text holds a banned character. OnActivated loads the
 * page headline from resources on the first activation. The owning form reads the public text
 * boxes when the wizard finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WizardFramework;
using Microsoft.VisualStudio.VFProject;

namespace IFWizards
{
	public class COMDLLWizardPage1 : Microsoft.WizardFramework.WizardPage
	{
		private System.ComponentModel.IContainer components = null;
		private Dictionary<string, string> gReplacementsDictionary;
		/// <summary>
		/// True until the first OnActivated, so the headline resource is loaded only once.
		/// </summary>
		private bool _firstActivate;

		/// <summary>
		/// Public so the owning form's OnFinish can read each box's Text.
		/// </summary>
		public TextBox textBox_derivedname;
		public TextBox textBox_interfacename;
		public TextBox textBox_classname;
		private Label label3;
		private Label label1;
		private Label label6;
		private Label label5;

		public COMDLLWizardPage1 () : base ()
		{
			InitializeComponent ();
			_firstActivate = true;
		}

		public COMDLLWizardPage1 (WizardForm parent) : base (parent)
		{
			InitializeComponent ();
			_firstActivate = true;
		}

		public COMDLLWizardPage1 (WizardForm parent, Dictionary<string, string> replacementsDictionary)
			: base (parent)
		{
			// Set before InitializeComponent because that method reads $safeprojectname$ from this
			// dictionary.
			gReplacementsDictionary = replacementsDictionary;
			InitializeComponent ();
			_firstActivate = true;
		}

		public override void OnActivated ()
		{
			if (_firstActivate)
			{
				// Cleared first so every later activation skips the resource lookup.
				_firstActivate = false;
				// set customized WizardPage content
				System.Resources.ResourceManager rm =
					new System.Resources.ResourceManager("IFWizards.IFWizards",
					System.Reflection.Assembly.GetExecutingAssembly());
				// Headline comes from the HeadlineTextDLL string in the IFWizards.IFWizards
				// resources of this assembly.
				this.Headline = rm.GetString("HeadlineTextDLL");
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent ()
		{
			String safeName;
			// The raw $safeprojectname$ value goes through IVFNames.DoValidFortranName and becomes
			// the base of all three default names.
			gReplacementsDictionary.TryGetValue ("$safeprojectname$", out safeName);
			safeName = IVFNames.DoValidFortranName(safeName);
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textBox_classname = new System.Windows.Forms.TextBox();
			this.textBox_interfacename = new System.Windows.Forms.TextBox();
			this.textBox_derivedname = new System.Windows.Forms.TextBox();
			// Layout is suspended while controls are set up and resumed at the end so positions
			// are applied together.
			this.SuspendLayout ();
			// infoPanel
			this.infoPanel.Size = new System.Drawing.Size(500, 304);
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(45, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 13);
			this.label1.TabIndex = 6;
			System.Resources.ResourceManager rm =
				new System.Resources.ResourceManager("IFWizards.IFWizards",
				System.Reflection.Assembly.GetExecutingAssembly());
			this.label1.Text = rm.GetString("ClassnameText");
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label3
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(25, 15);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = rm.GetString("ClassdefText");
			// label5
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(45, 60);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(81, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = rm.GetString("InterfaceText");
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// label6
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(45, 85);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(125, 13);
			this.label6.TabIndex = 8;
			this.label6.Text = rm.GetString("DerivedText");
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// textBox_classname
			this.textBox_classname.Location = new System.Drawing.Point(180, 35);
			this.textBox_classname.Name = "textBox_classname";
			this.textBox_classname.Size = new System.Drawing.Size(130, 20);
			this.textBox_classname.TabIndex = 6;
			// With safeName Calc, the three boxes start as Calc, ICalc and Calc_InstanceData.
			this.textBox_classname.Text = safeName;
			// CausesValidation lets the Validating handler run when focus leaves the box; a
			// cancelled check keeps focus here.
			this.textBox_classname.CausesValidation = true;
			this.textBox_classname.Validating += new
				System.ComponentModel.CancelEventHandler(this.classname_Validation);
			// textBox_interfacename
			this.textBox_interfacename.Location = new System.Drawing.Point(180, 60);
			this.textBox_interfacename.Name = "textBox_interfacename";
			this.textBox_interfacename.Size = new System.Drawing.Size(130, 20);
			this.textBox_interfacename.TabIndex = 7;
			this.textBox_interfacename.Text = @"I" + safeName;
			this.textBox_interfacename.CausesValidation = true;
			this.textBox_interfacename.Validating += new
				System.ComponentModel.CancelEventHandler(this.interfacename_Validation);
			// textBox_derivedname
			this.textBox_derivedname.Location = new System.Drawing.Point(180, 85);
			this.textBox_derivedname.Name = "textBox_derivedname";
			this.textBox_derivedname.Size = new System.Drawing.Size(130, 20);
			this.textBox_derivedname.TabIndex = 8;
			this.textBox_derivedname.Text = safeName + "_InstanceData";
			this.textBox_derivedname.CausesValidation = true;
			this.textBox_derivedname.Validating += new
				System.ComponentModel.CancelEventHandler(this.derivedname_Validation);
			// VSWizardPage1
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox_derivedname);
			this.Controls.Add(this.textBox_interfacename);
			this.Controls.Add(this.textBox_classname);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Name = "VSWizardPage1";
			this.Size = new System.Drawing.Size(500, 304);
			// Each SetChildIndex(..., 0) moves that control to the front, so after this sequence
			// infoPanel is behind the labels and textBox_derivedname is frontmost.
			this.Controls.SetChildIndex(this.infoPanel, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.label3, 0);
			this.Controls.SetChildIndex(this.label5, 0);
			this.Controls.SetChildIndex(this.label6, 0);
			this.Controls.SetChildIndex(this.textBox_classname, 0);
			this.Controls.SetChildIndex(this.textBox_interfacename, 0);
			this.Controls.SetChildIndex(this.textBox_derivedname, 0);
			// ResumeLayout(false) skips the pending layout, and PerformLayout then lays out the
			// page once.
			this.ResumeLayout (false);
			this.PerformLayout ();
		}

		/// <summary>
		/// Rejects a class name containing any banned character: "My-Class" fails on '-', while
		/// "My_Class" passes because underscore is not in the set.
		/// </summary>
		private void classname_Validation (object sender, System.ComponentModel.CancelEventArgs ce)
		{
			// Validate class name
			// banned characters from Fortran mangling rules.
			string userSupplied = textBox_classname.Text;
			// The set holds the characters that the message below lists.
			char[] banned = "~!@$^()+`-={}[];',".ToCharArray ();
			// IndexOfAny returns -1 only when no banned character occurs, so an empty name also
			// passes.
			if (userSupplied.IndexOfAny (banned) != -1)
			{
				ce.Cancel = true;
				MessageBox.Show ("Class name can not contain any of the following characters: ~!@$^()+`-={}[];',");
			}
		}

		/// <summary>
		/// Same check as classname_Validation, applied to the derived-type name with its own
		/// message.
		/// </summary>
		private void derivedname_Validation (object sender, System.ComponentModel.CancelEventArgs ce)
		{
			// Validate derived-type name
			// banned characters from Fortran mangling rules.
			string userSupplied = textBox_derivedname.Text;
			char[] banned = "~!@$^()+`-={}[];',".ToCharArray ();
			if (userSupplied.IndexOfAny (banned) != -1)
			{
				ce.Cancel = true;
				MessageBox.Show ("Class derived-type name can not contain any of the following characters: ~!@$^()+`-={}[];',");
			}
		}

		/// <summary>
		/// Same check as classname_Validation, applied to the interface name.
		/// </summary>
		private void interfacename_Validation (object sender, System.ComponentModel.CancelEventArgs ce)
		{
			// Validate interface name
			// banned characters from Fortran mangling rules.
			string userSupplied = textBox_interfacename.Text;
			char[] banned = "~!@$^()+`-={}[];',".ToCharArray ();
			if (userSupplied.IndexOfAny (banned) != -1)
			{
				ce.Cancel = true;
				MessageBox.Show ("Interface name can not contain any of the following characters: ~!@$^()+`-={}[];',");
			}
		}
	}
}
