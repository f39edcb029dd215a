namespace TalsaNix
{
    partial class FormScheduledTasks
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
            this.components = new System.ComponentModel.Container();
            this.listViewTasks = new System.Windows.Forms.ListView();
            this.columnHeaderCampaign = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.timerRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // listViewTasks
            // 
            this.listViewTasks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCampaign,
            this.columnHeaderTime,
            this.columnHeaderState});
            this.listViewTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTasks.FullRowSelect = true;
            this.listViewTasks.Name = "listViewTasks";
            this.listViewTasks.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderCampaign
            // 
            this.columnHeaderCampaign.Text = "Campaign";
            this.columnHeaderCampaign.Width = 220;
            // 
            // columnHeaderTime
            // 
            this.columnHeaderTime.Text = "Scheduled (server time)";
            this.columnHeaderTime.Width = 150;
            // 
            // columnHeaderState
            // 
            this.columnHeaderState.Text = "State";
            this.columnHeaderState.Width = 80;
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 5000;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // FormScheduledTasks
            // 
            this.ClientSize = new System.Drawing.Size(470, 220);
            this.Controls.Add(this.listViewTasks);
            this.Name = "FormScheduledTasks";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScheduledTasks_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.FormScheduledTasks_VisibleChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listViewTasks;
        private System.Windows.Forms.ColumnHeader columnHeaderCampaign;
        private System.Windows.Forms.ColumnHeader columnHeaderTime;
        private System.Windows.Forms.ColumnHeader columnHeaderState;
        private System.Windows.Forms.Timer timerRefresh;
    }
}
