namespace TalsaNix
{
    partial class FormPassword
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

        private void AddField(string caption, System.Windows.Forms.Control control, int y)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(10, y + 3);
            label.Size = new System.Drawing.Size(140, 20);
            label.Text = caption;
            control.Location = new System.Drawing.Point(155, y);
            control.Size = new System.Drawing.Size(220, 20);
            this.panelCenter.Controls.Add(label);
            this.panelCenter.Controls.Add(control);
        }

        private void InitializeComponent()
        {
            this.panelCenter = new System.Windows.Forms.Panel();
            this.labelUserValue = new System.Windows.Forms.Label();
            this.textBoxOldPassword = new System.Windows.Forms.TextBox();
            this.textBoxNewPassword = new System.Windows.Forms.TextBox();
            this.textBoxConfirm = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            this.panelCenter.Location = new System.Drawing.Point(20, 20);
            this.panelCenter.Size = new System.Drawing.Size(390, 180);
            AddField("User:", this.labelUserValue, 10);
            this.textBoxOldPassword.UseSystemPasswordChar = true;
            AddField("Old password:", this.textBoxOldPassword, 40);
            this.textBoxNewPassword.UseSystemPasswordChar = true;
            AddField("New password:", this.textBoxNewPassword, 70);
            this.textBoxConfirm.UseSystemPasswordChar = true;
            AddField("Confirm password:", this.textBoxConfirm, 100);
            this.buttonSave.Location = new System.Drawing.Point(189, 140);
            this.buttonSave.Size = new System.Drawing.Size(90, 30);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonCancel.Location = new System.Drawing.Point(285, 140);
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.panelCenter.Controls.Add(this.buttonSave);
            this.panelCenter.Controls.Add(this.buttonCancel);
            this.AcceptButton = this.buttonSave;
            this.ClientSize = new System.Drawing.Size(430, 220);
            this.Controls.Add(this.panelCenter);
            this.Name = "FormPassword";
            this.Text = "Password";
            this.Resize += new System.EventHandler(this.FormPassword_Resize);
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label labelUserValue;
        private System.Windows.Forms.TextBox textBoxOldPassword;
        private System.Windows.Forms.TextBox textBoxNewPassword;
        private System.Windows.Forms.TextBox textBoxConfirm;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
