namespace TalsaNix
{
    partial class FormStatistics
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
            this.dataGridViewStatistics = new System.Windows.Forms.DataGridView();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatistics)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.dataGridViewStatistics.AllowUserToAddRows = false;
            this.dataGridViewStatistics.AllowUserToDeleteRows = false;
            this.dataGridViewStatistics.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewStatistics.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewStatistics.ReadOnly = true;
            this.panelButtons.Controls.Add(this.buttonRefresh);
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Size = new System.Drawing.Size(700, 50);
            this.buttonRefresh.Location = new System.Drawing.Point(10, 10);
            this.buttonRefresh.Size = new System.Drawing.Size(90, 30);
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            this.buttonClose.Location = new System.Drawing.Point(106, 10);
            this.buttonClose.Size = new System.Drawing.Size(90, 30);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.dataGridViewStatistics);
            this.Controls.Add(this.panelButtons);
            this.Name = "FormStatistics";
            this.Text = "Statistics";
            this.ShowForm_IForm += new TalsaNix.I_Form.ShowFormFormHandler(this.FormStatistics_ShowForm);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewStatistics)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridViewStatistics;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonClose;
    }
}
