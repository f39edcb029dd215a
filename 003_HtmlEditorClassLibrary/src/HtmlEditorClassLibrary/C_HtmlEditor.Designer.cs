namespace HtmlEditorClassLibrary
{
    partial class C_HtmlEditor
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_HtmlEditor));
            this.webBrowserEditor = new System.Windows.Forms.WebBrowser();
            this.contextMenuStripMessage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.insertImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertTableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findOrReplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.objectPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorStandard = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.editHtmlSourceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemStandard = new System.Windows.Forms.ToolStripMenuItem();
            this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.panelWebBrowser = new System.Windows.Forms.Panel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStripButtons = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolstripEditUndo = new System.Windows.Forms.ToolStripButton();
            this.toolstripEditRedo = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBoxFont = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBoxFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonBold = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonItalic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUnderline = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFontColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonBackColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonJustifyLeft = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonJustifyCenter = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonJustifyRight = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOrderedList = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUnorderedList = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLink = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUnlink = new System.Windows.Forms.ToolStripButton();
            this.toolstripInsertLine = new System.Windows.Forms.ToolStripButton();
            this.toolstripInsertImage = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInsertTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonProperties = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSearch = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.colorDialogBack = new System.Windows.Forms.ColorDialog();
            this.timerOriginalText = new System.Windows.Forms.Timer(this.components);
            this.openFileDialogImage = new System.Windows.Forms.OpenFileDialog();
            this.contextMenuStripMessage.SuspendLayout();
            this.panelWebBrowser.SuspendLayout();
            this.toolStripButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowserEditor
            // 
            resources.ApplyResources(this.webBrowserEditor, "webBrowserEditor");
            this.webBrowserEditor.AllowNavigation = false;
            this.webBrowserEditor.ContextMenuStrip = this.contextMenuStripMessage;
            this.webBrowserEditor.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserEditor.Name = "webBrowserEditor";
            this.webBrowserEditor.ScriptErrorsSuppressed = true;
            this.toolTip.SetToolTip(this.webBrowserEditor, resources.GetString("webBrowserEditor.ToolTip"));
            this.webBrowserEditor.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserEditor_DocumentCompleted);
            this.webBrowserEditor.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowserEditor_Navigated);
            this.webBrowserEditor.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowserEditor_Navigating);
            this.webBrowserEditor.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowserEditor_NewWindow);
            this.webBrowserEditor.ProgressChanged += new System.Windows.Forms.WebBrowserProgressChangedEventHandler(this.webBrowserEditor_ProgressChanged);
            this.webBrowserEditor.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowserEditor_PreviewKeyDown);
            this.webBrowserEditor.Validated += new System.EventHandler(this.webBrowserEditor_Validated);
            // 
            // contextMenuStripMessage
            // 
            resources.ApplyResources(this.contextMenuStripMessage, "contextMenuStripMessage");
            this.contextMenuStripMessage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.insertImageToolStripMenuItem,
            this.insertTableToolStripMenuItem,
            this.findOrReplaceToolStripMenuItem,
            this.objectPropertiesToolStripMenuItem,
            this.toolStripSeparator6,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItemPaste,
            this.toolStripSeparator7,
            this.toolStripMenuItem4,
            this.toolStripSeparatorStandard,
            this.toolStripMenuItemPrint,
            this.editHtmlSourceToolStripMenuItem,
            this.toolStripMenuItemStandard});
            this.contextMenuStripMessage.Name = "contextMenuStripMessage";
            this.toolTip.SetToolTip(this.contextMenuStripMessage, resources.GetString("contextMenuStripMessage.ToolTip"));
            // 
            // insertImageToolStripMenuItem
            // 
            resources.ApplyResources(this.insertImageToolStripMenuItem, "insertImageToolStripMenuItem");
            this.insertImageToolStripMenuItem.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarImage;
            this.insertImageToolStripMenuItem.Name = "insertImageToolStripMenuItem";
            this.insertImageToolStripMenuItem.Click += new System.EventHandler(this.insertImageToolStripMenuItem_Click);
            // 
            // insertTableToolStripMenuItem
            // 
            resources.ApplyResources(this.insertTableToolStripMenuItem, "insertTableToolStripMenuItem");
            this.insertTableToolStripMenuItem.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarTable;
            this.insertTableToolStripMenuItem.Name = "insertTableToolStripMenuItem";
            this.insertTableToolStripMenuItem.Click += new System.EventHandler(this.insertTableToolStripMenuItem_Click);
            // 
            // findOrReplaceToolStripMenuItem
            // 
            resources.ApplyResources(this.findOrReplaceToolStripMenuItem, "findOrReplaceToolStripMenuItem");
            this.findOrReplaceToolStripMenuItem.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarFind;
            this.findOrReplaceToolStripMenuItem.Name = "findOrReplaceToolStripMenuItem";
            this.findOrReplaceToolStripMenuItem.Click += new System.EventHandler(this.findOrReplaceToolStripMenuItem_Click);
            // 
            // objectPropertiesToolStripMenuItem
            // 
            resources.ApplyResources(this.objectPropertiesToolStripMenuItem, "objectPropertiesToolStripMenuItem");
            this.objectPropertiesToolStripMenuItem.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarProperties;
            this.objectPropertiesToolStripMenuItem.Name = "objectPropertiesToolStripMenuItem";
            this.objectPropertiesToolStripMenuItem.Click += new System.EventHandler(this.objectPropertiesToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripMenuItem1
            // 
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItemPaste
            // 
            resources.ApplyResources(this.toolStripMenuItemPaste, "toolStripMenuItemPaste");
            this.toolStripMenuItemPaste.Name = "toolStripMenuItemPaste";
            this.toolStripMenuItemPaste.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripMenuItem4
            // 
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripSeparatorStandard
            // 
            resources.ApplyResources(this.toolStripSeparatorStandard, "toolStripSeparatorStandard");
            this.toolStripSeparatorStandard.Name = "toolStripSeparatorStandard";
            // 
            // toolStripMenuItemPrint
            // 
            resources.ApplyResources(this.toolStripMenuItemPrint, "toolStripMenuItemPrint");
            this.toolStripMenuItemPrint.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarPrint;
            this.toolStripMenuItemPrint.Name = "toolStripMenuItemPrint";
            this.toolStripMenuItemPrint.Click += new System.EventHandler(this.toolStripMenuItemPrint_Click);
            // 
            // editHtmlSourceToolStripMenuItem
            // 
            resources.ApplyResources(this.editHtmlSourceToolStripMenuItem, "editHtmlSourceToolStripMenuItem");
            this.editHtmlSourceToolStripMenuItem.Name = "editHtmlSourceToolStripMenuItem";
            this.editHtmlSourceToolStripMenuItem.Click += new System.EventHandler(this.editHtmlSourceToolStripMenuItem_Click);
            // 
            // toolStripMenuItemStandard
            // 
            resources.ApplyResources(this.toolStripMenuItemStandard, "toolStripMenuItemStandard");
            this.toolStripMenuItemStandard.CheckOnClick = true;
            this.toolStripMenuItemStandard.Name = "toolStripMenuItemStandard";
            this.toolStripMenuItemStandard.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // flowLayoutPanelButtons
            // 
            resources.ApplyResources(this.flowLayoutPanelButtons, "flowLayoutPanelButtons");
            this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
            this.toolTip.SetToolTip(this.flowLayoutPanelButtons, resources.GetString("flowLayoutPanelButtons.ToolTip"));
            // 
            // panelWebBrowser
            // 
            resources.ApplyResources(this.panelWebBrowser, "panelWebBrowser");
            this.panelWebBrowser.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelWebBrowser.Controls.Add(this.webBrowserEditor);
            this.panelWebBrowser.Name = "panelWebBrowser";
            this.toolTip.SetToolTip(this.panelWebBrowser, resources.GetString("panelWebBrowser.ToolTip"));
            // 
            // toolStripButtons
            // 
            resources.ApplyResources(this.toolStripButtons, "toolStripButtons");
            this.toolStripButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCut,
            this.toolStripButtonCopy,
            this.toolStripButtonPaste,
            this.toolStripSeparator2,
            this.toolstripEditUndo,
            this.toolstripEditRedo,
            this.toolStripSeparator1,
            this.toolStripComboBoxFont,
            this.toolStripComboBoxFontSize,
            this.toolStripButtonBold,
            this.toolStripButtonItalic,
            this.toolStripButtonUnderline,
            this.toolStripButtonFontColor,
            this.toolStripButtonBackColor,
            this.toolStripButtonJustifyLeft,
            this.toolStripButtonJustifyCenter,
            this.toolStripButtonJustifyRight,
            this.toolStripButtonOrderedList,
            this.toolStripButtonUnorderedList,
            this.toolStripButtonLink,
            this.toolStripButtonUnlink,
            this.toolstripInsertLine,
            this.toolstripInsertImage,
            this.toolStripButtonInsertTable,
            this.toolStripButtonProperties,
            this.toolStripButtonSearch,
            this.toolStripButtonPrint});
            this.toolStripButtons.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripButtons.Name = "toolStripButtons";
            this.toolStripButtons.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripButtons.TabStop = true;
            this.toolTip.SetToolTip(this.toolStripButtons, resources.GetString("toolStripButtons.ToolTip"));
            // 
            // toolStripButtonCut
            // 
            resources.ApplyResources(this.toolStripButtonCut, "toolStripButtonCut");
            this.toolStripButtonCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCut.Name = "toolStripButtonCut";
            this.toolStripButtonCut.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButtonCopy
            // 
            resources.ApplyResources(this.toolStripButtonCopy, "toolStripButtonCopy");
            this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopy.Name = "toolStripButtonCopy";
            this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButtonPaste
            // 
            resources.ApplyResources(this.toolStripButtonPaste, "toolStripButtonPaste");
            this.toolStripButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPaste.Name = "toolStripButtonPaste";
            this.toolStripButtonPaste.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolstripEditUndo
            // 
            resources.ApplyResources(this.toolstripEditUndo, "toolstripEditUndo");
            this.toolstripEditUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolstripEditUndo.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarUndo;
            this.toolstripEditUndo.Name = "toolstripEditUndo";
            this.toolstripEditUndo.Tag = "EditUndo";
            this.toolstripEditUndo.Click += new System.EventHandler(this.toolstripEditUndo_Click);
            // 
            // toolstripEditRedo
            // 
            resources.ApplyResources(this.toolstripEditRedo, "toolstripEditRedo");
            this.toolstripEditRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolstripEditRedo.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarRedo;
            this.toolstripEditRedo.Name = "toolstripEditRedo";
            this.toolstripEditRedo.Tag = "EditRedo";
            this.toolstripEditRedo.Click += new System.EventHandler(this.toolstripEditRedo_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // toolStripComboBoxFont
            // 
            resources.ApplyResources(this.toolStripComboBoxFont, "toolStripComboBoxFont");
            this.toolStripComboBoxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxFont.DropDownWidth = 240;
            this.toolStripComboBoxFont.Name = "toolStripComboBoxFont";
            this.toolStripComboBoxFont.Sorted = true;
            this.toolStripComboBoxFont.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxFonts_SelectedIndexChanged);
            this.toolStripComboBoxFont.Click += new System.EventHandler(this.toolStripComboBoxFonts_Click);
            // 
            // toolStripComboBoxFontSize
            // 
            resources.ApplyResources(this.toolStripComboBoxFontSize, "toolStripComboBoxFontSize");
            this.toolStripComboBoxFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxFontSize.DropDownWidth = 40;
            this.toolStripComboBoxFontSize.Name = "toolStripComboBoxFontSize";
            this.toolStripComboBoxFontSize.Sorted = true;
            this.toolStripComboBoxFontSize.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxFontSize_SelectedIndexChanged);
            // 
            // toolStripButtonBold
            // 
            resources.ApplyResources(this.toolStripButtonBold, "toolStripButtonBold");
            this.toolStripButtonBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBold.Name = "toolStripButtonBold";
            this.toolStripButtonBold.Click += new System.EventHandler(this.toolStripButton4_Click);
            // 
            // toolStripButtonItalic
            // 
            resources.ApplyResources(this.toolStripButtonItalic, "toolStripButtonItalic");
            this.toolStripButtonItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonItalic.Name = "toolStripButtonItalic";
            this.toolStripButtonItalic.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // toolStripButtonUnderline
            // 
            resources.ApplyResources(this.toolStripButtonUnderline, "toolStripButtonUnderline");
            this.toolStripButtonUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnderline.Image = global::HtmlEditorClassLibrary.Properties.Resources.Underline;
            this.toolStripButtonUnderline.Name = "toolStripButtonUnderline";
            this.toolStripButtonUnderline.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // toolStripButtonFontColor
            // 
            resources.ApplyResources(this.toolStripButtonFontColor, "toolStripButtonFontColor");
            this.toolStripButtonFontColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFontColor.Name = "toolStripButtonFontColor";
            this.toolStripButtonFontColor.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // toolStripButtonBackColor
            // 
            resources.ApplyResources(this.toolStripButtonBackColor, "toolStripButtonBackColor");
            this.toolStripButtonBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonBackColor.Name = "toolStripButtonBackColor";
            this.toolStripButtonBackColor.Click += new System.EventHandler(this.toolStripButton9_Click);
            // 
            // toolStripButtonJustifyLeft
            // 
            resources.ApplyResources(this.toolStripButtonJustifyLeft, "toolStripButtonJustifyLeft");
            this.toolStripButtonJustifyLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonJustifyLeft.Name = "toolStripButtonJustifyLeft";
            this.toolStripButtonJustifyLeft.Click += new System.EventHandler(this.toolStripButton7_Click_1);
            // 
            // toolStripButtonJustifyCenter
            // 
            resources.ApplyResources(this.toolStripButtonJustifyCenter, "toolStripButtonJustifyCenter");
            this.toolStripButtonJustifyCenter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonJustifyCenter.Name = "toolStripButtonJustifyCenter";
            this.toolStripButtonJustifyCenter.Click += new System.EventHandler(this.toolStripButton10_Click);
            // 
            // toolStripButtonJustifyRight
            // 
            resources.ApplyResources(this.toolStripButtonJustifyRight, "toolStripButtonJustifyRight");
            this.toolStripButtonJustifyRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonJustifyRight.Name = "toolStripButtonJustifyRight";
            this.toolStripButtonJustifyRight.Click += new System.EventHandler(this.toolStripButton11_Click);
            // 
            // toolStripButtonOrderedList
            // 
            resources.ApplyResources(this.toolStripButtonOrderedList, "toolStripButtonOrderedList");
            this.toolStripButtonOrderedList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonOrderedList.Name = "toolStripButtonOrderedList";
            this.toolStripButtonOrderedList.Click += new System.EventHandler(this.toolStripButton12_Click);
            // 
            // toolStripButtonUnorderedList
            // 
            resources.ApplyResources(this.toolStripButtonUnorderedList, "toolStripButtonUnorderedList");
            this.toolStripButtonUnorderedList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnorderedList.Name = "toolStripButtonUnorderedList";
            this.toolStripButtonUnorderedList.Click += new System.EventHandler(this.toolStripButton13_Click);
            // 
            // toolStripButtonLink
            // 
            resources.ApplyResources(this.toolStripButtonLink, "toolStripButtonLink");
            this.toolStripButtonLink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonLink.Name = "toolStripButtonLink";
            this.toolStripButtonLink.Click += new System.EventHandler(this.toolStripButton14_Click);
            // 
            // toolStripButtonUnlink
            // 
            resources.ApplyResources(this.toolStripButtonUnlink, "toolStripButtonUnlink");
            this.toolStripButtonUnlink.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUnlink.Name = "toolStripButtonUnlink";
            this.toolStripButtonUnlink.Click += new System.EventHandler(this.toolStripButton15_Click);
            // 
            // toolstripInsertLine
            // 
            resources.ApplyResources(this.toolstripInsertLine, "toolstripInsertLine");
            this.toolstripInsertLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolstripInsertLine.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarLine;
            this.toolstripInsertLine.Name = "toolstripInsertLine";
            this.toolstripInsertLine.Tag = "InsertLine";
            this.toolstripInsertLine.Click += new System.EventHandler(this.toolstripInsertLine_Click);
            // 
            // toolstripInsertImage
            // 
            resources.ApplyResources(this.toolstripInsertImage, "toolstripInsertImage");
            this.toolstripInsertImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolstripInsertImage.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarImage;
            this.toolstripInsertImage.Name = "toolstripInsertImage";
            this.toolstripInsertImage.Tag = "InsertImage";
            this.toolstripInsertImage.Click += new System.EventHandler(this.toolstripInsertImage_Click);
            // 
            // toolStripButtonInsertTable
            // 
            resources.ApplyResources(this.toolStripButtonInsertTable, "toolStripButtonInsertTable");
            this.toolStripButtonInsertTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonInsertTable.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarTable;
            this.toolStripButtonInsertTable.Name = "toolStripButtonInsertTable";
            this.toolStripButtonInsertTable.Click += new System.EventHandler(this.toolStripButtonInsertTabke_Click);
            // 
            // toolStripButtonProperties
            // 
            resources.ApplyResources(this.toolStripButtonProperties, "toolStripButtonProperties");
            this.toolStripButtonProperties.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonProperties.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarProperties;
            this.toolStripButtonProperties.Name = "toolStripButtonProperties";
            this.toolStripButtonProperties.Click += new System.EventHandler(this.toolStripButtonProperties_Click);
            // 
            // toolStripButtonSearch
            // 
            resources.ApplyResources(this.toolStripButtonSearch, "toolStripButtonSearch");
            this.toolStripButtonSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSearch.Image = global::HtmlEditorClassLibrary.Properties.Resources.ToolbarFind;
            this.toolStripButtonSearch.Name = "toolStripButtonSearch";
            this.toolStripButtonSearch.Click += new System.EventHandler(this.toolStripButtonSearch_Click);
            // 
            // toolStripButtonPrint
            // 
            resources.ApplyResources(this.toolStripButtonPrint, "toolStripButtonPrint");
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButton8_Click);
            // 
            // timerOriginalText
            // 
            this.timerOriginalText.Tick += new System.EventHandler(this.timerOriginalText_Tick);
            // 
            // openFileDialogImage
            // 
            resources.ApplyResources(this.openFileDialogImage, "openFileDialogImage");
            // 
            // C_HtmlEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelWebBrowser);
            this.Controls.Add(this.flowLayoutPanelButtons);
            this.Controls.Add(this.toolStripButtons);
            this.Name = "C_HtmlEditor";
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.contextMenuStripMessage.ResumeLayout(false);
            this.panelWebBrowser.ResumeLayout(false);
            this.toolStripButtons.ResumeLayout(false);
            this.toolStripButtons.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.WebBrowser webBrowserEditor;
        private System.Windows.Forms.ToolStripMenuItem editHtmlSourceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        public System.Windows.Forms.FlowLayoutPanel flowLayoutPanelButtons;
        public System.Windows.Forms.Panel panelWebBrowser;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.ColorDialog colorDialogBack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorStandard;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStandard;
        public System.Windows.Forms.ToolStrip toolStripButtons;
        public System.Windows.Forms.ToolStripButton toolStripButtonCut;
        public System.Windows.Forms.ToolStripButton toolStripButtonCopy;
        public System.Windows.Forms.ToolStripButton toolStripButtonPaste;
        public System.Windows.Forms.ToolStripButton toolStripButtonBold;
        public System.Windows.Forms.ToolStripButton toolStripButtonItalic;
        public System.Windows.Forms.ToolStripButton toolStripButtonUnderline;
        public System.Windows.Forms.ToolStripButton toolStripButtonPrint;
        public System.Windows.Forms.ToolStripButton toolStripButtonFontColor;
        public System.Windows.Forms.ToolStripComboBox toolStripComboBoxFont;
        public System.Windows.Forms.ToolStripComboBox toolStripComboBoxFontSize;
        public System.Windows.Forms.ToolStripButton toolStripButtonBackColor;
        public System.Windows.Forms.ToolStripButton toolStripButtonJustifyLeft;
        public System.Windows.Forms.ToolStripButton toolStripButtonJustifyCenter;
        public System.Windows.Forms.ToolStripButton toolStripButtonJustifyRight;
        public System.Windows.Forms.ToolStripButton toolStripButtonOrderedList;
        public System.Windows.Forms.ToolStripButton toolStripButtonUnorderedList;
        public System.Windows.Forms.ToolStripButton toolStripButtonLink;
        public System.Windows.Forms.ToolStripButton toolStripButtonUnlink;
        private System.Windows.Forms.Timer timerOriginalText;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPrint;
        public System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.ContextMenuStrip contextMenuStripMessage;
        private System.Windows.Forms.ToolStripButton toolstripInsertImage;
        private System.Windows.Forms.OpenFileDialog openFileDialogImage;
        private System.Windows.Forms.ToolStripMenuItem insertImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolstripEditUndo;
        private System.Windows.Forms.ToolStripButton toolstripEditRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolstripInsertLine;
        private System.Windows.Forms.ToolStripButton toolStripButtonProperties;
        private System.Windows.Forms.ToolStripButton toolStripButtonInsertTable;
        private System.Windows.Forms.ToolStripButton toolStripButtonSearch;
        private System.Windows.Forms.ToolStripMenuItem objectPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertTableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem findOrReplaceToolStripMenuItem;
    }
}
