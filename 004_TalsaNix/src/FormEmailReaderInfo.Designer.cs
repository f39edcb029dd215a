namespace TalsaNix
{
    partial class FormEmailReaderInfo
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
            this.listViewInfo = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.columnName.Text = "";
            this.columnName.Width = 170;
            this.columnValue.Text = "";
            this.columnValue.Width = 250;
            this.listViewInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnName, this.columnValue });
            this.listViewInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewInfo.Location = new System.Drawing.Point(12, 12);
            this.listViewInfo.Size = new System.Drawing.Size(440, 280);
            this.listViewInfo.View = System.Windows.Forms.View.Details;
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(362, 302);
            this.buttonOK.Size = new System.Drawing.Size(90, 27);
            this.buttonOK.Text = "OK";
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(464, 340);
            this.Controls.Add(this.listViewInfo);
            this.Controls.Add(this.buttonOK);
            this.MinimizeBox = false;
            this.Name = "FormEmailReaderInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Incoming mail";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listViewInfo;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnValue;
        private System.Windows.Forms.Button buttonOK;
    }
}
