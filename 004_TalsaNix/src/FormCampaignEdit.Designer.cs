namespace TalsaNix
{
    partial class FormCampaignEdit
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCampaignEdit));
            this.splitContainerPreview = new System.Windows.Forms.SplitContainer();
            this.c_EmailEditorPreview = new SoldeDex.C_EmailEditor();
            this.labelHtmlTitle = new System.Windows.Forms.Label();
            this.textBoxPlainTextPreview = new System.Windows.Forms.TextBox();
            this.panelSplit = new System.Windows.Forms.Panel();
            this.labelAdvertisement = new System.Windows.Forms.Label();
            this.labelTextTitle = new System.Windows.Forms.Label();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxCampaignName = new System.Windows.Forms.TextBox();
            this.labelCampaignName = new System.Windows.Forms.Label();
            this.labelSubscribeList = new System.Windows.Forms.Label();
            this.tabControlCampaig = new DraleZo.C_TabControl(this.components);
            this.tabPageEmailEditor = new System.Windows.Forms.TabPage();
            this.tabControlContent = new DraleZo.C_TabControl(this.components);
            this.tabPageHtml = new System.Windows.Forms.TabPage();
            this.c_EmailEditor = new SoldeDex.C_EmailEditor();
            this.tabPageHtmlSource = new System.Windows.Forms.TabPage();
            this.panelHtmlSource = new System.Windows.Forms.Panel();
            this.textBoxHtmlSource = new System.Windows.Forms.TextBox();
            this.contextMenuStripPlainText = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.insertFieldToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.panelHtmlButtons = new System.Windows.Forms.Panel();
            this.linkLabelHtmlDescription = new System.Windows.Forms.LinkLabel();
            this.tabPagePlainText = new System.Windows.Forms.TabPage();
            this.panelPlainText = new System.Windows.Forms.Panel();
            this.textBoxPlainText = new System.Windows.Forms.TextBox();
            this.panelAttachmentsMain = new System.Windows.Forms.Panel();
            this.panelAttachments = new System.Windows.Forms.Panel();
            this.c_AttachmentsPanel = new EasyEmailClassLibrary.C_AttachmentsPanel(this.components);
            this.panelAttachmentsTop = new System.Windows.Forms.Panel();
            this.labelAttachmentsTitle = new System.Windows.Forms.Label();
            this.checkBoxShowInline = new System.Windows.Forms.CheckBox();
            this.checkBoxAttachmentsAll = new System.Windows.Forms.CheckBox();
            this.labelSpace = new System.Windows.Forms.Label();
            this.buttonDeleteAttachment = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonTemplate = new System.Windows.Forms.Button();
            this.contextMenuStripImport = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemImportEmlBodyOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImportEml = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemImportHtmlFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTxtFile = new System.Windows.Forms.ToolStripMenuItem();
            this.importFromWebPageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonSpamControl = new System.Windows.Forms.Button();
            this.buttonEMAStatistics = new System.Windows.Forms.Button();
            this.buttonInsertField = new System.Windows.Forms.Button();
            this.buttonAddAttachment = new System.Windows.Forms.Button();
            this.buttonTextFromHtml = new System.Windows.Forms.Button();
            this.checkBoxWordWrap = new System.Windows.Forms.CheckBox();
            this.buttonInsertImage = new System.Windows.Forms.Button();
            this.buttonNewEmail = new System.Windows.Forms.Button();
            this.buttonFacebook = new System.Windows.Forms.Button();
            this.buttonSaveAsDefault = new System.Windows.Forms.Button();
            this.buttonTvitter = new System.Windows.Forms.Button();
            this.buttonOpenEmail = new System.Windows.Forms.Button();
            this.buttonSaveAs = new System.Windows.Forms.Button();
            this.buttonGoogleAnalytics = new System.Windows.Forms.Button();
            this.tabPagePreview = new System.Windows.Forms.TabPage();
            this.panelPreviewMain = new System.Windows.Forms.Panel();
            this.PanelPreviewAttachments = new System.Windows.Forms.Panel();
            this.panelPreviewAttachmentsTitle = new System.Windows.Forms.Panel();
            this.c_AttachmentsPanelPreview = new EasyEmailClassLibrary.C_AttachmentsPanel(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelPrevieHead = new System.Windows.Forms.Panel();
            this.checkBoxShowInlinePreview = new System.Windows.Forms.CheckBox();
            this.labelFromTitle = new System.Windows.Forms.Label();
            this.labelFromPreview = new System.Windows.Forms.Label();
            this.labelSubjectTitle = new System.Windows.Forms.Label();
            this.labelSubjectPreview = new System.Windows.Forms.Label();
            this.tabPageEmailSetting = new System.Windows.Forms.TabPage();
            this.labelFilterDescription = new System.Windows.Forms.Label();
            this.checkBoxPlainText = new System.Windows.Forms.CheckBox();
            this.buttonClearFilter = new System.Windows.Forms.Button();
            this.labelScheduledTime = new System.Windows.Forms.Label();
            this.labelScheduler = new System.Windows.Forms.Label();
            this.buttonScheduler = new System.Windows.Forms.Button();
            this.c_FilterPanelEmail = new ZalnoLin.C_FilterPanel();
            this.labelNumber = new System.Windows.Forms.Label();
            this.textBoxNumber = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.textBoxDescription = new System.Windows.Forms.TextBox();
            this.labelFromName = new System.Windows.Forms.Label();
            this.textBoxSubject = new System.Windows.Forms.TextBox();
            this.textBoxFromEmail = new System.Windows.Forms.TextBox();
            this.textBoxFromName = new System.Windows.Forms.TextBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.buttonPreview = new System.Windows.Forms.Button();
            this.buttonRemoveSubscribeList = new System.Windows.Forms.Button();
            this.buttonAddSubscribeList = new System.Windows.Forms.Button();
            this.labelFilter = new System.Windows.Forms.Label();
            this.labelFromEmail = new System.Windows.Forms.Label();
            this.listBoxSubscribeList = new System.Windows.Forms.ListBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.buttonReplace = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.labelHtmlCompression = new System.Windows.Forms.Label();
            this.comboBoxHtmlCompression = new System.Windows.Forms.ComboBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelHtmlCompresion = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.contextMenuStripSave = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsHTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveAsTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripHtmlEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertLinkForUnsubscribeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.searchAndReplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkLabelInternetExplorer = new System.Windows.Forms.LinkLabel();
            this.saveFileDialogMime = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogHtml = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogTxt = new System.Windows.Forms.OpenFileDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.openFileDialogAttachment = new System.Windows.Forms.OpenFileDialog();
            this.timerFocus = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialogHtml = new System.Windows.Forms.SaveFileDialog();
            this.timerHtmlFromSource = new System.Windows.Forms.Timer(this.components);
            this.splitContainerPreview.Panel1.SuspendLayout();
            this.splitContainerPreview.Panel2.SuspendLayout();
            this.splitContainerPreview.SuspendLayout();
            this.panelSplit.SuspendLayout();
            this.tabControlCampaig.SuspendLayout();
            this.tabPageEmailEditor.SuspendLayout();
            this.tabControlContent.SuspendLayout();
            this.tabPageHtml.SuspendLayout();
            this.tabPageHtmlSource.SuspendLayout();
            this.panelHtmlSource.SuspendLayout();
            this.contextMenuStripPlainText.SuspendLayout();
            this.panelHtmlButtons.SuspendLayout();
            this.tabPagePlainText.SuspendLayout();
            this.panelPlainText.SuspendLayout();
            this.panelAttachmentsMain.SuspendLayout();
            this.panelAttachments.SuspendLayout();
            this.panelAttachmentsTop.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.contextMenuStripImport.SuspendLayout();
            this.tabPagePreview.SuspendLayout();
            this.panelPreviewMain.SuspendLayout();
            this.PanelPreviewAttachments.SuspendLayout();
            this.panelPreviewAttachmentsTitle.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelPrevieHead.SuspendLayout();
            this.tabPageEmailSetting.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelHtmlCompresion.SuspendLayout();
            this.panelSearch.SuspendLayout();
            this.contextMenuStripSave.SuspendLayout();
            this.contextMenuStripHtmlEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerPreview
            // 
            resources.ApplyResources(this.splitContainerPreview, "splitContainerPreview");
            this.splitContainerPreview.Name = "splitContainerPreview";
            // 
            // splitContainerPreview.Panel1
            // 
            this.splitContainerPreview.Panel1.Controls.Add(this.c_EmailEditorPreview);
            this.splitContainerPreview.Panel1.Controls.Add(this.labelHtmlTitle);
            // 
            // splitContainerPreview.Panel2
            // 
            this.splitContainerPreview.Panel2.Controls.Add(this.textBoxPlainTextPreview);
            this.splitContainerPreview.Panel2.Controls.Add(this.panelSplit);
            // 
            // c_EmailEditorPreview
            // 
            this.c_EmailEditorPreview.BodyHtml = "<html></html>";
            this.c_EmailEditorPreview.BorderSize = ((byte)(0));
            this.c_EmailEditorPreview.ButtonBgColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.c_EmailEditorPreview, "c_EmailEditorPreview");
            this.c_EmailEditorPreview.DocumentHtml = "<html></html>";
            this.c_EmailEditorPreview.InnerHtml = "<html></html>";
            this.c_EmailEditorPreview.InnerText = "<html></html>";
            this.c_EmailEditorPreview.LogEvents = false;
            this.c_EmailEditorPreview.Name = "c_EmailEditorPreview";
            this.c_EmailEditorPreview.NewLineBr = true;
            this.c_EmailEditorPreview.ReadOnly = true;
            this.c_EmailEditorPreview.SelectedText = null;
            this.c_EmailEditorPreview.StylesheetUrl = null;
            this.c_EmailEditorPreview.TempPath = "C:\\Users\\user\\AppData\\Local\\Temp\\EvraLia\\EasyEmail\\2d0mvqzv";
            this.c_EmailEditorPreview.TextHtml = "<html></html>";
            this.c_EmailEditorPreview.ToolbarBackColor = System.Drawing.SystemColors.ControlLight;
            this.c_EmailEditorPreview.ToolbarVisible = false;
            this.c_EmailEditorPreview.Updated = false;
            this.c_EmailEditorPreview.WebBrowserBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.c_EmailEditorPreview.WorkingDirectory = global::TalsaNix.Properties.Resources.GenderUndefined;
            // 
            // labelHtmlTitle
            // 
            resources.ApplyResources(this.labelHtmlTitle, "labelHtmlTitle");
            this.labelHtmlTitle.ForeColor = System.Drawing.Color.Black;
            this.labelHtmlTitle.Name = "labelHtmlTitle";
            // 
            // textBoxPlainTextPreview
            // 
            this.textBoxPlainTextPreview.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.textBoxPlainTextPreview, "textBoxPlainTextPreview");
            this.textBoxPlainTextPreview.Name = "textBoxPlainTextPreview";
            this.textBoxPlainTextPreview.ReadOnly = true;
            // 
            // panelSplit
            // 
            this.panelSplit.Controls.Add(this.labelAdvertisement);
            this.panelSplit.Controls.Add(this.labelTextTitle);
            resources.ApplyResources(this.panelSplit, "panelSplit");
            this.panelSplit.Name = "panelSplit";
            // 
            // labelAdvertisement
            // 
            resources.ApplyResources(this.labelAdvertisement, "labelAdvertisement");
            this.labelAdvertisement.ForeColor = System.Drawing.Color.Gray;
            this.labelAdvertisement.Name = "labelAdvertisement";
            // 
            // labelTextTitle
            // 
            resources.ApplyResources(this.labelTextTitle, "labelTextTitle");
            this.labelTextTitle.ForeColor = System.Drawing.Color.Black;
            this.labelTextTitle.Name = "labelTextTitle";
            // 
            // buttonSaveClose
            // 
            resources.ApplyResources(this.buttonSaveClose, "buttonSaveClose");
            this.buttonSaveClose.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonSaveClose.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.buttonSaveClose.ForeColor = System.Drawing.Color.White;
            this.buttonSaveClose.Image = global::TalsaNix.Properties.Resources.OKW20;
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.UseVisualStyleBackColor = false;
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Image = global::TalsaNix.Properties.Resources.CancelW20;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxCampaignName
            // 
            this.textBoxCampaignName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxCampaignName, "textBoxCampaignName");
            this.textBoxCampaignName.Name = "textBoxCampaignName";
            this.textBoxCampaignName.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxCampaignName_Validating);
            // 
            // labelCampaignName
            // 
            resources.ApplyResources(this.labelCampaignName, "labelCampaignName");
            this.labelCampaignName.ForeColor = System.Drawing.Color.Black;
            this.labelCampaignName.Name = "labelCampaignName";
            // 
            // labelSubscribeList
            // 
            resources.ApplyResources(this.labelSubscribeList, "labelSubscribeList");
            this.labelSubscribeList.ForeColor = System.Drawing.Color.Black;
            this.labelSubscribeList.Name = "labelSubscribeList";
            // 
            // tabControlCampaig
            // 
            this.tabControlCampaig.Controls.Add(this.tabPageEmailEditor);
            this.tabControlCampaig.Controls.Add(this.tabPagePreview);
            this.tabControlCampaig.Controls.Add(this.tabPageEmailSetting);
            resources.ApplyResources(this.tabControlCampaig, "tabControlCampaig");
            this.tabControlCampaig.EnableTabCaptions = true;
            this.tabControlCampaig.Name = "tabControlCampaig";
            this.tabControlCampaig.OrderIndexOfSelectedPage = -1;
            this.tabControlCampaig.SelectedIndex = 0;
            this.tabControlCampaig.ShowBoder = false;
            this.tabControlCampaig.ShowTabCaptions = true;
            this.tabControlCampaig.SelectedIndexChanged += new System.EventHandler(this.tabControlCampaig_SelectedIndexChanged);
            this.tabControlCampaig.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlCampaig_Selecting);
            this.tabControlCampaig.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControlCampaig_Selected);
            // 
            // tabPageEmailEditor
            // 
            this.tabPageEmailEditor.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageEmailEditor.Controls.Add(this.tabControlContent);
            this.tabPageEmailEditor.Controls.Add(this.panelAttachmentsMain);
            this.tabPageEmailEditor.Controls.Add(this.panelButtons);
            resources.ApplyResources(this.tabPageEmailEditor, "tabPageEmailEditor");
            this.tabPageEmailEditor.Name = "tabPageEmailEditor";
            // 
            // tabControlContent
            // 
            resources.ApplyResources(this.tabControlContent, "tabControlContent");
            this.tabControlContent.Controls.Add(this.tabPageHtml);
            this.tabControlContent.Controls.Add(this.tabPageHtmlSource);
            this.tabControlContent.Controls.Add(this.tabPagePlainText);
            this.tabControlContent.EnableTabCaptions = true;
            this.tabControlContent.Name = "tabControlContent";
            this.tabControlContent.OrderIndexOfSelectedPage = -1;
            this.tabControlContent.SelectedIndex = 0;
            this.tabControlContent.ShowBoder = false;
            this.tabControlContent.ShowTabCaptions = true;
            this.tabControlContent.SelectedIndexChanged += new System.EventHandler(this.tabControlContent_SelectedIndexChanged);
            this.tabControlContent.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlContent_Selecting);
            // 
            // tabPageHtml
            // 
            this.tabPageHtml.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageHtml.Controls.Add(this.c_EmailEditor);
            resources.ApplyResources(this.tabPageHtml, "tabPageHtml");
            this.tabPageHtml.Name = "tabPageHtml";
            this.tabPageHtml.Leave += new System.EventHandler(this.tabPageHtml_Leave);
            // 
            // c_EmailEditor
            // 
            this.c_EmailEditor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(203)))));
            this.c_EmailEditor.BodyHtml = resources.GetString("c_EmailEditor.BodyHtml");
            this.c_EmailEditor.BorderSize = ((byte)(0));
            this.c_EmailEditor.ButtonBgColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.c_EmailEditor, "c_EmailEditor");
            this.c_EmailEditor.DocumentHtml = resources.GetString("c_EmailEditor.DocumentHtml");
            this.c_EmailEditor.InnerHtml = resources.GetString("c_EmailEditor.InnerHtml");
            this.c_EmailEditor.InnerText = resources.GetString("c_EmailEditor.InnerText");
            this.c_EmailEditor.LogEvents = false;
            this.c_EmailEditor.Name = "c_EmailEditor";
            this.c_EmailEditor.NewLineBr = false;
            this.c_EmailEditor.ReadOnly = false;
            this.c_EmailEditor.SelectedText = null;
            this.c_EmailEditor.StylesheetUrl = null;
            this.c_EmailEditor.TempPath = "C:\\Users\\user\\AppData\\Local\\Temp\\EvraLia\\EasyEmail\\tmksktpj";
            this.c_EmailEditor.TextHtml = resources.GetString("c_EmailEditor.TextHtml");
            this.c_EmailEditor.ToolbarBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(203)))));
            this.c_EmailEditor.ToolbarVisible = false;
            this.c_EmailEditor.Updated = false;
            this.c_EmailEditor.WebBrowserBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.c_EmailEditor.WorkingDirectory = global::TalsaNix.Properties.Resources.GenderUndefined;
            this.c_EmailEditor.DocumentCompleted += new System.EventHandler(this.c_EmailEditor_DocumentCompleted);
            // 
            // tabPageHtmlSource
            // 
            this.tabPageHtmlSource.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageHtmlSource.Controls.Add(this.panelHtmlSource);
            resources.ApplyResources(this.tabPageHtmlSource, "tabPageHtmlSource");
            this.tabPageHtmlSource.Name = "tabPageHtmlSource";
            this.tabPageHtmlSource.Enter += new System.EventHandler(this.tabPageHtmlSource_Enter);
            this.tabPageHtmlSource.Leave += new System.EventHandler(this.tabPageHtmlSource_Leave);
            // 
            // panelHtmlSource
            // 
            this.panelHtmlSource.BackColor = System.Drawing.Color.White;
            this.panelHtmlSource.Controls.Add(this.textBoxHtmlSource);
            this.panelHtmlSource.Controls.Add(this.panelHtmlButtons);
            resources.ApplyResources(this.panelHtmlSource, "panelHtmlSource");
            this.panelHtmlSource.Name = "panelHtmlSource";
            // 
            // textBoxHtmlSource
            // 
            this.textBoxHtmlSource.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxHtmlSource.ContextMenuStrip = this.contextMenuStripPlainText;
            resources.ApplyResources(this.textBoxHtmlSource, "textBoxHtmlSource");
            this.textBoxHtmlSource.Name = "textBoxHtmlSource";
            this.textBoxHtmlSource.TextChanged += new System.EventHandler(this.textBoxHtmlSource_TextChanged);
            this.textBoxHtmlSource.VisibleChanged += new System.EventHandler(this.textBoxHtmlSource_VisibleChanged);
            this.textBoxHtmlSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxHtmlSource_KeyDown);
            // 
            // contextMenuStripPlainText
            // 
            this.contextMenuStripPlainText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator2,
            this.searchToolStripMenuItem1,
            this.replaceToolStripMenuItem,
            this.toolStripSeparator1,
            this.insertFieldToolStripMenuItem1});
            this.contextMenuStripPlainText.Name = "contextMenuStripHtmlEditor";
            resources.ApplyResources(this.contextMenuStripPlainText, "contextMenuStripPlainText");
            this.contextMenuStripPlainText.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripPlainText_Opening);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // searchToolStripMenuItem1
            // 
            this.searchToolStripMenuItem1.Name = "searchToolStripMenuItem1";
            resources.ApplyResources(this.searchToolStripMenuItem1, "searchToolStripMenuItem1");
            this.searchToolStripMenuItem1.Click += new System.EventHandler(this.searchToolStripMenuItem1_Click);
            // 
            // replaceToolStripMenuItem
            // 
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            resources.ApplyResources(this.replaceToolStripMenuItem, "replaceToolStripMenuItem");
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // insertFieldToolStripMenuItem1
            // 
            this.insertFieldToolStripMenuItem1.Name = "insertFieldToolStripMenuItem1";
            resources.ApplyResources(this.insertFieldToolStripMenuItem1, "insertFieldToolStripMenuItem1");
            this.insertFieldToolStripMenuItem1.Click += new System.EventHandler(this.insertFieldToolStripMenuItem1_Click);
            // 
            // panelHtmlButtons
            // 
            this.panelHtmlButtons.Controls.Add(this.linkLabelHtmlDescription);
            resources.ApplyResources(this.panelHtmlButtons, "panelHtmlButtons");
            this.panelHtmlButtons.Name = "panelHtmlButtons";
            // 
            // linkLabelHtmlDescription
            // 
            resources.ApplyResources(this.linkLabelHtmlDescription, "linkLabelHtmlDescription");
            this.linkLabelHtmlDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelHtmlDescription.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(169)))), ((int)(((byte)(23)))));
            this.linkLabelHtmlDescription.Name = "linkLabelHtmlDescription";
            this.linkLabelHtmlDescription.TabStop = true;
            this.linkLabelHtmlDescription.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHtmlDescription_LinkClicked);
            // 
            // tabPagePlainText
            // 
            this.tabPagePlainText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            this.tabPagePlainText.Controls.Add(this.panelPlainText);
            resources.ApplyResources(this.tabPagePlainText, "tabPagePlainText");
            this.tabPagePlainText.Name = "tabPagePlainText";
            this.tabPagePlainText.Leave += new System.EventHandler(this.tabPagePlainText_Leave);
            // 
            // panelPlainText
            // 
            this.panelPlainText.BackColor = System.Drawing.Color.White;
            this.panelPlainText.Controls.Add(this.textBoxPlainText);
            resources.ApplyResources(this.panelPlainText, "panelPlainText");
            this.panelPlainText.Name = "panelPlainText";
            // 
            // textBoxPlainText
            // 
            this.textBoxPlainText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxPlainText.ContextMenuStrip = this.contextMenuStripPlainText;
            resources.ApplyResources(this.textBoxPlainText, "textBoxPlainText");
            this.textBoxPlainText.Name = "textBoxPlainText";
            this.textBoxPlainText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPlainText_KeyDown);
            // 
            // panelAttachmentsMain
            // 
            this.panelAttachmentsMain.Controls.Add(this.panelAttachments);
            this.panelAttachmentsMain.Controls.Add(this.checkBoxShowInline);
            this.panelAttachmentsMain.Controls.Add(this.checkBoxAttachmentsAll);
            this.panelAttachmentsMain.Controls.Add(this.labelSpace);
            this.panelAttachmentsMain.Controls.Add(this.buttonDeleteAttachment);
            resources.ApplyResources(this.panelAttachmentsMain, "panelAttachmentsMain");
            this.panelAttachmentsMain.Name = "panelAttachmentsMain";
            // 
            // panelAttachments
            // 
            this.panelAttachments.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(203)))));
            this.panelAttachments.Controls.Add(this.c_AttachmentsPanel);
            this.panelAttachments.Controls.Add(this.panelAttachmentsTop);
            resources.ApplyResources(this.panelAttachments, "panelAttachments");
            this.panelAttachments.Name = "panelAttachments";
            // 
            // c_AttachmentsPanel
            // 
            resources.ApplyResources(this.c_AttachmentsPanel, "c_AttachmentsPanel");
            this.c_AttachmentsPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.c_AttachmentsPanel.BackgroundColor = System.Drawing.Color.White;
            this.c_AttachmentsPanel.ForegroundColor = System.Drawing.SystemColors.ControlText;
            this.c_AttachmentsPanel.HideInline = false;
            this.c_AttachmentsPanel.Name = "c_AttachmentsPanel";
            this.c_AttachmentsPanel.Preview = true;
            this.c_AttachmentsPanel.ReadOnly = false;
            // 
            // panelAttachmentsTop
            // 
            this.panelAttachmentsTop.Controls.Add(this.labelAttachmentsTitle);
            resources.ApplyResources(this.panelAttachmentsTop, "panelAttachmentsTop");
            this.panelAttachmentsTop.Name = "panelAttachmentsTop";
            // 
            // labelAttachmentsTitle
            // 
            resources.ApplyResources(this.labelAttachmentsTitle, "labelAttachmentsTitle");
            this.labelAttachmentsTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelAttachmentsTitle.Name = "labelAttachmentsTitle";
            // 
            // checkBoxShowInline
            // 
            resources.ApplyResources(this.checkBoxShowInline, "checkBoxShowInline");
            this.checkBoxShowInline.Name = "checkBoxShowInline";
            this.toolTip.SetToolTip(this.checkBoxShowInline, resources.GetString("checkBoxShowInline.ToolTip"));
            this.checkBoxShowInline.UseVisualStyleBackColor = true;
            this.checkBoxShowInline.CheckedChanged += new System.EventHandler(this.checkBoxShowInline_CheckedChanged);
            // 
            // checkBoxAttachmentsAll
            // 
            resources.ApplyResources(this.checkBoxAttachmentsAll, "checkBoxAttachmentsAll");
            this.checkBoxAttachmentsAll.ForeColor = System.Drawing.Color.Black;
            this.checkBoxAttachmentsAll.Name = "checkBoxAttachmentsAll";
            this.checkBoxAttachmentsAll.UseVisualStyleBackColor = true;
            this.checkBoxAttachmentsAll.CheckedChanged += new System.EventHandler(this.checkBoxAttachmentsAll_CheckedChanged);
            // 
            // labelSpace
            // 
            resources.ApplyResources(this.labelSpace, "labelSpace");
            this.labelSpace.Name = "labelSpace";
            // 
            // buttonDeleteAttachment
            // 
            this.buttonDeleteAttachment.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonDeleteAttachment, "buttonDeleteAttachment");
            this.buttonDeleteAttachment.ForeColor = System.Drawing.Color.White;
            this.buttonDeleteAttachment.Image = global::TalsaNix.Properties.Resources.TrashW26;
            this.buttonDeleteAttachment.Name = "buttonDeleteAttachment";
            this.buttonDeleteAttachment.TabStop = false;
            this.toolTip.SetToolTip(this.buttonDeleteAttachment, resources.GetString("buttonDeleteAttachment.ToolTip"));
            this.buttonDeleteAttachment.UseVisualStyleBackColor = false;
            this.buttonDeleteAttachment.Click += new System.EventHandler(this.buttonDeleteAttachment_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonTemplate);
            this.panelButtons.Controls.Add(this.buttonSpamControl);
            this.panelButtons.Controls.Add(this.buttonEMAStatistics);
            this.panelButtons.Controls.Add(this.buttonInsertField);
            this.panelButtons.Controls.Add(this.buttonAddAttachment);
            this.panelButtons.Controls.Add(this.buttonTextFromHtml);
            this.panelButtons.Controls.Add(this.checkBoxWordWrap);
            this.panelButtons.Controls.Add(this.buttonInsertImage);
            this.panelButtons.Controls.Add(this.buttonNewEmail);
            this.panelButtons.Controls.Add(this.buttonFacebook);
            this.panelButtons.Controls.Add(this.buttonSaveAsDefault);
            this.panelButtons.Controls.Add(this.buttonTvitter);
            this.panelButtons.Controls.Add(this.buttonOpenEmail);
            this.panelButtons.Controls.Add(this.buttonSaveAs);
            this.panelButtons.Controls.Add(this.buttonGoogleAnalytics);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonTemplate
            // 
            this.buttonTemplate.BackColor = System.Drawing.Color.DarkGray;
            this.buttonTemplate.ContextMenuStrip = this.contextMenuStripImport;
            resources.ApplyResources(this.buttonTemplate, "buttonTemplate");
            this.buttonTemplate.ForeColor = System.Drawing.Color.White;
            this.buttonTemplate.Name = "buttonTemplate";
            this.toolTip.SetToolTip(this.buttonTemplate, resources.GetString("buttonTemplate.ToolTip"));
            this.buttonTemplate.UseVisualStyleBackColor = false;
            this.buttonTemplate.Click += new System.EventHandler(this.buttonTemplate_Click);
            // 
            // contextMenuStripImport
            // 
            this.contextMenuStripImport.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemImportEmlBodyOnly,
            this.toolStripMenuItemImportEml,
            this.toolStripMenuItemImportHtmlFile,
            this.toolStripMenuItemTxtFile,
            this.importFromWebPageToolStripMenuItem});
            this.contextMenuStripImport.Name = "contextMenuStripImport";
            resources.ApplyResources(this.contextMenuStripImport, "contextMenuStripImport");
            this.contextMenuStripImport.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripImport_Opening);
            // 
            // toolStripMenuItemImportEmlBodyOnly
            // 
            this.toolStripMenuItemImportEmlBodyOnly.Name = "toolStripMenuItemImportEmlBodyOnly";
            resources.ApplyResources(this.toolStripMenuItemImportEmlBodyOnly, "toolStripMenuItemImportEmlBodyOnly");
            this.toolStripMenuItemImportEmlBodyOnly.Click += new System.EventHandler(this.toolStripMenuItemImportEmlBodyOnly_Click);
            // 
            // toolStripMenuItemImportEml
            // 
            this.toolStripMenuItemImportEml.Name = "toolStripMenuItemImportEml";
            resources.ApplyResources(this.toolStripMenuItemImportEml, "toolStripMenuItemImportEml");
            this.toolStripMenuItemImportEml.Click += new System.EventHandler(this.toolStripMenuItemImportEml_Click);
            // 
            // toolStripMenuItemImportHtmlFile
            // 
            this.toolStripMenuItemImportHtmlFile.Name = "toolStripMenuItemImportHtmlFile";
            resources.ApplyResources(this.toolStripMenuItemImportHtmlFile, "toolStripMenuItemImportHtmlFile");
            this.toolStripMenuItemImportHtmlFile.Click += new System.EventHandler(this.toolStripMenuItemImportHtmlFile_Click);
            // 
            // toolStripMenuItemTxtFile
            // 
            this.toolStripMenuItemTxtFile.Name = "toolStripMenuItemTxtFile";
            resources.ApplyResources(this.toolStripMenuItemTxtFile, "toolStripMenuItemTxtFile");
            this.toolStripMenuItemTxtFile.Click += new System.EventHandler(this.toolStripMenuItemTxtFile_Click);
            // 
            // importFromWebPageToolStripMenuItem
            // 
            this.importFromWebPageToolStripMenuItem.Name = "importFromWebPageToolStripMenuItem";
            resources.ApplyResources(this.importFromWebPageToolStripMenuItem, "importFromWebPageToolStripMenuItem");
            this.importFromWebPageToolStripMenuItem.Click += new System.EventHandler(this.importFromWebPageToolStripMenuItem_Click);
            // 
            // buttonSpamControl
            // 
            resources.ApplyResources(this.buttonSpamControl, "buttonSpamControl");
            this.buttonSpamControl.BackColor = System.Drawing.Color.DarkGray;
            this.buttonSpamControl.ForeColor = System.Drawing.Color.White;
            this.buttonSpamControl.Image = global::TalsaNix.Properties.Resources.SpamControlW26;
            this.buttonSpamControl.Name = "buttonSpamControl";
            this.buttonSpamControl.TabStop = false;
            this.buttonSpamControl.UseVisualStyleBackColor = false;
            this.buttonSpamControl.Click += new System.EventHandler(this.buttonSpamControl_Click);
            // 
            // buttonEMAStatistics
            // 
            this.buttonEMAStatistics.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonEMAStatistics, "buttonEMAStatistics");
            this.buttonEMAStatistics.ForeColor = System.Drawing.Color.White;
            this.buttonEMAStatistics.Image = global::TalsaNix.Properties.Resources.StatisticsW26;
            this.buttonEMAStatistics.Name = "buttonEMAStatistics";
            this.buttonEMAStatistics.TabStop = false;
            this.buttonEMAStatistics.UseVisualStyleBackColor = false;
            this.buttonEMAStatistics.Click += new System.EventHandler(this.buttonNESStastistic_Click);
            // 
            // buttonInsertField
            // 
            this.buttonInsertField.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonInsertField, "buttonInsertField");
            this.buttonInsertField.ForeColor = System.Drawing.Color.White;
            this.buttonInsertField.Image = global::TalsaNix.Properties.Resources.FunctionW26;
            this.buttonInsertField.Name = "buttonInsertField";
            this.buttonInsertField.TabStop = false;
            this.toolTip.SetToolTip(this.buttonInsertField, resources.GetString("buttonInsertField.ToolTip"));
            this.buttonInsertField.UseVisualStyleBackColor = false;
            this.buttonInsertField.Click += new System.EventHandler(this.buttonInsertField_Click);
            // 
            // buttonAddAttachment
            // 
            this.buttonAddAttachment.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonAddAttachment, "buttonAddAttachment");
            this.buttonAddAttachment.ForeColor = System.Drawing.Color.White;
            this.buttonAddAttachment.Image = global::TalsaNix.Properties.Resources.PaperClipW26;
            this.buttonAddAttachment.Name = "buttonAddAttachment";
            this.buttonAddAttachment.TabStop = false;
            this.toolTip.SetToolTip(this.buttonAddAttachment, resources.GetString("buttonAddAttachment.ToolTip"));
            this.buttonAddAttachment.UseVisualStyleBackColor = false;
            this.buttonAddAttachment.Click += new System.EventHandler(this.buttonAddAttachment_Click);
            // 
            // buttonTextFromHtml
            // 
            this.buttonTextFromHtml.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonTextFromHtml, "buttonTextFromHtml");
            this.buttonTextFromHtml.ForeColor = System.Drawing.Color.White;
            this.buttonTextFromHtml.Name = "buttonTextFromHtml";
            this.toolTip.SetToolTip(this.buttonTextFromHtml, resources.GetString("buttonTextFromHtml.ToolTip"));
            this.buttonTextFromHtml.UseVisualStyleBackColor = false;
            this.buttonTextFromHtml.Click += new System.EventHandler(this.buttonTextFromHtml_Click);
            // 
            // checkBoxWordWrap
            // 
            resources.ApplyResources(this.checkBoxWordWrap, "checkBoxWordWrap");
            this.checkBoxWordWrap.Checked = true;
            this.checkBoxWordWrap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxWordWrap.ForeColor = System.Drawing.Color.Black;
            this.checkBoxWordWrap.Name = "checkBoxWordWrap";
            this.checkBoxWordWrap.UseVisualStyleBackColor = true;
            this.checkBoxWordWrap.CheckedChanged += new System.EventHandler(this.checkBoxWordWrap_CheckedChanged);
            // 
            // buttonInsertImage
            // 
            this.buttonInsertImage.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonInsertImage, "buttonInsertImage");
            this.buttonInsertImage.ForeColor = System.Drawing.Color.White;
            this.buttonInsertImage.Image = global::TalsaNix.Properties.Resources.InsertImageW26;
            this.buttonInsertImage.Name = "buttonInsertImage";
            this.buttonInsertImage.TabStop = false;
            this.toolTip.SetToolTip(this.buttonInsertImage, resources.GetString("buttonInsertImage.ToolTip"));
            this.buttonInsertImage.UseVisualStyleBackColor = false;
            this.buttonInsertImage.Click += new System.EventHandler(this.buttonInsertImage_Click);
            // 
            // buttonNewEmail
            // 
            this.buttonNewEmail.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonNewEmail, "buttonNewEmail");
            this.buttonNewEmail.ForeColor = System.Drawing.Color.White;
            this.buttonNewEmail.Name = "buttonNewEmail";
            this.toolTip.SetToolTip(this.buttonNewEmail, resources.GetString("buttonNewEmail.ToolTip"));
            this.buttonNewEmail.UseVisualStyleBackColor = false;
            this.buttonNewEmail.Click += new System.EventHandler(this.buttonNewEmail_Click);
            // 
            // buttonFacebook
            // 
            this.buttonFacebook.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonFacebook, "buttonFacebook");
            this.buttonFacebook.ForeColor = System.Drawing.Color.White;
            this.buttonFacebook.Image = global::TalsaNix.Properties.Resources.SocialNetworkW26;
            this.buttonFacebook.Name = "buttonFacebook";
            this.buttonFacebook.TabStop = false;
            this.toolTip.SetToolTip(this.buttonFacebook, resources.GetString("buttonFacebook.ToolTip"));
            this.buttonFacebook.UseVisualStyleBackColor = false;
            this.buttonFacebook.Click += new System.EventHandler(this.buttonFacebook_Click);
            // 
            // buttonSaveAsDefault
            // 
            this.buttonSaveAsDefault.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonSaveAsDefault, "buttonSaveAsDefault");
            this.buttonSaveAsDefault.ForeColor = System.Drawing.Color.White;
            this.buttonSaveAsDefault.Name = "buttonSaveAsDefault";
            this.toolTip.SetToolTip(this.buttonSaveAsDefault, resources.GetString("buttonSaveAsDefault.ToolTip"));
            this.buttonSaveAsDefault.UseVisualStyleBackColor = false;
            this.buttonSaveAsDefault.Click += new System.EventHandler(this.buttonSaveAsDefault_Click);
            // 
            // buttonTvitter
            // 
            this.buttonTvitter.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonTvitter, "buttonTvitter");
            this.buttonTvitter.ForeColor = System.Drawing.Color.White;
            this.buttonTvitter.Image = global::TalsaNix.Properties.Resources.UnsubscribeW26;
            this.buttonTvitter.Name = "buttonTvitter";
            this.buttonTvitter.TabStop = false;
            this.toolTip.SetToolTip(this.buttonTvitter, resources.GetString("buttonTvitter.ToolTip"));
            this.buttonTvitter.UseVisualStyleBackColor = false;
            this.buttonTvitter.Click += new System.EventHandler(this.buttonTvitter_Click);
            // 
            // buttonOpenEmail
            // 
            this.buttonOpenEmail.BackColor = System.Drawing.Color.DarkGray;
            this.buttonOpenEmail.ContextMenuStrip = this.contextMenuStripImport;
            resources.ApplyResources(this.buttonOpenEmail, "buttonOpenEmail");
            this.buttonOpenEmail.ForeColor = System.Drawing.Color.White;
            this.buttonOpenEmail.Name = "buttonOpenEmail";
            this.toolTip.SetToolTip(this.buttonOpenEmail, resources.GetString("buttonOpenEmail.ToolTip"));
            this.buttonOpenEmail.UseVisualStyleBackColor = false;
            this.buttonOpenEmail.Click += new System.EventHandler(this.buttonOpenEmail_Click);
            // 
            // buttonSaveAs
            // 
            this.buttonSaveAs.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonSaveAs, "buttonSaveAs");
            this.buttonSaveAs.ForeColor = System.Drawing.Color.White;
            this.buttonSaveAs.Name = "buttonSaveAs";
            this.toolTip.SetToolTip(this.buttonSaveAs, resources.GetString("buttonSaveAs.ToolTip"));
            this.buttonSaveAs.UseVisualStyleBackColor = false;
            this.buttonSaveAs.Click += new System.EventHandler(this.buttonSaveAs_Click);
            // 
            // buttonGoogleAnalytics
            // 
            this.buttonGoogleAnalytics.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonGoogleAnalytics, "buttonGoogleAnalytics");
            this.buttonGoogleAnalytics.ForeColor = System.Drawing.Color.White;
            this.buttonGoogleAnalytics.Image = global::TalsaNix.Properties.Resources.StatisticsW26;
            this.buttonGoogleAnalytics.Name = "buttonGoogleAnalytics";
            this.buttonGoogleAnalytics.TabStop = false;
            this.toolTip.SetToolTip(this.buttonGoogleAnalytics, resources.GetString("buttonGoogleAnalytics.ToolTip"));
            this.buttonGoogleAnalytics.UseVisualStyleBackColor = false;
            this.buttonGoogleAnalytics.Click += new System.EventHandler(this.buttonGoogleAnalytics_Click);
            // 
            // tabPagePreview
            // 
            this.tabPagePreview.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPagePreview.Controls.Add(this.panelPreviewMain);
            resources.ApplyResources(this.tabPagePreview, "tabPagePreview");
            this.tabPagePreview.Name = "tabPagePreview";
            // 
            // panelPreviewMain
            // 
            this.panelPreviewMain.Controls.Add(this.splitContainerPreview);
            this.panelPreviewMain.Controls.Add(this.PanelPreviewAttachments);
            this.panelPreviewMain.Controls.Add(this.panelPrevieHead);
            resources.ApplyResources(this.panelPreviewMain, "panelPreviewMain");
            this.panelPreviewMain.Name = "panelPreviewMain";
            // 
            // PanelPreviewAttachments
            // 
            this.PanelPreviewAttachments.Controls.Add(this.panelPreviewAttachmentsTitle);
            resources.ApplyResources(this.PanelPreviewAttachments, "PanelPreviewAttachments");
            this.PanelPreviewAttachments.Name = "PanelPreviewAttachments";
            // 
            // panelPreviewAttachmentsTitle
            // 
            this.panelPreviewAttachmentsTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(203)))));
            this.panelPreviewAttachmentsTitle.Controls.Add(this.c_AttachmentsPanelPreview);
            this.panelPreviewAttachmentsTitle.Controls.Add(this.panel3);
            resources.ApplyResources(this.panelPreviewAttachmentsTitle, "panelPreviewAttachmentsTitle");
            this.panelPreviewAttachmentsTitle.Name = "panelPreviewAttachmentsTitle";
            // 
            // c_AttachmentsPanelPreview
            // 
            resources.ApplyResources(this.c_AttachmentsPanelPreview, "c_AttachmentsPanelPreview");
            this.c_AttachmentsPanelPreview.BackColor = System.Drawing.Color.WhiteSmoke;
            this.c_AttachmentsPanelPreview.BackgroundColor = System.Drawing.Color.White;
            this.c_AttachmentsPanelPreview.ForegroundColor = System.Drawing.SystemColors.ControlText;
            this.c_AttachmentsPanelPreview.HideInline = false;
            this.c_AttachmentsPanelPreview.Name = "c_AttachmentsPanelPreview";
            this.c_AttachmentsPanelPreview.Preview = false;
            this.c_AttachmentsPanelPreview.ReadOnly = true;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // panelPrevieHead
            // 
            this.panelPrevieHead.Controls.Add(this.checkBoxShowInlinePreview);
            this.panelPrevieHead.Controls.Add(this.labelFromTitle);
            this.panelPrevieHead.Controls.Add(this.labelFromPreview);
            this.panelPrevieHead.Controls.Add(this.labelSubjectTitle);
            this.panelPrevieHead.Controls.Add(this.labelSubjectPreview);
            resources.ApplyResources(this.panelPrevieHead, "panelPrevieHead");
            this.panelPrevieHead.Name = "panelPrevieHead";
            // 
            // checkBoxShowInlinePreview
            // 
            resources.ApplyResources(this.checkBoxShowInlinePreview, "checkBoxShowInlinePreview");
            this.checkBoxShowInlinePreview.Name = "checkBoxShowInlinePreview";
            this.toolTip.SetToolTip(this.checkBoxShowInlinePreview, resources.GetString("checkBoxShowInlinePreview.ToolTip"));
            this.checkBoxShowInlinePreview.UseVisualStyleBackColor = true;
            this.checkBoxShowInlinePreview.CheckedChanged += new System.EventHandler(this.checkBoxShowInlineAttachments_CheckedChanged);
            // 
            // labelFromTitle
            // 
            resources.ApplyResources(this.labelFromTitle, "labelFromTitle");
            this.labelFromTitle.ForeColor = System.Drawing.Color.Black;
            this.labelFromTitle.Name = "labelFromTitle";
            // 
            // labelFromPreview
            // 
            resources.ApplyResources(this.labelFromPreview, "labelFromPreview");
            this.labelFromPreview.ForeColor = System.Drawing.Color.Black;
            this.labelFromPreview.Name = "labelFromPreview";
            // 
            // labelSubjectTitle
            // 
            resources.ApplyResources(this.labelSubjectTitle, "labelSubjectTitle");
            this.labelSubjectTitle.ForeColor = System.Drawing.Color.Black;
            this.labelSubjectTitle.Name = "labelSubjectTitle";
            // 
            // labelSubjectPreview
            // 
            resources.ApplyResources(this.labelSubjectPreview, "labelSubjectPreview");
            this.labelSubjectPreview.ForeColor = System.Drawing.Color.Black;
            this.labelSubjectPreview.Name = "labelSubjectPreview";
            // 
            // tabPageEmailSetting
            // 
            this.tabPageEmailSetting.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageEmailSetting.Controls.Add(this.labelFilterDescription);
            this.tabPageEmailSetting.Controls.Add(this.checkBoxPlainText);
            this.tabPageEmailSetting.Controls.Add(this.buttonClearFilter);
            this.tabPageEmailSetting.Controls.Add(this.labelScheduledTime);
            this.tabPageEmailSetting.Controls.Add(this.labelScheduler);
            this.tabPageEmailSetting.Controls.Add(this.buttonScheduler);
            this.tabPageEmailSetting.Controls.Add(this.c_FilterPanelEmail);
            this.tabPageEmailSetting.Controls.Add(this.labelNumber);
            this.tabPageEmailSetting.Controls.Add(this.textBoxNumber);
            this.tabPageEmailSetting.Controls.Add(this.labelDescription);
            this.tabPageEmailSetting.Controls.Add(this.textBoxDescription);
            this.tabPageEmailSetting.Controls.Add(this.labelFromName);
            this.tabPageEmailSetting.Controls.Add(this.textBoxSubject);
            this.tabPageEmailSetting.Controls.Add(this.textBoxFromEmail);
            this.tabPageEmailSetting.Controls.Add(this.textBoxFromName);
            this.tabPageEmailSetting.Controls.Add(this.labelSubject);
            this.tabPageEmailSetting.Controls.Add(this.buttonPreview);
            this.tabPageEmailSetting.Controls.Add(this.buttonRemoveSubscribeList);
            this.tabPageEmailSetting.Controls.Add(this.buttonAddSubscribeList);
            this.tabPageEmailSetting.Controls.Add(this.labelFilter);
            this.tabPageEmailSetting.Controls.Add(this.labelSubscribeList);
            this.tabPageEmailSetting.Controls.Add(this.labelCampaignName);
            this.tabPageEmailSetting.Controls.Add(this.labelFromEmail);
            this.tabPageEmailSetting.Controls.Add(this.textBoxCampaignName);
            this.tabPageEmailSetting.Controls.Add(this.listBoxSubscribeList);
            this.tabPageEmailSetting.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tabPageEmailSetting, "tabPageEmailSetting");
            this.tabPageEmailSetting.Name = "tabPageEmailSetting";
            // 
            // labelFilterDescription
            // 
            resources.ApplyResources(this.labelFilterDescription, "labelFilterDescription");
            this.labelFilterDescription.ForeColor = System.Drawing.Color.Gray;
            this.labelFilterDescription.Name = "labelFilterDescription";
            // 
            // checkBoxPlainText
            // 
            resources.ApplyResources(this.checkBoxPlainText, "checkBoxPlainText");
            this.checkBoxPlainText.Name = "checkBoxPlainText";
            this.checkBoxPlainText.UseVisualStyleBackColor = true;
            // 
            // buttonClearFilter
            // 
            this.buttonClearFilter.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonClearFilter.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonClearFilter, "buttonClearFilter");
            this.buttonClearFilter.ForeColor = System.Drawing.Color.White;
            this.buttonClearFilter.Name = "buttonClearFilter";
            this.buttonClearFilter.UseVisualStyleBackColor = false;
            this.buttonClearFilter.Click += new System.EventHandler(this.buttonClearFilter_Click);
            // 
            // labelScheduledTime
            // 
            resources.ApplyResources(this.labelScheduledTime, "labelScheduledTime");
            this.labelScheduledTime.ForeColor = System.Drawing.Color.Black;
            this.labelScheduledTime.Name = "labelScheduledTime";
            // 
            // labelScheduler
            // 
            resources.ApplyResources(this.labelScheduler, "labelScheduler");
            this.labelScheduler.ForeColor = System.Drawing.Color.Black;
            this.labelScheduler.Name = "labelScheduler";
            // 
            // buttonScheduler
            // 
            this.buttonScheduler.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonScheduler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonScheduler, "buttonScheduler");
            this.buttonScheduler.ForeColor = System.Drawing.Color.White;
            this.buttonScheduler.Image = global::TalsaNix.Properties.Resources.SchedulerW26;
            this.buttonScheduler.Name = "buttonScheduler";
            this.buttonScheduler.UseVisualStyleBackColor = false;
            this.buttonScheduler.Click += new System.EventHandler(this.buttonScheduler_Click);
            // 
            // c_FilterPanelEmail
            // 
            resources.ApplyResources(this.c_FilterPanelEmail, "c_FilterPanelEmail");
            this.c_FilterPanelEmail.CausesValidation = false;
            this.c_FilterPanelEmail.DataGridView = null;
            this.c_FilterPanelEmail.EmptyConditionName = global::TalsaNix.Properties.Resources.GenderUndefined;
            this.c_FilterPanelEmail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c_FilterPanelEmail.ForeColor = System.Drawing.Color.Black;
            this.c_FilterPanelEmail.ImageMinus = global::TalsaNix.Properties.Resources.MinusB16;
            this.c_FilterPanelEmail.ImagePlus = global::TalsaNix.Properties.Resources.PlusB16;
            this.c_FilterPanelEmail.Name = "c_FilterPanelEmail";
            this.c_FilterPanelEmail.SqlMode = default(ZalnoLin.C_FilterBoxRow.TSqlMode);
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.ForeColor = System.Drawing.Color.Black;
            this.labelNumber.Name = "labelNumber";
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxNumber, "textBoxNumber");
            this.textBoxNumber.Name = "textBoxNumber";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.ForeColor = System.Drawing.Color.Black;
            this.labelDescription.Name = "labelDescription";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxDescription, "textBoxDescription");
            this.textBoxDescription.Name = "textBoxDescription";
            // 
            // labelFromName
            // 
            resources.ApplyResources(this.labelFromName, "labelFromName");
            this.labelFromName.ForeColor = System.Drawing.Color.Black;
            this.labelFromName.Name = "labelFromName";
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxSubject, "textBoxSubject");
            this.textBoxSubject.Name = "textBoxSubject";
            // 
            // textBoxFromEmail
            // 
            this.textBoxFromEmail.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxFromEmail, "textBoxFromEmail");
            this.textBoxFromEmail.Name = "textBoxFromEmail";
            this.textBoxFromEmail.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxFromEmail_Validating);
            // 
            // textBoxFromName
            // 
            this.textBoxFromName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.textBoxFromName, "textBoxFromName");
            this.textBoxFromName.Name = "textBoxFromName";
            // 
            // labelSubject
            // 
            resources.ApplyResources(this.labelSubject, "labelSubject");
            this.labelSubject.ForeColor = System.Drawing.Color.Black;
            this.labelSubject.Name = "labelSubject";
            // 
            // buttonPreview
            // 
            this.buttonPreview.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonPreview.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonPreview, "buttonPreview");
            this.buttonPreview.ForeColor = System.Drawing.Color.White;
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.UseVisualStyleBackColor = false;
            this.buttonPreview.Click += new System.EventHandler(this.buttonPreview_Click);
            // 
            // buttonRemoveSubscribeList
            // 
            this.buttonRemoveSubscribeList.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonRemoveSubscribeList.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonRemoveSubscribeList, "buttonRemoveSubscribeList");
            this.buttonRemoveSubscribeList.ForeColor = System.Drawing.Color.White;
            this.buttonRemoveSubscribeList.Name = "buttonRemoveSubscribeList";
            this.buttonRemoveSubscribeList.UseVisualStyleBackColor = false;
            this.buttonRemoveSubscribeList.Click += new System.EventHandler(this.buttonRemoveSubscribeList_Click);
            // 
            // buttonAddSubscribeList
            // 
            this.buttonAddSubscribeList.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonAddSubscribeList.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonAddSubscribeList, "buttonAddSubscribeList");
            this.buttonAddSubscribeList.ForeColor = System.Drawing.Color.White;
            this.buttonAddSubscribeList.Name = "buttonAddSubscribeList";
            this.buttonAddSubscribeList.UseVisualStyleBackColor = false;
            this.buttonAddSubscribeList.Click += new System.EventHandler(this.buttonAddSubscribeList_Click);
            // 
            // labelFilter
            // 
            resources.ApplyResources(this.labelFilter, "labelFilter");
            this.labelFilter.ForeColor = System.Drawing.Color.Black;
            this.labelFilter.Name = "labelFilter";
            // 
            // labelFromEmail
            // 
            resources.ApplyResources(this.labelFromEmail, "labelFromEmail");
            this.labelFromEmail.ForeColor = System.Drawing.Color.Black;
            this.labelFromEmail.Name = "labelFromEmail";
            // 
            // listBoxSubscribeList
            // 
            this.listBoxSubscribeList.ForeColor = System.Drawing.Color.Black;
            this.listBoxSubscribeList.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxSubscribeList, "listBoxSubscribeList");
            this.listBoxSubscribeList.Name = "listBoxSubscribeList";
            this.listBoxSubscribeList.TabStop = false;
            this.listBoxSubscribeList.SelectedIndexChanged += new System.EventHandler(this.listBoxSubscribeList_SelectedIndexChanged);
            this.listBoxSubscribeList.DoubleClick += new System.EventHandler(this.buttonAddSubscribeList_Click);
            this.listBoxSubscribeList.Validating += new System.ComponentModel.CancelEventHandler(this.listBoxSubscribeList_Validating);
            // 
            // buttonReplace
            // 
            this.buttonReplace.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonReplace.CausesValidation = false;
            resources.ApplyResources(this.buttonReplace, "buttonReplace");
            this.buttonReplace.ForeColor = System.Drawing.Color.White;
            this.buttonReplace.Image = global::TalsaNix.Properties.Resources.ReplaceW20;
            this.buttonReplace.Name = "buttonReplace";
            this.toolTip.SetToolTip(this.buttonReplace, resources.GetString("buttonReplace.ToolTip"));
            this.buttonReplace.UseVisualStyleBackColor = false;
            this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonSearch.CausesValidation = false;
            resources.ApplyResources(this.buttonSearch, "buttonSearch");
            this.buttonSearch.ForeColor = System.Drawing.Color.White;
            this.buttonSearch.Image = global::TalsaNix.Properties.Resources.SearchW20;
            this.buttonSearch.Name = "buttonSearch";
            this.toolTip.SetToolTip(this.buttonSearch, resources.GetString("buttonSearch.ToolTip"));
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // labelHtmlCompression
            // 
            resources.ApplyResources(this.labelHtmlCompression, "labelHtmlCompression");
            this.labelHtmlCompression.Name = "labelHtmlCompression";
            this.toolTip.SetToolTip(this.labelHtmlCompression, resources.GetString("labelHtmlCompression.ToolTip"));
            // 
            // comboBoxHtmlCompression
            // 
            this.comboBoxHtmlCompression.BackColor = System.Drawing.Color.WhiteSmoke;
            this.comboBoxHtmlCompression.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxHtmlCompression, "comboBoxHtmlCompression");
            this.comboBoxHtmlCompression.FormattingEnabled = true;
            this.comboBoxHtmlCompression.Items.AddRange(new object[] {
            resources.GetString("comboBoxHtmlCompression.Items"),
            resources.GetString("comboBoxHtmlCompression.Items1"),
            resources.GetString("comboBoxHtmlCompression.Items2")});
            this.comboBoxHtmlCompression.Name = "comboBoxHtmlCompression";
            this.toolTip.SetToolTip(this.comboBoxHtmlCompression, resources.GetString("comboBoxHtmlCompression.ToolTip"));
            this.comboBoxHtmlCompression.SelectedIndexChanged += new System.EventHandler(this.comboBoxHtmlCompression_SelectedIndexChanged);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.panelHtmlCompresion);
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Controls.Add(this.buttonSaveClose);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBottom_Paint);
            // 
            // panelHtmlCompresion
            // 
            this.panelHtmlCompresion.Controls.Add(this.comboBoxHtmlCompression);
            this.panelHtmlCompresion.Controls.Add(this.labelHtmlCompression);
            resources.ApplyResources(this.panelHtmlCompresion, "panelHtmlCompresion");
            this.panelHtmlCompresion.Name = "panelHtmlCompresion";
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.BackColor = System.Drawing.SystemColors.ControlDark;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.Image = global::TalsaNix.Properties.Resources.OKW20;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.button1_Click);
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.buttonSearch);
            this.panelSearch.Controls.Add(this.buttonReplace);
            resources.ApplyResources(this.panelSearch, "panelSearch");
            this.panelSearch.Name = "panelSearch";
            // 
            // contextMenuStripSave
            // 
            this.contextMenuStripSave.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSaveAs,
            this.saveAsHTMLToolStripMenuItem,
            this.toolStripMenuItemSaveAsTemplate});
            this.contextMenuStripSave.Name = "contextMenuStripSave";
            resources.ApplyResources(this.contextMenuStripSave, "contextMenuStripSave");
            this.contextMenuStripSave.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSave_Opening);
            // 
            // toolStripMenuItemSaveAs
            // 
            this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
            resources.ApplyResources(this.toolStripMenuItemSaveAs, "toolStripMenuItemSaveAs");
            this.toolStripMenuItemSaveAs.Click += new System.EventHandler(this.toolStripMenuItemSaveAs_Click);
            // 
            // saveAsHTMLToolStripMenuItem
            // 
            this.saveAsHTMLToolStripMenuItem.Name = "saveAsHTMLToolStripMenuItem";
            resources.ApplyResources(this.saveAsHTMLToolStripMenuItem, "saveAsHTMLToolStripMenuItem");
            this.saveAsHTMLToolStripMenuItem.Click += new System.EventHandler(this.saveAsHTMLToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSaveAsTemplate
            // 
            this.toolStripMenuItemSaveAsTemplate.Name = "toolStripMenuItemSaveAsTemplate";
            resources.ApplyResources(this.toolStripMenuItemSaveAsTemplate, "toolStripMenuItemSaveAsTemplate");
            this.toolStripMenuItemSaveAsTemplate.Click += new System.EventHandler(this.toolStripMenuItemSaveAsTemplate_Click);
            // 
            // contextMenuStripHtmlEditor
            // 
            this.contextMenuStripHtmlEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertFieldToolStripMenuItem,
            this.insertLinkForUnsubscribeToolStripMenuItem,
            this.toolStripMenuItem1,
            this.searchToolStripMenuItem,
            this.searchAndReplaceToolStripMenuItem});
            this.contextMenuStripHtmlEditor.Name = "contextMenuStripHtmlEditor";
            resources.ApplyResources(this.contextMenuStripHtmlEditor, "contextMenuStripHtmlEditor");
            this.contextMenuStripHtmlEditor.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripHtmlEditor_Opening);
            this.contextMenuStripHtmlEditor.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStripHtmlEditor_ItemClicked);
            // 
            // insertFieldToolStripMenuItem
            // 
            this.insertFieldToolStripMenuItem.Name = "insertFieldToolStripMenuItem";
            resources.ApplyResources(this.insertFieldToolStripMenuItem, "insertFieldToolStripMenuItem");
            this.insertFieldToolStripMenuItem.Click += new System.EventHandler(this.insertFieldToolStripMenuItem2_Click);
            // 
            // insertLinkForUnsubscribeToolStripMenuItem
            // 
            this.insertLinkForUnsubscribeToolStripMenuItem.Name = "insertLinkForUnsubscribeToolStripMenuItem";
            resources.ApplyResources(this.insertLinkForUnsubscribeToolStripMenuItem, "insertLinkForUnsubscribeToolStripMenuItem");
            this.insertLinkForUnsubscribeToolStripMenuItem.Click += new System.EventHandler(this.insertLinkForUnsubscribeToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            resources.ApplyResources(this.searchToolStripMenuItem, "searchToolStripMenuItem");
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.searchToolStripMenuItem_Click);
            // 
            // searchAndReplaceToolStripMenuItem
            // 
            this.searchAndReplaceToolStripMenuItem.Name = "searchAndReplaceToolStripMenuItem";
            resources.ApplyResources(this.searchAndReplaceToolStripMenuItem, "searchAndReplaceToolStripMenuItem");
            this.searchAndReplaceToolStripMenuItem.Click += new System.EventHandler(this.searchAndReplaceToolStripMenuItem_Click);
            // 
            // linkLabelInternetExplorer
            // 
            resources.ApplyResources(this.linkLabelInternetExplorer, "linkLabelInternetExplorer");
            this.linkLabelInternetExplorer.ForeColor = System.Drawing.Color.DimGray;
            this.linkLabelInternetExplorer.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(25)))));
            this.linkLabelInternetExplorer.Name = "linkLabelInternetExplorer";
            this.linkLabelInternetExplorer.TabStop = true;
            this.linkLabelInternetExplorer.UseCompatibleTextRendering = true;
            this.linkLabelInternetExplorer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelInternetExplorer_LinkClicked);
            // 
            // saveFileDialogMime
            // 
            this.saveFileDialogMime.FileName = "Message.Eml";
            resources.ApplyResources(this.saveFileDialogMime, "saveFileDialogMime");
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "*.EML";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // openFileDialogHtml
            // 
            resources.ApplyResources(this.openFileDialogHtml, "openFileDialogHtml");
            // 
            // openFileDialogTxt
            // 
            resources.ApplyResources(this.openFileDialogTxt, "openFileDialogTxt");
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // openFileDialogAttachment
            // 
            this.openFileDialogAttachment.FileName = "*.*";
            resources.ApplyResources(this.openFileDialogAttachment, "openFileDialogAttachment");
            this.openFileDialogAttachment.Multiselect = true;
            // 
            // timerFocus
            // 
            this.timerFocus.Tick += new System.EventHandler(this.timerFocus_Tick);
            // 
            // saveFileDialogHtml
            // 
            this.saveFileDialogHtml.FileName = "Message.Html";
            resources.ApplyResources(this.saveFileDialogHtml, "saveFileDialogHtml");
            // 
            // timerHtmlFromSource
            // 
            this.timerHtmlFromSource.Interval = 200;
            this.timerHtmlFromSource.Tick += new System.EventHandler(this.timerHtmlFromSource_Tick);
            // 
            // FormCampaignEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.linkLabelInternetExplorer);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.tabControlCampaig);
            this.Controls.Add(this.panelBottom);
            this.Name = "FormCampaignEdit";
            this.Activated += new System.EventHandler(this.FormCampaignEdit_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCampaignEdit_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCampaignEdit_FormClosed);
            this.Load += new System.EventHandler(this.FormCampaignEdit_Load);
            this.Shown += new System.EventHandler(this.FormCampaignEdit_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCampaignEdit_KeyDown);
            this.splitContainerPreview.Panel1.ResumeLayout(false);
            this.splitContainerPreview.Panel2.ResumeLayout(false);
            this.splitContainerPreview.Panel2.PerformLayout();
            this.splitContainerPreview.ResumeLayout(false);
            this.panelSplit.ResumeLayout(false);
            this.tabControlCampaig.ResumeLayout(false);
            this.tabPageEmailEditor.ResumeLayout(false);
            this.tabControlContent.ResumeLayout(false);
            this.tabPageHtml.ResumeLayout(false);
            this.tabPageHtmlSource.ResumeLayout(false);
            this.panelHtmlSource.ResumeLayout(false);
            this.panelHtmlSource.PerformLayout();
            this.contextMenuStripPlainText.ResumeLayout(false);
            this.panelHtmlButtons.ResumeLayout(false);
            this.panelHtmlButtons.PerformLayout();
            this.tabPagePlainText.ResumeLayout(false);
            this.panelPlainText.ResumeLayout(false);
            this.panelPlainText.PerformLayout();
            this.panelAttachmentsMain.ResumeLayout(false);
            this.panelAttachmentsMain.PerformLayout();
            this.panelAttachments.ResumeLayout(false);
            this.panelAttachmentsTop.ResumeLayout(false);
            this.panelAttachmentsTop.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelButtons.PerformLayout();
            this.contextMenuStripImport.ResumeLayout(false);
            this.tabPagePreview.ResumeLayout(false);
            this.panelPreviewMain.ResumeLayout(false);
            this.PanelPreviewAttachments.ResumeLayout(false);
            this.panelPreviewAttachmentsTitle.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelPrevieHead.ResumeLayout(false);
            this.panelPrevieHead.PerformLayout();
            this.tabPageEmailSetting.ResumeLayout(false);
            this.tabPageEmailSetting.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.panelHtmlCompresion.ResumeLayout(false);
            this.panelSearch.ResumeLayout(false);
            this.contextMenuStripSave.ResumeLayout(false);
            this.contextMenuStripHtmlEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxCampaignName;
        private System.Windows.Forms.Label labelCampaignName;
        private System.Windows.Forms.Label labelSubscribeList;
        private DraleZo.C_TabControl tabControlCampaig;
        private System.Windows.Forms.TabPage tabPageEmailSetting;
        private System.Windows.Forms.TabPage tabPageEmailEditor;
        private System.Windows.Forms.Label labelFromEmail;
        private System.Windows.Forms.Label labelSubject;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.Button buttonRemoveSubscribeList;
        private System.Windows.Forms.Button buttonAddSubscribeList;
        private System.Windows.Forms.Button buttonSaveAsDefault;
        private System.Windows.Forms.Button buttonSaveAs;
        private System.Windows.Forms.Button buttonOpenEmail;
        private System.Windows.Forms.Button buttonNewEmail;
        private System.Windows.Forms.ListBox listBoxSubscribeList;
        private System.Windows.Forms.Button buttonGoogleAnalytics;
        private System.Windows.Forms.Button buttonEMAStatistics;
        private System.Windows.Forms.Button buttonTvitter;
        private System.Windows.Forms.Button buttonFacebook;
        private SoldeDex.C_EmailEditor c_EmailEditor;
        private System.Windows.Forms.Button buttonInsertImage;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button buttonPreview;
        private System.Windows.Forms.SaveFileDialog saveFileDialogMime;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label labelFromName;
        private System.Windows.Forms.TextBox textBoxSubject;
        private System.Windows.Forms.TextBox textBoxFromEmail;
        private System.Windows.Forms.TextBox textBoxFromName;
        private DraleZo.C_TabControl tabControlContent;
        private System.Windows.Forms.TabPage tabPageHtml;
        private System.Windows.Forms.TabPage tabPageHtmlSource;
        private System.Windows.Forms.TabPage tabPagePlainText;
        private System.Windows.Forms.TextBox textBoxPlainText;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Panel panelAttachments;
        private EasyEmailClassLibrary.C_AttachmentsPanel c_AttachmentsPanel;
        private System.Windows.Forms.Panel panelAttachmentsTop;
        private System.Windows.Forms.Label labelAttachmentsTitle;
        private System.Windows.Forms.TextBox textBoxHtmlSource;
        private System.Windows.Forms.Panel panelHtmlSource;
        private System.Windows.Forms.Panel panelPlainText;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelAttachmentsMain;
        private System.Windows.Forms.OpenFileDialog openFileDialogHtml;
        private System.Windows.Forms.CheckBox checkBoxWordWrap;
        private System.Windows.Forms.Button buttonTextFromHtml;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox textBoxDescription;
        private System.Windows.Forms.TabPage tabPagePreview;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.TextBox textBoxNumber;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripImport;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImportEml;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImportEmlBodyOnly;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImportHtmlFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTxtFile;
        private System.Windows.Forms.OpenFileDialog openFileDialogTxt;
        private System.Windows.Forms.Panel panelPreviewMain;
        private System.Windows.Forms.SplitContainer splitContainerPreview;
        private SoldeDex.C_EmailEditor c_EmailEditorPreview;
        private System.Windows.Forms.Panel panelPrevieHead;
        private System.Windows.Forms.Label labelHtmlTitle;
        private System.Windows.Forms.TextBox textBoxPlainTextPreview;
        private System.Windows.Forms.Label labelTextTitle;
        private System.Windows.Forms.Panel PanelPreviewAttachments;
        private System.Windows.Forms.Panel panelPreviewAttachmentsTitle;
        private EasyEmailClassLibrary.C_AttachmentsPanel c_AttachmentsPanelPreview;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelFromTitle;
        private System.Windows.Forms.Label labelFromPreview;
        private System.Windows.Forms.Label labelSubjectTitle;
        private System.Windows.Forms.Label labelSubjectPreview;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label labelSpace;
        private System.Windows.Forms.Button buttonDeleteAttachment;
        private System.Windows.Forms.Button buttonAddAttachment;
        private System.Windows.Forms.OpenFileDialog openFileDialogAttachment;
        private System.Windows.Forms.CheckBox checkBoxAttachmentsAll;
        private System.Windows.Forms.Button buttonInsertField;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripPlainText;
        private System.Windows.Forms.ToolStripMenuItem insertFieldToolStripMenuItem1;
        private System.Windows.Forms.Timer timerFocus;
        private System.Windows.Forms.Button buttonSpamControl;
        private System.Windows.Forms.Button buttonScheduler;
        private System.Windows.Forms.Label labelScheduler;
        private System.Windows.Forms.Label labelScheduledTime;
        private System.Windows.Forms.Button buttonTemplate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSave;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAsTemplate;
        private System.Windows.Forms.ToolStripMenuItem insertFieldToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertLinkForUnsubscribeToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripHtmlEditor;
        public ZalnoLin.C_FilterPanel c_FilterPanelEmail;
        private System.Windows.Forms.Button buttonClearFilter;
        private System.Windows.Forms.ToolStripMenuItem importFromWebPageToolStripMenuItem;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ToolStripMenuItem saveAsHTMLToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialogHtml;
        private System.Windows.Forms.Button buttonReplace;
        private System.Windows.Forms.Button buttonSearch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchAndReplaceToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxPlainText;
        private System.Windows.Forms.CheckBox checkBoxShowInlinePreview;
        private System.Windows.Forms.CheckBox checkBoxShowInline;
        private System.Windows.Forms.Timer timerHtmlFromSource;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.LinkLabel linkLabelHtmlDescription;
        private System.Windows.Forms.Panel panelSplit;
        private System.Windows.Forms.Label labelAdvertisement;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Label labelFilterDescription;
        private System.Windows.Forms.Panel panelHtmlButtons;
        private System.Windows.Forms.Label labelHtmlCompression;
        private System.Windows.Forms.ComboBox comboBoxHtmlCompression;
        private System.Windows.Forms.LinkLabel linkLabelInternetExplorer;
        private System.Windows.Forms.Panel panelHtmlCompresion;
    }
}
