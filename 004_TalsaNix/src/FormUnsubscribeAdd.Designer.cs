namespace TalsaNix
{
    partial class FormUnsubscribeAdd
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
            this.panelCenter = new System.Windows.Forms.Panel();
            this.labelEmail = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.labelSubscriberList = new System.Windows.Forms.Label();
            this.comboBoxSubscriberList = new System.Windows.Forms.ComboBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            this.panelCenter.Controls.Add(this.labelEmail);
            this.panelCenter.Controls.Add(this.textBoxEmail);
            this.panelCenter.Controls.Add(this.labelSubscriberList);
            this.panelCenter.Controls.Add(this.comboBoxSubscriberList);
            this.panelCenter.Controls.Add(this.buttonSave);
            this.panelCenter.Controls.Add(this.buttonCancel);
            this.panelCenter.Location = new System.Drawing.Point(20, 20);
            this.panelCenter.Size = new System.Drawing.Size(440, 135);
            this.labelEmail.Location = new System.Drawing.Point(10, 15);
            this.labelEmail.Size = new System.Drawing.Size(120, 20);
            this.labelEmail.Text = "E-mail:";
            this.textBoxEmail.Location = new System.Drawing.Point(135, 12);
            this.textBoxEmail.MaxLength = 254;
            this.textBoxEmail.Size = new System.Drawing.Size(295, 20);
            this.labelSubscriberList.Location = new System.Drawing.Point(10, 45);
            this.labelSubscriberList.Size = new System.Drawing.Size(120, 20);
            this.labelSubscriberList.Text = "Address list:";
            this.comboBoxSubscriberList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSubscriberList.Location = new System.Drawing.Point(135, 42);
            this.comboBoxSubscriberList.Size = new System.Drawing.Size(295, 21);
            this.buttonSave.BackColor = System.Drawing.Color.DarkGray;
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.Location = new System.Drawing.Point(244, 90);
            this.buttonSave.Size = new System.Drawing.Size(90, 30);
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(340, 90);
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.ClientSize = new System.Drawing.Size(480, 175);
            this.Controls.Add(this.panelCenter);
            this.Name = "FormUnsubscribeAdd";
            this.Text = "Unsubscribed address";
            this.Resize += new System.EventHandler(this.FormUnsubscribeAdd_Resize);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormUnsubscribeAdd_ShowFormFirst);
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label labelSubscriberList;
        private System.Windows.Forms.ComboBox comboBoxSubscriberList;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
