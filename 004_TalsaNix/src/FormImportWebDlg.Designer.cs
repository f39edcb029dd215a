namespace TalsaNix
{
    partial class FormImportWebDlg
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
            this.textBoxEmailAddress = new System.Windows.Forms.TextBox();
            this.labelSubscriberList = new System.Windows.Forms.Label();
            this.comboBoxSubscriberList = new System.Windows.Forms.ComboBox();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.textBoxEmailAddress.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxEmailAddress.Location = new System.Drawing.Point(12, 12);
            this.textBoxEmailAddress.Multiline = true;
            this.textBoxEmailAddress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxEmailAddress.Size = new System.Drawing.Size(410, 230);
            this.textBoxEmailAddress.WordWrap = false;
            this.labelSubscriberList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.labelSubscriberList.Location = new System.Drawing.Point(12, 255);
            this.labelSubscriberList.Size = new System.Drawing.Size(100, 20);
            this.labelSubscriberList.Text = "Address list:";
            this.comboBoxSubscriberList.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.comboBoxSubscriberList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSubscriberList.Location = new System.Drawing.Point(115, 252);
            this.comboBoxSubscriberList.Size = new System.Drawing.Size(307, 21);
            this.buttonImport.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonImport.Location = new System.Drawing.Point(236, 285);
            this.buttonImport.Size = new System.Drawing.Size(90, 27);
            this.buttonImport.Text = "Import";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(332, 285);
            this.buttonCancel.Size = new System.Drawing.Size(90, 27);
            this.buttonCancel.Text = "Cancel";
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(434, 324);
            this.Controls.Add(this.textBoxEmailAddress);
            this.Controls.Add(this.labelSubscriberList);
            this.Controls.Add(this.comboBoxSubscriberList);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonCancel);
            this.MinimizeBox = false;
            this.Name = "FormImportWebDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import e-mail addresses";
            this.VisibleChanged += new System.EventHandler(this.FormImportWebDlg_VisibleChanged);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.TextBox textBoxEmailAddress;
        private System.Windows.Forms.Label labelSubscriberList;
        private System.Windows.Forms.ComboBox comboBoxSubscriberList;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonCancel;
    }
}
