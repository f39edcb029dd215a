partial class C_Exception {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_Exception));
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelMessage = new System.Windows.Forms.Label();
            this.panelMessage = new System.Windows.Forms.Panel();
            this.textBoxMessage = new System.Windows.Forms.Label();
            this.checkBoxShowDetails = new System.Windows.Forms.CheckBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.panelDetailsMessage = new System.Windows.Forms.Panel();
            this.panelMessageDetails = new System.Windows.Forms.Panel();
            this.textBoxDetails = new System.Windows.Forms.TextBox();
            this.panelDetailsTop = new System.Windows.Forms.Panel();
            this.buttonSend = new System.Windows.Forms.Button();
            this.labelDetails = new System.Windows.Forms.Label();
            this.linkLabelReport = new System.Windows.Forms.LinkLabel();
            this.panelBase = new System.Windows.Forms.Panel();
            this.panelButtonsMain = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panelMessage.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.panelDetailsMessage.SuspendLayout();
            this.panelMessageDetails.SuspendLayout();
            this.panelDetailsTop.SuspendLayout();
            this.panelBase.SuspendLayout();
            this.panelButtonsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelMessage);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.Name = "labelMessage";
            // 
            // panelMessage
            // 
            this.panelMessage.Controls.Add(this.textBoxMessage);
            resources.ApplyResources(this.panelMessage, "panelMessage");
            this.panelMessage.Name = "panelMessage";
            // 
            // textBoxMessage
            // 
            resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
            this.textBoxMessage.Name = "textBoxMessage";
            // 
            // checkBoxShowDetails
            // 
            resources.ApplyResources(this.checkBoxShowDetails, "checkBoxShowDetails");
            this.checkBoxShowDetails.Name = "checkBoxShowDetails";
            this.checkBoxShowDetails.UseVisualStyleBackColor = true;
            this.checkBoxShowDetails.CheckedChanged += new System.EventHandler(this.checkBoxShowDetails_CheckedChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonOk);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.panelDetailsMessage);
            this.panelDetails.Controls.Add(this.panelDetailsTop);
            resources.ApplyResources(this.panelDetails, "panelDetails");
            this.panelDetails.Name = "panelDetails";
            // 
            // panelDetailsMessage
            // 
            this.panelDetailsMessage.Controls.Add(this.panelMessageDetails);
            resources.ApplyResources(this.panelDetailsMessage, "panelDetailsMessage");
            this.panelDetailsMessage.Name = "panelDetailsMessage";
            // 
            // panelMessageDetails
            // 
            this.panelMessageDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.panelMessageDetails.Controls.Add(this.textBoxDetails);
            resources.ApplyResources(this.panelMessageDetails, "panelMessageDetails");
            this.panelMessageDetails.Name = "panelMessageDetails";
            // 
            // textBoxDetails
            // 
            this.textBoxDetails.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.textBoxDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxDetails, "textBoxDetails");
            this.textBoxDetails.ForeColor = System.Drawing.Color.Red;
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.ReadOnly = true;
            // 
            // panelDetailsTop
            // 
            this.panelDetailsTop.Controls.Add(this.buttonSend);
            this.panelDetailsTop.Controls.Add(this.labelDetails);
            resources.ApplyResources(this.panelDetailsTop, "panelDetailsTop");
            this.panelDetailsTop.Name = "panelDetailsTop";
            // 
            // buttonSend
            // 
            resources.ApplyResources(this.buttonSend, "buttonSend");
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // labelDetails
            // 
            resources.ApplyResources(this.labelDetails, "labelDetails");
            this.labelDetails.Name = "labelDetails";
            // 
            // linkLabelReport
            // 
            resources.ApplyResources(this.linkLabelReport, "linkLabelReport");
            this.linkLabelReport.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelReport.Name = "linkLabelReport";
            this.linkLabelReport.TabStop = true;
            this.linkLabelReport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelReport_LinkClicked);
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.panelButtonsMain);
            this.panelBase.Controls.Add(this.panelButtons);
            this.panelBase.Controls.Add(this.panelMessage);
            this.panelBase.Controls.Add(this.panelTop);
            resources.ApplyResources(this.panelBase, "panelBase");
            this.panelBase.Name = "panelBase";
            // 
            // panelButtonsMain
            // 
            this.panelButtonsMain.Controls.Add(this.linkLabelReport);
            this.panelButtonsMain.Controls.Add(this.checkBoxShowDetails);
            resources.ApplyResources(this.panelButtonsMain, "panelButtonsMain");
            this.panelButtonsMain.Name = "panelButtonsMain";
            // 
            // C_Exception
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.panelBase);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "C_Exception";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormException_Load);
            this.ResizeEnd += new System.EventHandler(this.FormException_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormException_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormException_KeyPress);
            this.Resize += new System.EventHandler(this.FormException_Resize);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMessage.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.panelDetails.ResumeLayout(false);
            this.panelDetailsMessage.ResumeLayout(false);
            this.panelMessageDetails.ResumeLayout(false);
            this.panelMessageDetails.PerformLayout();
            this.panelDetailsTop.ResumeLayout(false);
            this.panelDetailsTop.PerformLayout();
            this.panelBase.ResumeLayout(false);
            this.panelButtonsMain.ResumeLayout(false);
            this.panelButtonsMain.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Panel panelTop;
    private System.Windows.Forms.Label labelMessage;
    private System.Windows.Forms.Panel panelMessage;
    private System.Windows.Forms.CheckBox checkBoxShowDetails;
    private System.Windows.Forms.Panel panelButtons;
    private System.Windows.Forms.Button buttonOk;
    private System.Windows.Forms.Panel panelDetails;
    private System.Windows.Forms.Panel panelDetailsMessage;
    public System.Windows.Forms.TextBox textBoxDetails;
    private System.Windows.Forms.Panel panelDetailsTop;
    private System.Windows.Forms.Label labelDetails;
    private System.Windows.Forms.Panel panelBase;
    private System.Windows.Forms.Button buttonSend;
    private System.Windows.Forms.Label textBoxMessage;
    private System.Windows.Forms.Panel panelMessageDetails;
    private System.Windows.Forms.LinkLabel linkLabelReport;
    private System.Windows.Forms.Panel panelButtonsMain;



}
