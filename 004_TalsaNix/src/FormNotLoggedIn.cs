/*
 * A fixed-size prompt for a user who is not logged in, with a message label, a login button and
 * two links. The login button's DialogResult is OK, so it closes a modal showing with OK without
 * any click handler. Each link calls a static FormSetting method, one to activate a licence and
 * one to show the About box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaNix
{
	public class FormNotLoggedIn : I_Form
	{
		#region Constructor

		public FormNotLoggedIn()
		{
			InitializeComponent();
		}

		#endregion Constructor

		#region Event handling

		//---------------------------------------------------------------------
		private void FormWait_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		//---------------------------------------------------------------------
		private void FormWait_VisibleChanged(object sender, EventArgs e)
		{
			
		}

		//---------------------------------------------------------------------
		private void FormWait_Shown(object sender, EventArgs e)
		{
			
		}

		//-----------------------------------------------------------------------
		private void linkLabelActivateLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The click does not close this prompt.
			FormSetting.ActivateLic();
		}

		//-----------------------------------------------------------------------
		private void linkLabelAbout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FormSetting.ShowAbout();
		}

		#endregion Event handling

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNotLoggedIn));
			this.labelText = new System.Windows.Forms.Label();
			this.buttonLogin = new System.Windows.Forms.Button();
			this.panelDetail = new System.Windows.Forms.Panel();
			this.linkLabelActivateLicense = new System.Windows.Forms.LinkLabel();
			this.linkLabelAbout = new System.Windows.Forms.LinkLabel();
			this.panelDetail.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelText
			// 
			this.labelText.BackColor = System.Drawing.Color.WhiteSmoke;
			resources.ApplyResources(this.labelText, "labelText");
			this.labelText.ForeColor = System.Drawing.Color.Black;
			this.labelText.Name = "labelText";
			// 
			// buttonLogin
			// 
			resources.ApplyResources(this.buttonLogin, "buttonLogin");
			this.buttonLogin.BackColor = System.Drawing.Color.DarkGray;
			this.buttonLogin.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonLogin.ForeColor = System.Drawing.Color.Black;
			this.buttonLogin.Name = "buttonLogin";
			this.buttonLogin.UseVisualStyleBackColor = false;
			// 
			// panelDetail
			// 
			this.panelDetail.Controls.Add(this.linkLabelActivateLicense);
			this.panelDetail.Controls.Add(this.linkLabelAbout);
			resources.ApplyResources(this.panelDetail, "panelDetail");
			this.panelDetail.Name = "panelDetail";
			// 
			// linkLabelActivateLicense
			// 
			resources.ApplyResources(this.linkLabelActivateLicense, "linkLabelActivateLicense");
			this.linkLabelActivateLicense.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(196)))), ((int)(((byte)(254)))));
			this.linkLabelActivateLicense.Name = "linkLabelActivateLicense";
			this.linkLabelActivateLicense.TabStop = true;
			this.linkLabelActivateLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelActivateLicense_LinkClicked);
			// 
			// linkLabelAbout
			// 
			resources.ApplyResources(this.linkLabelAbout, "linkLabelAbout");
			this.linkLabelAbout.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(196)))), ((int)(((byte)(254)))));
			this.linkLabelAbout.Name = "linkLabelAbout";
			this.linkLabelAbout.TabStop = true;
			this.linkLabelAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAbout_LinkClicked);
			// 
			// FormNotLoggedIn
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelDetail);
			this.Controls.Add(this.buttonLogin);
			this.Controls.Add(this.labelText);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormNotLoggedIn";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormWait_FormClosing);
			this.Shown += new System.EventHandler(this.FormWait_Shown);
			this.VisibleChanged += new System.EventHandler(this.FormWait_VisibleChanged);
			this.panelDetail.ResumeLayout(false);
			this.panelDetail.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion Windows Form Designer generated code

		#region Private declarations of controls

		private IContainer components = null;
		/// <summary>
		/// This label is public, so its text can be set from outside the form.
		/// </summary>
		public Label labelText;
		private Button buttonLogin;
		private Panel panelDetail;
		private LinkLabel linkLabelActivateLicense;
		private LinkLabel linkLabelAbout;

		#endregion Private declarations of controls
	}
}
