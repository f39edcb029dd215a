namespace TalsaNix
{
    partial class FormGoogleAnalyticsOpen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGoogleAnalyticsOpen));
            this.linkLabelGoogleInfo = new System.Windows.Forms.LinkLabel();
            this.labelEa = new System.Windows.Forms.LinkLabel();
            this.labelUid = new System.Windows.Forms.LinkLabel();
            this.labelEc = new System.Windows.Forms.LinkLabel();
            this.labelCid = new System.Windows.Forms.LinkLabel();
            this.labelTid = new System.Windows.Forms.LinkLabel();
            this.textBox_Tid = new System.Windows.Forms.TextBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelDp = new System.Windows.Forms.LinkLabel();
            this.textBox_Dp = new System.Windows.Forms.TextBox();
            this.labelDl = new System.Windows.Forms.LinkLabel();
            this.textBox_Dl = new System.Windows.Forms.TextBox();
            this.labelDt = new System.Windows.Forms.LinkLabel();
            this.labelCn = new System.Windows.Forms.LinkLabel();
            this.labelCi = new System.Windows.Forms.LinkLabel();
            this.labelCm = new System.Windows.Forms.LinkLabel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonInsert = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.linkLabelHowTo = new System.Windows.Forms.LinkLabel();
            this.comboBox_Ec = new System.Windows.Forms.ComboBox();
            this.comboBox_Ea = new System.Windows.Forms.ComboBox();
            this.comboBox_Cn = new System.Windows.Forms.ComboBox();
            this.comboBox_Ci = new System.Windows.Forms.ComboBox();
            this.comboBox_Cm = new System.Windows.Forms.ComboBox();
            this.comboBox_Dt = new System.Windows.Forms.ComboBox();
            this.comboBox_cid = new System.Windows.Forms.ComboBox();
            this.comboBox_uid = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabelGoogleInfo
            // 
            resources.ApplyResources(this.linkLabelGoogleInfo, "linkLabelGoogleInfo");
            this.errorProvider.SetError(this.linkLabelGoogleInfo, resources.GetString("linkLabelGoogleInfo.Error"));
            this.linkLabelGoogleInfo.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.linkLabelGoogleInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("linkLabelGoogleInfo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.linkLabelGoogleInfo, ((int)(resources.GetObject("linkLabelGoogleInfo.IconPadding"))));
            this.linkLabelGoogleInfo.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linkLabelGoogleInfo.Name = "linkLabelGoogleInfo";
            this.linkLabelGoogleInfo.TabStop = true;
            this.linkLabelGoogleInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelGoogleInfo_LinkClicked);
            // 
            // labelEa
            // 
            resources.ApplyResources(this.labelEa, "labelEa");
            this.errorProvider.SetError(this.labelEa, resources.GetString("labelEa.Error"));
            this.labelEa.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelEa, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEa.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEa, ((int)(resources.GetObject("labelEa.IconPadding"))));
            this.labelEa.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEa.Name = "labelEa";
            this.labelEa.TabStop = true;
            this.labelEa.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelEa_LinkClicked);
            // 
            // labelUid
            // 
            resources.ApplyResources(this.labelUid, "labelUid");
            this.errorProvider.SetError(this.labelUid, resources.GetString("labelUid.Error"));
            this.labelUid.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelUid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelUid.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelUid, ((int)(resources.GetObject("labelUid.IconPadding"))));
            this.labelUid.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelUid.Name = "labelUid";
            this.labelUid.TabStop = true;
            this.labelUid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelUid_LinkClicked);
            // 
            // labelEc
            // 
            resources.ApplyResources(this.labelEc, "labelEc");
            this.errorProvider.SetError(this.labelEc, resources.GetString("labelEc.Error"));
            this.labelEc.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelEc, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelEc.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelEc, ((int)(resources.GetObject("labelEc.IconPadding"))));
            this.labelEc.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelEc.Name = "labelEc";
            this.labelEc.TabStop = true;
            this.labelEc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelEc_LinkClicked);
            // 
            // labelCid
            // 
            resources.ApplyResources(this.labelCid, "labelCid");
            this.errorProvider.SetError(this.labelCid, resources.GetString("labelCid.Error"));
            this.labelCid.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelCid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelCid.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelCid, ((int)(resources.GetObject("labelCid.IconPadding"))));
            this.labelCid.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelCid.Name = "labelCid";
            this.labelCid.TabStop = true;
            this.labelCid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelCid_LinkClicked);
            // 
            // labelTid
            // 
            resources.ApplyResources(this.labelTid, "labelTid");
            this.errorProvider.SetError(this.labelTid, resources.GetString("labelTid.Error"));
            this.labelTid.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelTid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelTid.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelTid, ((int)(resources.GetObject("labelTid.IconPadding"))));
            this.labelTid.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelTid.Name = "labelTid";
            this.labelTid.TabStop = true;
            this.labelTid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelTid_LinkClicked);
            // 
            // textBox_Tid
            // 
            resources.ApplyResources(this.textBox_Tid, "textBox_Tid");
            this.errorProvider.SetError(this.textBox_Tid, resources.GetString("textBox_Tid.Error"));
            this.errorProvider.SetIconAlignment(this.textBox_Tid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_Tid.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBox_Tid, ((int)(resources.GetObject("textBox_Tid.IconPadding"))));
            this.textBox_Tid.Name = "textBox_Tid";
            this.textBox_Tid.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Tid_Validating);
            // 
            // labelInfo
            // 
            resources.ApplyResources(this.labelInfo, "labelInfo");
            this.errorProvider.SetError(this.labelInfo, resources.GetString("labelInfo.Error"));
            this.labelInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.errorProvider.SetIconAlignment(this.labelInfo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelInfo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelInfo, ((int)(resources.GetObject("labelInfo.IconPadding"))));
            this.labelInfo.Name = "labelInfo";
            // 
            // labelDp
            // 
            resources.ApplyResources(this.labelDp, "labelDp");
            this.errorProvider.SetError(this.labelDp, resources.GetString("labelDp.Error"));
            this.labelDp.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelDp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelDp.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelDp, ((int)(resources.GetObject("labelDp.IconPadding"))));
            this.labelDp.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelDp.Name = "labelDp";
            this.labelDp.TabStop = true;
            this.labelDp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelDp_LinkClicked);
            // 
            // textBox_Dp
            // 
            resources.ApplyResources(this.textBox_Dp, "textBox_Dp");
            this.errorProvider.SetError(this.textBox_Dp, resources.GetString("textBox_Dp.Error"));
            this.errorProvider.SetIconAlignment(this.textBox_Dp, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_Dp.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBox_Dp, ((int)(resources.GetObject("textBox_Dp.IconPadding"))));
            this.textBox_Dp.Name = "textBox_Dp";
            // 
            // labelDl
            // 
            resources.ApplyResources(this.labelDl, "labelDl");
            this.errorProvider.SetError(this.labelDl, resources.GetString("labelDl.Error"));
            this.labelDl.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelDl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelDl.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelDl, ((int)(resources.GetObject("labelDl.IconPadding"))));
            this.labelDl.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelDl.Name = "labelDl";
            this.labelDl.TabStop = true;
            this.labelDl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelDl_LinkClicked);
            // 
            // textBox_Dl
            // 
            resources.ApplyResources(this.textBox_Dl, "textBox_Dl");
            this.errorProvider.SetError(this.textBox_Dl, resources.GetString("textBox_Dl.Error"));
            this.errorProvider.SetIconAlignment(this.textBox_Dl, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("textBox_Dl.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.textBox_Dl, ((int)(resources.GetObject("textBox_Dl.IconPadding"))));
            this.textBox_Dl.Name = "textBox_Dl";
            // 
            // labelDt
            // 
            resources.ApplyResources(this.labelDt, "labelDt");
            this.errorProvider.SetError(this.labelDt, resources.GetString("labelDt.Error"));
            this.labelDt.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelDt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelDt.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelDt, ((int)(resources.GetObject("labelDt.IconPadding"))));
            this.labelDt.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelDt.Name = "labelDt";
            this.labelDt.TabStop = true;
            this.labelDt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelDt_LinkClicked);
            // 
            // labelCn
            // 
            resources.ApplyResources(this.labelCn, "labelCn");
            this.errorProvider.SetError(this.labelCn, resources.GetString("labelCn.Error"));
            this.labelCn.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelCn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelCn.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelCn, ((int)(resources.GetObject("labelCn.IconPadding"))));
            this.labelCn.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelCn.Name = "labelCn";
            this.labelCn.TabStop = true;
            this.labelCn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelCn_LinkClicked);
            // 
            // labelCi
            // 
            resources.ApplyResources(this.labelCi, "labelCi");
            this.errorProvider.SetError(this.labelCi, resources.GetString("labelCi.Error"));
            this.labelCi.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelCi, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelCi.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelCi, ((int)(resources.GetObject("labelCi.IconPadding"))));
            this.labelCi.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelCi.Name = "labelCi";
            this.labelCi.TabStop = true;
            this.labelCi.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelCi_LinkClicked);
            // 
            // labelCm
            // 
            resources.ApplyResources(this.labelCm, "labelCm");
            this.errorProvider.SetError(this.labelCm, resources.GetString("labelCm.Error"));
            this.labelCm.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.labelCm, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("labelCm.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.labelCm, ((int)(resources.GetObject("labelCm.IconPadding"))));
            this.labelCm.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.labelCm.Name = "labelCm";
            this.labelCm.TabStop = true;
            this.labelCm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.labelCm_LinkClicked);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.errorProvider.SetError(this.buttonCancel, resources.GetString("buttonCancel.Error"));
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.errorProvider.SetIconAlignment(this.buttonCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonCancel.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonCancel, ((int)(resources.GetObject("buttonCancel.IconPadding"))));
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonInsert
            // 
            resources.ApplyResources(this.buttonInsert, "buttonInsert");
            this.buttonInsert.BackColor = System.Drawing.Color.DarkGray;
            this.buttonInsert.CausesValidation = false;
            this.buttonInsert.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.errorProvider.SetError(this.buttonInsert, resources.GetString("buttonInsert.Error"));
            this.buttonInsert.ForeColor = System.Drawing.Color.White;
            this.errorProvider.SetIconAlignment(this.buttonInsert, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonInsert.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonInsert, ((int)(resources.GetObject("buttonInsert.IconPadding"))));
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.UseVisualStyleBackColor = false;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // buttonRemove
            // 
            resources.ApplyResources(this.buttonRemove, "buttonRemove");
            this.buttonRemove.BackColor = System.Drawing.Color.DarkGray;
            this.buttonRemove.CausesValidation = false;
            this.buttonRemove.DialogResult = System.Windows.Forms.DialogResult.No;
            this.errorProvider.SetError(this.buttonRemove, resources.GetString("buttonRemove.Error"));
            this.buttonRemove.ForeColor = System.Drawing.Color.White;
            this.errorProvider.SetIconAlignment(this.buttonRemove, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("buttonRemove.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.buttonRemove, ((int)(resources.GetObject("buttonRemove.IconPadding"))));
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.UseVisualStyleBackColor = false;
            // 
            // linkLabelHowTo
            // 
            resources.ApplyResources(this.linkLabelHowTo, "linkLabelHowTo");
            this.errorProvider.SetError(this.linkLabelHowTo, resources.GetString("linkLabelHowTo.Error"));
            this.linkLabelHowTo.ForeColor = System.Drawing.Color.Black;
            this.errorProvider.SetIconAlignment(this.linkLabelHowTo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("linkLabelHowTo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.linkLabelHowTo, ((int)(resources.GetObject("linkLabelHowTo.IconPadding"))));
            this.linkLabelHowTo.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.linkLabelHowTo.Name = "linkLabelHowTo";
            this.linkLabelHowTo.TabStop = true;
            this.linkLabelHowTo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHowTo_LinkClicked);
            // 
            // comboBox_Ec
            // 
            resources.ApplyResources(this.comboBox_Ec, "comboBox_Ec");
            this.errorProvider.SetError(this.comboBox_Ec, resources.GetString("comboBox_Ec.Error"));
            this.comboBox_Ec.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBox_Ec, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_Ec.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox_Ec, ((int)(resources.GetObject("comboBox_Ec.IconPadding"))));
            this.comboBox_Ec.Items.AddRange(new object[] {
            resources.GetString("comboBox_Ec.Items")});
            this.comboBox_Ec.Name = "comboBox_Ec";
            // 
            // comboBox_Ea
            // 
            resources.ApplyResources(this.comboBox_Ea, "comboBox_Ea");
            this.errorProvider.SetError(this.comboBox_Ea, resources.GetString("comboBox_Ea.Error"));
            this.comboBox_Ea.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBox_Ea, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_Ea.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox_Ea, ((int)(resources.GetObject("comboBox_Ea.IconPadding"))));
            this.comboBox_Ea.Items.AddRange(new object[] {
            resources.GetString("comboBox_Ea.Items")});
            this.comboBox_Ea.Name = "comboBox_Ea";
            // 
            // comboBox_Cn
            // 
            resources.ApplyResources(this.comboBox_Cn, "comboBox_Cn");
            this.errorProvider.SetError(this.comboBox_Cn, resources.GetString("comboBox_Cn.Error"));
            this.comboBox_Cn.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBox_Cn, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_Cn.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox_Cn, ((int)(resources.GetObject("comboBox_Cn.IconPadding"))));
            this.comboBox_Cn.Items.AddRange(new object[] {
            resources.GetString("comboBox_Cn.Items")});
            this.comboBox_Cn.Name = "comboBox_Cn";
            // 
            // comboBox_Ci
            // 
            resources.ApplyResources(this.comboBox_Ci, "comboBox_Ci");
            this.errorProvider.SetError(this.comboBox_Ci, resources.GetString("comboBox_Ci.Error"));
            this.comboBox_Ci.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBox_Ci, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_Ci.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox_Ci, ((int)(resources.GetObject("comboBox_Ci.IconPadding"))));
            this.comboBox_Ci.Items.AddRange(new object[] {
            resources.GetString("comboBox_Ci.Items")});
            this.comboBox_Ci.Name = "comboBox_Ci";
            // 
            // comboBox_Cm
            // 
            resources.ApplyResources(this.comboBox_Cm, "comboBox_Cm");
            this.errorProvider.SetError(this.comboBox_Cm, resources.GetString("comboBox_Cm.Error"));
            this.comboBox_Cm.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBox_Cm, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_Cm.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox_Cm, ((int)(resources.GetObject("comboBox_Cm.IconPadding"))));
            this.comboBox_Cm.Items.AddRange(new object[] {
            resources.GetString("comboBox_Cm.Items")});
            this.comboBox_Cm.Name = "comboBox_Cm";
            // 
            // comboBox_Dt
            // 
            resources.ApplyResources(this.comboBox_Dt, "comboBox_Dt");
            this.errorProvider.SetError(this.comboBox_Dt, resources.GetString("comboBox_Dt.Error"));
            this.comboBox_Dt.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBox_Dt, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_Dt.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox_Dt, ((int)(resources.GetObject("comboBox_Dt.IconPadding"))));
            this.comboBox_Dt.Items.AddRange(new object[] {
            resources.GetString("comboBox_Dt.Items")});
            this.comboBox_Dt.Name = "comboBox_Dt";
            // 
            // comboBox_cid
            // 
            resources.ApplyResources(this.comboBox_cid, "comboBox_cid");
            this.errorProvider.SetError(this.comboBox_cid, resources.GetString("comboBox_cid.Error"));
            this.comboBox_cid.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBox_cid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_cid.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox_cid, ((int)(resources.GetObject("comboBox_cid.IconPadding"))));
            this.comboBox_cid.Items.AddRange(new object[] {
            resources.GetString("comboBox_cid.Items")});
            this.comboBox_cid.Name = "comboBox_cid";
            this.comboBox_cid.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_cid_Validating);
            // 
            // comboBox_uid
            // 
            resources.ApplyResources(this.comboBox_uid, "comboBox_uid");
            this.errorProvider.SetError(this.comboBox_uid, resources.GetString("comboBox_uid.Error"));
            this.comboBox_uid.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.comboBox_uid, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("comboBox_uid.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.comboBox_uid, ((int)(resources.GetObject("comboBox_uid.IconPadding"))));
            this.comboBox_uid.Items.AddRange(new object[] {
            resources.GetString("comboBox_uid.Items")});
            this.comboBox_uid.Name = "comboBox_uid";
            this.comboBox_uid.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox_cid_Validating);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.errorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // FormGoogleAnalyticsOpen
            // 
            this.AcceptButton = this.buttonInsert;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_Dt);
            this.Controls.Add(this.comboBox_uid);
            this.Controls.Add(this.textBox_Dl);
            this.Controls.Add(this.comboBox_cid);
            this.Controls.Add(this.comboBox_Cm);
            this.Controls.Add(this.labelEc);
            this.Controls.Add(this.linkLabelHowTo);
            this.Controls.Add(this.comboBox_Ci);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelEa);
            this.Controls.Add(this.buttonInsert);
            this.Controls.Add(this.comboBox_Cn);
            this.Controls.Add(this.buttonRemove);
            this.Controls.Add(this.textBox_Dp);
            this.Controls.Add(this.linkLabelGoogleInfo);
            this.Controls.Add(this.comboBox_Ea);
            this.Controls.Add(this.labelUid);
            this.Controls.Add(this.labelDp);
            this.Controls.Add(this.labelCid);
            this.Controls.Add(this.comboBox_Ec);
            this.Controls.Add(this.labelDl);
            this.Controls.Add(this.labelTid);
            this.Controls.Add(this.labelDt);
            this.Controls.Add(this.textBox_Tid);
            this.Controls.Add(this.labelCn);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.labelCi);
            this.Controls.Add(this.labelCm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGoogleAnalyticsOpen";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkLabelGoogleInfo;
        private System.Windows.Forms.LinkLabel labelEa;
        private System.Windows.Forms.LinkLabel labelUid;
        private System.Windows.Forms.LinkLabel labelEc;
        private System.Windows.Forms.LinkLabel labelCid;
        private System.Windows.Forms.LinkLabel labelTid;
        public System.Windows.Forms.TextBox textBox_Tid;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.LinkLabel labelDp;
        public System.Windows.Forms.TextBox textBox_Dp;
        private System.Windows.Forms.LinkLabel labelDl;
        public System.Windows.Forms.TextBox textBox_Dl;
        private System.Windows.Forms.LinkLabel labelDt;
        private System.Windows.Forms.LinkLabel labelCn;
        private System.Windows.Forms.LinkLabel labelCi;
        private System.Windows.Forms.LinkLabel labelCm;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.LinkLabel linkLabelHowTo;
        private System.Windows.Forms.ComboBox comboBox_Ec;
        private System.Windows.Forms.ComboBox comboBox_Ea;
        private System.Windows.Forms.ComboBox comboBox_Cn;
        private System.Windows.Forms.ComboBox comboBox_Ci;
        private System.Windows.Forms.ComboBox comboBox_Cm;
        private System.Windows.Forms.ComboBox comboBox_Dt;
        private System.Windows.Forms.ComboBox comboBox_cid;
        private System.Windows.Forms.ComboBox comboBox_uid;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label label1;
    }
}
