using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaNix
{
	/// <summary>
	/// A three-way choice carried only by DialogResult: insert returns Yes, remove returns OK, and
	/// cancel or Esc returns Cancel. Callers must tell Yes from OK, since OK here means remove. All
	/// three buttons have CausesValidation off.
	/// </summary>
	public class FormGoogleAnalyticsMenu : I_Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonInsert;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.LinkLabel linkLabelGoogleInfo;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

        public FormGoogleAnalyticsMenu()
		{
			try
			{
				InitializeComponent();
                I_FormUtils.SetColorLineOnControl(this, null);
			}
			catch(Exception ex)
			{
				C_Exception.ShowException(ex);
			}
		}


		/// <summary>
		/// Opens the info page stored in URL_GoogleAnalyticsInfoPage; any failure to start it is
		/// ignored without a message.
		/// </summary>
		private void linkLabelGoogleInfo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(Properties.Resources.URL_GoogleAnalyticsInfoPage);
			}
			catch
			{
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGoogleAnalyticsMenu));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonInsert = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.linkLabelGoogleInfo = new System.Windows.Forms.LinkLabel();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
			this.buttonCancel.CausesValidation = false;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ForeColor = System.Drawing.Color.White;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			// 
			// buttonInsert
			// 
			resources.ApplyResources(this.buttonInsert, "buttonInsert");
			this.buttonInsert.BackColor = System.Drawing.Color.DarkGray;
			this.buttonInsert.CausesValidation = false;
			this.buttonInsert.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.buttonInsert.ForeColor = System.Drawing.Color.White;
			this.buttonInsert.Name = "buttonInsert";
			this.buttonInsert.UseVisualStyleBackColor = false;
			// 
			// buttonRemove
			// 
			resources.ApplyResources(this.buttonRemove, "buttonRemove");
			this.buttonRemove.BackColor = System.Drawing.Color.DarkGray;
			this.buttonRemove.CausesValidation = false;
			this.buttonRemove.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonRemove.ForeColor = System.Drawing.Color.White;
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.UseVisualStyleBackColor = false;
			// 
			// linkLabelGoogleInfo
			// 
			this.linkLabelGoogleInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.linkLabelGoogleInfo, "linkLabelGoogleInfo");
			this.linkLabelGoogleInfo.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.linkLabelGoogleInfo.Name = "linkLabelGoogleInfo";
			this.linkLabelGoogleInfo.TabStop = true;
			this.linkLabelGoogleInfo.UseCompatibleTextRendering = true;
			this.linkLabelGoogleInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGoogleInfo_LinkClicked);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FormGoogleAnalyticsMenu
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.linkLabelGoogleInfo);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonInsert);
			this.Controls.Add(this.buttonRemove);
			this.ForeColor = System.Drawing.Color.Gray;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormGoogleAnalyticsMenu";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

	}
}
