namespace TalsaNix
{
    partial class FormAutoImport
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

        private System.Windows.Forms.Label AddLabel(string text, int y)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(10, y + 3);
            label.Size = new System.Drawing.Size(120, 20);
            label.Text = text;
            this.panelCenter.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            this.panelCenter = new System.Windows.Forms.Panel();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.textBoxUri = new System.Windows.Forms.TextBox();
            this.textBoxLogin = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.numericUpDownCodePage = new TalsaNix.C_NumericUpDown();
            this.checkBoxErrorBreak = new System.Windows.Forms.CheckBox();
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCodePage)).BeginInit();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            this.panelCenter.Location = new System.Drawing.Point(20, 20);
            this.panelCenter.Size = new System.Drawing.Size(480, 270);
            AddLabel("Source:", 10);
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.Location = new System.Drawing.Point(135, 10);
            this.comboBoxType.Size = new System.Drawing.Size(200, 21);
            AddLabel("Address (URI):", 40);
            this.textBoxUri.Location = new System.Drawing.Point(135, 40);
            this.textBoxUri.Size = new System.Drawing.Size(335, 20);
            AddLabel("Login:", 70);
            this.textBoxLogin.Location = new System.Drawing.Point(135, 70);
            this.textBoxLogin.Size = new System.Drawing.Size(200, 20);
            AddLabel("Password:", 100);
            this.textBoxPassword.Location = new System.Drawing.Point(135, 100);
            this.textBoxPassword.Size = new System.Drawing.Size(200, 20);
            this.textBoxPassword.UseSystemPasswordChar = true;
            AddLabel("Code page:", 130);
            this.numericUpDownCodePage.Location = new System.Drawing.Point(135, 130);
            this.numericUpDownCodePage.Maximum = 65535;
            this.numericUpDownCodePage.Size = new System.Drawing.Size(80, 20);
            this.checkBoxErrorBreak.Location = new System.Drawing.Point(135, 160);
            this.checkBoxErrorBreak.Size = new System.Drawing.Size(335, 20);
            this.checkBoxErrorBreak.Text = "Stop the import on an error";
            this.checkBoxEnabled.Location = new System.Drawing.Point(135, 185);
            this.checkBoxEnabled.Size = new System.Drawing.Size(335, 20);
            this.checkBoxEnabled.Text = "Enabled";
            this.buttonOK.Location = new System.Drawing.Point(284, 225);
            this.buttonOK.Size = new System.Drawing.Size(90, 30);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonCancel.Location = new System.Drawing.Point(380, 225);
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.panelCenter.Controls.AddRange(new System.Windows.Forms.Control[] { this.comboBoxType, this.textBoxUri, this.textBoxLogin, this.textBoxPassword,
                this.numericUpDownCodePage, this.checkBoxErrorBreak, this.checkBoxEnabled, this.buttonOK, this.buttonCancel });
            this.ClientSize = new System.Drawing.Size(520, 310);
            this.Controls.Add(this.panelCenter);
            this.Name = "FormAutoImport";
            this.Text = "Automatic import";
            this.Resize += new System.EventHandler(this.FormAutoImport_Resize);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormAutoImport_ShowFormFirst);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCodePage)).EndInit();
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.TextBox textBoxUri;
        private System.Windows.Forms.TextBox textBoxLogin;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.NumericUpDown numericUpDownCodePage;
        private System.Windows.Forms.CheckBox checkBoxErrorBreak;
        private System.Windows.Forms.CheckBox checkBoxEnabled;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
