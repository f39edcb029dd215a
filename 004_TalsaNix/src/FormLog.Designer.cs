namespace TalsaNix
  {
  partial class FormLog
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLog));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.panelFilter = new System.Windows.Forms.Panel();
      this.labelDateFrom = new System.Windows.Forms.Label();
      this.buttonFilterCancel = new System.Windows.Forms.Button();
      this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
      this.buttonFilterApply = new System.Windows.Forms.Button();
      this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
      this.labelDateTo = new System.Windows.Forms.Label();
      this.buttonFilterSet = new System.Windows.Forms.Button();
      this.dataGridViewLog = new I_DataGridView();
      this.ColumnLogDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnLogType = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnLogCommand = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ColumnLogData = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.bindingSourceLog = new System.Windows.Forms.BindingSource(this.components);
      this.i_DBNavigator1 = new I_DBNavigator();
      this.textBoxMessage = new System.Windows.Forms.TextBox();
      this.labelCount = new System.Windows.Forms.Label();
      this.labelCountOfRecords = new System.Windows.Forms.Label();
      this.buttonDelete = new System.Windows.Forms.Button();
      this.buttonClose = new System.Windows.Forms.Button();
      this.panelMessage = new System.Windows.Forms.Panel();
      this.panelFilter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLog)).BeginInit();
      this.panelMessage.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelFilter
      // 
      resources.ApplyResources(this.panelFilter, "panelFilter");
      this.panelFilter.Controls.Add(this.labelDateFrom);
      this.panelFilter.Controls.Add(this.buttonFilterCancel);
      this.panelFilter.Controls.Add(this.dateTimePickerFrom);
      this.panelFilter.Controls.Add(this.buttonFilterApply);
      this.panelFilter.Controls.Add(this.dateTimePickerTo);
      this.panelFilter.Controls.Add(this.labelDateTo);
      this.panelFilter.Name = "panelFilter";
      // 
      // labelDateFrom
      // 
      resources.ApplyResources(this.labelDateFrom, "labelDateFrom");
      this.labelDateFrom.Name = "labelDateFrom";
      // 
      // buttonFilterCancel
      // 
      resources.ApplyResources(this.buttonFilterCancel, "buttonFilterCancel");
      this.buttonFilterCancel.BackColor = System.Drawing.Color.DarkGray;
      this.buttonFilterCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonFilterCancel.ForeColor = System.Drawing.Color.Black;
      this.buttonFilterCancel.Image = global::TalsaNix.Properties.Resources.FilterEmptyW16;
      this.buttonFilterCancel.Name = "buttonFilterCancel";
      this.buttonFilterCancel.UseVisualStyleBackColor = false;
      this.buttonFilterCancel.Click += new System.EventHandler(this.buttonFilterCancel_Click);
      // 
      // dateTimePickerFrom
      // 
      this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      resources.ApplyResources(this.dateTimePickerFrom, "dateTimePickerFrom");
      this.dateTimePickerFrom.Name = "dateTimePickerFrom";
      // 
      // buttonFilterApply
      // 
      resources.ApplyResources(this.buttonFilterApply, "buttonFilterApply");
      this.buttonFilterApply.BackColor = System.Drawing.Color.DarkGray;
      this.buttonFilterApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonFilterApply.ForeColor = System.Drawing.Color.White;
      this.buttonFilterApply.Image = global::TalsaNix.Properties.Resources.FilterW16;
      this.buttonFilterApply.Name = "buttonFilterApply";
      this.buttonFilterApply.UseVisualStyleBackColor = false;
      this.buttonFilterApply.Click += new System.EventHandler(this.buttonFilterApply_Click);
      // 
      // dateTimePickerTo
      // 
      this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
      resources.ApplyResources(this.dateTimePickerTo, "dateTimePickerTo");
      this.dateTimePickerTo.Name = "dateTimePickerTo";
      // 
      // labelDateTo
      // 
      resources.ApplyResources(this.labelDateTo, "labelDateTo");
      this.labelDateTo.Name = "labelDateTo";
      // 
      // buttonFilterSet
      // 
      resources.ApplyResources(this.buttonFilterSet, "buttonFilterSet");
      this.buttonFilterSet.BackColor = System.Drawing.Color.DarkGray;
      this.buttonFilterSet.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonFilterSet.ForeColor = System.Drawing.Color.Black;
      this.buttonFilterSet.Image = global::TalsaNix.Properties.Resources.FilterW16;
      this.buttonFilterSet.Name = "buttonFilterSet";
      this.buttonFilterSet.UseVisualStyleBackColor = false;
      this.buttonFilterSet.Click += new System.EventHandler(this.buttonFilterSet_Click);
      // 
      // dataGridViewLog
      // 
      this.dataGridViewLog.AllowUserToAddRows = false;
      this.dataGridViewLog.AllowUserToDeleteRows = false;
      resources.ApplyResources(this.dataGridViewLog, "dataGridViewLog");
      this.dataGridViewLog.AutoGenerateColumns = false;
      this.dataGridViewLog.BackgroundColor = System.Drawing.Color.White;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewLog.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.dataGridViewLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnLogDate,
            this.ColumnLogType,
            this.ColumnLogCommand,
            this.ColumnLogData});
      this.dataGridViewLog.Cursor = System.Windows.Forms.Cursors.Default;
      this.dataGridViewLog.DataSource = this.bindingSourceLog;
      this.dataGridViewLog.DataSourceFull = null;
      this.dataGridViewLog.DBNavigator = this.i_DBNavigator1;
      this.dataGridViewLog.EnableHeadersVisualStyles = false;
      this.dataGridViewLog.GridColor = System.Drawing.Color.DarkGray;
      this.dataGridViewLog.I_AutoGenerateColumns = false;
      this.dataGridViewLog.I_ColumnHeadersHeightMinimal = 30;
      this.dataGridViewLog.I_SortColumnAndOrder = "";
      this.dataGridViewLog.IndexStart = 0;
      this.dataGridViewLog.MultiSelect = false;
      this.dataGridViewLog.Name = "dataGridViewLog";
      this.dataGridViewLog.ReadOnly = true;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.dataGridViewLog.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
      dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
      this.dataGridViewLog.RowsDefaultCellStyle = dataGridViewCellStyle3;
      this.dataGridViewLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewLog.SettingsException = null;
      this.dataGridViewLog.SettingsImage = ((System.Drawing.Image)(resources.GetObject("dataGridViewLog.SettingsImage")));
      this.dataGridViewLog.SettingsName = null;
      this.dataGridViewLog.OnSortChange += new I_DataGridView.OnSortChangeHandler(this.dataGridViewBlockList_OnSortChange);
      this.dataGridViewLog.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewLog_CellFormatting);
      this.dataGridViewLog.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridViewLog_CellPainting);
      this.dataGridViewLog.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.dataGridViewLog_RowPrePaint);
      // 
      // ColumnLogDate
      // 
      this.ColumnLogDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.ColumnLogDate.DataPropertyName = "Log_Date";
      resources.ApplyResources(this.ColumnLogDate, "ColumnLogDate");
      this.ColumnLogDate.Name = "ColumnLogDate";
      this.ColumnLogDate.ReadOnly = true;
      this.ColumnLogDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      // 
      // ColumnLogType
      // 
      this.ColumnLogType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.ColumnLogType.DataPropertyName = "Log_Type";
      resources.ApplyResources(this.ColumnLogType, "ColumnLogType");
      this.ColumnLogType.Name = "ColumnLogType";
      this.ColumnLogType.ReadOnly = true;
      this.ColumnLogType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      // 
      // ColumnLogCommand
      // 
      this.ColumnLogCommand.DataPropertyName = "Log_Command";
      resources.ApplyResources(this.ColumnLogCommand, "ColumnLogCommand");
      this.ColumnLogCommand.Name = "ColumnLogCommand";
      this.ColumnLogCommand.ReadOnly = true;
      this.ColumnLogCommand.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      // 
      // ColumnLogData
      // 
      this.ColumnLogData.DataPropertyName = "Log_Data";
      resources.ApplyResources(this.ColumnLogData, "ColumnLogData");
      this.ColumnLogData.Name = "ColumnLogData";
      this.ColumnLogData.ReadOnly = true;
      this.ColumnLogData.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      // 
      // i_DBNavigator1
      // 
      resources.ApplyResources(this.i_DBNavigator1, "i_DBNavigator1");
      this.i_DBNavigator1.BackColor = System.Drawing.Color.WhiteSmoke;
      this.i_DBNavigator1.BackColorButtons = System.Drawing.Color.DarkGray;
      this.i_DBNavigator1.DataGridView = null;
      this.i_DBNavigator1.ForeColor = System.Drawing.Color.Black;
      this.i_DBNavigator1.Name = "i_DBNavigator1";
      this.i_DBNavigator1.PageCurrent = 1;
      this.i_DBNavigator1.RecordCurrentNo = 0;
      this.i_DBNavigator1.RecordTotalCount = 0;
      this.i_DBNavigator1.RecordViewOnPage = 20;
      this.i_DBNavigator1.StartRowNoOnCurrentPage = 1;
      this.i_DBNavigator1.TotalPageDescription = "from {0} pages";
      this.i_DBNavigator1.OnPageChange += new I_DBNavigator.OnPageChangeHandler(this.i_DBNavigator1_OnPageChange);
      // 
      // textBoxMessage
      // 
      this.textBoxMessage.BackColor = System.Drawing.Color.WhiteSmoke;
      this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
      this.textBoxMessage.Name = "textBoxMessage";
      this.textBoxMessage.ReadOnly = true;
      // 
      // labelCount
      // 
      resources.ApplyResources(this.labelCount, "labelCount");
      this.labelCount.Name = "labelCount";
      // 
      // labelCountOfRecords
      // 
      resources.ApplyResources(this.labelCountOfRecords, "labelCountOfRecords");
      this.labelCountOfRecords.ForeColor = System.Drawing.Color.Black;
      this.labelCountOfRecords.Name = "labelCountOfRecords";
      // 
      // buttonDelete
      // 
      resources.ApplyResources(this.buttonDelete, "buttonDelete");
      this.buttonDelete.BackColor = System.Drawing.Color.DarkGray;
      this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonDelete.ForeColor = System.Drawing.Color.Black;
      this.buttonDelete.Image = global::TalsaNix.Properties.Resources.TrashW20;
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.UseVisualStyleBackColor = false;
      this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
      // 
      // buttonClose
      // 
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.buttonClose, "buttonClose");
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.TabStop = false;
      this.buttonClose.UseVisualStyleBackColor = true;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // panelMessage
      // 
      resources.ApplyResources(this.panelMessage, "panelMessage");
      this.panelMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelMessage.Controls.Add(this.textBoxMessage);
      this.panelMessage.Name = "panelMessage";
      // 
      // FormLog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.CancelButton = this.buttonClose;
      this.Controls.Add(this.panelMessage);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.labelCount);
      this.Controls.Add(this.labelCountOfRecords);
      this.Controls.Add(this.buttonFilterSet);
      this.Controls.Add(this.panelFilter);
      this.Controls.Add(this.i_DBNavigator1);
      this.Controls.Add(this.dataGridViewLog);
      this.Controls.Add(this.buttonClose);
      this.Name = "FormLog";
      this.ReturnFromChildForm += new I_Form.ReturnFromChildFormHandler(this.FormLog_ReturnFromChildForm);
      this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormLog_ShowFormFirst_IForm);
      this.ResizeEnd_IForm += new I_Form.ResizeEnd_IFormHandler(this.FormLog_ResizeEnd_IForm);
      this.panelFilter.ResumeLayout(false);
      this.panelFilter.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLog)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceLog)).EndInit();
      this.panelMessage.ResumeLayout(false);
      this.panelMessage.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

      }

    private System.Windows.Forms.Panel panelFilter;
    private System.Windows.Forms.Button buttonFilterCancel;
    private System.Windows.Forms.Button buttonFilterApply;
    private I_DataGridView dataGridViewLog;
    private I_DBNavigator i_DBNavigator1;
    private System.Windows.Forms.Button buttonFilterSet;
    private System.Windows.Forms.TextBox textBoxMessage;
    private System.Windows.Forms.BindingSource bindingSourceLog;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogDate;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogType;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogCommand;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLogData;
    private System.Windows.Forms.Label labelCount;
    private System.Windows.Forms.Label labelCountOfRecords;
    private System.Windows.Forms.DateTimePicker dateTimePickerTo;
    private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.Label labelDateFrom;
    private System.Windows.Forms.Label labelDateTo;
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.Panel panelMessage;
    }
  }
