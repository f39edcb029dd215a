namespace TalsaNix
{
    partial class FormImport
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

        private System.Windows.Forms.RadioButton radioButtonFile;
        private System.Windows.Forms.RadioButton radioButtonDatabase;
        private TalsaNix.C_MsSqlTable c_MsSqlTable;

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.radioButtonDatabase = new System.Windows.Forms.RadioButton();
            this.c_MsSqlTable = new TalsaNix.C_MsSqlTable();
            this.labelFile = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelDelimiter = new System.Windows.Forms.Label();
            this.comboBoxDelimiter = new System.Windows.Forms.ComboBox();
            this.checkBoxHeader = new System.Windows.Forms.CheckBox();
            this.buttonLoad = new System.Windows.Forms.Button();
            this.dataGridViewPreview = new System.Windows.Forms.DataGridView();
            this.panelRight = new System.Windows.Forms.Panel();
            this.dataGridViewMapping = new System.Windows.Forms.DataGridView();
            this.ColumnSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnField = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.labelSubscriberList = new System.Windows.Forms.Label();
            this.checkedListBoxSubscriberList = new System.Windows.Forms.CheckedListBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMapping)).BeginInit();
            this.panelTop.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // panelTop: file, delimiter, header line
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Size = new System.Drawing.Size(900, 100);
            this.radioButtonFile.Checked = true;
            this.radioButtonFile.Location = new System.Drawing.Point(10, 74);
            this.radioButtonFile.Size = new System.Drawing.Size(120, 20);
            this.radioButtonFile.Text = "Text file";
            this.radioButtonDatabase.Location = new System.Drawing.Point(140, 74);
            this.radioButtonDatabase.Size = new System.Drawing.Size(180, 20);
            this.radioButtonDatabase.Text = "SQL Server database";
            this.radioButtonDatabase.CheckedChanged += new System.EventHandler(this.radioButtonDatabase_CheckedChanged);
            this.c_MsSqlTable.Location = new System.Drawing.Point(690, 4);
            this.c_MsSqlTable.Size = new System.Drawing.Size(205, 92);
            this.c_MsSqlTable.Visible = false;
            this.labelFile.Location = new System.Drawing.Point(10, 13);
            this.labelFile.Size = new System.Drawing.Size(80, 20);
            this.labelFile.Text = "File:";
            this.textBoxFile.Location = new System.Drawing.Point(95, 10);
            this.textBoxFile.Size = new System.Drawing.Size(500, 20);
            this.buttonBrowse.Location = new System.Drawing.Point(600, 8);
            this.buttonBrowse.Size = new System.Drawing.Size(80, 25);
            this.buttonBrowse.Text = "...";
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            this.labelDelimiter.Location = new System.Drawing.Point(10, 43);
            this.labelDelimiter.Size = new System.Drawing.Size(80, 20);
            this.labelDelimiter.Text = "Delimiter:";
            this.comboBoxDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDelimiter.Location = new System.Drawing.Point(95, 40);
            this.comboBoxDelimiter.Size = new System.Drawing.Size(150, 21);
            this.checkBoxHeader.Checked = true;
            this.checkBoxHeader.Location = new System.Drawing.Point(260, 40);
            this.checkBoxHeader.Size = new System.Drawing.Size(250, 20);
            this.checkBoxHeader.Text = "Column names on the first line";
            this.buttonLoad.Location = new System.Drawing.Point(600, 38);
            this.buttonLoad.Size = new System.Drawing.Size(80, 25);
            this.buttonLoad.Text = "Read";
            this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
            this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelFile, this.textBoxFile, this.buttonBrowse, this.labelDelimiter,
                this.comboBoxDelimiter, this.checkBoxHeader, this.buttonLoad, this.radioButtonFile, this.radioButtonDatabase, this.c_MsSqlTable });
            // dataGridViewPreview: the rows read
            this.dataGridViewPreview.AllowUserToAddRows = false;
            this.dataGridViewPreview.AllowUserToDeleteRows = false;
            this.dataGridViewPreview.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewPreview.ReadOnly = true;
            // panelRight: pairs of columns and fields, address lists
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Size = new System.Drawing.Size(340, 330);
            this.dataGridViewMapping.AllowUserToAddRows = false;
            this.dataGridViewMapping.AllowUserToDeleteRows = false;
            this.dataGridViewMapping.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewMapping.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.ColumnSource, this.ColumnField });
            this.dataGridViewMapping.Location = new System.Drawing.Point(5, 5);
            this.dataGridViewMapping.RowHeadersVisible = false;
            this.dataGridViewMapping.Size = new System.Drawing.Size(330, 180);
            this.ColumnSource.HeaderText = "Column";
            this.ColumnSource.Name = "ColumnSource";
            this.ColumnSource.ReadOnly = true;
            this.ColumnSource.Width = 140;
            this.ColumnField.HeaderText = "Field";
            this.ColumnField.Name = "ColumnField";
            this.ColumnField.Width = 170;
            this.labelSubscriberList.Location = new System.Drawing.Point(5, 192);
            this.labelSubscriberList.Size = new System.Drawing.Size(330, 20);
            this.labelSubscriberList.Text = "Address lists:";
            this.checkedListBoxSubscriberList.CheckOnClick = true;
            this.checkedListBoxSubscriberList.Location = new System.Drawing.Point(5, 215);
            this.checkedListBoxSubscriberList.Size = new System.Drawing.Size(330, 110);
            this.panelRight.Controls.AddRange(new System.Windows.Forms.Control[] { this.dataGridViewMapping, this.labelSubscriberList, this.checkedListBoxSubscriberList });
            // panelButtons
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Size = new System.Drawing.Size(900, 50);
            this.buttonImport.Location = new System.Drawing.Point(10, 10);
            this.buttonImport.Size = new System.Drawing.Size(90, 30);
            this.buttonImport.Text = "Import";
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            this.buttonCancel.Location = new System.Drawing.Point(106, 10);
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.panelButtons.Controls.Add(this.buttonImport);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.ClientSize = new System.Drawing.Size(900, 450);
            this.Controls.Add(this.dataGridViewPreview);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormImport";
            this.Text = "Import";
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormImport_ShowFormFirst);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMapping)).EndInit();
            this.panelTop.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelDelimiter;
        private System.Windows.Forms.ComboBox comboBoxDelimiter;
        private System.Windows.Forms.CheckBox checkBoxHeader;
        private System.Windows.Forms.Button buttonLoad;
        private System.Windows.Forms.DataGridView dataGridViewPreview;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.DataGridView dataGridViewMapping;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnSource;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnField;
        private System.Windows.Forms.Label labelSubscriberList;
        private System.Windows.Forms.CheckedListBox checkedListBoxSubscriberList;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonCancel;
    }
}
