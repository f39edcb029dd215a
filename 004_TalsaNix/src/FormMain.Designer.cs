using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C_UsLib;
using FenmeDor;
using TalsaNix.Properties;
using MelreNoPublic;
using LanraLix;

namespace TalsaNix
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.labelOpenAgend = new System.Windows.Forms.Label();
            this.buttonTopBlockList = new System.Windows.Forms.Button();
            this.buttonTopStatistics = new System.Windows.Forms.Button();
            this.buttonTopAddressList = new System.Windows.Forms.Button();
            this.buttonTopCampaign = new System.Windows.Forms.Button();
            this.panelTopHeader = new System.Windows.Forms.Panel();
            this.ProgressInfo = new I_ProgressInfo();
            this.buttonTopHelp = new System.Windows.Forms.Button();
            this.panelTopButtons = new System.Windows.Forms.Panel();
            this.panelTopCampaignLeft = new System.Windows.Forms.Panel();
            this.panelTopAddressListLeft = new System.Windows.Forms.Panel();
            this.panelTopStatisticsLeft = new System.Windows.Forms.Panel();
            this.panelTopBlockListLeft = new System.Windows.Forms.Panel();
            this.buttonTopBack = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.flowLayoutPanelMetro = new System.Windows.Forms.FlowLayoutPanel();
            this.c_MetroButtonCampaign = new LanraLix.C_MetroButton();
            this.c_MetroButtonAddressList = new LanraLix.C_MetroButton();
            this.c_MetroButtonIncomingData = new LanraLix.C_MetroButton();
            this.c_MetroButtonBlockList = new LanraLix.C_MetroButton();
            this.c_MetroButtonStatistics = new LanraLix.C_MetroButton();
            this.c_MetroButtonScheduler = new LanraLix.C_MetroButton();
            this.c_MetroButtonSettings = new LanraLix.C_MetroButton();
            this.c_MetroButtonHelp = new LanraLix.C_MetroButton();
            this.labelSteps = new System.Windows.Forms.Label();
            this.flowLayoutPanelMetroLines = new System.Windows.Forms.FlowLayoutPanel();
            this.c_MetroLineAddress = new LanraLix.C_MetroLine();
            this.c_MetroLineCampaign = new LanraLix.C_MetroLine();
            this.c_MetroLineOutgoing = new LanraLix.C_MetroLine();
            this.c_MetroLineIncomming = new LanraLix.C_MetroLine();
            this.c_MetroLineWords = new LanraLix.C_MetroLine();
            this.c_MetroLineStart = new LanraLix.C_MetroLine();
            this.labelDebug = new System.Windows.Forms.Label();
            this.panelLicense = new System.Windows.Forms.Panel();
            this.linkLabelPurchase = new System.Windows.Forms.LinkLabel();
            this.labelApplicationName = new System.Windows.Forms.Label();
            this.labelLicenseType = new System.Windows.Forms.Label();
            this.labelApplication = new System.Windows.Forms.Label();
            this.labelProgramVersion = new System.Windows.Forms.Label();
            this.labelTypeOfLicence = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.panelLicenceDetail = new System.Windows.Forms.Panel();
            this.linkLabelAboutLicense = new System.Windows.Forms.LinkLabel();
            this.labelLicense = new System.Windows.Forms.Label();
            this.labelLicenseOwner = new System.Windows.Forms.Label();
            this.labelLicenceOwner = new System.Windows.Forms.Label();
            this.labelLicenceNumber = new System.Windows.Forms.Label();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.linkLabelMelreNo = new System.Windows.Forms.LinkLabel();
            this.labelCurrentUserDesc = new System.Windows.Forms.Label();
            this.labelCurrentUser = new System.Windows.Forms.Label();
            this.linkLabelContact = new System.Windows.Forms.LinkLabel();
            this.linkLabelWhatIsNew = new System.Windows.Forms.LinkLabel();
            this.bindingSourceCampaignSubscriberListBind = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCampaign = new TalsaNix.C_BindingSource(this.components);
            this.c_DataSetCampaign = new C_DataSetCampaign(this.components);
            this.bindingSourceSubscriber = new TalsaNix.C_BindingSource(this.components);
            this.bindingSourceCampaignSubscriberList = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceSubscriberList = new TalsaNix.C_BindingSource(this.components);
            this.c_DataSetSubscriberList = new C_DataSetSubscriberList(this.components);
            this.c_DataSetSubscriber = new C_DataSetSubscriber(this.components);
            this.c_DataSetCampaignGroup = new C_DataSetCampaignGroup(this.components);
            this.bindingSourceCampaignGroup = new TalsaNix.C_BindingSource(this.components);
            this.c_DataSetBlockList = new C_DataSetBlockList(this.components);
            this.bindingSourceBlockList = new TalsaNix.C_BindingSource(this.components);
            this.bindingSourceUser = new TalsaNix.C_BindingSource(this.components);
            this.c_DataSetUser = new C_DataSetUser(this.components);
            this.c_DataSetAccount = new C_DataSetAccount(this.components);
            this.bindingSourceAccount = new TalsaNix.C_BindingSource(this.components);
            this.i_UpgradeDB = new I_Upgrade(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripNotifyIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showHideScheduledCampaignsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setToNormalModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeTalsaNixToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bindingSourceScript = new TalsaNix.C_BindingSource(this.components);
            this.bindingSourceCampaignView = new System.Windows.Forms.BindingSource(this.components);
            this.c_DataSetCampaignView = new C_DataSetCampaignView(this.components);
            this.c_SchedulerSend = new C_Scheduler(this.components);
            this.notifyIconEma = new System.Windows.Forms.NotifyIcon(this.components);
            this.c_EmaScheduler = new C_EmaScheduler(this.components);
            this.bindingSourceTemplates = new System.Windows.Forms.BindingSource(this.components);
            this.c_DataSetTemplate = new C_DataSetTemplate(this.components);
            this.timerAdwords = new System.Windows.Forms.Timer(this.components);
            this.c_UpdateProgram = new FenmeDor.C_UpdateProgram(this.components);
            this.bindingSourceEmbeddedScript = new TalsaNix.C_BindingSource(this.components);
            this.panelTopHeader.SuspendLayout();
            this.panelTopButtons.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.flowLayoutPanelMetro.SuspendLayout();
            this.flowLayoutPanelMetroLines.SuspendLayout();
            this.panelLicense.SuspendLayout();
            this.panelLicenceDetail.SuspendLayout();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaignSubscriberListBind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetCampaign)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSubscriber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaignSubscriberList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSubscriberList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetSubscriberList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetSubscriber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetCampaignGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaignGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetBlockList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBlockList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAccount)).BeginInit();
            this.contextMenuStripNotifyIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceScript)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaignView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetCampaignView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTemplates)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceEmbeddedScript)).BeginInit();
            this.SuspendLayout();
            // 
            // labelOpenAgend
            // 
            resources.ApplyResources(this.labelOpenAgend, "labelOpenAgend");
            this.labelOpenAgend.ForeColor = System.Drawing.Color.White;
            this.labelOpenAgend.Name = "labelOpenAgend";
            // 
            // buttonTopBlockList
            // 
            this.buttonTopBlockList.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            resources.ApplyResources(this.buttonTopBlockList, "buttonTopBlockList");
            this.buttonTopBlockList.ForeColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.buttonTopBlockList.Image = Resources.BlockListW26;
            this.buttonTopBlockList.Name = "buttonTopBlockList";
            this.buttonTopBlockList.TabStop = false;
            this.buttonTopBlockList.UseVisualStyleBackColor = false;
            this.buttonTopBlockList.Click += new System.EventHandler(this.c_MetroButtonBlockList_Click);
            // 
            // buttonTopStatistics
            // 
            this.buttonTopStatistics.BackColor = System.Drawing.Color.FromArgb(110, 21, 94);
            resources.ApplyResources(this.buttonTopStatistics, "buttonTopStatistics");
            this.buttonTopStatistics.ForeColor = System.Drawing.Color.FromArgb(110, 21, 94);
            this.buttonTopStatistics.Image = Resources.StatisticsW26;
            this.buttonTopStatistics.Name = "buttonTopStatistics";
            this.buttonTopStatistics.TabStop = false;
            this.buttonTopStatistics.UseVisualStyleBackColor = false;
            this.buttonTopStatistics.Click += new System.EventHandler(this.c_MetroButtonStatistics_Click);
            // 
            // buttonTopAddressList
            // 
            this.buttonTopAddressList.BackColor = System.Drawing.Color.FromArgb(42, 128, 238);
            resources.ApplyResources(this.buttonTopAddressList, "buttonTopAddressList");
            this.buttonTopAddressList.ForeColor = System.Drawing.Color.FromArgb(42, 128, 238);
            this.buttonTopAddressList.Image = Resources.SubscriberW26;
            this.buttonTopAddressList.Name = "buttonTopAddressList";
            this.buttonTopAddressList.TabStop = false;
            this.buttonTopAddressList.UseVisualStyleBackColor = false;
            this.buttonTopAddressList.Click += new System.EventHandler(this.c_MetroButtonAddressList_Click);
            // 
            // buttonTopCampaign
            // 
            this.buttonTopCampaign.BackColor = System.Drawing.Color.FromArgb(0, 152, 25);
            resources.ApplyResources(this.buttonTopCampaign, "buttonTopCampaign");
            this.buttonTopCampaign.ForeColor = System.Drawing.Color.FromArgb(0, 152, 25);
            this.buttonTopCampaign.Image = Resources.CampaignW26;
            this.buttonTopCampaign.Name = "buttonTopCampaign";
            this.buttonTopCampaign.TabStop = false;
            this.buttonTopCampaign.UseVisualStyleBackColor = false;
            this.buttonTopCampaign.Click += new System.EventHandler(this.c_MetroButtonCampaign_Click);
            // 
            // panelTopHeader
            // 
            this.panelTopHeader.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelTopHeader.Controls.Add(this.ProgressInfo);
            this.panelTopHeader.Controls.Add(this.buttonTopHelp);
            this.panelTopHeader.Controls.Add(this.panelTopButtons);
            this.panelTopHeader.Controls.Add(this.labelOpenAgend);
            this.panelTopHeader.Controls.Add(this.buttonTopBack);
            resources.ApplyResources(this.panelTopHeader, "panelTopHeader");
            this.panelTopHeader.Name = "panelTopHeader";
            this.panelTopHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTopHeader_Paint);
            // 
            // ProgressInfo
            // 
            resources.ApplyResources(this.ProgressInfo, "ProgressInfo");
            this.ProgressInfo.BackColor = System.Drawing.Color.Transparent;
            this.ProgressInfo.ColorLine = System.Drawing.Color.WhiteSmoke;
            this.ProgressInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProgressInfo.ForeColor = System.Drawing.Color.White;
            this.ProgressInfo.Name = "ProgressInfo";
            // 
            // buttonTopHelp
            // 
            resources.ApplyResources(this.buttonTopHelp, "buttonTopHelp");
            this.buttonTopHelp.BackColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.buttonTopHelp.ForeColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.buttonTopHelp.Image = Resources.HelpW26;
            this.buttonTopHelp.Name = "buttonTopHelp";
            this.buttonTopHelp.TabStop = false;
            this.buttonTopHelp.UseVisualStyleBackColor = false;
            this.buttonTopHelp.Click += new System.EventHandler(this.buttonTopHelp_Click_1);
            // 
            // panelTopButtons
            // 
            resources.ApplyResources(this.panelTopButtons, "panelTopButtons");
            this.panelTopButtons.BackColor = System.Drawing.Color.Transparent;
            this.panelTopButtons.Controls.Add(this.panelTopCampaignLeft);
            this.panelTopButtons.Controls.Add(this.buttonTopCampaign);
            this.panelTopButtons.Controls.Add(this.panelTopAddressListLeft);
            this.panelTopButtons.Controls.Add(this.buttonTopAddressList);
            this.panelTopButtons.Controls.Add(this.panelTopStatisticsLeft);
            this.panelTopButtons.Controls.Add(this.buttonTopStatistics);
            this.panelTopButtons.Controls.Add(this.panelTopBlockListLeft);
            this.panelTopButtons.Controls.Add(this.buttonTopBlockList);
            this.panelTopButtons.Name = "panelTopButtons";
            this.panelTopButtons.Paint += new System.Windows.Forms.PaintEventHandler(this.panelTopButtons_Paint);
            // 
            // panelTopCampaignLeft
            // 
            resources.ApplyResources(this.panelTopCampaignLeft, "panelTopCampaignLeft");
            this.panelTopCampaignLeft.Name = "panelTopCampaignLeft";
            // 
            // panelTopAddressListLeft
            // 
            resources.ApplyResources(this.panelTopAddressListLeft, "panelTopAddressListLeft");
            this.panelTopAddressListLeft.Name = "panelTopAddressListLeft";
            // 
            // panelTopStatisticsLeft
            // 
            resources.ApplyResources(this.panelTopStatisticsLeft, "panelTopStatisticsLeft");
            this.panelTopStatisticsLeft.Name = "panelTopStatisticsLeft";
            // 
            // panelTopBlockListLeft
            // 
            resources.ApplyResources(this.panelTopBlockListLeft, "panelTopBlockListLeft");
            this.panelTopBlockListLeft.Name = "panelTopBlockListLeft";
            // 
            // buttonTopBack
            // 
            this.buttonTopBack.BackColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.buttonTopBack.CausesValidation = false;
            resources.ApplyResources(this.buttonTopBack, "buttonTopBack");
            this.buttonTopBack.ForeColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.buttonTopBack.Image = Resources.ArrowLeftW26;
            this.buttonTopBack.Name = "buttonTopBack";
            this.buttonTopBack.TabStop = false;
            this.buttonTopBack.UseVisualStyleBackColor = false;
            this.buttonTopBack.Click += new System.EventHandler(this.buttonTopBack_Click);
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.BackColor = System.Drawing.Color.Silver;
            this.panelMain.Controls.Add(this.flowLayoutPanelMetro);
            this.panelMain.Controls.Add(this.labelSteps);
            this.panelMain.Controls.Add(this.flowLayoutPanelMetroLines);
            this.panelMain.Controls.Add(this.labelDebug);
            this.panelMain.Controls.Add(this.panelLicense);
            this.panelMain.Controls.Add(this.panelLicenceDetail);
            this.panelMain.ForeColor = System.Drawing.Color.Black;
            this.panelMain.Name = "panelMain";
            // 
            // flowLayoutPanelMetro
            // 
            resources.ApplyResources(this.flowLayoutPanelMetro, "flowLayoutPanelMetro");
            this.flowLayoutPanelMetro.BackColor = System.Drawing.Color.WhiteSmoke;
            this.flowLayoutPanelMetro.Controls.Add(this.c_MetroButtonCampaign);
            this.flowLayoutPanelMetro.Controls.Add(this.c_MetroButtonAddressList);
            this.flowLayoutPanelMetro.Controls.Add(this.c_MetroButtonIncomingData);
            this.flowLayoutPanelMetro.Controls.Add(this.c_MetroButtonBlockList);
            this.flowLayoutPanelMetro.Controls.Add(this.c_MetroButtonStatistics);
            this.flowLayoutPanelMetro.Controls.Add(this.c_MetroButtonScheduler);
            this.flowLayoutPanelMetro.Controls.Add(this.c_MetroButtonSettings);
            this.flowLayoutPanelMetro.Controls.Add(this.c_MetroButtonHelp);
            this.flowLayoutPanelMetro.Name = "flowLayoutPanelMetro";
            this.flowLayoutPanelMetro.Paint += new System.Windows.Forms.PaintEventHandler(this.flowLayoutPanelMetro_Paint);
            // 
            // c_MetroButtonCampaign
            // 
            this.c_MetroButtonCampaign.BackColor = System.Drawing.Color.FromArgb(0, 152, 25);
            this.c_MetroButtonCampaign.BorderColor = System.Drawing.Color.Transparent;
            this.c_MetroButtonCampaign.BorderSizeFlat = 2;
            this.c_MetroButtonCampaign.ClickBorderColor = System.Drawing.Color.FromArgb(140, 208, 227);
            this.c_MetroButtonCampaign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_MetroButtonCampaign.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.c_MetroButtonCampaign.FlatAppearance.BorderSize = 2;
            this.c_MetroButtonCampaign.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 152, 25);
            this.c_MetroButtonCampaign.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 152, 25);
            resources.ApplyResources(this.c_MetroButtonCampaign, "c_MetroButtonCampaign");
            this.c_MetroButtonCampaign.FocusOnClick = true;
            this.c_MetroButtonCampaign.ForeColor = System.Drawing.Color.White;
            this.c_MetroButtonCampaign.IsMouseOver = false;
            this.c_MetroButtonCampaign.LabelBottomAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.c_MetroButtonCampaign.LabelDescriptionAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonCampaign.LabelTitleAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonCampaign.MetroColor = LanraLix.C_MetroButton.MetroColorNames.Green;
            this.c_MetroButtonCampaign.MetroSizeType = LanraLix.C_MetroButton.MetroSizeMode.Big;
            this.c_MetroButtonCampaign.MouseOverBorderColor = System.Drawing.Color.FromArgb(96, 169, 23);
            this.c_MetroButtonCampaign.Name = "c_MetroButtonCampaign";
            this.c_MetroButtonCampaign.PictureBoxBigImage = Resources.CampaignW48;
            this.c_MetroButtonCampaign.RememberLastSelected = false;
            this.c_MetroButtonCampaign.UseVisualStyleBackColor = false;
            this.c_MetroButtonCampaign.SizeChanged += new System.EventHandler(this.c_MetroButtonCampaign_SizeChanged);
            this.c_MetroButtonCampaign.Click += new System.EventHandler(this.c_MetroButtonCampaign_Click);
            // 
            // c_MetroButtonAddressList
            // 
            this.c_MetroButtonAddressList.BackColor = System.Drawing.Color.FromArgb(42, 128, 238);
            this.c_MetroButtonAddressList.BorderColor = System.Drawing.Color.Transparent;
            this.c_MetroButtonAddressList.BorderSizeFlat = 2;
            this.c_MetroButtonAddressList.ClickBorderColor = System.Drawing.Color.FromArgb(140, 208, 227);
            this.c_MetroButtonAddressList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_MetroButtonAddressList.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.c_MetroButtonAddressList.FlatAppearance.BorderSize = 2;
            this.c_MetroButtonAddressList.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(42, 128, 238);
            this.c_MetroButtonAddressList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(42, 128, 238);
            resources.ApplyResources(this.c_MetroButtonAddressList, "c_MetroButtonAddressList");
            this.c_MetroButtonAddressList.FocusOnClick = true;
            this.c_MetroButtonAddressList.ForeColor = System.Drawing.Color.White;
            this.c_MetroButtonAddressList.IsMouseOver = false;
            this.c_MetroButtonAddressList.LabelBottomAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.c_MetroButtonAddressList.LabelDescriptionAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonAddressList.LabelTitleAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonAddressList.MetroColor = LanraLix.C_MetroButton.MetroColorNames.Blue;
            this.c_MetroButtonAddressList.MetroSizeType = LanraLix.C_MetroButton.MetroSizeMode.Big;
            this.c_MetroButtonAddressList.MouseOverBorderColor = System.Drawing.Color.FromArgb(42, 128, 238);
            this.c_MetroButtonAddressList.Name = "c_MetroButtonAddressList";
            this.c_MetroButtonAddressList.PictureBoxBigImage = Resources.SubscriberW48;
            this.c_MetroButtonAddressList.RememberLastSelected = false;
            this.c_MetroButtonAddressList.UseVisualStyleBackColor = false;
            this.c_MetroButtonAddressList.Click += new System.EventHandler(this.c_MetroButtonAddressList_Click);
            // 
            // c_MetroButtonIncomingData
            // 
            this.c_MetroButtonIncomingData.BackColor = System.Drawing.Color.FromArgb(84, 53, 174);
            this.c_MetroButtonIncomingData.BorderColor = System.Drawing.Color.Transparent;
            this.c_MetroButtonIncomingData.BorderSizeFlat = 2;
            this.c_MetroButtonIncomingData.ClickBorderColor = System.Drawing.Color.FromArgb(140, 208, 227);
            this.c_MetroButtonIncomingData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_MetroButtonIncomingData.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.c_MetroButtonIncomingData.FlatAppearance.BorderSize = 2;
            this.c_MetroButtonIncomingData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(84, 53, 174);
            this.c_MetroButtonIncomingData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(84, 53, 174);
            resources.ApplyResources(this.c_MetroButtonIncomingData, "c_MetroButtonIncomingData");
            this.c_MetroButtonIncomingData.FocusOnClick = true;
            this.c_MetroButtonIncomingData.ForeColor = System.Drawing.Color.White;
            this.c_MetroButtonIncomingData.IsMouseOver = false;
            this.c_MetroButtonIncomingData.LabelBottomAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.c_MetroButtonIncomingData.LabelDescriptionAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonIncomingData.LabelTitleAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonIncomingData.MetroColor = LanraLix.C_MetroButton.MetroColorNames.Magenta;
            this.c_MetroButtonIncomingData.MetroSizeType = LanraLix.C_MetroButton.MetroSizeMode.Big;
            this.c_MetroButtonIncomingData.MouseOverBorderColor = System.Drawing.Color.FromArgb(84, 53, 174);
            this.c_MetroButtonIncomingData.Name = "c_MetroButtonIncomingData";
            this.c_MetroButtonIncomingData.PictureBoxBigImage = Resources.Check2W48;
            this.c_MetroButtonIncomingData.RememberLastSelected = false;
            this.c_MetroButtonIncomingData.UseVisualStyleBackColor = false;
            this.c_MetroButtonIncomingData.Click += new System.EventHandler(this.c_MetroButtonIncomingData_Click);
            // 
            // c_MetroButtonBlockList
            // 
            this.c_MetroButtonBlockList.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.c_MetroButtonBlockList.BorderColor = System.Drawing.Color.Transparent;
            this.c_MetroButtonBlockList.BorderSizeFlat = 2;
            this.c_MetroButtonBlockList.ClickBorderColor = System.Drawing.Color.FromArgb(140, 208, 227);
            this.c_MetroButtonBlockList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_MetroButtonBlockList.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.c_MetroButtonBlockList.FlatAppearance.BorderSize = 2;
            this.c_MetroButtonBlockList.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.c_MetroButtonBlockList.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            resources.ApplyResources(this.c_MetroButtonBlockList, "c_MetroButtonBlockList");
            this.c_MetroButtonBlockList.FocusOnClick = true;
            this.c_MetroButtonBlockList.ForeColor = System.Drawing.Color.White;
            this.c_MetroButtonBlockList.IsMouseOver = false;
            this.c_MetroButtonBlockList.LabelBottomAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.c_MetroButtonBlockList.LabelDescriptionAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonBlockList.LabelTitleAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonBlockList.MetroColor = LanraLix.C_MetroButton.MetroColorNames.Fuchsia;
            this.c_MetroButtonBlockList.MetroSizeType = LanraLix.C_MetroButton.MetroSizeMode.Big;
            this.c_MetroButtonBlockList.MouseOverBorderColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.c_MetroButtonBlockList.Name = "c_MetroButtonBlockList";
            this.c_MetroButtonBlockList.PictureBoxBigImage = Resources.BlockListW48;
            this.c_MetroButtonBlockList.RememberLastSelected = false;
            this.c_MetroButtonBlockList.UseVisualStyleBackColor = false;
            this.c_MetroButtonBlockList.Click += new System.EventHandler(this.c_MetroButtonBlockList_Click);
            // 
            // c_MetroButtonStatistics
            // 
            this.c_MetroButtonStatistics.BackColor = System.Drawing.Color.FromArgb(110, 21, 94);
            this.c_MetroButtonStatistics.BorderColor = System.Drawing.Color.Transparent;
            this.c_MetroButtonStatistics.BorderSizeFlat = 2;
            this.c_MetroButtonStatistics.ClickBorderColor = System.Drawing.Color.FromArgb(140, 208, 227);
            this.c_MetroButtonStatistics.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_MetroButtonStatistics.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.c_MetroButtonStatistics.FlatAppearance.BorderSize = 2;
            this.c_MetroButtonStatistics.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(110, 21, 94);
            this.c_MetroButtonStatistics.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(110, 21, 94);
            resources.ApplyResources(this.c_MetroButtonStatistics, "c_MetroButtonStatistics");
            this.c_MetroButtonStatistics.FocusOnClick = true;
            this.c_MetroButtonStatistics.ForeColor = System.Drawing.Color.White;
            this.c_MetroButtonStatistics.Image = Resources.StatisticsW48;
            this.c_MetroButtonStatistics.IsMouseOver = false;
            this.c_MetroButtonStatistics.LabelBottomAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.c_MetroButtonStatistics.LabelDescriptionAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonStatistics.LabelTitleAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonStatistics.MetroColor = LanraLix.C_MetroButton.MetroColorNames.Purple2_1;
            this.c_MetroButtonStatistics.MetroSizeType = LanraLix.C_MetroButton.MetroSizeMode.Big;
            this.c_MetroButtonStatistics.MouseOverBorderColor = System.Drawing.Color.FromArgb(33, 89, 103);
            this.c_MetroButtonStatistics.Name = "c_MetroButtonStatistics";
            this.c_MetroButtonStatistics.RememberLastSelected = false;
            this.c_MetroButtonStatistics.UseVisualStyleBackColor = false;
            this.c_MetroButtonStatistics.Click += new System.EventHandler(this.c_MetroButtonStatistics_Click);
            // 
            // c_MetroButtonScheduler
            // 
            resources.ApplyResources(this.c_MetroButtonScheduler, "c_MetroButtonScheduler");
            this.c_MetroButtonScheduler.BackColor = System.Drawing.Color.FromArgb(38, 9, 48);
            this.c_MetroButtonScheduler.BorderColor = System.Drawing.Color.Transparent;
            this.c_MetroButtonScheduler.BorderSizeFlat = 2;
            this.c_MetroButtonScheduler.ClickBorderColor = System.Drawing.Color.FromArgb(140, 208, 227);
            this.c_MetroButtonScheduler.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_MetroButtonScheduler.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.c_MetroButtonScheduler.FlatAppearance.BorderSize = 2;
            this.c_MetroButtonScheduler.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(38, 9, 48);
            this.c_MetroButtonScheduler.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(38, 9, 48);
            this.c_MetroButtonScheduler.FocusOnClick = true;
            this.c_MetroButtonScheduler.ForeColor = System.Drawing.Color.White;
            this.c_MetroButtonScheduler.Image = Resources.SchedulerW48;
            this.c_MetroButtonScheduler.IsMouseOver = false;
            this.c_MetroButtonScheduler.LabelBottomAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.c_MetroButtonScheduler.LabelDescriptionAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonScheduler.LabelTitleAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonScheduler.MetroColor = LanraLix.C_MetroButton.MetroColorNames.DarkPurple2;
            this.c_MetroButtonScheduler.MetroSizeType = LanraLix.C_MetroButton.MetroSizeMode.Big;
            this.c_MetroButtonScheduler.MouseOverBorderColor = System.Drawing.Color.FromArgb(33, 89, 103);
            this.c_MetroButtonScheduler.Name = "c_MetroButtonScheduler";
            this.c_MetroButtonScheduler.RememberLastSelected = false;
            this.c_MetroButtonScheduler.UseVisualStyleBackColor = false;
            this.c_MetroButtonScheduler.Click += new System.EventHandler(this.c_MetroButtonScheduler_Click);
            // 
            // c_MetroButtonSettings
            // 
            this.c_MetroButtonSettings.BackColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.c_MetroButtonSettings.BorderColor = System.Drawing.Color.Transparent;
            this.c_MetroButtonSettings.BorderSizeFlat = 2;
            this.c_MetroButtonSettings.ClickBorderColor = System.Drawing.Color.FromArgb(140, 208, 227);
            this.c_MetroButtonSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_MetroButtonSettings.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.c_MetroButtonSettings.FlatAppearance.BorderSize = 2;
            this.c_MetroButtonSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.c_MetroButtonSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 81, 101);
            resources.ApplyResources(this.c_MetroButtonSettings, "c_MetroButtonSettings");
            this.c_MetroButtonSettings.FocusOnClick = true;
            this.c_MetroButtonSettings.ForeColor = System.Drawing.Color.White;
            this.c_MetroButtonSettings.Image = Resources.SettingsW48;
            this.c_MetroButtonSettings.IsMouseOver = false;
            this.c_MetroButtonSettings.LabelBottomAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.c_MetroButtonSettings.LabelDescriptionAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonSettings.LabelTitleAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonSettings.MetroColor = LanraLix.C_MetroButton.MetroColorNames.Teal;
            this.c_MetroButtonSettings.MetroSizeType = LanraLix.C_MetroButton.MetroSizeMode.Big;
            this.c_MetroButtonSettings.MouseOverBorderColor = System.Drawing.Color.FromArgb(33, 89, 103);
            this.c_MetroButtonSettings.Name = "c_MetroButtonSettings";
            this.c_MetroButtonSettings.RememberLastSelected = false;
            this.c_MetroButtonSettings.UseVisualStyleBackColor = false;
            this.c_MetroButtonSettings.Click += new System.EventHandler(this.c_MetroButtonSettings_Click);
            // 
            // c_MetroButtonHelp
            // 
            this.c_MetroButtonHelp.BackColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.c_MetroButtonHelp.BorderColor = System.Drawing.Color.Transparent;
            this.c_MetroButtonHelp.BorderSizeFlat = 2;
            this.c_MetroButtonHelp.ClickBorderColor = System.Drawing.Color.FromArgb(140, 208, 227);
            this.c_MetroButtonHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.c_MetroButtonHelp.FlatAppearance.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.c_MetroButtonHelp.FlatAppearance.BorderSize = 2;
            this.c_MetroButtonHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.c_MetroButtonHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 81, 101);
            resources.ApplyResources(this.c_MetroButtonHelp, "c_MetroButtonHelp");
            this.c_MetroButtonHelp.FocusOnClick = true;
            this.c_MetroButtonHelp.ForeColor = System.Drawing.Color.White;
            this.c_MetroButtonHelp.Image = Resources.HelpW48;
            this.c_MetroButtonHelp.IsMouseOver = false;
            this.c_MetroButtonHelp.LabelBottomAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.c_MetroButtonHelp.LabelDescriptionAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonHelp.LabelTitleAlign = System.Drawing.ContentAlignment.TopLeft;
            this.c_MetroButtonHelp.MetroColor = LanraLix.C_MetroButton.MetroColorNames.Teal;
            this.c_MetroButtonHelp.MetroSizeType = LanraLix.C_MetroButton.MetroSizeMode.Big;
            this.c_MetroButtonHelp.MouseOverBorderColor = System.Drawing.Color.FromArgb(33, 89, 103);
            this.c_MetroButtonHelp.Name = "c_MetroButtonHelp";
            this.c_MetroButtonHelp.RememberLastSelected = false;
            this.c_MetroButtonHelp.UseVisualStyleBackColor = false;
            this.c_MetroButtonHelp.Click += new System.EventHandler(this.c_MetroButtonHelp_Click);
            // 
            // labelSteps
            // 
            resources.ApplyResources(this.labelSteps, "labelSteps");
            this.labelSteps.ForeColor = System.Drawing.Color.White;
            this.labelSteps.Name = "labelSteps";
            // 
            // flowLayoutPanelMetroLines
            // 
            this.flowLayoutPanelMetroLines.Controls.Add(this.c_MetroLineAddress);
            this.flowLayoutPanelMetroLines.Controls.Add(this.c_MetroLineCampaign);
            this.flowLayoutPanelMetroLines.Controls.Add(this.c_MetroLineOutgoing);
            this.flowLayoutPanelMetroLines.Controls.Add(this.c_MetroLineIncomming);
            this.flowLayoutPanelMetroLines.Controls.Add(this.c_MetroLineWords);
            this.flowLayoutPanelMetroLines.Controls.Add(this.c_MetroLineStart);
            resources.ApplyResources(this.flowLayoutPanelMetroLines, "flowLayoutPanelMetroLines");
            this.flowLayoutPanelMetroLines.Name = "flowLayoutPanelMetroLines";
            // 
            // c_MetroLineAddress
            // 
            resources.ApplyResources(this.c_MetroLineAddress, "c_MetroLineAddress");
            this.flowLayoutPanelMetroLines.SetFlowBreak(this.c_MetroLineAddress, true);
            this.c_MetroLineAddress.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.c_MetroLineAddress.Image = Resources.SubscriberW48;
            this.c_MetroLineAddress.ImageOver = Resources.SubscriberW48;
            this.c_MetroLineAddress.Name = "c_MetroLineAddress";
            this.c_MetroLineAddress.OnClickButton += new System.EventHandler(this.c_MetroButtonAddressList_Click);
            // 
            // c_MetroLineCampaign
            // 
            resources.ApplyResources(this.c_MetroLineCampaign, "c_MetroLineCampaign");
            this.flowLayoutPanelMetroLines.SetFlowBreak(this.c_MetroLineCampaign, true);
            this.c_MetroLineCampaign.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.c_MetroLineCampaign.Image = Resources.CampaignW48;
            this.c_MetroLineCampaign.ImageOver = Resources.CampaignW48;
            this.c_MetroLineCampaign.Name = "c_MetroLineCampaign";
            this.c_MetroLineCampaign.OnClickButton += new System.EventHandler(this.c_MetroButtonCampaign_Click);
            // 
            // c_MetroLineOutgoing
            // 
            resources.ApplyResources(this.c_MetroLineOutgoing, "c_MetroLineOutgoing");
            this.flowLayoutPanelMetroLines.SetFlowBreak(this.c_MetroLineOutgoing, true);
            this.c_MetroLineOutgoing.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.c_MetroLineOutgoing.Name = "c_MetroLineOutgoing";
            this.c_MetroLineOutgoing.OnClickButton += new System.EventHandler(this.c_MetroLineOutgoing_OnClickButton);
            // 
            // c_MetroLineIncomming
            // 
            resources.ApplyResources(this.c_MetroLineIncomming, "c_MetroLineIncomming");
            this.flowLayoutPanelMetroLines.SetFlowBreak(this.c_MetroLineIncomming, true);
            this.c_MetroLineIncomming.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.c_MetroLineIncomming.Name = "c_MetroLineIncomming";
            this.c_MetroLineIncomming.OnClickButton += new System.EventHandler(this.c_MetroLineIncomming_OnClickButton);
            // 
            // c_MetroLineWords
            // 
            resources.ApplyResources(this.c_MetroLineWords, "c_MetroLineWords");
            this.flowLayoutPanelMetroLines.SetFlowBreak(this.c_MetroLineWords, true);
            this.c_MetroLineWords.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.c_MetroLineWords.Name = "c_MetroLineWords";
            this.c_MetroLineWords.OnClickButton += new System.EventHandler(this.c_MetroLineWord_OnClickButton);
            // 
            // c_MetroLineStart
            // 
            resources.ApplyResources(this.c_MetroLineStart, "c_MetroLineStart");
            this.flowLayoutPanelMetroLines.SetFlowBreak(this.c_MetroLineStart, true);
            this.c_MetroLineStart.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.c_MetroLineStart.Name = "c_MetroLineStart";
            this.c_MetroLineStart.OnClickButton += new System.EventHandler(this.c_MetroButtonCampaign_Click);
            // 
            // labelDebug
            // 
            resources.ApplyResources(this.labelDebug, "labelDebug");
            this.labelDebug.ForeColor = System.Drawing.Color.Red;
            this.labelDebug.Name = "labelDebug";
            // 
            // panelLicense
            // 
            resources.ApplyResources(this.panelLicense, "panelLicense");
            this.panelLicense.Controls.Add(this.linkLabelPurchase);
            this.panelLicense.Controls.Add(this.labelApplicationName);
            this.panelLicense.Controls.Add(this.labelLicenseType);
            this.panelLicense.Controls.Add(this.labelApplication);
            this.panelLicense.Controls.Add(this.labelProgramVersion);
            this.panelLicense.Controls.Add(this.labelTypeOfLicence);
            this.panelLicense.Controls.Add(this.labelVersion);
            this.panelLicense.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelLicense.Name = "panelLicense";
            this.panelLicense.Click += new System.EventHandler(this.panelLicense_Click);
            this.panelLicense.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLicense_Paint);
            // 
            // linkLabelPurchase
            // 
            resources.ApplyResources(this.linkLabelPurchase, "linkLabelPurchase");
            this.linkLabelPurchase.LinkColor = System.Drawing.Color.FromArgb(33, 89, 103);
            this.linkLabelPurchase.Name = "linkLabelPurchase";
            this.linkLabelPurchase.TabStop = true;
            this.linkLabelPurchase.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPurchase_LinkClicked);
            // 
            // labelApplicationName
            // 
            resources.ApplyResources(this.labelApplicationName, "labelApplicationName");
            this.labelApplicationName.ForeColor = System.Drawing.Color.FromArgb(0, 81, 101);
            this.labelApplicationName.Name = "labelApplicationName";
            // 
            // labelLicenseType
            // 
            resources.ApplyResources(this.labelLicenseType, "labelLicenseType");
            this.labelLicenseType.Name = "labelLicenseType";
            this.labelLicenseType.Click += new System.EventHandler(this.labelLicenseType_Click);
            // 
            // labelApplication
            // 
            resources.ApplyResources(this.labelApplication, "labelApplication");
            this.labelApplication.Name = "labelApplication";
            // 
            // labelProgramVersion
            // 
            resources.ApplyResources(this.labelProgramVersion, "labelProgramVersion");
            this.labelProgramVersion.Name = "labelProgramVersion";
            // 
            // labelTypeOfLicence
            // 
            resources.ApplyResources(this.labelTypeOfLicence, "labelTypeOfLicence");
            this.labelTypeOfLicence.Name = "labelTypeOfLicence";
            this.labelTypeOfLicence.Click += new System.EventHandler(this.labelTypeOfLicence_Click);
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // panelLicenceDetail
            // 
            resources.ApplyResources(this.panelLicenceDetail, "panelLicenceDetail");
            this.panelLicenceDetail.Controls.Add(this.linkLabelAboutLicense);
            this.panelLicenceDetail.Controls.Add(this.labelLicense);
            this.panelLicenceDetail.Controls.Add(this.labelLicenseOwner);
            this.panelLicenceDetail.Controls.Add(this.labelLicenceOwner);
            this.panelLicenceDetail.Controls.Add(this.labelLicenceNumber);
            this.panelLicenceDetail.Name = "panelLicenceDetail";
            // 
            // linkLabelAboutLicense
            // 
            resources.ApplyResources(this.linkLabelAboutLicense, "linkLabelAboutLicense");
            this.linkLabelAboutLicense.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.linkLabelAboutLicense.LinkColor = System.Drawing.Color.Gray;
            this.linkLabelAboutLicense.Name = "linkLabelAboutLicense";
            this.linkLabelAboutLicense.TabStop = true;
            this.linkLabelAboutLicense.UseCompatibleTextRendering = true;
            this.linkLabelAboutLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAboutLicense_LinkClicked);
            // 
            // labelLicense
            // 
            resources.ApplyResources(this.labelLicense, "labelLicense");
            this.labelLicense.Name = "labelLicense";
            // 
            // labelLicenseOwner
            // 
            resources.ApplyResources(this.labelLicenseOwner, "labelLicenseOwner");
            this.labelLicenseOwner.Name = "labelLicenseOwner";
            // 
            // labelLicenceOwner
            // 
            resources.ApplyResources(this.labelLicenceOwner, "labelLicenceOwner");
            this.labelLicenceOwner.Name = "labelLicenceOwner";
            this.labelLicenceOwner.Click += new System.EventHandler(this.labelLicenceOwner_Click);
            // 
            // labelLicenceNumber
            // 
            resources.ApplyResources(this.labelLicenceNumber, "labelLicenceNumber");
            this.labelLicenceNumber.Name = "labelLicenceNumber";
            this.labelLicenceNumber.Click += new System.EventHandler(this.labelLicenceNumber_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Silver;
            this.panelBottom.Controls.Add(this.linkLabelMelreNo);
            this.panelBottom.Controls.Add(this.labelCurrentUserDesc);
            this.panelBottom.Controls.Add(this.labelCurrentUser);
            this.panelBottom.Controls.Add(this.linkLabelContact);
            this.panelBottom.Controls.Add(this.linkLabelWhatIsNew);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // linkLabelMelreNo
            // 
            resources.ApplyResources(this.linkLabelMelreNo, "linkLabelMelreNo");
            this.linkLabelMelreNo.ForeColor = System.Drawing.Color.White;
            this.linkLabelMelreNo.LinkColor = System.Drawing.Color.White;
            this.linkLabelMelreNo.Name = "linkLabelMelreNo";
            this.linkLabelMelreNo.TabStop = true;
            this.linkLabelMelreNo.UseCompatibleTextRendering = true;
            this.linkLabelMelreNo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelMelreNo_LinkClicked);
            // 
            // labelCurrentUserDesc
            // 
            resources.ApplyResources(this.labelCurrentUserDesc, "labelCurrentUserDesc");
            this.labelCurrentUserDesc.ForeColor = System.Drawing.Color.White;
            this.labelCurrentUserDesc.Name = "labelCurrentUserDesc";
            this.labelCurrentUserDesc.Click += new System.EventHandler(this.labelCurrentUserDesc_Click);
            // 
            // labelCurrentUser
            // 
            resources.ApplyResources(this.labelCurrentUser, "labelCurrentUser");
            this.labelCurrentUser.ForeColor = System.Drawing.Color.FromArgb(33, 89, 103);
            this.labelCurrentUser.Name = "labelCurrentUser";
            this.labelCurrentUser.Click += new System.EventHandler(this.labelCurrentUser_Click);
            // 
            // linkLabelContact
            // 
            resources.ApplyResources(this.linkLabelContact, "linkLabelContact");
            this.linkLabelContact.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.linkLabelContact.LinkColor = System.Drawing.Color.White;
            this.linkLabelContact.Name = "linkLabelContact";
            this.linkLabelContact.TabStop = true;
            this.linkLabelContact.UseCompatibleTextRendering = true;
            this.linkLabelContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelContact_LinkClicked);
            // 
            // linkLabelWhatIsNew
            // 
            resources.ApplyResources(this.linkLabelWhatIsNew, "linkLabelWhatIsNew");
            this.linkLabelWhatIsNew.LinkColor = System.Drawing.Color.White;
            this.linkLabelWhatIsNew.Name = "linkLabelWhatIsNew";
            this.linkLabelWhatIsNew.TabStop = true;
            this.linkLabelWhatIsNew.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // bindingSourceCampaignSubscriberListBind
            // 
            this.bindingSourceCampaignSubscriberListBind.DataSource = this.bindingSourceCampaign;
            this.bindingSourceCampaignSubscriberListBind.DataMember = "RelationCampaign_SubscriberListBind";
            // 
            // bindingSourceCampaign
            // 
            this.bindingSourceCampaign.DataMember = "Table_Campaign";
            this.bindingSourceCampaign.DataSource = this.c_DataSetCampaign;
            this.bindingSourceCampaign.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceCampaign_AddingNew);
            this.bindingSourceCampaign.CurrentChanged += new System.EventHandler(this.bindingSourceCampaign_CurrentChanged);
            // 
            // c_DataSetCampaign
            // 
            this.c_DataSetCampaign.DataSetName = "DataSetCampaign";
            // 
            // bindingSourceSubscriber
            // 
            this.bindingSourceSubscriber.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceSubscriber_AddingNew);
            // 
            // bindingSourceCampaignSubscriberList
            // 
            this.bindingSourceCampaignSubscriberList.AllowNew = true;
            this.bindingSourceCampaignSubscriberList.DataSource = this.bindingSourceCampaign;
            this.bindingSourceCampaignSubscriberList.DataMember = "RelationCampaign_SubscriberList";
            // 
            // bindingSourceSubscriberList
            // 
            this.bindingSourceSubscriberList.DataMember = "Table_SubscriberList";
            this.bindingSourceSubscriberList.DataSource = this.c_DataSetSubscriberList;
            this.bindingSourceSubscriberList.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceSubscriberList_AddingNew);
            // 
            // c_DataSetSubscriberList
            // 
            this.c_DataSetSubscriberList.DataSetName = "DataSetSubscriberList";
            // 
            // c_DataSetSubscriber
            // 
            this.c_DataSetSubscriber.DataSetName = "DataSetSubscriber";
            // 
            // c_DataSetCampaignGroup
            // 
            this.c_DataSetCampaignGroup.DataSetName = "DataSetCampaignGroup";
            // 
            // bindingSourceCampaignGroup
            // 
            this.bindingSourceCampaignGroup.DataMember = "Table_CampaignGroup";
            this.bindingSourceCampaignGroup.DataSource = this.c_DataSetCampaignGroup;
            this.bindingSourceCampaignGroup.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceCampaignGroup_AddingNew);
            // 
            // c_DataSetBlockList
            // 
            this.c_DataSetBlockList.DataSetName = "DataSetBlockList";
            // 
            // bindingSourceBlockList
            // 
            this.bindingSourceBlockList.DataMember = "Table_BlockList";
            this.bindingSourceBlockList.DataSource = this.c_DataSetBlockList;
            this.bindingSourceBlockList.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceBlockList_AddingNew);
            // 
            // bindingSourceUser
            // 
            this.bindingSourceUser.DataMember = "Table_User";
            this.bindingSourceUser.DataSource = this.c_DataSetUser;
            this.bindingSourceUser.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceUser_AddingNew);
            this.bindingSourceUser.PositionChanged += new System.EventHandler(this.bindingSourceUser_PositionChanged);
            // 
            // c_DataSetUser
            // 
            this.c_DataSetUser.DataSetName = "DataSetUser";
            // 
            // c_DataSetAccount
            // 
            this.c_DataSetAccount.DataSetName = "DataSetAccount";
            // 
            // bindingSourceAccount
            // 
            this.bindingSourceAccount.DataMember = "Table_Pop";
            this.bindingSourceAccount.DataSource = this.c_DataSetAccount;
            this.bindingSourceAccount.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceAccount_AddingNew);
            // 
            // i_UpgradeDB
            // 
            this.i_UpgradeDB.CheckedDBVersionState = I_Upgrade.dbVersionState.equal;
            this.i_UpgradeDB.StepCount = 0;
            this.i_UpgradeDB.OnStartUpgrade += new I_Upgrade.OnStartUpgradeHandler(this.i_UpgradeDB_OnStartUpgrade);
            this.i_UpgradeDB.OnStopUpgrade += new I_Upgrade.OnStopUpgradeHandler(this.i_UpgradeDB_OnStopUpgrade);
            this.i_UpgradeDB.OnStepUpgrade += new I_Upgrade.OnStepUpgradeHandler(this.i_UpgradeDB_OnStepUpgrade);
            // 
            // contextMenuStripNotifyIcon
            // 
            this.contextMenuStripNotifyIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showHideScheduledCampaignsToolStripMenuItem,
            this.setToNormalModeToolStripMenuItem,
            this.closeTalsaNixToolStripMenuItem});
            this.contextMenuStripNotifyIcon.Name = "contextMenuStripNotifyIcon";
            resources.ApplyResources(this.contextMenuStripNotifyIcon, "contextMenuStripNotifyIcon");
            this.contextMenuStripNotifyIcon.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripNotifyIcon_ItemClicked);
            // 
            // showHideScheduledCampaignsToolStripMenuItem
            // 
            this.showHideScheduledCampaignsToolStripMenuItem.Name = "showHideScheduledCampaignsToolStripMenuItem";
            resources.ApplyResources(this.showHideScheduledCampaignsToolStripMenuItem, "showHideScheduledCampaignsToolStripMenuItem");
            this.showHideScheduledCampaignsToolStripMenuItem.Click += new System.EventHandler(this.showHideScheduledCampaignsToolStripMenuItem_Click);
            // 
            // setToNormalModeToolStripMenuItem
            // 
            this.setToNormalModeToolStripMenuItem.Name = "setToNormalModeToolStripMenuItem";
            resources.ApplyResources(this.setToNormalModeToolStripMenuItem, "setToNormalModeToolStripMenuItem");
            this.setToNormalModeToolStripMenuItem.Click += new System.EventHandler(this.setToNormalModeToolStripMenuItem_Click);
            // 
            // closeTalsaNixToolStripMenuItem
            // 
            this.closeTalsaNixToolStripMenuItem.Name = "closeTalsaNixToolStripMenuItem";
            resources.ApplyResources(this.closeTalsaNixToolStripMenuItem, "closeTalsaNixToolStripMenuItem");
            this.closeTalsaNixToolStripMenuItem.Click += new System.EventHandler(this.closeTalsaNixToolStripMenuItem_Click);
            // 
            // bindingSourceScript
            // 
            this.bindingSourceScript.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceScript_AddingNew);
            // 
            // bindingSourceCampaignView
            // 
            this.bindingSourceCampaignView.DataMember = "Table_Campaign";
            this.bindingSourceCampaignView.DataSource = this.c_DataSetCampaignView;
            this.bindingSourceCampaignView.CurrentChanged += new System.EventHandler(this.bindingSourceCampaignView_CurrentChanged);
            // 
            // c_DataSetCampaignView
            // 
            this.c_DataSetCampaignView.DataSetName = "DataSetCampaignView";
            // 
            // c_SchedulerSend
            // 
            this.c_SchedulerSend.Enabled = true;
            this.c_SchedulerSend.ScheduledMiliseconds = 202900;
            this.c_SchedulerSend.ScheduledTime = new System.DateTime(2012, 11, 19, 9, 30, 0, 0);
            this.c_SchedulerSend.OnSchedule += new System.EventHandler(this.c_SchedulerSend_OnSchedule);
            // 
            // notifyIconEma
            // 
            this.notifyIconEma.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            resources.ApplyResources(this.notifyIconEma, "notifyIconEma");
            this.notifyIconEma.ContextMenuStrip = this.contextMenuStripNotifyIcon;
            this.notifyIconEma.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIconEma_MouseDoubleClick);
            // 
            // c_EmaScheduler
            // 
            this.c_EmaScheduler.CurrentComputerRow = null;
            this.c_EmaScheduler.CurrentlySheduled = null;
            this.c_EmaScheduler.IsScheduler = false;
            this.c_EmaScheduler.SchedulingEnabled = false;
            this.c_EmaScheduler.ShowScheduledTasks = true;
            this.c_EmaScheduler.TableComputer = null;
            this.c_EmaScheduler.OnScheduledTime += new C_EmaScheduler.C_ScheduledHandler(this.c_EmaScheduler_OnScheduledTime);
            // 
            // bindingSourceTemplates
            // 
            this.bindingSourceTemplates.DataMember = "Table_Template";
            this.bindingSourceTemplates.DataSource = this.c_DataSetTemplate;
            // 
            // c_DataSetTemplate
            // 
            this.c_DataSetTemplate.DataSetName = "dsTemplate";
            // 
            // timerAdwords
            // 
            this.timerAdwords.Interval = 900000;
            // 
            // c_UpdateProgram
            // 
            this.c_UpdateProgram.CurrentVersion = null;
            this.c_UpdateProgram.DownloadFileIsOk = true;
            this.c_UpdateProgram.Exceptions = null;
            this.c_UpdateProgram.Interval = 240;
            this.c_UpdateProgram.Owner = this;
            this.c_UpdateProgram.ProductCode = "EM";
            this.c_UpdateProgram.OnUpdateRequired += new System.EventHandler(this.c_UpdateProgram_OnUpdateRequired);
            this.c_UpdateProgram.OnExitApplication += new System.EventHandler(this.c_UpdateProgram_OnExitApplication);
            // 
            // bindingSourceEmbeddedScript
            // 
            this.bindingSourceEmbeddedScript.AddingNew += new System.ComponentModel.AddingNewEventHandler(this.bindingSourceEmbeddedScript_AddingNew);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CausesValidation = false;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTopHeader);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "FormMain";
            this.MaximizedBoundsChanged += new System.EventHandler(this.FormMain_ResizeEnd);
            this.MaximumSizeChanged += new System.EventHandler(this.FormMain_ResizeEnd);
            this.MinimumSizeChanged += new System.EventHandler(this.FormMain_ResizeEnd);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.ResizeEnd += new System.EventHandler(this.FormMain_ResizeEnd);
            this.VisibleChanged += new System.EventHandler(this.FormMain_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMain_KeyDown);
            this.panelTopHeader.ResumeLayout(false);
            this.panelTopHeader.PerformLayout();
            this.panelTopButtons.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.flowLayoutPanelMetro.ResumeLayout(false);
            this.flowLayoutPanelMetroLines.ResumeLayout(false);
            this.panelLicense.ResumeLayout(false);
            this.panelLicense.PerformLayout();
            this.panelLicenceDetail.ResumeLayout(false);
            this.panelLicenceDetail.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaignSubscriberListBind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetCampaign)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSubscriber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaignSubscriberList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSubscriberList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetSubscriberList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetSubscriber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetCampaignGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaignGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetBlockList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceBlockList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAccount)).EndInit();
            this.contextMenuStripNotifyIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceScript)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCampaignView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetCampaignView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceTemplates)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c_DataSetTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceEmbeddedScript)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonTopBack;
        private System.Windows.Forms.Panel panelTopHeader;
        public System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMetro;
        private LanraLix.C_MetroButton c_MetroButtonCampaign;
        private LanraLix.C_MetroButton c_MetroButtonAddressList;
        private LanraLix.C_MetroButton c_MetroButtonBlockList;
        private LanraLix.C_MetroButton c_MetroButtonIncomingData;
        private LanraLix.C_MetroButton c_MetroButtonSettings;
        private LanraLix.C_MetroButton c_MetroButtonStatistics;
        private LanraLix.C_MetroButton c_MetroButtonHelp;
        private System.Windows.Forms.Button buttonTopCampaign;
        private System.Windows.Forms.Button buttonTopBlockList;
        private System.Windows.Forms.Button buttonTopStatistics;
        private System.Windows.Forms.Button buttonTopAddressList;
        private System.Windows.Forms.Label labelOpenAgend;
        public System.Windows.Forms.BindingSource bindingSourceCampaign;
        public System.Windows.Forms.BindingSource bindingSourceSubscriberList;
        public C_DataSetSubscriberList c_DataSetSubscriberList;
        public C_DataSetSubscriber c_DataSetSubscriber;
        public System.Windows.Forms.BindingSource bindingSourceSubscriber;
        public System.Windows.Forms.BindingSource bindingSourceCampaignSubscriberListBind;
        public C_DataSetCampaign c_DataSetCampaign;
        public C_DataSetCampaignGroup c_DataSetCampaignGroup;
        public System.Windows.Forms.BindingSource bindingSourceCampaignGroup;
        public System.Windows.Forms.BindingSource bindingSourceCampaignSubscriberList;
        private LanraLix.C_MetroButton c_MetroButtonScheduler;
        public C_DataSetBlockList c_DataSetBlockList;
        public System.Windows.Forms.BindingSource bindingSourceBlockList;
        public System.Windows.Forms.BindingSource bindingSourceUser;
        public C_DataSetUser c_DataSetUser;
        public C_DataSetAccount c_DataSetAccount;
        public System.Windows.Forms.BindingSource bindingSourceAccount;
        private System.Windows.Forms.Panel panelTopButtons;
        public I_ProgressInfo ProgressInfo;
        private I_Upgrade i_UpgradeDB;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.BindingSource bindingSourceScript;
        public System.Windows.Forms.BindingSource bindingSourceCampaignView;
        public C_DataSetCampaignView c_DataSetCampaignView;
        private C_Scheduler c_SchedulerSend;
        private System.Windows.Forms.NotifyIcon notifyIconEma;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNotifyIcon;
        private System.Windows.Forms.ToolStripMenuItem setToNormalModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHideScheduledCampaignsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeTalsaNixToolStripMenuItem;
        public System.Windows.Forms.BindingSource bindingSourceTemplates;
        public C_DataSetTemplate c_DataSetTemplate;
        private System.Windows.Forms.Button buttonTopHelp;
        private System.Windows.Forms.Panel panelTopCampaignLeft;
        private System.Windows.Forms.Panel panelTopAddressListLeft;
        private System.Windows.Forms.Panel panelTopStatisticsLeft;
        private System.Windows.Forms.Panel panelTopBlockListLeft;
        private System.Windows.Forms.Timer timerAdwords;
        public FenmeDor.C_UpdateProgram c_UpdateProgram;
        private System.Windows.Forms.LinkLabel linkLabelContact;
        private System.Windows.Forms.Panel panelLicense;
        private System.Windows.Forms.Label labelLicenseType;
        private System.Windows.Forms.Label labelTypeOfLicence;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelProgramVersion;
        private System.Windows.Forms.Label labelApplicationName;
        private System.Windows.Forms.Label labelApplication;
        private System.Windows.Forms.LinkLabel linkLabelAboutLicense;
        private System.Windows.Forms.Panel panelLicenceDetail;
        private System.Windows.Forms.LinkLabel linkLabelPurchase;
        private System.Windows.Forms.Label labelLicense;
        private System.Windows.Forms.Label labelLicenseOwner;
        private System.Windows.Forms.Label labelLicenceNumber;
        private System.Windows.Forms.Label labelLicenceOwner;
        private System.Windows.Forms.Panel panelBottom;
        public System.Windows.Forms.Label labelCurrentUserDesc;
        public System.Windows.Forms.Label labelCurrentUser;
        public C_EmaScheduler c_EmaScheduler;
        private System.Windows.Forms.Label labelDebug;
        public System.Windows.Forms.BindingSource bindingSourceEmbeddedScript;
        private System.Windows.Forms.LinkLabel linkLabelWhatIsNew;
        private System.Windows.Forms.LinkLabel linkLabelMelreNo;
        private System.Windows.Forms.Label labelSteps;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMetroLines;
        private LanraLix.C_MetroLine c_MetroLineAddress;
        private LanraLix.C_MetroLine c_MetroLineCampaign;
        private LanraLix.C_MetroLine c_MetroLineOutgoing;
        private LanraLix.C_MetroLine c_MetroLineIncomming;
        private LanraLix.C_MetroLine c_MetroLineWords;
        private LanraLix.C_MetroLine c_MetroLineStart;
    }
}
