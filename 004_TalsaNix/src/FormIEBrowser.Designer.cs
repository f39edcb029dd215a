using FenmeDor;

namespace TalsaNix
{
    partial class FormIEBrowser
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonStop;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonBookmark;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.Button buttonBack;
        private System.Windows.Forms.TextBox textBoxURL;
        private System.Windows.Forms.Button buttonGoHome;
        private System.Windows.Forms.Button buttonImportEmails;
        private System.Windows.Forms.Label labelBrowserState;
        public System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonImporttWebPage;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIEBrowser));
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonBookmark = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonBack = new System.Windows.Forms.Button();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.textBoxURL = new System.Windows.Forms.TextBox();
            this.buttonGoHome = new System.Windows.Forms.Button();
            this.buttonImportEmails = new System.Windows.Forms.Button();
            this.labelBrowserState = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonImporttWebPage = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            this.buttonStop.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonStop, "buttonStop");
            this.buttonStop.ForeColor = System.Drawing.Color.White;
            this.buttonStop.Image = global::TalsaNix.Properties.Resources.WB_StopW26;
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.TabStop = false;
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            this.buttonRefresh.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.ForeColor = System.Drawing.Color.White;
            this.buttonRefresh.Image = global::TalsaNix.Properties.Resources.WB_RefreshW26;
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.TabStop = false;
            this.buttonRefresh.UseVisualStyleBackColor = false;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonBookmark
            // 
            resources.ApplyResources(this.buttonBookmark, "buttonBookmark");
            this.buttonBookmark.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            this.buttonBookmark.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonBookmark.ForeColor = System.Drawing.Color.White;
            this.buttonBookmark.Image = global::TalsaNix.Properties.Resources.WB_BookmarkW26;
            this.buttonBookmark.Name = "buttonBookmark";
            this.buttonBookmark.TabStop = false;
            this.buttonBookmark.UseVisualStyleBackColor = false;
            // 
            // buttonForward
            // 
            this.buttonForward.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            this.buttonForward.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonForward, "buttonForward");
            this.buttonForward.ForeColor = System.Drawing.Color.White;
            this.buttonForward.Image = global::TalsaNix.Properties.Resources.WB_ForwardW26;
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.TabStop = false;
            this.buttonForward.UseVisualStyleBackColor = false;
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonBack
            // 
            this.buttonBack.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            this.buttonBack.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.ForeColor = System.Drawing.Color.White;
            this.buttonBack.Image = global::TalsaNix.Properties.Resources.WB_BackW26;
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.TabStop = false;
            this.buttonBack.UseVisualStyleBackColor = false;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // webBrowser
            // 
            resources.ApplyResources(this.webBrowser, "webBrowser");
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser_Navigating);
            this.webBrowser.LocationChanged += new System.EventHandler(this.webBrowser_LocationChanged);
            // 
            // textBoxURL
            // 
            resources.ApplyResources(this.textBoxURL, "textBoxURL");
            this.textBoxURL.Name = "textBoxURL";
            this.textBoxURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxURL_KeyDown);
            // 
            // buttonGoHome
            // 
            this.buttonGoHome.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(81)))), ((int)(((byte)(101)))));
            this.buttonGoHome.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonGoHome, "buttonGoHome");
            this.buttonGoHome.ForeColor = System.Drawing.Color.White;
            this.buttonGoHome.Image = global::TalsaNix.Properties.Resources.WB_HomeW26;
            this.buttonGoHome.Name = "buttonGoHome";
            this.buttonGoHome.TabStop = false;
            this.buttonGoHome.UseVisualStyleBackColor = false;
            this.buttonGoHome.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonImportEmails
            // 
            resources.ApplyResources(this.buttonImportEmails, "buttonImportEmails");
            this.buttonImportEmails.BackColor = System.Drawing.Color.DarkGray;
            this.buttonImportEmails.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonImportEmails.ForeColor = System.Drawing.Color.White;
            this.buttonImportEmails.Image = global::TalsaNix.Properties.Resources.ImportW20;
            this.buttonImportEmails.Name = "buttonImportEmails";
            this.buttonImportEmails.UseVisualStyleBackColor = false;
            this.buttonImportEmails.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // labelBrowserState
            // 
            resources.ApplyResources(this.labelBrowserState, "labelBrowserState");
            this.labelBrowserState.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelBrowserState.ForeColor = System.Drawing.Color.Black;
            this.labelBrowserState.Name = "labelBrowserState";
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabStop = false;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonImporttWebPage
            // 
            resources.ApplyResources(this.buttonImporttWebPage, "buttonImporttWebPage");
            this.buttonImporttWebPage.BackColor = System.Drawing.Color.DarkGray;
            this.buttonImporttWebPage.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonImporttWebPage.ForeColor = System.Drawing.Color.White;
            this.buttonImporttWebPage.Image = global::TalsaNix.Properties.Resources.ImportW20;
            this.buttonImporttWebPage.Name = "buttonImporttWebPage";
            this.buttonImporttWebPage.UseVisualStyleBackColor = false;
            this.buttonImporttWebPage.Click += new System.EventHandler(this.buttonImporttWebPage_Click);
            // 
            // FormIEBrowser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.labelBrowserState);
            this.Controls.Add(this.buttonImportEmails);
            this.Controls.Add(this.buttonGoHome);
            this.Controls.Add(this.textBoxURL);
            this.Controls.Add(this.buttonStop);
            this.Controls.Add(this.buttonBookmark);
            this.Controls.Add(this.buttonForward);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.webBrowser);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonImporttWebPage);
            this.Name = "FormIEBrowser";
            this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormIEBrowser_ShowFormFirst_IForm);
            this.ShowForm_IForm += new I_Form.ShowFormFormHandler(this.FormIEBrowser_ShowForm_IForm);
            this.Resize += new System.EventHandler(this.FormIEBrowser_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
