namespace TalsaNix
{
    partial class FormUserEdit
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
            label.Size = new System.Drawing.Size(130, 20);
            label.Text = caption;
            control.Location = new System.Drawing.Point(145, y);
            control.Size = new System.Drawing.Size(220, 20);
            this.panelCenter.Controls.Add(label);
            this.panelCenter.Controls.Add(control);
        }

        private void InitializeComponent()
        {
            this.panelCenter = new System.Windows.Forms.Panel();
            this.textBoxLogin = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxPasswordConfirm = new System.Windows.Forms.TextBox();
            this.checkBoxActive = new System.Windows.Forms.CheckBox();
            this.checkBoxAdmin = new System.Windows.Forms.CheckBox();
            this.checkedListBoxRights = new System.Windows.Forms.CheckedListBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            this.panelCenter.Location = new System.Drawing.Point(20, 20);
            this.panelCenter.Size = new System.Drawing.Size(640, 250);
            AddField("Login:", this.textBoxLogin, 10);
            AddField("Name:", this.textBoxName, 40);
            this.textBoxPassword.UseSystemPasswordChar = true;
            AddField("Password:", this.textBoxPassword, 70);
            this.textBoxPasswordConfirm.UseSystemPasswordChar = true;
            AddField("Confirm password:", this.textBoxPasswordConfirm, 100);
            this.checkBoxActive.Location = new System.Drawing.Point(145, 130);
            this.checkBoxActive.Size = new System.Drawing.Size(220, 20);
            this.checkBoxActive.Text = "Active";
            this.checkBoxAdmin.Location = new System.Drawing.Point(145, 155);
            this.checkBoxAdmin.Size = new System.Drawing.Size(220, 20);
            this.checkBoxAdmin.Text = "Administrator";
            this.checkedListBoxRights.CheckOnClick = true;
            this.checkedListBoxRights.Location = new System.Drawing.Point(380, 10);
            this.checkedListBoxRights.Size = new System.Drawing.Size(250, 180);
            this.buttonSave.Location = new System.Drawing.Point(444, 205);
            this.buttonSave.Size = new System.Drawing.Size(90, 30);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonCancel.Location = new System.Drawing.Point(540, 205);
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.panelCenter.Controls.AddRange(new System.Windows.Forms.Control[] { this.checkBoxActive, this.checkBoxAdmin, this.checkedListBoxRights, this.buttonSave, this.buttonCancel });
            this.ClientSize = new System.Drawing.Size(680, 290);
            this.Controls.Add(this.panelCenter);
            this.Name = "FormUserEdit";
            this.Text = "User";
            this.Resize += new System.EventHandler(this.FormUserEdit_Resize);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormUserEdit_ShowFormFirst);
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.TextBox textBoxLogin;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox textBoxPasswordConfirm;
        private System.Windows.Forms.CheckBox checkBoxActive;
        private System.Windows.Forms.CheckBox checkBoxAdmin;
        private System.Windows.Forms.CheckedListBox checkedListBoxRights;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
