namespace TalsaNix
{
	partial class FormMessageLink
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMessageLink));
			this.buttonOk = new System.Windows.Forms.Button();
			this.linkLabelMessage = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = true;
			// 
			// linkLabelMessage
			// 
			resources.ApplyResources(this.linkLabelMessage, "linkLabelMessage");
			this.linkLabelMessage.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(139)))), ((int)(((byte)(182)))));
			this.linkLabelMessage.Name = "linkLabelMessage";
			this.linkLabelMessage.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(139)))), ((int)(((byte)(182)))));
			this.linkLabelMessage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMessage_LinkClicked);
			this.linkLabelMessage.TextChanged += new System.EventHandler(this.linkLabelMessage_TextChanged);
			// 
			// FormMessageLink
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.linkLabelMessage);
			this.Controls.Add(this.buttonOk);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormMessageLink";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button buttonOk;
		public System.Windows.Forms.LinkLabel linkLabelMessage;
	}
}
