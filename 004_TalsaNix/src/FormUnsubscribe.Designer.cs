namespace TalsaNix
{
    partial class FormUnsubscribe
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnsubscribe));
            this.textBoxUnsubscribeText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelUnsubscribeUrl = new System.Windows.Forms.Label();
            this.textBoxUnsubscribeUrl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxUnsubscribeWay = new System.Windows.Forms.ComboBox();
            this.labelUnsubscribeWay = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxPreview = new System.Windows.Forms.TextBox();
            this.comboBoxUnsubscribeWord = new System.Windows.Forms.ComboBox();
            this.labelEmailSentTo = new System.Windows.Forms.Label();
            this.comboBoxEmailSendTo = new System.Windows.Forms.ComboBox();
            this.linkLabelWord = new System.Windows.Forms.LinkLabel();
            this.c_TabControlUnsubscribe = new DraleZo.C_TabControl(this.components);
            this.tabPageUnsubscribeType = new System.Windows.Forms.TabPage();
            this.linkLabelExamples = new System.Windows.Forms.LinkLabel();
            this.linkLabelDescriprionEvraLia = new System.Windows.Forms.LinkLabel();
            this.linkLabelDescriptionOwn = new System.Windows.Forms.LinkLabel();
            this.labelUnsubscribeModeTitle = new System.Windows.Forms.Label();
            this.labelUnsubscribeEmailDescription = new System.Windows.Forms.LinkLabel();
            this.tabPageUnsubscribeParameters = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.buttonPrev = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.c_TabControlUnsubscribe.SuspendLayout();
            this.tabPageUnsubscribeType.SuspendLayout();
            this.tabPageUnsubscribeParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxUnsubscribeText
            // 
            resources.ApplyResources(this.textBoxUnsubscribeText, "textBoxUnsubscribeText");
            this.textBoxUnsubscribeText.Name = "textBoxUnsubscribeText";
            this.textBoxUnsubscribeText.TextChanged += new System.EventHandler(this.textBoxUnsubscribeText_TextChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonInsert
            // 
            resources.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.AutoEllipsis = true;
            this.buttonInsert.BackColor = System.Drawing.Color.DarkGray;
            this.buttonInsert.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonInsert.ForeColor = System.Drawing.Color.Black;
            this.buttonInsert.Image = global::TalsaNix.Properties.Resources.OKW20;
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.UseVisualStyleBackColor = false;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonCancel.Image = global::TalsaNix.Properties.Resources.CancelW20;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // labelUnsubscribeUrl
            // 
            this.labelUnsubscribeUrl.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelUnsubscribeUrl, "labelUnsubscribeUrl");
            this.labelUnsubscribeUrl.Name = "labelUnsubscribeUrl";
            this.labelUnsubscribeUrl.Click += new System.EventHandler(this.label2_Click);
            // 
            // textBoxUnsubscribeUrl
            // 
            resources.ApplyResources(this.textBoxUnsubscribeUrl, "textBoxUnsubscribeUrl");
            this.textBoxUnsubscribeUrl.Name = "textBoxUnsubscribeUrl";
            this.textBoxUnsubscribeUrl.TextChanged += new System.EventHandler(this.textBoxUnsubscribeText_TextChanged);
            this.textBoxUnsubscribeUrl.Leave += new System.EventHandler(this.textBoxUnsubscribeUrl_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            // 
            // comboBoxUnsubscribeWay
            // 
            resources.ApplyResources(this.comboBoxUnsubscribeWay, "comboBoxUnsubscribeWay");
            this.comboBoxUnsubscribeWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnsubscribeWay.FormattingEnabled = true;
            this.comboBoxUnsubscribeWay.Items.AddRange(new object[] {
            resources.GetString("comboBoxUnsubscribeWay.Items"),
            resources.GetString("comboBoxUnsubscribeWay.Items1")});
            this.comboBoxUnsubscribeWay.Name = "comboBoxUnsubscribeWay";
            this.comboBoxUnsubscribeWay.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnsubscribeType_SelectedIndexChanged);
            // 
            // labelUnsubscribeWay
            // 
            this.labelUnsubscribeWay.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelUnsubscribeWay, "labelUnsubscribeWay");
            this.labelUnsubscribeWay.Name = "labelUnsubscribeWay";
            this.labelUnsubscribeWay.Click += new System.EventHandler(this.labelUnsubscribeWay_Click);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBoxPreview
            // 
            resources.ApplyResources(this.textBoxPreview, "textBoxPreview");
            this.textBoxPreview.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPreview.ForeColor = System.Drawing.Color.Black;
            this.textBoxPreview.Name = "textBoxPreview";
            this.textBoxPreview.ReadOnly = true;
            // 
            // comboBoxUnsubscribeWord
            // 
            resources.ApplyResources(this.comboBoxUnsubscribeWord, "textBoxUnsubscribeWord");
            this.comboBoxUnsubscribeWord.Name = "textBoxUnsubscribeWord";
            this.comboBoxUnsubscribeWord.TextChanged += new System.EventHandler(this.textBoxUnsubscribeWord_TextChanged);
            // 
            // labelEmailSentTo
            // 
            this.labelEmailSentTo.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelEmailSentTo, "labelEmailSentTo");
            this.labelEmailSentTo.Name = "labelEmailSentTo";
            this.labelEmailSentTo.Click += new System.EventHandler(this.labelEmailSentTo_Click);
            // 
            // comboBoxEmailSendTo
            // 
            resources.ApplyResources(this.comboBoxEmailSendTo, "textBoxEmailSendTo");
            this.comboBoxEmailSendTo.Name = "textBoxEmailSendTo";
            this.comboBoxEmailSendTo.TextChanged += new System.EventHandler(this.textBoxEmailSendTo_TextChanged);
            // 
            // linkLabelWord
            // 
            resources.ApplyResources(this.linkLabelWord, "linkLabelWord");
            this.linkLabelWord.Name = "linkLabelWord";
            this.linkLabelWord.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // c_TabControlUnsubscribe
            // 
            resources.ApplyResources(this.c_TabControlUnsubscribe, "c_TabControlUnsubscribe");
            this.c_TabControlUnsubscribe.Controls.Add(this.tabPageUnsubscribeType);
            this.c_TabControlUnsubscribe.Controls.Add(this.tabPageUnsubscribeParameters);
            this.c_TabControlUnsubscribe.EnableTabCaptions = true;
            this.c_TabControlUnsubscribe.Name = "c_TabControlUnsubscribe";
            this.c_TabControlUnsubscribe.OrderIndexOfSelectedPage = -1;
            this.c_TabControlUnsubscribe.SelectedIndex = 0;
            this.c_TabControlUnsubscribe.SelectedIndexChanged += new System.EventHandler(this.c_TabControlUnsubscribe_SelectedIndexChanged);
            // 
            // tabPageUnsubscribeType
            // 
            this.tabPageUnsubscribeType.Controls.Add(this.linkLabelExamples);
            this.tabPageUnsubscribeType.Controls.Add(this.linkLabelDescriprionEvraLia);
            this.tabPageUnsubscribeType.Controls.Add(this.linkLabelDescriptionOwn);
            this.tabPageUnsubscribeType.Controls.Add(this.labelUnsubscribeModeTitle);
            this.tabPageUnsubscribeType.Controls.Add(this.labelUnsubscribeEmailDescription);
            this.tabPageUnsubscribeType.Controls.Add(this.comboBoxEmailSendTo);
            this.tabPageUnsubscribeType.Controls.Add(this.labelEmailSentTo);
            this.tabPageUnsubscribeType.Controls.Add(this.labelUnsubscribeUrl);
            this.tabPageUnsubscribeType.Controls.Add(this.textBoxUnsubscribeUrl);
            this.tabPageUnsubscribeType.Controls.Add(this.labelUnsubscribeWay);
            this.tabPageUnsubscribeType.Controls.Add(this.comboBoxUnsubscribeWay);
            resources.ApplyResources(this.tabPageUnsubscribeType, "tabPageUnsubscribeType");
            this.tabPageUnsubscribeType.Name = "tabPageUnsubscribeType";
            this.tabPageUnsubscribeType.UseVisualStyleBackColor = true;
            // 
            // linkLabelExamples
            // 
            this.linkLabelExamples.ForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.linkLabelExamples, "linkLabelExamples");
            this.linkLabelExamples.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelExamples.Name = "linkLabelExamples";
            this.linkLabelExamples.TabStop = true;
            this.linkLabelExamples.UseCompatibleTextRendering = true;
            this.linkLabelExamples.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelExamples_LinkClicked);
            // 
            // linkLabelDescriprionEvraLia
            // 
            resources.ApplyResources(this.linkLabelDescriprionEvraLia, "linkLabelDescriprionEvraLia");
            this.linkLabelDescriprionEvraLia.ForeColor = System.Drawing.Color.Gray;
            this.linkLabelDescriprionEvraLia.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelDescriprionEvraLia.Name = "linkLabelDescriprionEvraLia";
            this.linkLabelDescriprionEvraLia.TabStop = true;
            this.linkLabelDescriprionEvraLia.UseCompatibleTextRendering = true;
            this.linkLabelDescriprionEvraLia.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDescriprionEvraLia_LinkClicked);
            // 
            // linkLabelDescriptionOwn
            // 
            resources.ApplyResources(this.linkLabelDescriptionOwn, "linkLabelDescriptionOwn");
            this.linkLabelDescriptionOwn.ForeColor = System.Drawing.Color.Gray;
            this.linkLabelDescriptionOwn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelDescriptionOwn.Name = "linkLabelDescriptionOwn";
            this.linkLabelDescriptionOwn.TabStop = true;
            this.linkLabelDescriptionOwn.UseCompatibleTextRendering = true;
            this.linkLabelDescriptionOwn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDescriptionOwn_LinkClicked);
            // 
            // labelUnsubscribeModeTitle
            // 
            resources.ApplyResources(this.labelUnsubscribeModeTitle, "labelUnsubscribeModeTitle");
            this.labelUnsubscribeModeTitle.ForeColor = System.Drawing.Color.DimGray;
            this.labelUnsubscribeModeTitle.Name = "labelUnsubscribeModeTitle";
            // 
            // labelUnsubscribeEmailDescription
            // 
            this.labelUnsubscribeEmailDescription.ForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.labelUnsubscribeEmailDescription, "labelUnsubscribeEmailDescription");
            this.labelUnsubscribeEmailDescription.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelUnsubscribeEmailDescription.Name = "labelUnsubscribeEmailDescription";
            this.labelUnsubscribeEmailDescription.TabStop = true;
            this.labelUnsubscribeEmailDescription.UseCompatibleTextRendering = true;
            this.labelUnsubscribeEmailDescription.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelUnsubscribeEmailDescription_LinkClicked);
            // 
            // tabPageUnsubscribeParameters
            // 
            this.tabPageUnsubscribeParameters.Controls.Add(this.label4);
            this.tabPageUnsubscribeParameters.Controls.Add(this.label2);
            this.tabPageUnsubscribeParameters.Controls.Add(this.linkLabel1);
            this.tabPageUnsubscribeParameters.Controls.Add(this.linkLabelWord);
            this.tabPageUnsubscribeParameters.Controls.Add(this.textBoxPreview);
            this.tabPageUnsubscribeParameters.Controls.Add(this.textBoxUnsubscribeText);
            this.tabPageUnsubscribeParameters.Controls.Add(this.comboBoxUnsubscribeWord);
            this.tabPageUnsubscribeParameters.Controls.Add(this.label1);
            this.tabPageUnsubscribeParameters.Controls.Add(this.label6);
            resources.ApplyResources(this.tabPageUnsubscribeParameters, "tabPageUnsubscribeParameters");
            this.tabPageUnsubscribeParameters.Name = "tabPageUnsubscribeParameters";
            this.tabPageUnsubscribeParameters.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.DimGray;
            this.label2.Name = "label2";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.ForeColor = System.Drawing.Color.Gray;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
            // 
            // buttonPrev
            // 
            resources.ApplyResources(this.buttonPrev, "buttonPrev");
            this.buttonPrev.BackColor = System.Drawing.Color.DarkGray;
            this.buttonPrev.ForeColor = System.Drawing.Color.Black;
            this.buttonPrev.Image = global::TalsaNix.Properties.Resources.DBPriorW26;
            this.buttonPrev.Name = "buttonPrev";
            this.buttonPrev.UseVisualStyleBackColor = false;
            this.buttonPrev.Click += new System.EventHandler(this.buttonPrev_Click);
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.Color.DarkGray;
            this.buttonNext.ForeColor = System.Drawing.Color.Black;
            this.buttonNext.Image = global::TalsaNix.Properties.Resources.DBNextW26;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // FormUnsubscribe
            // 
            this.AcceptButton = this.buttonInsert;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonPrev);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.c_TabControlUnsubscribe);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnsubscribe";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormUnsubscribe_Load);
            this.c_TabControlUnsubscribe.ResumeLayout(false);
            this.tabPageUnsubscribeType.ResumeLayout(false);
            this.tabPageUnsubscribeType.PerformLayout();
            this.tabPageUnsubscribeParameters.ResumeLayout(false);
            this.tabPageUnsubscribeParameters.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelUnsubscribeUrl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelUnsubscribeWay;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox textBoxPreview;
        public System.Windows.Forms.TextBox textBoxUnsubscribeText;
        public System.Windows.Forms.TextBox textBoxUnsubscribeUrl;
        public System.Windows.Forms.ComboBox comboBoxUnsubscribeWay;
        public System.Windows.Forms.ComboBox comboBoxUnsubscribeWord;
        private System.Windows.Forms.Label labelEmailSentTo;
        public System.Windows.Forms.ComboBox comboBoxEmailSendTo;
        private System.Windows.Forms.LinkLabel linkLabelWord;
        private DraleZo.C_TabControl c_TabControlUnsubscribe;
        private System.Windows.Forms.TabPage tabPageUnsubscribeParameters;
        private System.Windows.Forms.TabPage tabPageUnsubscribeType;
        private System.Windows.Forms.Button buttonPrev;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.LinkLabel labelUnsubscribeEmailDescription;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label labelUnsubscribeModeTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel linkLabelDescriptionOwn;
        private System.Windows.Forms.LinkLabel linkLabelDescriprionEvraLia;
        private System.Windows.Forms.LinkLabel linkLabelExamples;
    }
}
