namespace TalsaNix
{
    partial class FormExport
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
            this.labelCount = new System.Windows.Forms.Label();
            this.labelCountValue = new System.Windows.Forms.Label();
            this.labelFields = new System.Windows.Forms.Label();
            this.checkedListBoxFields = new System.Windows.Forms.CheckedListBox();
            this.labelDelimiter = new System.Windows.Forms.Label();
            this.comboBoxDelimiter = new System.Windows.Forms.ComboBox();
            this.checkBoxHeader = new System.Windows.Forms.CheckBox();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            this.panelCenter.Location = new System.Drawing.Point(20, 20);
            this.panelCenter.Size = new System.Drawing.Size(500, 330);
            this.labelCount.Location = new System.Drawing.Point(10, 13);
            this.labelCount.Size = new System.Drawing.Size(110, 20);
            this.labelCount.Text = "Subscribers:";
            this.labelCountValue.Location = new System.Drawing.Point(125, 13);
            this.labelCountValue.Size = new System.Drawing.Size(100, 20);
            this.labelFields.Location = new System.Drawing.Point(10, 40);
            this.labelFields.Size = new System.Drawing.Size(110, 20);
            this.labelFields.Text = "Fields:";
            this.checkedListBoxFields.CheckOnClick = true;
            this.checkedListBoxFields.Location = new System.Drawing.Point(125, 40);
            this.checkedListBoxFields.Size = new System.Drawing.Size(250, 200);
            this.labelDelimiter.Location = new System.Drawing.Point(10, 253);
            this.labelDelimiter.Size = new System.Drawing.Size(110, 20);
            this.labelDelimiter.Text = "Delimiter:";
            this.comboBoxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDelimiter.Location = new System.Drawing.Point(125, 250);
            this.comboBoxDelimiter.Size = new System.Drawing.Size(150, 21);
            this.checkBoxHeader.Checked = true;
            this.checkBoxHeader.Location = new System.Drawing.Point(285, 250);
            this.checkBoxHeader.Size = new System.Drawing.Size(200, 20);
            this.checkBoxHeader.Text = "Field names on the first line";
            this.buttonExport.Location = new System.Drawing.Point(304, 288);
            this.buttonExport.Size = new System.Drawing.Size(90, 30);
            this.buttonExport.Text = "Export";
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            this.buttonCancel.Location = new System.Drawing.Point(400, 288);
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.panelCenter.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelCount, this.labelCountValue, this.labelFields, this.checkedListBoxFields,
                this.labelDelimiter, this.comboBoxDelimiter, this.checkBoxHeader, this.buttonExport, this.buttonCancel });
            this.ClientSize = new System.Drawing.Size(540, 370);
            this.Controls.Add(this.panelCenter);
            this.Name = "FormExport";
            this.Text = "Export";
            this.Resize += new System.EventHandler(this.FormExport_Resize);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormExport_ShowFormFirst);
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label labelCountValue;
        private System.Windows.Forms.Label labelFields;
        private System.Windows.Forms.CheckedListBox checkedListBoxFields;
        private System.Windows.Forms.Label labelDelimiter;
        private System.Windows.Forms.ComboBox comboBoxDelimiter;
        private System.Windows.Forms.CheckBox checkBoxHeader;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonCancel;
    }
}
