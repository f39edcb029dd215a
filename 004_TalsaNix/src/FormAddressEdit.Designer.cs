namespace TalsaNix
{
    partial class FormAddressEdit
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

        /// <summary>
        /// One caption and one text box per field, in two columns; the captions come from the
        /// resources (label{Field}.Text).
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddressEdit));
            this.panelFields = new System.Windows.Forms.Panel();
            this.labelSubscriberList = new System.Windows.Forms.Label();
            this.checkedListBoxSubscriberList = new System.Windows.Forms.CheckedListBox();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelFields.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            this.panelFields.AutoScroll = true;
            this.panelFields.Dock = System.Windows.Forms.DockStyle.Fill;
            for (int i = 0; i < _fields.Length; i++)
            {
                int x = (i % 2) * 330 + 10;
                int y = (i / 2) * 28 + 10;
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Name = "label" + _fields[i];
                label.Location = new System.Drawing.Point(x, y + 3);
                label.Size = new System.Drawing.Size(110, 20);
                label.Text = _fields[i];
                resources.ApplyResources(label, label.Name);
                System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
                textBox.Name = "textBox" + _fields[i];
                textBox.Location = new System.Drawing.Point(x + 115, y);
                textBox.Size = new System.Drawing.Size(200, 20);
                this.panelFields.Controls.Add(label);
                this.panelFields.Controls.Add(textBox);
            }
            this.textBoxEmail = (System.Windows.Forms.TextBox)this.panelFields.Controls["textBoxEmail"];
            this.labelSubscriberList.Location = new System.Drawing.Point(670, 13);
            this.labelSubscriberList.Size = new System.Drawing.Size(200, 20);
            this.labelSubscriberList.Text = "Address lists:";
            this.checkedListBoxSubscriberList.CheckOnClick = true;
            this.checkedListBoxSubscriberList.Location = new System.Drawing.Point(670, 38);
            this.checkedListBoxSubscriberList.Size = new System.Drawing.Size(220, 300);
            this.panelFields.Controls.Add(this.labelSubscriberList);
            this.panelFields.Controls.Add(this.checkedListBoxSubscriberList);
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Size = new System.Drawing.Size(900, 50);
            this.buttonSave.BackColor = System.Drawing.Color.DarkGray;
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.Location = new System.Drawing.Point(10, 10);
            this.buttonSave.Size = new System.Drawing.Size(90, 30);
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(106, 10);
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.ClientSize = new System.Drawing.Size(900, 420);
            this.Controls.Add(this.panelFields);
            this.Controls.Add(this.panelBottom);
            this.Name = "FormAddressEdit";
            this.Text = "Subscriber";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAddressEdit_KeyDown);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormAddressEdit_ShowFormFirst);
            this.panelFields.ResumeLayout(false);
            this.panelFields.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelFields;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.Label labelSubscriberList;
        private System.Windows.Forms.CheckedListBox checkedListBoxSubscriberList;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
    }
}
