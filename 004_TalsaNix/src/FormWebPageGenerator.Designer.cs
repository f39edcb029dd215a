namespace TalsaNix
{
    partial class FormWebPageGenerator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWebPageGenerator));
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.TabControlWPGenerator = new DraleZo.C_TabControl(this.components);
            this.tabPageSubscribe = new System.Windows.Forms.TabPage();
            this.panelDemo = new System.Windows.Forms.Panel();
            this.linkLabelDemoUnsubscribe = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboBoxWebPageType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxContentType = new System.Windows.Forms.ComboBox();
            this.comboBoxLanguage = new System.Windows.Forms.ComboBox();
            this.labelContentType = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tabPageUnsubscribe = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBoxColor = new System.Windows.Forms.GroupBox();
            this.textBoxBackColor = new System.Windows.Forms.TextBox();
            this.textBoxFontColor = new System.Windows.Forms.TextBox();
            this.labelColorFont = new System.Windows.Forms.Label();
            this.labelColorBack = new System.Windows.Forms.Label();
            this.buttonFontColor = new System.Windows.Forms.Button();
            this.panelFontColor = new System.Windows.Forms.Panel();
            this.buttonBackGroundColor = new System.Windows.Forms.Button();
            this.panelBackgroudColor = new System.Windows.Forms.Panel();
            this.groupBoxResult = new System.Windows.Forms.GroupBox();
            this.textBox_resultIncorrectEmail = new System.Windows.Forms.TextBox();
            this.label_resultIncorrectEmail = new System.Windows.Forms.Label();
            this.textBox_resultEmptyEmail = new System.Windows.Forms.TextBox();
            this.textBox_resultSuccess = new System.Windows.Forms.TextBox();
            this.label_resulSuccess = new System.Windows.Forms.Label();
            this.label_resultEmptyEmail = new System.Windows.Forms.Label();
            this.groupBoxPage = new System.Windows.Forms.GroupBox();
            this.textBox_SubmitText = new System.Windows.Forms.TextBox();
            this.label_SubmitText = new System.Windows.Forms.Label();
            this.textBox_pageDescription = new System.Windows.Forms.TextBox();
            this.label_pageDescription = new System.Windows.Forms.Label();
            this.textBox_pageLogoURL = new System.Windows.Forms.TextBox();
            this.textBox_pageTitle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxBack = new System.Windows.Forms.GroupBox();
            this.label_backURL = new System.Windows.Forms.Label();
            this.label_backText = new System.Windows.Forms.Label();
            this.textBox_backURL = new System.Windows.Forms.TextBox();
            this.textBox_backText = new System.Windows.Forms.TextBox();
            this.tabPageEmail = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxConfirmation = new System.Windows.Forms.GroupBox();
            this.labelURLExample2 = new System.Windows.Forms.Label();
            this.labelURLExample = new System.Windows.Forms.Label();
            this.checkBoxAppendUnsURL = new System.Windows.Forms.CheckBox();
            this.textBox_unsubscribeURL = new System.Windows.Forms.TextBox();
            this.label_unsubscribeURL = new System.Windows.Forms.Label();
            this.textBox_confirmationMessageBody = new System.Windows.Forms.TextBox();
            this.label_confirmationMessageBody = new System.Windows.Forms.Label();
            this.textBox_confirmationSubject = new System.Windows.Forms.TextBox();
            this.textBox_confirmationFromAddress = new System.Windows.Forms.TextBox();
            this.label_confirmationFromAddress = new System.Windows.Forms.Label();
            this.label_confirmationSubject = new System.Windows.Forms.Label();
            this.groupBoxIncomingEmail = new System.Windows.Forms.GroupBox();
            this.labelEmailFrom = new System.Windows.Forms.Label();
            this.textBox_EmailFrom = new System.Windows.Forms.TextBox();
            this.textBox_recipientSubject = new System.Windows.Forms.TextBox();
            this.textBox_recipientAddress = new System.Windows.Forms.TextBox();
            this.label_recipientAddress = new System.Windows.Forms.Label();
            this.label_recipientSubject = new System.Windows.Forms.Label();
            this.tabPageSmtp = new System.Windows.Forms.TabPage();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.labelSmtpType = new System.Windows.Forms.Label();
            this.comboBoxEmailMode = new System.Windows.Forms.ComboBox();
            this.groupBoxSmtp = new System.Windows.Forms.GroupBox();
            this.comboBoxSmtpPort = new System.Windows.Forms.ComboBox();
            this.comboBoxSmtpSecure = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.panelSmtpAuthentication = new System.Windows.Forms.Panel();
            this.textBoxSmtpPassword = new System.Windows.Forms.TextBox();
            this.labelSmtpPassword = new System.Windows.Forms.Label();
            this.textBoxSmtpUserName = new System.Windows.Forms.TextBox();
            this.labelSmtpUserName = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBoxSmtpAuthentication = new System.Windows.Forms.CheckBox();
            this.textBoxSmtpServer = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabPageInstruction = new System.Windows.Forms.TabPage();
            this.checkBoxListFiles = new System.Windows.Forms.CheckBox();
            this.textBoxTargetFolder = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.panelPhpMailer = new System.Windows.Forms.Panel();
            this.labelDownloaded = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.buttonPhpMailer = new System.Windows.Forms.Button();
            this.buttonOpenFolder = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.treeViewFiles = new System.Windows.Forms.TreeView();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCreatePage = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.TabControlWPGenerator.SuspendLayout();
            this.tabPageSubscribe.SuspendLayout();
            this.panelDemo.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageUnsubscribe.SuspendLayout();
            this.groupBoxColor.SuspendLayout();
            this.groupBoxResult.SuspendLayout();
            this.groupBoxPage.SuspendLayout();
            this.groupBoxBack.SuspendLayout();
            this.tabPageEmail.SuspendLayout();
            this.groupBoxConfirmation.SuspendLayout();
            this.groupBoxIncomingEmail.SuspendLayout();
            this.tabPageSmtp.SuspendLayout();
            this.groupBoxSmtp.SuspendLayout();
            this.panelSmtpAuthentication.SuspendLayout();
            this.tabPageInstruction.SuspendLayout();
            this.panelPhpMailer.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // TabControlWPGenerator
            // 
            this.TabControlWPGenerator.Controls.Add(this.tabPageSubscribe);
            this.TabControlWPGenerator.Controls.Add(this.tabPageUnsubscribe);
            this.TabControlWPGenerator.Controls.Add(this.tabPageEmail);
            this.TabControlWPGenerator.Controls.Add(this.tabPageSmtp);
            this.TabControlWPGenerator.Controls.Add(this.tabPageInstruction);
            resources.ApplyResources(this.TabControlWPGenerator, "TabControlWPGenerator");
            this.TabControlWPGenerator.EnableTabCaptions = true;
            this.TabControlWPGenerator.Name = "TabControlWPGenerator";
            this.TabControlWPGenerator.OrderIndexOfSelectedPage = -1;
            this.TabControlWPGenerator.SelectedIndex = 0;
            this.TabControlWPGenerator.SelectedIndexChanged += new System.EventHandler(this.TabControlWPGenerator_SelectedIndexChanged);
            // 
            // tabPageSubscribe
            // 
            this.tabPageSubscribe.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageSubscribe.Controls.Add(this.panelDemo);
            this.tabPageSubscribe.Controls.Add(this.label1);
            this.tabPageSubscribe.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.tabPageSubscribe, "tabPageSubscribe");
            this.tabPageSubscribe.Name = "tabPageSubscribe";
            // 
            // panelDemo
            // 
            resources.ApplyResources(this.panelDemo, "panelDemo");
            this.panelDemo.Controls.Add(this.linkLabelDemoUnsubscribe);
            this.panelDemo.Name = "panelDemo";
            // 
            // linkLabelDemoUnsubscribe
            // 
            resources.ApplyResources(this.linkLabelDemoUnsubscribe, "linkLabelDemoUnsubscribe");
            this.linkLabelDemoUnsubscribe.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelDemoUnsubscribe.Name = "linkLabelDemoUnsubscribe";
            this.linkLabelDemoUnsubscribe.TabStop = true;
            this.linkLabelDemoUnsubscribe.UseCompatibleTextRendering = true;
            this.linkLabelDemoUnsubscribe.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDemoUnsubscribe_LinkClicked);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboBoxWebPageType);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboBoxContentType);
            this.groupBox1.Controls.Add(this.comboBoxLanguage);
            this.groupBox1.Controls.Add(this.labelContentType);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboBoxWebPageType
            // 
            this.comboBoxWebPageType.BackColor = System.Drawing.Color.White;
            this.comboBoxWebPageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWebPageType.ForeColor = System.Drawing.Color.Black;
            this.comboBoxWebPageType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxWebPageType, "comboBoxWebPageType");
            this.comboBoxWebPageType.Name = "comboBoxWebPageType";
            this.comboBoxWebPageType.SelectedIndexChanged += new System.EventHandler(this.comboBoxWebPageType_SelectedIndexChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Name = "label7";
            // 
            // comboBoxContentType
            // 
            this.comboBoxContentType.BackColor = System.Drawing.Color.White;
            this.comboBoxContentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxContentType.ForeColor = System.Drawing.Color.Black;
            this.comboBoxContentType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxContentType, "comboBoxContentType");
            this.comboBoxContentType.Name = "comboBoxContentType";
            this.comboBoxContentType.SelectedIndexChanged += new System.EventHandler(this.comboBoxContentType_SelectedIndexChanged);
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.BackColor = System.Drawing.Color.White;
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.ForeColor = System.Drawing.Color.Black;
            this.comboBoxLanguage.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLanguage, "comboBoxLanguage");
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguage_SelectedIndexChanged);
            // 
            // labelContentType
            // 
            resources.ApplyResources(this.labelContentType, "labelContentType");
            this.labelContentType.ForeColor = System.Drawing.Color.Black;
            this.labelContentType.Name = "labelContentType";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Name = "label5";
            // 
            // tabPageUnsubscribe
            // 
            this.tabPageUnsubscribe.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageUnsubscribe.Controls.Add(this.label3);
            this.tabPageUnsubscribe.Controls.Add(this.groupBoxColor);
            this.tabPageUnsubscribe.Controls.Add(this.groupBoxResult);
            this.tabPageUnsubscribe.Controls.Add(this.groupBoxPage);
            this.tabPageUnsubscribe.Controls.Add(this.groupBoxBack);
            this.tabPageUnsubscribe.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.tabPageUnsubscribe, "tabPageUnsubscribe");
            this.tabPageUnsubscribe.Name = "tabPageUnsubscribe";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            // 
            // groupBoxColor
            // 
            this.groupBoxColor.Controls.Add(this.textBoxBackColor);
            this.groupBoxColor.Controls.Add(this.textBoxFontColor);
            this.groupBoxColor.Controls.Add(this.labelColorFont);
            this.groupBoxColor.Controls.Add(this.labelColorBack);
            this.groupBoxColor.Controls.Add(this.buttonFontColor);
            this.groupBoxColor.Controls.Add(this.panelFontColor);
            this.groupBoxColor.Controls.Add(this.buttonBackGroundColor);
            this.groupBoxColor.Controls.Add(this.panelBackgroudColor);
            this.groupBoxColor.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxColor, "groupBoxColor");
            this.groupBoxColor.Name = "groupBoxColor";
            this.groupBoxColor.TabStop = false;
            // 
            // textBoxBackColor
            // 
            resources.ApplyResources(this.textBoxBackColor, "textBoxBackColor");
            this.textBoxBackColor.Name = "textBoxBackColor";
            this.textBoxBackColor.TextChanged += new System.EventHandler(this.textBoxBackColor_TextChanged);
            // 
            // textBoxFontColor
            // 
            resources.ApplyResources(this.textBoxFontColor, "textBoxFontColor");
            this.textBoxFontColor.Name = "textBoxFontColor";
            this.textBoxFontColor.TextChanged += new System.EventHandler(this.textBoxFontColor_TextChanged);
            // 
            // labelColorFont
            // 
            resources.ApplyResources(this.labelColorFont, "labelColorFont");
            this.labelColorFont.ForeColor = System.Drawing.Color.Black;
            this.labelColorFont.Name = "labelColorFont";
            // 
            // labelColorBack
            // 
            resources.ApplyResources(this.labelColorBack, "labelColorBack");
            this.labelColorBack.ForeColor = System.Drawing.Color.Black;
            this.labelColorBack.Name = "labelColorBack";
            // 
            // buttonFontColor
            // 
            this.buttonFontColor.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonFontColor, "buttonFontColor");
            this.buttonFontColor.ForeColor = System.Drawing.Color.Black;
            this.buttonFontColor.Image = global::TalsaNix.Properties.Resources.PaletaW26;
            this.buttonFontColor.Name = "buttonFontColor";
            this.buttonFontColor.TabStop = false;
            this.buttonFontColor.UseVisualStyleBackColor = false;
            this.buttonFontColor.Click += new System.EventHandler(this.buttonFontColor_Click);
            // 
            // panelFontColor
            // 
            this.panelFontColor.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panelFontColor, "panelFontColor");
            this.panelFontColor.Name = "panelFontColor";
            this.panelFontColor.Click += new System.EventHandler(this.buttonFontColor_Click);
            // 
            // buttonBackGroundColor
            // 
            this.buttonBackGroundColor.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonBackGroundColor, "buttonBackGroundColor");
            this.buttonBackGroundColor.ForeColor = System.Drawing.Color.Black;
            this.buttonBackGroundColor.Image = global::TalsaNix.Properties.Resources.PaletaW26;
            this.buttonBackGroundColor.Name = "buttonBackGroundColor";
            this.buttonBackGroundColor.TabStop = false;
            this.buttonBackGroundColor.UseVisualStyleBackColor = false;
            this.buttonBackGroundColor.Click += new System.EventHandler(this.buttonBackGroundColor_Click);
            // 
            // panelBackgroudColor
            // 
            this.panelBackgroudColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.panelBackgroudColor, "panelBackgroudColor");
            this.panelBackgroudColor.Name = "panelBackgroudColor";
            this.panelBackgroudColor.Click += new System.EventHandler(this.buttonBackGroundColor_Click);
            // 
            // groupBoxResult
            // 
            this.groupBoxResult.Controls.Add(this.textBox_resultIncorrectEmail);
            this.groupBoxResult.Controls.Add(this.label_resultIncorrectEmail);
            this.groupBoxResult.Controls.Add(this.textBox_resultEmptyEmail);
            this.groupBoxResult.Controls.Add(this.textBox_resultSuccess);
            this.groupBoxResult.Controls.Add(this.label_resulSuccess);
            this.groupBoxResult.Controls.Add(this.label_resultEmptyEmail);
            this.groupBoxResult.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxResult, "groupBoxResult");
            this.groupBoxResult.Name = "groupBoxResult";
            this.groupBoxResult.TabStop = false;
            // 
            // textBox_resultIncorrectEmail
            // 
            resources.ApplyResources(this.textBox_resultIncorrectEmail, "textBox_resultIncorrectEmail");
            this.textBox_resultIncorrectEmail.Name = "textBox_resultIncorrectEmail";
            // 
            // label_resultIncorrectEmail
            // 
            resources.ApplyResources(this.label_resultIncorrectEmail, "label_resultIncorrectEmail");
            this.label_resultIncorrectEmail.ForeColor = System.Drawing.Color.Black;
            this.label_resultIncorrectEmail.Name = "label_resultIncorrectEmail";
            // 
            // textBox_resultEmptyEmail
            // 
            resources.ApplyResources(this.textBox_resultEmptyEmail, "textBox_resultEmptyEmail");
            this.textBox_resultEmptyEmail.Name = "textBox_resultEmptyEmail";
            // 
            // textBox_resultSuccess
            // 
            resources.ApplyResources(this.textBox_resultSuccess, "textBox_resultSuccess");
            this.textBox_resultSuccess.Name = "textBox_resultSuccess";
            // 
            // label_resulSuccess
            // 
            resources.ApplyResources(this.label_resulSuccess, "label_resulSuccess");
            this.label_resulSuccess.ForeColor = System.Drawing.Color.Black;
            this.label_resulSuccess.Name = "label_resulSuccess";
            // 
            // label_resultEmptyEmail
            // 
            resources.ApplyResources(this.label_resultEmptyEmail, "label_resultEmptyEmail");
            this.label_resultEmptyEmail.ForeColor = System.Drawing.Color.Black;
            this.label_resultEmptyEmail.Name = "label_resultEmptyEmail";
            // 
            // groupBoxPage
            // 
            this.groupBoxPage.Controls.Add(this.textBox_SubmitText);
            this.groupBoxPage.Controls.Add(this.label_SubmitText);
            this.groupBoxPage.Controls.Add(this.textBox_pageDescription);
            this.groupBoxPage.Controls.Add(this.label_pageDescription);
            this.groupBoxPage.Controls.Add(this.textBox_pageLogoURL);
            this.groupBoxPage.Controls.Add(this.textBox_pageTitle);
            this.groupBoxPage.Controls.Add(this.label2);
            this.groupBoxPage.Controls.Add(this.label4);
            this.groupBoxPage.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxPage, "groupBoxPage");
            this.groupBoxPage.Name = "groupBoxPage";
            this.groupBoxPage.TabStop = false;
            // 
            // textBox_SubmitText
            // 
            resources.ApplyResources(this.textBox_SubmitText, "textBox_SubmitText");
            this.textBox_SubmitText.Name = "textBox_SubmitText";
            // 
            // label_SubmitText
            // 
            resources.ApplyResources(this.label_SubmitText, "label_SubmitText");
            this.label_SubmitText.ForeColor = System.Drawing.Color.Black;
            this.label_SubmitText.Name = "label_SubmitText";
            // 
            // textBox_pageDescription
            // 
            resources.ApplyResources(this.textBox_pageDescription, "textBox_pageDescription");
            this.textBox_pageDescription.Name = "textBox_pageDescription";
            // 
            // label_pageDescription
            // 
            resources.ApplyResources(this.label_pageDescription, "label_pageDescription");
            this.label_pageDescription.ForeColor = System.Drawing.Color.Black;
            this.label_pageDescription.Name = "label_pageDescription";
            // 
            // textBox_pageLogoURL
            // 
            resources.ApplyResources(this.textBox_pageLogoURL, "textBox_pageLogoURL");
            this.textBox_pageLogoURL.Name = "textBox_pageLogoURL";
            // 
            // textBox_pageTitle
            // 
            resources.ApplyResources(this.textBox_pageTitle, "textBox_pageTitle");
            this.textBox_pageTitle.Name = "textBox_pageTitle";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Name = "label4";
            // 
            // groupBoxBack
            // 
            this.groupBoxBack.Controls.Add(this.label_backURL);
            this.groupBoxBack.Controls.Add(this.label_backText);
            this.groupBoxBack.Controls.Add(this.textBox_backURL);
            this.groupBoxBack.Controls.Add(this.textBox_backText);
            this.groupBoxBack.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxBack, "groupBoxBack");
            this.groupBoxBack.Name = "groupBoxBack";
            this.groupBoxBack.TabStop = false;
            // 
            // label_backURL
            // 
            resources.ApplyResources(this.label_backURL, "label_backURL");
            this.label_backURL.ForeColor = System.Drawing.Color.Black;
            this.label_backURL.Name = "label_backURL";
            // 
            // label_backText
            // 
            resources.ApplyResources(this.label_backText, "label_backText");
            this.label_backText.ForeColor = System.Drawing.Color.Black;
            this.label_backText.Name = "label_backText";
            // 
            // textBox_backURL
            // 
            resources.ApplyResources(this.textBox_backURL, "textBox_backURL");
            this.textBox_backURL.Name = "textBox_backURL";
            // 
            // textBox_backText
            // 
            resources.ApplyResources(this.textBox_backText, "textBox_backText");
            this.textBox_backText.Name = "textBox_backText";
            // 
            // tabPageEmail
            // 
            this.tabPageEmail.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageEmail.Controls.Add(this.label6);
            this.tabPageEmail.Controls.Add(this.groupBoxConfirmation);
            this.tabPageEmail.Controls.Add(this.groupBoxIncomingEmail);
            resources.ApplyResources(this.tabPageEmail, "tabPageEmail");
            this.tabPageEmail.Name = "tabPageEmail";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            // 
            // groupBoxConfirmation
            // 
            this.groupBoxConfirmation.Controls.Add(this.labelURLExample2);
            this.groupBoxConfirmation.Controls.Add(this.labelURLExample);
            this.groupBoxConfirmation.Controls.Add(this.checkBoxAppendUnsURL);
            this.groupBoxConfirmation.Controls.Add(this.textBox_unsubscribeURL);
            this.groupBoxConfirmation.Controls.Add(this.label_unsubscribeURL);
            this.groupBoxConfirmation.Controls.Add(this.textBox_confirmationMessageBody);
            this.groupBoxConfirmation.Controls.Add(this.label_confirmationMessageBody);
            this.groupBoxConfirmation.Controls.Add(this.textBox_confirmationSubject);
            this.groupBoxConfirmation.Controls.Add(this.textBox_confirmationFromAddress);
            this.groupBoxConfirmation.Controls.Add(this.label_confirmationFromAddress);
            this.groupBoxConfirmation.Controls.Add(this.label_confirmationSubject);
            this.groupBoxConfirmation.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxConfirmation, "groupBoxConfirmation");
            this.groupBoxConfirmation.Name = "groupBoxConfirmation";
            this.groupBoxConfirmation.TabStop = false;
            // 
            // labelURLExample2
            // 
            this.labelURLExample2.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelURLExample2, "labelURLExample2");
            this.labelURLExample2.Name = "labelURLExample2";
            // 
            // labelURLExample
            // 
            resources.ApplyResources(this.labelURLExample, "labelURLExample");
            this.labelURLExample.ForeColor = System.Drawing.Color.Black;
            this.labelURLExample.Name = "labelURLExample";
            // 
            // checkBoxAppendUnsURL
            // 
            resources.ApplyResources(this.checkBoxAppendUnsURL, "checkBoxAppendUnsURL");
            this.checkBoxAppendUnsURL.Name = "checkBoxAppendUnsURL";
            this.checkBoxAppendUnsURL.UseVisualStyleBackColor = true;
            // 
            // textBox_unsubscribeURL
            // 
            resources.ApplyResources(this.textBox_unsubscribeURL, "textBox_unsubscribeURL");
            this.textBox_unsubscribeURL.Name = "textBox_unsubscribeURL";
            this.textBox_unsubscribeURL.TextChanged += new System.EventHandler(this.textBox_unsubscribeURL_TextChanged);
            // 
            // label_unsubscribeURL
            // 
            resources.ApplyResources(this.label_unsubscribeURL, "label_unsubscribeURL");
            this.label_unsubscribeURL.ForeColor = System.Drawing.Color.Black;
            this.label_unsubscribeURL.Name = "label_unsubscribeURL";
            // 
            // textBox_confirmationMessageBody
            // 
            resources.ApplyResources(this.textBox_confirmationMessageBody, "textBox_confirmationMessageBody");
            this.textBox_confirmationMessageBody.Name = "textBox_confirmationMessageBody";
            // 
            // label_confirmationMessageBody
            // 
            resources.ApplyResources(this.label_confirmationMessageBody, "label_confirmationMessageBody");
            this.label_confirmationMessageBody.ForeColor = System.Drawing.Color.Black;
            this.label_confirmationMessageBody.Name = "label_confirmationMessageBody";
            // 
            // textBox_confirmationSubject
            // 
            resources.ApplyResources(this.textBox_confirmationSubject, "textBox_confirmationSubject");
            this.textBox_confirmationSubject.Name = "textBox_confirmationSubject";
            // 
            // textBox_confirmationFromAddress
            // 
            resources.ApplyResources(this.textBox_confirmationFromAddress, "textBox_confirmationFromAddress");
            this.textBox_confirmationFromAddress.Name = "textBox_confirmationFromAddress";
            // 
            // label_confirmationFromAddress
            // 
            resources.ApplyResources(this.label_confirmationFromAddress, "label_confirmationFromAddress");
            this.label_confirmationFromAddress.ForeColor = System.Drawing.Color.Black;
            this.label_confirmationFromAddress.Name = "label_confirmationFromAddress";
            // 
            // label_confirmationSubject
            // 
            resources.ApplyResources(this.label_confirmationSubject, "label_confirmationSubject");
            this.label_confirmationSubject.ForeColor = System.Drawing.Color.Black;
            this.label_confirmationSubject.Name = "label_confirmationSubject";
            // 
            // groupBoxIncomingEmail
            // 
            this.groupBoxIncomingEmail.Controls.Add(this.labelEmailFrom);
            this.groupBoxIncomingEmail.Controls.Add(this.textBox_EmailFrom);
            this.groupBoxIncomingEmail.Controls.Add(this.textBox_recipientSubject);
            this.groupBoxIncomingEmail.Controls.Add(this.textBox_recipientAddress);
            this.groupBoxIncomingEmail.Controls.Add(this.label_recipientAddress);
            this.groupBoxIncomingEmail.Controls.Add(this.label_recipientSubject);
            this.groupBoxIncomingEmail.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxIncomingEmail, "groupBoxIncomingEmail");
            this.groupBoxIncomingEmail.Name = "groupBoxIncomingEmail";
            this.groupBoxIncomingEmail.TabStop = false;
            // 
            // labelEmailFrom
            // 
            resources.ApplyResources(this.labelEmailFrom, "labelEmailFrom");
            this.labelEmailFrom.Name = "labelEmailFrom";
            // 
            // textBox_EmailFrom
            // 
            resources.ApplyResources(this.textBox_EmailFrom, "textBox_EmailFrom");
            this.textBox_EmailFrom.Name = "textBox_EmailFrom";
            this.textBox_EmailFrom.TextChanged += new System.EventHandler(this.textBox_EmailFrom_TextChanged);
            // 
            // textBox_recipientSubject
            // 
            resources.ApplyResources(this.textBox_recipientSubject, "textBox_recipientSubject");
            this.textBox_recipientSubject.Name = "textBox_recipientSubject";
            // 
            // textBox_recipientAddress
            // 
            resources.ApplyResources(this.textBox_recipientAddress, "textBox_recipientAddress");
            this.textBox_recipientAddress.Name = "textBox_recipientAddress";
            // 
            // label_recipientAddress
            // 
            resources.ApplyResources(this.label_recipientAddress, "label_recipientAddress");
            this.label_recipientAddress.ForeColor = System.Drawing.Color.Black;
            this.label_recipientAddress.Name = "label_recipientAddress";
            // 
            // label_recipientSubject
            // 
            resources.ApplyResources(this.label_recipientSubject, "label_recipientSubject");
            this.label_recipientSubject.ForeColor = System.Drawing.Color.Black;
            this.label_recipientSubject.Name = "label_recipientSubject";
            // 
            // tabPageSmtp
            // 
            this.tabPageSmtp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageSmtp.Controls.Add(this.linkLabel3);
            this.tabPageSmtp.Controls.Add(this.labelSmtpType);
            this.tabPageSmtp.Controls.Add(this.comboBoxEmailMode);
            this.tabPageSmtp.Controls.Add(this.groupBoxSmtp);
            this.tabPageSmtp.Controls.Add(this.label10);
            resources.ApplyResources(this.tabPageSmtp, "tabPageSmtp");
            this.tabPageSmtp.Name = "tabPageSmtp";
            // 
            // linkLabel3
            // 
            this.linkLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            resources.ApplyResources(this.linkLabel3, "linkLabel3");
            this.linkLabel3.Name = "linkLabel3";
            // 
            // labelSmtpType
            // 
            resources.ApplyResources(this.labelSmtpType, "labelSmtpType");
            this.labelSmtpType.Name = "labelSmtpType";
            // 
            // comboBoxEmailMode
            // 
            this.comboBoxEmailMode.BackColor = System.Drawing.Color.White;
            this.comboBoxEmailMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEmailMode.ForeColor = System.Drawing.Color.Black;
            this.comboBoxEmailMode.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxEmailMode, "comboBoxEmailMode");
            this.comboBoxEmailMode.Name = "comboBoxEmailMode";
            this.comboBoxEmailMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmailMode_SelectedIndexChanged);
            // 
            // groupBoxSmtp
            // 
            this.groupBoxSmtp.Controls.Add(this.comboBoxSmtpPort);
            this.groupBoxSmtp.Controls.Add(this.comboBoxSmtpSecure);
            this.groupBoxSmtp.Controls.Add(this.label12);
            this.groupBoxSmtp.Controls.Add(this.panelSmtpAuthentication);
            this.groupBoxSmtp.Controls.Add(this.label11);
            this.groupBoxSmtp.Controls.Add(this.checkBoxSmtpAuthentication);
            this.groupBoxSmtp.Controls.Add(this.textBoxSmtpServer);
            this.groupBoxSmtp.Controls.Add(this.label15);
            this.groupBoxSmtp.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.groupBoxSmtp, "groupBoxSmtp");
            this.groupBoxSmtp.Name = "groupBoxSmtp";
            this.groupBoxSmtp.TabStop = false;
            // 
            // comboBoxSmtpPort
            // 
            this.comboBoxSmtpPort.BackColor = System.Drawing.Color.White;
            this.comboBoxSmtpPort.ForeColor = System.Drawing.Color.Black;
            this.comboBoxSmtpPort.FormattingEnabled = true;
            this.comboBoxSmtpPort.Items.AddRange(new object[] {
            resources.GetString("comboBoxSmtpPort.Items"),
            resources.GetString("comboBoxSmtpPort.Items1"),
            resources.GetString("comboBoxSmtpPort.Items2")});
            resources.ApplyResources(this.comboBoxSmtpPort, "comboBoxSmtpPort");
            this.comboBoxSmtpPort.Name = "comboBoxSmtpPort";
            // 
            // comboBoxSmtpSecure
            // 
            this.comboBoxSmtpSecure.BackColor = System.Drawing.Color.White;
            this.comboBoxSmtpSecure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSmtpSecure.ForeColor = System.Drawing.Color.Black;
            this.comboBoxSmtpSecure.FormattingEnabled = true;
            this.comboBoxSmtpSecure.Items.AddRange(new object[] {
            resources.GetString("comboBoxSmtpSecure.Items"),
            resources.GetString("comboBoxSmtpSecure.Items1"),
            resources.GetString("comboBoxSmtpSecure.Items2")});
            resources.ApplyResources(this.comboBoxSmtpSecure, "comboBoxSmtpSecure");
            this.comboBoxSmtpSecure.Name = "comboBoxSmtpSecure";
            // 
            // label12
            // 
            this.label12.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // panelSmtpAuthentication
            // 
            resources.ApplyResources(this.panelSmtpAuthentication, "panelSmtpAuthentication");
            this.panelSmtpAuthentication.Controls.Add(this.textBoxSmtpPassword);
            this.panelSmtpAuthentication.Controls.Add(this.labelSmtpPassword);
            this.panelSmtpAuthentication.Controls.Add(this.textBoxSmtpUserName);
            this.panelSmtpAuthentication.Controls.Add(this.labelSmtpUserName);
            this.panelSmtpAuthentication.Name = "panelSmtpAuthentication";
            // 
            // textBoxSmtpPassword
            // 
            resources.ApplyResources(this.textBoxSmtpPassword, "textBoxSmtpPassword");
            this.textBoxSmtpPassword.Name = "textBoxSmtpPassword";
            // 
            // labelSmtpPassword
            // 
            this.labelSmtpPassword.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelSmtpPassword, "labelSmtpPassword");
            this.labelSmtpPassword.Name = "labelSmtpPassword";
            // 
            // textBoxSmtpUserName
            // 
            resources.ApplyResources(this.textBoxSmtpUserName, "textBoxSmtpUserName");
            this.textBoxSmtpUserName.Name = "textBoxSmtpUserName";
            // 
            // labelSmtpUserName
            // 
            this.labelSmtpUserName.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.labelSmtpUserName, "labelSmtpUserName");
            this.labelSmtpUserName.Name = "labelSmtpUserName";
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // checkBoxSmtpAuthentication
            // 
            resources.ApplyResources(this.checkBoxSmtpAuthentication, "checkBoxSmtpAuthentication");
            this.checkBoxSmtpAuthentication.Name = "checkBoxSmtpAuthentication";
            this.checkBoxSmtpAuthentication.UseVisualStyleBackColor = true;
            this.checkBoxSmtpAuthentication.CheckedChanged += new System.EventHandler(this.checkBoxSmtpAuthentication_CheckedChanged);
            // 
            // textBoxSmtpServer
            // 
            resources.ApplyResources(this.textBoxSmtpServer, "textBoxSmtpServer");
            this.textBoxSmtpServer.Name = "textBoxSmtpServer";
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Name = "label10";
            // 
            // tabPageInstruction
            // 
            this.tabPageInstruction.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPageInstruction.Controls.Add(this.checkBoxListFiles);
            this.tabPageInstruction.Controls.Add(this.textBoxTargetFolder);
            this.tabPageInstruction.Controls.Add(this.label13);
            this.tabPageInstruction.Controls.Add(this.linkLabel2);
            this.tabPageInstruction.Controls.Add(this.panelPhpMailer);
            this.tabPageInstruction.Controls.Add(this.buttonOpenFolder);
            this.tabPageInstruction.Controls.Add(this.label8);
            this.tabPageInstruction.Controls.Add(this.panelPreview);
            resources.ApplyResources(this.tabPageInstruction, "tabPageInstruction");
            this.tabPageInstruction.Name = "tabPageInstruction";
            this.tabPageInstruction.Enter += new System.EventHandler(this.tabPageInstruction_Enter);
            // 
            // checkBoxListFiles
            // 
            resources.ApplyResources(this.checkBoxListFiles, "checkBoxListFiles");
            this.checkBoxListFiles.Name = "checkBoxListFiles";
            this.checkBoxListFiles.UseVisualStyleBackColor = true;
            this.checkBoxListFiles.CheckedChanged += new System.EventHandler(this.checkBoxListFiles_CheckedChanged);
            // 
            // textBoxTargetFolder
            // 
            resources.ApplyResources(this.textBoxTargetFolder, "textBoxTargetFolder");
            this.textBoxTargetFolder.BackColor = System.Drawing.Color.WhiteSmoke;
            this.textBoxTargetFolder.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTargetFolder.Name = "textBoxTargetFolder";
            this.textBoxTargetFolder.ReadOnly = true;
            this.textBoxTargetFolder.TextChanged += new System.EventHandler(this.textBoxTargetFolder_TextChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // linkLabel2
            // 
            resources.ApplyResources(this.linkLabel2, "linkLabel2");
            this.linkLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabel2.Name = "linkLabel2";
            // 
            // panelPhpMailer
            // 
            this.panelPhpMailer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.panelPhpMailer.Controls.Add(this.labelDownloaded);
            this.panelPhpMailer.Controls.Add(this.progressBar1);
            this.panelPhpMailer.Controls.Add(this.linkLabel1);
            this.panelPhpMailer.Controls.Add(this.buttonPhpMailer);
            resources.ApplyResources(this.panelPhpMailer, "panelPhpMailer");
            this.panelPhpMailer.Name = "panelPhpMailer";
            // 
            // labelDownloaded
            // 
            resources.ApplyResources(this.labelDownloaded, "labelDownloaded");
            this.labelDownloaded.Name = "labelDownloaded";
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // buttonPhpMailer
            // 
            this.buttonPhpMailer.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonPhpMailer, "buttonPhpMailer");
            this.buttonPhpMailer.ForeColor = System.Drawing.Color.White;
            this.buttonPhpMailer.Name = "buttonPhpMailer";
            this.buttonPhpMailer.UseVisualStyleBackColor = false;
            this.buttonPhpMailer.Click += new System.EventHandler(this.buttonPhpMailer_Click);
            // 
            // buttonOpenFolder
            // 
            this.buttonOpenFolder.BackColor = System.Drawing.Color.DarkGray;
            this.buttonOpenFolder.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonOpenFolder, "buttonOpenFolder");
            this.buttonOpenFolder.ForeColor = System.Drawing.Color.White;
            this.buttonOpenFolder.Image = global::TalsaNix.Properties.Resources.Start20;
            this.buttonOpenFolder.Name = "buttonOpenFolder";
            this.buttonOpenFolder.UseVisualStyleBackColor = false;
            this.buttonOpenFolder.Click += new System.EventHandler(this.buttonOpenFolder_Click);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Name = "label8";
            // 
            // panelPreview
            // 
            resources.ApplyResources(this.panelPreview, "panelPreview");
            this.panelPreview.Controls.Add(this.buttonEdit);
            this.panelPreview.Controls.Add(this.treeViewFiles);
            this.panelPreview.Name = "panelPreview";
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackColor = System.Drawing.Color.DarkGray;
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.ForeColor = System.Drawing.Color.White;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // treeViewFiles
            // 
            resources.ApplyResources(this.treeViewFiles, "treeViewFiles");
            this.treeViewFiles.BackColor = System.Drawing.Color.WhiteSmoke;
            this.treeViewFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeViewFiles.ForeColor = System.Drawing.Color.Gray;
            this.treeViewFiles.Name = "treeViewFiles";
            this.treeViewFiles.ShowRootLines = false;
            this.treeViewFiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFiles_AfterSelect);
            // 
            // colorDialog1
            // 
            this.colorDialog1.SolidColorOnly = true;
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.Color.DarkGray;
            this.buttonNext.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNext.ForeColor = System.Drawing.Color.White;
            this.buttonNext.Image = global::TalsaNix.Properties.Resources.DBNextW26;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCreatePage
            // 
            resources.ApplyResources(this.buttonCreatePage, "buttonCreatePage");
            this.buttonCreatePage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(152)))), ((int)(((byte)(25)))));
            this.buttonCreatePage.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCreatePage.ForeColor = System.Drawing.Color.White;
            this.buttonCreatePage.Name = "buttonCreatePage";
            this.buttonCreatePage.UseVisualStyleBackColor = false;
            this.buttonCreatePage.Click += new System.EventHandler(this.buttonCreatePage_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.DarkGray;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Image = global::TalsaNix.Properties.Resources.CancelW20;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonBack
            // 
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.BackColor = System.Drawing.Color.DarkGray;
            this.buttonBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonBack.ForeColor = System.Drawing.Color.White;
            this.buttonBack.Image = global::TalsaNix.Properties.Resources.DBPriorW26;
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Controls.Add(this.buttonNext);
            this.panelButtons.Controls.Add(this.buttonCreatePage);
            this.panelButtons.Controls.Add(this.buttonBack);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // FormWebPageGenerator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.TabControlWPGenerator);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormWebPageGenerator";
            this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormWebPageGenerator_ShowFormFirst_IForm);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormWebPageGenerator_FormClosed);
            this.Load += new System.EventHandler(this.FormWebPageGenerator_Load);
            this.TabControlWPGenerator.ResumeLayout(false);
            this.tabPageSubscribe.ResumeLayout(false);
            this.tabPageSubscribe.PerformLayout();
            this.panelDemo.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPageUnsubscribe.ResumeLayout(false);
            this.tabPageUnsubscribe.PerformLayout();
            this.groupBoxColor.ResumeLayout(false);
            this.groupBoxColor.PerformLayout();
            this.groupBoxResult.ResumeLayout(false);
            this.groupBoxResult.PerformLayout();
            this.groupBoxPage.ResumeLayout(false);
            this.groupBoxPage.PerformLayout();
            this.groupBoxBack.ResumeLayout(false);
            this.groupBoxBack.PerformLayout();
            this.tabPageEmail.ResumeLayout(false);
            this.tabPageEmail.PerformLayout();
            this.groupBoxConfirmation.ResumeLayout(false);
            this.groupBoxConfirmation.PerformLayout();
            this.groupBoxIncomingEmail.ResumeLayout(false);
            this.groupBoxIncomingEmail.PerformLayout();
            this.tabPageSmtp.ResumeLayout(false);
            this.tabPageSmtp.PerformLayout();
            this.groupBoxSmtp.ResumeLayout(false);
            this.groupBoxSmtp.PerformLayout();
            this.panelSmtpAuthentication.ResumeLayout(false);
            this.panelSmtpAuthentication.PerformLayout();
            this.tabPageInstruction.ResumeLayout(false);
            this.tabPageInstruction.PerformLayout();
            this.panelPhpMailer.ResumeLayout(false);
            this.panelPhpMailer.PerformLayout();
            this.panelPreview.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private DraleZo.C_TabControl TabControlWPGenerator;
        private System.Windows.Forms.TabPage tabPageSubscribe;
        private System.Windows.Forms.Label labelContentType;
        private System.Windows.Forms.ComboBox comboBoxContentType;
        private System.Windows.Forms.TabPage tabPageUnsubscribe;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.TabPage tabPageEmail;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBoxWebPageType;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxLanguage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBoxColor;
        private System.Windows.Forms.Label labelColorFont;
        private System.Windows.Forms.Label labelColorBack;
        private System.Windows.Forms.Button buttonFontColor;
        private System.Windows.Forms.Panel panelFontColor;
        private System.Windows.Forms.Button buttonBackGroundColor;
        private System.Windows.Forms.Panel panelBackgroudColor;
        private System.Windows.Forms.GroupBox groupBoxResult;
        private System.Windows.Forms.TextBox textBox_resultIncorrectEmail;
        private System.Windows.Forms.Label label_resultIncorrectEmail;
        private System.Windows.Forms.TextBox textBox_resultEmptyEmail;
        private System.Windows.Forms.TextBox textBox_resultSuccess;
        private System.Windows.Forms.Label label_resulSuccess;
        private System.Windows.Forms.Label label_resultEmptyEmail;
        private System.Windows.Forms.GroupBox groupBoxPage;
        private System.Windows.Forms.TextBox textBox_SubmitText;
        private System.Windows.Forms.Label label_SubmitText;
        private System.Windows.Forms.TextBox textBox_pageDescription;
        private System.Windows.Forms.Label label_pageDescription;
        private System.Windows.Forms.TextBox textBox_pageLogoURL;
        private System.Windows.Forms.TextBox textBox_pageTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBoxBack;
        private System.Windows.Forms.Label label_backURL;
        private System.Windows.Forms.Label label_backText;
        private System.Windows.Forms.TextBox textBox_backURL;
        private System.Windows.Forms.TextBox textBox_backText;
        private System.Windows.Forms.GroupBox groupBoxConfirmation;
        private System.Windows.Forms.TextBox textBox_unsubscribeURL;
        private System.Windows.Forms.Label label_unsubscribeURL;
        private System.Windows.Forms.TextBox textBox_confirmationMessageBody;
        private System.Windows.Forms.Label label_confirmationMessageBody;
        private System.Windows.Forms.TextBox textBox_confirmationSubject;
        private System.Windows.Forms.TextBox textBox_confirmationFromAddress;
        private System.Windows.Forms.Label label_confirmationFromAddress;
        private System.Windows.Forms.Label label_confirmationSubject;
        private System.Windows.Forms.GroupBox groupBoxIncomingEmail;
        private System.Windows.Forms.TextBox textBox_recipientSubject;
        private System.Windows.Forms.TextBox textBox_recipientAddress;
        private System.Windows.Forms.Label label_recipientAddress;
        private System.Windows.Forms.Label label_recipientSubject;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonCreatePage;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxAppendUnsURL;
        private System.Windows.Forms.Label labelURLExample2;
        private System.Windows.Forms.Label labelURLExample;
        private System.Windows.Forms.TabPage tabPageInstruction;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonOpenFolder;
        private System.Windows.Forms.TextBox textBoxBackColor;
        private System.Windows.Forms.TextBox textBoxFontColor;
        private System.Windows.Forms.TabPage tabPageSmtp;
        private System.Windows.Forms.Label labelSmtpType;
        private System.Windows.Forms.ComboBox comboBoxEmailMode;
        private System.Windows.Forms.GroupBox groupBoxSmtp;
        private System.Windows.Forms.CheckBox checkBoxSmtpAuthentication;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxSmtpServer;
        private System.Windows.Forms.ComboBox comboBoxSmtpSecure;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panelSmtpAuthentication;
        private System.Windows.Forms.TextBox textBoxSmtpPassword;
        private System.Windows.Forms.Label labelSmtpPassword;
        private System.Windows.Forms.TextBox textBoxSmtpUserName;
        private System.Windows.Forms.Label labelSmtpUserName;
        private System.Windows.Forms.ComboBox comboBoxSmtpPort;
        private System.Windows.Forms.Panel panelPhpMailer;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button buttonPhpMailer;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelDownloaded;
        private System.Windows.Forms.TextBox textBoxTargetFolder;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.TreeView treeViewFiles;
        private System.Windows.Forms.CheckBox checkBoxListFiles;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.TextBox textBox_EmailFrom;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.Label labelEmailFrom;
        private System.Windows.Forms.LinkLabel linkLabel3;
        private System.Windows.Forms.Panel panelDemo;
        private System.Windows.Forms.LinkLabel linkLabelDemoUnsubscribe;
    }
}
