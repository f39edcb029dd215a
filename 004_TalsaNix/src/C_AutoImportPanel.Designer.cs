namespace TalsaNix
{
   partial class C_AutoImportPanel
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_AutoImportPanel));
         this.label1 = new System.Windows.Forms.Label();
         this.labelStartTime = new System.Windows.Forms.Label();
         this.labelEndTime = new System.Windows.Forms.Label();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.labelSubscribersNotFound = new System.Windows.Forms.Label();
         this.label7 = new System.Windows.Forms.Label();
         this.labelIgnored = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.labelEmailCommandCount = new System.Windows.Forms.Label();
         this.labelSubscribedCount = new System.Windows.Forms.Label();
         this.labelDetectedSubscribers = new System.Windows.Forms.Label();
         this.labelUnsubscribedCount = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.labelSubscribedCountVal = new System.Windows.Forms.Label();
         this.linkLabelErrorLog = new System.Windows.Forms.LinkLabel();
         this.labelUnsubscribedCountVal = new System.Windows.Forms.Label();
         this.labelExceptionsCount = new System.Windows.Forms.Label();
         this.labelCommands = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.labelWordNotFound = new System.Windows.Forms.Label();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.labelStartTimeVal = new System.Windows.Forms.Label();
         this.labelEndTimeVal = new System.Windows.Forms.Label();
         this.labelTime = new System.Windows.Forms.Label();
         this.labelTimeValue = new System.Windows.Forms.Label();
         this.labelEmailReadCountVal = new System.Windows.Forms.Label();
         this.labelEmailRecords = new System.Windows.Forms.Label();
         this.labelProcessedSourcesDesc = new System.Windows.Forms.Label();
         this.labelProcessedRecords = new System.Windows.Forms.Label();
         this.groupBox3 = new System.Windows.Forms.GroupBox();
         this.flowLayoutPanelWarning = new System.Windows.Forms.FlowLayoutPanel();
         this.labelWarning = new System.Windows.Forms.Label();
         this.linkLabelWarning = new System.Windows.Forms.LinkLabel();
         this.groupBox2.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.groupBox3.SuspendLayout();
         this.flowLayoutPanelWarning.SuspendLayout();
         this.SuspendLayout();
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.ForeColor = System.Drawing.Color.Black;
         this.label1.Name = "label1";
         // 
         // labelStartTime
         // 
         resources.ApplyResources(this.labelStartTime, "labelStartTime");
         this.labelStartTime.ForeColor = System.Drawing.Color.Black;
         this.labelStartTime.Name = "labelStartTime";
         // 
         // labelEndTime
         // 
         resources.ApplyResources(this.labelEndTime, "labelEndTime");
         this.labelEndTime.ForeColor = System.Drawing.Color.Black;
         this.labelEndTime.Name = "labelEndTime";
         // 
         // groupBox2
         // 
         resources.ApplyResources(this.groupBox2, "groupBox2");
         this.groupBox2.Controls.Add(this.labelSubscribersNotFound);
         this.groupBox2.Controls.Add(this.label7);
         this.groupBox2.Controls.Add(this.labelIgnored);
         this.groupBox2.Controls.Add(this.label6);
         this.groupBox2.Controls.Add(this.labelEmailCommandCount);
         this.groupBox2.Controls.Add(this.labelSubscribedCount);
         this.groupBox2.Controls.Add(this.labelDetectedSubscribers);
         this.groupBox2.Controls.Add(this.labelUnsubscribedCount);
         this.groupBox2.Controls.Add(this.label5);
         this.groupBox2.Controls.Add(this.labelSubscribedCountVal);
         this.groupBox2.Controls.Add(this.linkLabelErrorLog);
         this.groupBox2.Controls.Add(this.labelUnsubscribedCountVal);
         this.groupBox2.Controls.Add(this.labelExceptionsCount);
         this.groupBox2.Controls.Add(this.labelCommands);
         this.groupBox2.Controls.Add(this.label4);
         this.groupBox2.Controls.Add(this.label3);
         this.groupBox2.Controls.Add(this.labelWordNotFound);
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.TabStop = false;
         // 
         // labelSubscribersNotFound
         // 
         resources.ApplyResources(this.labelSubscribersNotFound, "labelSubscribersNotFound");
         this.labelSubscribersNotFound.ForeColor = System.Drawing.Color.Black;
         this.labelSubscribersNotFound.Name = "labelSubscribersNotFound";
         this.labelSubscribersNotFound.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // label7
         // 
         resources.ApplyResources(this.label7, "label7");
         this.label7.ForeColor = System.Drawing.Color.Black;
         this.label7.Name = "label7";
         // 
         // labelIgnored
         // 
         resources.ApplyResources(this.labelIgnored, "labelIgnored");
         this.labelIgnored.ForeColor = System.Drawing.Color.Black;
         this.labelIgnored.Name = "labelIgnored";
         this.labelIgnored.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // label6
         // 
         resources.ApplyResources(this.label6, "label6");
         this.label6.ForeColor = System.Drawing.Color.Black;
         this.label6.Name = "label6";
         // 
         // labelEmailCommandCount
         // 
         resources.ApplyResources(this.labelEmailCommandCount, "labelEmailCommandCount");
         this.labelEmailCommandCount.ForeColor = System.Drawing.Color.Black;
         this.labelEmailCommandCount.Name = "labelEmailCommandCount";
         // 
         // labelSubscribedCount
         // 
         resources.ApplyResources(this.labelSubscribedCount, "labelSubscribedCount");
         this.labelSubscribedCount.ForeColor = System.Drawing.Color.Black;
         this.labelSubscribedCount.Name = "labelSubscribedCount";
         // 
         // labelDetectedSubscribers
         // 
         resources.ApplyResources(this.labelDetectedSubscribers, "labelDetectedSubscribers");
         this.labelDetectedSubscribers.ForeColor = System.Drawing.Color.Black;
         this.labelDetectedSubscribers.Name = "labelDetectedSubscribers";
         this.labelDetectedSubscribers.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // labelUnsubscribedCount
         // 
         resources.ApplyResources(this.labelUnsubscribedCount, "labelUnsubscribedCount");
         this.labelUnsubscribedCount.ForeColor = System.Drawing.Color.Black;
         this.labelUnsubscribedCount.Name = "labelUnsubscribedCount";
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.ForeColor = System.Drawing.Color.Black;
         this.label5.Name = "label5";
         // 
         // labelSubscribedCountVal
         // 
         resources.ApplyResources(this.labelSubscribedCountVal, "labelSubscribedCountVal");
         this.labelSubscribedCountVal.ForeColor = System.Drawing.Color.Black;
         this.labelSubscribedCountVal.Name = "labelSubscribedCountVal";
         this.labelSubscribedCountVal.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // linkLabelErrorLog
         // 
         resources.ApplyResources(this.linkLabelErrorLog, "linkLabelErrorLog");
         this.linkLabelErrorLog.ForeColor = System.Drawing.Color.Gray;
         this.linkLabelErrorLog.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
         this.linkLabelErrorLog.Name = "linkLabelErrorLog";
         this.linkLabelErrorLog.TabStop = true;
         this.linkLabelErrorLog.UseCompatibleTextRendering = true;
         this.linkLabelErrorLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelErrorLog_LinkClicked);
         // 
         // labelUnsubscribedCountVal
         // 
         resources.ApplyResources(this.labelUnsubscribedCountVal, "labelUnsubscribedCountVal");
         this.labelUnsubscribedCountVal.ForeColor = System.Drawing.Color.Black;
         this.labelUnsubscribedCountVal.Name = "labelUnsubscribedCountVal";
         this.labelUnsubscribedCountVal.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // labelExceptionsCount
         // 
         resources.ApplyResources(this.labelExceptionsCount, "labelExceptionsCount");
         this.labelExceptionsCount.ForeColor = System.Drawing.Color.Black;
         this.labelExceptionsCount.Name = "labelExceptionsCount";
         this.labelExceptionsCount.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // labelCommands
         // 
         resources.ApplyResources(this.labelCommands, "labelCommands");
         this.labelCommands.ForeColor = System.Drawing.Color.Black;
         this.labelCommands.Name = "labelCommands";
         this.labelCommands.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.ForeColor = System.Drawing.Color.Black;
         this.label4.Name = "label4";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.ForeColor = System.Drawing.Color.Black;
         this.label3.Name = "label3";
         // 
         // labelWordNotFound
         // 
         resources.ApplyResources(this.labelWordNotFound, "labelWordNotFound");
         this.labelWordNotFound.ForeColor = System.Drawing.Color.Black;
         this.labelWordNotFound.Name = "labelWordNotFound";
         this.labelWordNotFound.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // groupBox1
         // 
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Controls.Add(this.labelStartTimeVal);
         this.groupBox1.Controls.Add(this.labelStartTime);
         this.groupBox1.Controls.Add(this.labelEndTime);
         this.groupBox1.Controls.Add(this.labelEndTimeVal);
         this.groupBox1.Controls.Add(this.labelTime);
         this.groupBox1.Controls.Add(this.labelTimeValue);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // labelStartTimeVal
         // 
         resources.ApplyResources(this.labelStartTimeVal, "labelStartTimeVal");
         this.labelStartTimeVal.ForeColor = System.Drawing.Color.Black;
         this.labelStartTimeVal.Name = "labelStartTimeVal";
         // 
         // labelEndTimeVal
         // 
         resources.ApplyResources(this.labelEndTimeVal, "labelEndTimeVal");
         this.labelEndTimeVal.ForeColor = System.Drawing.Color.Black;
         this.labelEndTimeVal.Name = "labelEndTimeVal";
         // 
         // labelTime
         // 
         resources.ApplyResources(this.labelTime, "labelTime");
         this.labelTime.ForeColor = System.Drawing.Color.Black;
         this.labelTime.Name = "labelTime";
         // 
         // labelTimeValue
         // 
         resources.ApplyResources(this.labelTimeValue, "labelTimeValue");
         this.labelTimeValue.ForeColor = System.Drawing.Color.Black;
         this.labelTimeValue.Name = "labelTimeValue";
         // 
         // labelEmailReadCountVal
         // 
         resources.ApplyResources(this.labelEmailReadCountVal, "labelEmailReadCountVal");
         this.labelEmailReadCountVal.ForeColor = System.Drawing.Color.Black;
         this.labelEmailReadCountVal.Name = "labelEmailReadCountVal";
         this.labelEmailReadCountVal.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // labelEmailRecords
         // 
         resources.ApplyResources(this.labelEmailRecords, "labelEmailRecords");
         this.labelEmailRecords.ForeColor = System.Drawing.Color.Black;
         this.labelEmailRecords.Name = "labelEmailRecords";
         this.labelEmailRecords.Tag = global::TalsaNix.Properties.Resources.GenderUndefined;
         // 
         // labelProcessedSourcesDesc
         // 
         resources.ApplyResources(this.labelProcessedSourcesDesc, "labelProcessedSourcesDesc");
         this.labelProcessedSourcesDesc.ForeColor = System.Drawing.Color.Black;
         this.labelProcessedSourcesDesc.Name = "labelProcessedSourcesDesc";
         // 
         // labelProcessedRecords
         // 
         resources.ApplyResources(this.labelProcessedRecords, "labelProcessedRecords");
         this.labelProcessedRecords.ForeColor = System.Drawing.Color.Black;
         this.labelProcessedRecords.Name = "labelProcessedRecords";
         // 
         // groupBox3
         // 
         resources.ApplyResources(this.groupBox3, "groupBox3");
         this.groupBox3.Controls.Add(this.labelProcessedSourcesDesc);
         this.groupBox3.Controls.Add(this.labelProcessedRecords);
         this.groupBox3.Controls.Add(this.labelEmailReadCountVal);
         this.groupBox3.Controls.Add(this.labelEmailRecords);
         this.groupBox3.Name = "groupBox3";
         this.groupBox3.TabStop = false;
         // 
         // flowLayoutPanelWarning
         // 
         resources.ApplyResources(this.flowLayoutPanelWarning, "flowLayoutPanelWarning");
         this.flowLayoutPanelWarning.Controls.Add(this.labelWarning);
         this.flowLayoutPanelWarning.Controls.Add(this.linkLabelWarning);
         this.flowLayoutPanelWarning.Name = "flowLayoutPanelWarning";
         // 
         // labelWarning
         // 
         resources.ApplyResources(this.labelWarning, "labelWarning");
         this.labelWarning.Name = "labelWarning";
         // 
         // linkLabelWarning
         // 
         resources.ApplyResources(this.linkLabelWarning, "linkLabelWarning");
         this.linkLabelWarning.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
         this.linkLabelWarning.Name = "linkLabelWarning";
         this.linkLabelWarning.TabStop = true;
         this.linkLabelWarning.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWarning_LinkClicked);
         // 
         // C_AutoImportPanel
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.flowLayoutPanelWarning);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.groupBox2);
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.groupBox3);
         this.Name = "C_AutoImportPanel";
         this.groupBox2.ResumeLayout(false);
         this.groupBox2.PerformLayout();
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.groupBox3.ResumeLayout(false);
         this.groupBox3.PerformLayout();
         this.flowLayoutPanelWarning.ResumeLayout(false);
         this.flowLayoutPanelWarning.PerformLayout();
         this.ResumeLayout(false);
      }

      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label labelStartTime;
      private System.Windows.Forms.Label labelEndTime;
      private System.Windows.Forms.GroupBox groupBox2;
      private System.Windows.Forms.Label labelEmailCommandCount;
      private System.Windows.Forms.Label labelSubscribedCount;
      private System.Windows.Forms.Label labelDetectedSubscribers;
      private System.Windows.Forms.Label labelUnsubscribedCount;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label labelSubscribedCountVal;
      private System.Windows.Forms.LinkLabel linkLabelErrorLog;
      private System.Windows.Forms.Label labelUnsubscribedCountVal;
      private System.Windows.Forms.Label labelExceptionsCount;
      private System.Windows.Forms.Label labelCommands;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label labelWordNotFound;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Label labelStartTimeVal;
      private System.Windows.Forms.Label labelEndTimeVal;
      private System.Windows.Forms.Label labelTime;
      private System.Windows.Forms.Label labelTimeValue;
      private System.Windows.Forms.Label labelEmailReadCountVal;
      private System.Windows.Forms.Label labelEmailRecords;
      private System.Windows.Forms.Label labelProcessedSourcesDesc;
      private System.Windows.Forms.Label labelProcessedRecords;
      private System.Windows.Forms.GroupBox groupBox3;
      private System.Windows.Forms.Label labelIgnored;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label labelSubscribersNotFound;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelWarning;
      private System.Windows.Forms.Label labelWarning;
      private System.Windows.Forms.LinkLabel linkLabelWarning;
   }
}
