/*
 * Shows the terms of service dialog, in which OK can be enabled only while the agreement box is
 * ticked and a link opens the terms in the shell's default handler. OK and Cancel set
 * DialogResult.OK and Cancel, and they are also the form's Accept and Cancel buttons.
 * checkBoxPassword is public so the caller can read it after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
	/// <summary>
	/// Description of FormAgreement.
	/// </summary>
	public class FormAgreement : Form
	{
		//==================
		// Managed Methods
		//==================
		#region Managed Methods


		//--------------
		// Constructors
		
		public FormAgreement() : base()
		{
			// Inicializace komponenty
			InitializeComponent();
			
			// BORDER - Color line on left and right side
			I_FormUtils.SetColorLineOnControl(this, null);

		}

		#endregion Managed Methods
		
		//-------------------------------------------------------------------------
		
		//========
		// Events
		//========
		
		
		private void checkBoxAgreement_CheckedChanged(object sender, EventArgs e)
		{
			// OK's enabled state follows the box on every change, so unticking it disables OK
			// again.
			this.buttonOK.Enabled = checkBoxAgreement.Checked;
		}
		
		
		//========
		// Events
		
		
		private void buttonOK_Click(object sender, EventArgs e)
		{
		}
		
		
		
		private void linkLabelAgreement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try 
			{  
				// Process.Start hands the resource URL to the shell, and any exception it throws
				// is ignored so the dialog stays open and usable.
				System.Diagnostics.Process.Start(TalsaNix.Properties.Resources.UrlTermOfService);
			}
			catch {}
		}
		
		//-------
		
		protected override void Dispose( bool disposing )
		{
			// Only an explicit dispose releases the component container; the base call runs in
			// both cases.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		
		//==================================================
		// DESIGNER
		//==================================================
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAgreement));
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelTitle = new System.Windows.Forms.Label();
			this.linkLabelAgreement = new System.Windows.Forms.LinkLabel();
			this.checkBoxAgreement = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.checkBoxPassword = new System.Windows.Forms.CheckBox();
			this.labelNewPassword = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//  
			//buttonOK
			//  
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Enabled = false;
			this.buttonOK.BackColor = System.Drawing.Color.DarkGray;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.ForeColor = System.Drawing.Color.Black;
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			//  
			//labelTitle
			//  
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			//  
			//linkLabelAgreement
			//  
			resources.ApplyResources(this.linkLabelAgreement, "linkLabelAgreement");
			this.linkLabelAgreement.LinkColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.linkLabelAgreement.Name = "linkLabelAgreement";
			this.linkLabelAgreement.TabStop = true;
			this.linkLabelAgreement.UseCompatibleTextRendering = true;
			this.linkLabelAgreement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAgreement_LinkClicked);
			//  
			//checkBoxAgreement
			//  
			resources.ApplyResources(this.checkBoxAgreement, "checkBoxAgreement");
			this.checkBoxAgreement.Name = "checkBoxAgreement";
			this.checkBoxAgreement.UseVisualStyleBackColor = true;
			this.checkBoxAgreement.CheckedChanged += new System.EventHandler(this.checkBoxAgreement_CheckedChanged);
			//  
			//buttonCancel
			//  
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.Color.Black;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			//  
			//checkBoxPassword
			//  
			resources.ApplyResources(this.checkBoxPassword, "checkBoxPassword");
			this.checkBoxPassword.Name = "checkBoxPassword";
			this.checkBoxPassword.UseVisualStyleBackColor = true;
			//  
			//labelNewPassword
			//  
			this.labelNewPassword.ForeColor = System.Drawing.Color.DimGray;
			resources.ApplyResources(this.labelNewPassword, "labelNewPassword");
			this.labelNewPassword.Name = "labelNewPassword";
			//  
			//FormAgreement
			//  
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.labelNewPassword);
			this.Controls.Add(this.checkBoxPassword);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.checkBoxAgreement);
			this.Controls.Add(this.linkLabelAgreement);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAgreement";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		//========
		//basic
		private System.ComponentModel.IContainer components = null;
		//========
		//buttons
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.LinkLabel linkLabelAgreement;
		private System.Windows.Forms.CheckBox checkBoxAgreement;
		private System.Windows.Forms.Button buttonCancel;
		//========
		//others
		public System.Windows.Forms.CheckBox checkBoxPassword;
		private System.Windows.Forms.Label labelNewPassword;
	}
}
