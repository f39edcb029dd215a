namespace TalsaNix
{
    partial class C_EmaScheduler
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timerGetTasks = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorkerGetTasks = new System.ComponentModel.BackgroundWorker();
            this.c_Scheduler = new C_Scheduler(this.components);
            // 
            // timerGetTasks
            // 
            this.timerGetTasks.Interval = 180000;
            this.timerGetTasks.Tick += new System.EventHandler(this.timerGetTasks_Tick);
            // 
            // backgroundWorkerGetTasks
            // 
            this.backgroundWorkerGetTasks.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerGetTasks_DoWork);
            this.backgroundWorkerGetTasks.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerGetTasks_RunWorkerCompleted);
            // 
            // c_Scheduler
            // 
            this.c_Scheduler.Enabled = false;
            this.c_Scheduler.ScheduledMiliseconds = 0;
            this.c_Scheduler.ScheduledTime = new System.DateTime(0L);
            this.c_Scheduler.OnSchedule += new System.EventHandler(this.c_Scheduler_OnSchedule);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker backgroundWorkerGetTasks;
        private C_Scheduler c_Scheduler;
        public System.Windows.Forms.Timer timerGetTasks;
    }
}
