using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Net.Mail;
using SoldeDex.Properties;

namespace EasyEmailClassLibrary
{
    public partial class C_Attachment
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_Attachment));
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.checkBoxAttachment = new System.Windows.Forms.CheckBox();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.linkLabelName = new System.Windows.Forms.LinkLabel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.labelInline = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.panelTitle.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxImage
            // 
            resources.ApplyResources(this.pictureBoxImage, "pictureBoxImage");
            this.pictureBoxImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxImage.Name = "pictureBoxImage";
            this.pictureBoxImage.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBoxImage, resources.GetString("pictureBoxImage.ToolTip"));
            this.pictureBoxImage.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.pictureBoxImage_LoadCompleted);
            this.pictureBoxImage.SizeChanged += new System.EventHandler(this.pictureBoxImage_SizeChanged);
            this.pictureBoxImage.Click += new System.EventHandler(this.pictureBoxImage_Click);
            // 
            // checkBoxAttachment
            // 
            resources.ApplyResources(this.checkBoxAttachment, "checkBoxAttachment");
            this.checkBoxAttachment.Name = "checkBoxAttachment";
            this.toolTip.SetToolTip(this.checkBoxAttachment, resources.GetString("checkBoxAttachment.ToolTip"));
            this.checkBoxAttachment.UseVisualStyleBackColor = true;
            this.checkBoxAttachment.CheckedChanged += new System.EventHandler(this.checkBoxAttachment_CheckedChanged);
            // 
            // panelTitle
            // 
            resources.ApplyResources(this.panelTitle, "panelTitle");
            this.panelTitle.Controls.Add(this.linkLabelName);
            this.panelTitle.Controls.Add(this.panelLeft);
            this.panelTitle.Name = "panelTitle";
            this.toolTip.SetToolTip(this.panelTitle, resources.GetString("panelTitle.ToolTip"));
            // 
            // linkLabelName
            // 
            resources.ApplyResources(this.linkLabelName, "linkLabelName");
            this.linkLabelName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelName.LinkColor = System.Drawing.SystemColors.WindowFrame;
            this.linkLabelName.Name = "linkLabelName";
            this.linkLabelName.TabStop = true;
            this.toolTip.SetToolTip(this.linkLabelName, resources.GetString("linkLabelName.ToolTip"));
            this.linkLabelName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelName_LinkClicked);
            this.linkLabelName.TextChanged += new System.EventHandler(this.linkLabelName_TextChanged);
            // 
            // panelLeft
            // 
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Controls.Add(this.checkBoxAttachment);
            this.panelLeft.Name = "panelLeft";
            this.toolTip.SetToolTip(this.panelLeft, resources.GetString("panelLeft.ToolTip"));
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.BackColor = System.Drawing.Color.FromArgb(225, 227, 251);
            this.panelMain.Controls.Add(this.labelInline);
            this.panelMain.Controls.Add(this.panelTitle);
            this.panelMain.Controls.Add(this.pictureBoxImage);
            this.panelMain.Name = "panelMain";
            this.toolTip.SetToolTip(this.panelMain, resources.GetString("panelMain.ToolTip"));
            // 
            // labelInline
            // 
            resources.ApplyResources(this.labelInline, "labelInline");
            this.labelInline.BackColor = System.Drawing.Color.Transparent;
            this.labelInline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelInline.ForeColor = System.Drawing.Color.Red;
            this.labelInline.Name = "labelInline";
            this.toolTip.SetToolTip(this.labelInline, resources.GetString("labelInline.ToolTip"));
            this.labelInline.Click += new System.EventHandler(this.pictureBoxImage_Click);
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // C_Attachment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.panelMain);
            this.MinimumSize = new System.Drawing.Size(132, 26);
            this.Name = "C_Attachment";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.panelTitle.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panelTitle;
        public System.Windows.Forms.PictureBox pictureBoxImage;
        public System.Windows.Forms.CheckBox checkBoxAttachment;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel panelLeft;
        public System.Windows.Forms.LinkLabel linkLabelName;
        public System.Windows.Forms.Label labelInline;
    }
}
