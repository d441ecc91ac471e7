/*
 * Builds a wizard page that collects a class name, an interface name, a derived-type name and a
 * link-DLL option, and seeds the three text boxes from the template's $safeprojectname$
 * replacement. The dictionary passed to the constructor is read inside InitializeComponent, so it
 * has to be stored first. Each text box checks its text on Validating and cancels the focus change
 * when a listed character appears. OnActivated loads the headline from resources once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Microsoft.WizardFramework;
using EnvDTE;

namespace IFWizards
{
    public partial class COMEXEWizardPage1 : WizardPage
    {
        private Dictionary<string, string> gReplacementsDictionary;
        /// <summary>
        /// Set true by every constructor after InitializeComponent, and cleared on the first
        /// OnActivated call so the headline is loaded once.
        /// </summary>
        private bool _firstActivate = false;

        public COMEXEWizardPage1()
            : base()
        {
            InitializeComponent();
            _firstActivate = true;
        }

        public COMEXEWizardPage1(WizardForm parent)
            : base(parent)
        {
            InitializeComponent();
            _firstActivate = true;
        }

        public COMEXEWizardPage1(WizardForm parent, Dictionary<string, string> replacementsDictionary)
            : base(parent)
        {
            // Must come before InitializeComponent, which reads $safeprojectname$ from this
            // dictionary to fill the text boxes.
            gReplacementsDictionary = replacementsDictionary;
            InitializeComponent();
            _firstActivate = true;
        }

        public override void OnActivated()
        {
            // OnActivated is called several times, we only need one.
            if ( _firstActivate )
            {
                // Cleared before the resource lookup, so later activations skip straight past this
                // block.
                _firstActivate = false;
                ResourceManager resManager = new ResourceManager("IFWizards.IFWizards", System.Reflection.Assembly.GetExecutingAssembly());
                this.Headline = resManager.GetString("HeadlineTextEXE");
            }
        }
        #region Windows Form Designer generated code

        // Required by WinForms Designer
        //
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// For a safe name Foo (after IVFNames.DoValidFortranName), the boxes start as Foo, IFoo
        /// and Foo_InstanceData.
        /// </summary>
        private void InitializeComponent()
        {
            String safeprojectname;
            gReplacementsDictionary.TryGetValue("$safeprojectname$", out safeprojectname);
            safeprojectname = IVFNames.DoValidFortranName(safeprojectname);

            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox_classname = new System.Windows.Forms.TextBox();
            this.textBox_interfacename = new System.Windows.Forms.TextBox();
            this.textBox_derivedname = new System.Windows.Forms.TextBox();
            this.checkBox_linkdll = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            this.infoPanel.Size = new System.Drawing.Size(500, 304);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 6;

            ResourceManager resManager = new ResourceManager("IFWizards.IFWizards", System.Reflection.Assembly.GetExecutingAssembly());
            
            this.label1.Text = resManager.GetString("ClassnameText");
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = resManager.GetString("ClassdefText");
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 120);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = resManager.GetString("AFText");
            
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(45, 60);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = resManager.GetString("InterfaceText");
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(45, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(125, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = resManager.GetString("DerivedText");
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_classname
            // 
            this.textBox_classname.Location = new System.Drawing.Point(180, 35);
            this.textBox_classname.Name = "textBox_classname";
            this.textBox_classname.Size = new System.Drawing.Size(130, 20);
            this.textBox_classname.TabIndex = 6;
            this.textBox_classname.Text = safeprojectname;
            this.textBox_classname.CausesValidation = true;
            this.textBox_classname.Validating += new System.ComponentModel.CancelEventHandler(this.classname_Validation);
            
            // 
            // textBox_interfacename
            // 
            this.textBox_interfacename.Location = new System.Drawing.Point(180, 60);
            this.textBox_interfacename.Name = "textBox_interfacename";
            this.textBox_interfacename.Size = new System.Drawing.Size(130, 20);
            this.textBox_interfacename.TabIndex = 7;
            this.textBox_interfacename.Text = "I" + safeprojectname;
            this.textBox_interfacename.CausesValidation = true;
            this.textBox_interfacename.Validating += new System.ComponentModel.CancelEventHandler(this.interfacename_Validation);
            // 
            // textBox_derivedname
            // 
            this.textBox_derivedname.Location = new System.Drawing.Point(180, 85);
            this.textBox_derivedname.Name = "textBox_derivedname";
            this.textBox_derivedname.Size = new System.Drawing.Size(130, 20);
            this.textBox_derivedname.TabIndex = 8;
            this.textBox_derivedname.Text = safeprojectname + "_InstanceData";
            this.textBox_derivedname.CausesValidation = true;
            this.textBox_derivedname.Validating += new System.ComponentModel.CancelEventHandler(this.derivedname_Validation);
            // 
            // checkBox_linkdll
            // 
            this.checkBox_linkdll.AutoSize = true;
            this.checkBox_linkdll.Location = new System.Drawing.Point(45, 140);
            this.checkBox_linkdll.Name = "checkBox_linkdll";
            this.checkBox_linkdll.Size = new System.Drawing.Size(327, 17);
            this.checkBox_linkdll.TabIndex = 10;
            this.checkBox_linkdll.Text = resManager.GetString("LinkdllText");
            this.checkBox_linkdll.UseVisualStyleBackColor = true;
            // 
            // VSWizardPage1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_linkdll);
            this.Controls.Add(this.textBox_derivedname);
            this.Controls.Add(this.textBox_interfacename);
            this.Controls.Add(this.textBox_classname);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Name = "VSWizardPage1";
            this.Size = new System.Drawing.Size(500, 304);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.textBox_classname, 0);
            this.Controls.SetChildIndex(this.textBox_interfacename, 0);
            this.Controls.SetChildIndex(this.textBox_derivedname, 0);
            this.Controls.SetChildIndex(this.checkBox_linkdll, 0);
            this.ResumeLayout(false);
            this.PerformLayout();


        }

        private void classname_Validation(object sender, CancelEventArgs ce)
        {
            String text = this.textBox_classname.Text;
            // The set holds the characters that the message text lists.
            char[] banned = "~!@$^()+`-={}[];',".ToCharArray();
            // IndexOfAny returns -1 when no listed character occurs, so an empty box passes.
            // My-Class fails on the hyphen, and Cancel keeps focus in the box.
            if(text.IndexOfAny( banned ) != -1 )
            {
                ce.Cancel = true;
                MessageBox.Show("Class name can not contain any of the following characters: ~!@$^()+`-={}[];',");
            }
        }

        private void derivedname_Validation(object sender, CancelEventArgs ce)
        {
            String text = this.textBox_derivedname.Text;
            char[] banned = "~!@$^()+`-={}[];',".ToCharArray();
            if(text.IndexOfAny( banned ) != -1 )
            {
                ce.Cancel = true;
                MessageBox.Show("Class derived-type name can not contain any of the following characters: ~!@$^()+`-={}[];',");
            }
        }

        private void interfacename_Validation(object sender, CancelEventArgs ce)
        {
            String text = this.textBox_interfacename.Text;
            char[] banned = "~!@$^()+`-={}[];',".ToCharArray();
            if(text.IndexOfAny( banned ) != -1 )
            {
                ce.Cancel = true;
                MessageBox.Show("Interface name can not contain any of the following characters: ~!@$^()+`-={}[];',");
            }
        }

        /// <summary>
        /// The entry controls are public, unlike the labels, so their values can be reached from
        /// outside the page.
        /// </summary>
        public TextBox textBox_derivedname;
        public TextBox textBox_interfacename;
        public TextBox textBox_classname;
        private Label label3;
        public CheckBox checkBox_linkdll;

        private Label label4;
        private Label label1;
        private Label label6;
        private Label label5;
        #endregion
    }
}
