namespace TalsaNix {
    partial class FormCampaign {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private I_DataGridView dataGridViewCampaign;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonEditCampaignGroup;
        private System.Windows.Forms.Label labelCampaignGroup;
        private System.Windows.Forms.ComboBox comboBoxCampaignGroup;
        private I_DBNavigator i_DBNavigator1;
        private System.Windows.Forms.Label labelCampaign;
        private System.Windows.Forms.Label labelCount;
        private ZalnoLin.C_FilterPanel c_FilterPanelBlock;
        private System.Windows.Forms.Button buttonFilterSet;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.Button buttonFilterCancel;
        private System.Windows.Forms.Button buttonFilterApply;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.Button buttonMore;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMore;
        private System.Windows.Forms.ToolStripMenuItem importWBToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn CampaignName;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn Address_List;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_DateCreated;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_DateSchedule;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_DateLastRun;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_DateModified;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_FromEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_FromName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_GUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Camp_ID;





        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCampaign));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewCampaign = new I_DataGridView();
            this.CampaignName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RowNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Address_List = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_DateCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_DateSchedule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_DateLastRun = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_DateModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_FromEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_FromName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_GUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Camp_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.i_DBNavigator1 = new I_DBNavigator();
            this.buttonStart = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonEditCampaignGroup = new System.Windows.Forms.Button();
            this.labelCampaignGroup = new System.Windows.Forms.Label();
            this.comboBoxCampaignGroup = new System.Windows.Forms.ComboBox();
            this.labelCampaign = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.c_FilterPanelBlock = new ZalnoLin.C_FilterPanel();
            this.buttonFilterSet = new System.Windows.Forms.Button();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.buttonFilterCancel = new System.Windows.Forms.Button();
            this.buttonFilterApply = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.buttonMore = new System.Windows.Forms.Button();
            this.contextMenuStripMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.importWBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCampaign)).BeginInit();
            this.panelFilter.SuspendLayout();
            this.contextMenuStripMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewCampaign
            // 
            this.dataGridViewCampaign.AllowUserToAddRows = false;
            this.dataGridViewCampaign.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dataGridViewCampaign, "dataGridViewCampaign");
            this.dataGridViewCampaign.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCampaign.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCampaign.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewCampaign.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CampaignName,
            this.RowNum,
            this.Address_List,
            this.Camp_Number,
            this.Camp_DateCreated,
            this.Camp_DateSchedule,
            this.Camp_DateLastRun,
            this.Camp_DateModified,
            this.Camp_FromEmail,
            this.Camp_FromName,
            this.Camp_GUID,
            this.Camp_ID});
            this.dataGridViewCampaign.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewCampaign.DataSourceFull = null;
            this.dataGridViewCampaign.DBNavigator = this.i_DBNavigator1;
            this.dataGridViewCampaign.EnableHeadersVisualStyles = false;
            this.dataGridViewCampaign.I_AutoGenerateColumns = true;
            this.dataGridViewCampaign.I_ColumnHeadersHeightMinimal = 30;
            this.dataGridViewCampaign.I_SortColumnAndOrder = "";
            this.dataGridViewCampaign.IndexStart = 0;
            this.dataGridViewCampaign.Name = "dataGridViewCampaign";
            this.dataGridViewCampaign.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCampaign.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCampaign.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCampaign.SettingsException = null;
            this.dataGridViewCampaign.SettingsImage = global::TalsaNix.Properties.Resources.GridSaveB16;
            this.dataGridViewCampaign.SettingsName = "Grid_Campaign";
            this.dataGridViewCampaign.OnSortChange += new I_DataGridView.OnSortChangeHandler(this.dataGridViewCampaign_OnSortChange);
            this.dataGridViewCampaign.OnInsert += new I_DataGridView.InsertHandler(this.dataGridViewCampaign_OnInsert);
            this.dataGridViewCampaign.OnEdit += new I_DataGridView.EditHandler(this.Edit);
            this.dataGridViewCampaign.OnDelete += new I_DataGridView.DeleteHandler(this.Delete);
            this.dataGridViewCampaign.OnRowsPerPageChanged += new System.EventHandler(this.dataGridViewCampaign_OnRowsPerPageChanged);
            this.dataGridViewCampaign.OnRecordCountChanged += new System.EventHandler(this.dataGridViewCampaign_OnRecordCountChanged);
            this.dataGridViewCampaign.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCampaign_CellContentClick);
            this.dataGridViewCampaign.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewCampaign_DataBindingComplete);
            // 
            // CampaignName
            // 
            this.CampaignName.DataPropertyName = "Camp_Name";
            resources.ApplyResources(this.CampaignName, "CampaignName");
            this.CampaignName.Name = "CampaignName";
            this.CampaignName.ReadOnly = true;
            this.CampaignName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // RowNum
            // 
            this.RowNum.DataPropertyName = "RowNum";
            resources.ApplyResources(this.RowNum, "RowNum");
            this.RowNum.Name = "RowNum";
            this.RowNum.ReadOnly = true;
            // 
            // Address_List
            // 
            this.Address_List.DataPropertyName = "Address_List";
            resources.ApplyResources(this.Address_List, "Address_List");
            this.Address_List.Name = "Address_List";
            this.Address_List.ReadOnly = true;
            // 
            // Camp_Number
            // 
            this.Camp_Number.DataPropertyName = "Camp_Number";
            resources.ApplyResources(this.Camp_Number, "Camp_Number");
            this.Camp_Number.Name = "Camp_Number";
            this.Camp_Number.ReadOnly = true;
            // 
            // Camp_DateCreated
            // 
            this.Camp_DateCreated.DataPropertyName = "Camp_DateCreated";
            resources.ApplyResources(this.Camp_DateCreated, "Camp_DateCreated");
            this.Camp_DateCreated.Name = "Camp_DateCreated";
            this.Camp_DateCreated.ReadOnly = true;
            // 
            // Camp_DateSchedule
            // 
            this.Camp_DateSchedule.DataPropertyName = "Camp_DateSchedule";
            resources.ApplyResources(this.Camp_DateSchedule, "Camp_DateSchedule");
            this.Camp_DateSchedule.Name = "Camp_DateSchedule";
            this.Camp_DateSchedule.ReadOnly = true;
            // 
            // Camp_DateLastRun
            // 
            this.Camp_DateLastRun.DataPropertyName = "Camp_DateLastRun";
            resources.ApplyResources(this.Camp_DateLastRun, "Camp_DateLastRun");
            this.Camp_DateLastRun.Name = "Camp_DateLastRun";
            this.Camp_DateLastRun.ReadOnly = true;
            // 
            // Camp_DateModified
            // 
            this.Camp_DateModified.DataPropertyName = "Camp_DateModified";
            resources.ApplyResources(this.Camp_DateModified, "Camp_DateModified");
            this.Camp_DateModified.Name = "Camp_DateModified";
            this.Camp_DateModified.ReadOnly = true;
            // 
            // Camp_FromEmail
            // 
            this.Camp_FromEmail.DataPropertyName = "Camp_FromEmail";
            resources.ApplyResources(this.Camp_FromEmail, "Camp_FromEmail");
            this.Camp_FromEmail.Name = "Camp_FromEmail";
            this.Camp_FromEmail.ReadOnly = true;
            // 
            // Camp_FromName
            // 
            this.Camp_FromName.DataPropertyName = "Camp_FromName";
            resources.ApplyResources(this.Camp_FromName, "Camp_FromName");
            this.Camp_FromName.Name = "Camp_FromName";
            this.Camp_FromName.ReadOnly = true;
            // 
            // Camp_GUID
            // 
            this.Camp_GUID.DataPropertyName = "Camp_GUID";
            resources.ApplyResources(this.Camp_GUID, "Camp_GUID");
            this.Camp_GUID.Name = "Camp_GUID";
            this.Camp_GUID.ReadOnly = true;
            // 
            // Camp_ID
            // 
            this.Camp_ID.DataPropertyName = "Camp_ID";
            resources.ApplyResources(this.Camp_ID, "Camp_ID");
            this.Camp_ID.Name = "Camp_ID";
            this.Camp_ID.ReadOnly = true;
            // 
            // i_DBNavigator1
            // 
            resources.ApplyResources(this.i_DBNavigator1, "i_DBNavigator1");
            this.i_DBNavigator1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigator1.BackColorButtons = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigator1.DataGridView = null;
            this.i_DBNavigator1.ForeColor = System.Drawing.Color.Black;
            this.i_DBNavigator1.Name = "i_DBNavigator1";
            this.i_DBNavigator1.PageCurrent = 1;
            this.i_DBNavigator1.RecordCurrentNo = 0;
            this.i_DBNavigator1.RecordTotalCount = 0;
            this.i_DBNavigator1.RecordViewOnPage = 20;
            this.i_DBNavigator1.StartRowNoOnCurrentPage = 1;
            this.i_DBNavigator1.TotalPageDescription = "from {0} pages ";
            this.i_DBNavigator1.OnPageChange += new I_DBNavigator.OnPageChangeHandler(this.i_DBNavigator1_OnPageChange);
            // 
            // buttonStart
            // 
            resources.ApplyResources(this.buttonStart, "buttonStart");
            this.buttonStart.BackColor = System.Drawing.Color.DarkGray;
            this.buttonStart.ForeColor = System.Drawing.Color.Black;
            this.buttonStart.Image = global::TalsaNix.Properties.Resources.Start20;
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = false;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // buttonNew
            // 
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.buttonNew.BackColor = System.Drawing.Color.DarkGray;
            this.buttonNew.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNew.ForeColor = System.Drawing.Color.Black;
            this.buttonNew.Image = global::TalsaNix.Properties.Resources.NewDocumentW20;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.BackColor = System.Drawing.Color.DarkGray;
            this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEdit.ForeColor = System.Drawing.Color.Black;
            this.buttonEdit.Image = global::TalsaNix.Properties.Resources.PencilW20;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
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
            // buttonCopy
            // 
            resources.ApplyResources(this.buttonCopy, "buttonCopy");
            this.buttonCopy.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCopy.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCopy.ForeColor = System.Drawing.Color.Black;
            this.buttonCopy.Image = global::TalsaNix.Properties.Resources.CopyDocumentW20;
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonEditCampaignGroup
            // 
            resources.ApplyResources(this.buttonEditCampaignGroup, "buttonEditCampaignGroup");
            this.buttonEditCampaignGroup.BackColor = System.Drawing.Color.DarkGray;
            this.buttonEditCampaignGroup.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEditCampaignGroup.ForeColor = System.Drawing.Color.Black;
            this.buttonEditCampaignGroup.Image = global::TalsaNix.Properties.Resources.PencilW16;
            this.buttonEditCampaignGroup.Name = "buttonEditCampaignGroup";
            this.buttonEditCampaignGroup.UseVisualStyleBackColor = false;
            this.buttonEditCampaignGroup.Click += new System.EventHandler(this.buttonEditCampaignGroup_Click);
            // 
            // labelCampaignGroup
            // 
            resources.ApplyResources(this.labelCampaignGroup, "labelCampaignGroup");
            this.labelCampaignGroup.ForeColor = System.Drawing.Color.Black;
            this.labelCampaignGroup.Name = "labelCampaignGroup";
            // 
            // comboBoxCampaignGroup
            // 
            resources.ApplyResources(this.comboBoxCampaignGroup, "comboBoxCampaignGroup");
            this.comboBoxCampaignGroup.BackColor = System.Drawing.Color.White;
            this.comboBoxCampaignGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCampaignGroup.ForeColor = System.Drawing.Color.Black;
            this.comboBoxCampaignGroup.FormattingEnabled = true;
            this.comboBoxCampaignGroup.Items.AddRange(new object[] {
            resources.GetString("comboBoxCampaignGroup.Items")});
            this.comboBoxCampaignGroup.Name = "comboBoxCampaignGroup";
            this.comboBoxCampaignGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxCampaignGroup_SelectedIndexChanged);
            // 
            // labelCampaign
            // 
            resources.ApplyResources(this.labelCampaign, "labelCampaign");
            this.labelCampaign.ForeColor = System.Drawing.Color.Black;
            this.labelCampaign.Name = "labelCampaign";
            // 
            // labelCount
            // 
            resources.ApplyResources(this.labelCount, "labelCount");
            this.labelCount.ForeColor = System.Drawing.Color.Black;
            this.labelCount.Name = "labelCount";
            // 
            // c_FilterPanelBlock
            // 
            resources.ApplyResources(this.c_FilterPanelBlock, "c_FilterPanelBlock");
            this.c_FilterPanelBlock.DataGridView = ((System.Windows.Forms.DataGridView)(this.dataGridViewCampaign));
            this.c_FilterPanelBlock.EmptyConditionName = global::TalsaNix.Properties.Resources.GenderUndefined;
            this.c_FilterPanelBlock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c_FilterPanelBlock.ImageMinus = global::TalsaNix.Properties.Resources.MinusB16;
            this.c_FilterPanelBlock.ImagePlus = global::TalsaNix.Properties.Resources.PlusB16;
            this.c_FilterPanelBlock.Name = "c_FilterPanelBlock";
            this.c_FilterPanelBlock.SqlMode = ZalnoLin.C_FilterBoxRow.TSqlMode.MsSql;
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
            // panelFilter
            // 
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Controls.Add(this.buttonFilterCancel);
            this.panelFilter.Controls.Add(this.buttonFilterApply);
            this.panelFilter.Controls.Add(this.c_FilterPanelBlock);
            this.panelFilter.Name = "panelFilter";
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
            // buttonFilterApply
            // 
            resources.ApplyResources(this.buttonFilterApply, "buttonFilterApply");
            this.buttonFilterApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonFilterApply.ForeColor = System.Drawing.Color.Black;
            this.buttonFilterApply.Image = global::TalsaNix.Properties.Resources.FilterW16;
            this.buttonFilterApply.Name = "buttonFilterApply";
            this.buttonFilterApply.UseVisualStyleBackColor = true;
            this.buttonFilterApply.Click += new System.EventHandler(this.buttonFilterApply_Click);
            // 
            // buttonDefault
            // 
            resources.ApplyResources(this.buttonDefault, "buttonDefault");
            this.buttonDefault.BackColor = System.Drawing.Color.DarkGray;
            this.buttonDefault.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDefault.ForeColor = System.Drawing.Color.Black;
            this.buttonDefault.Image = global::TalsaNix.Properties.Resources.NewDocumentW20;
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.UseVisualStyleBackColor = false;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // buttonMore
            // 
            resources.ApplyResources(this.buttonMore, "buttonMore");
            this.buttonMore.BackColor = System.Drawing.Color.DarkGray;
            this.buttonMore.ForeColor = System.Drawing.Color.Black;
            this.buttonMore.Image = global::TalsaNix.Properties.Resources.MenuTriangelW16;
            this.buttonMore.Name = "buttonMore";
            this.buttonMore.UseVisualStyleBackColor = false;
            this.buttonMore.Click += new System.EventHandler(this.buttonMore_Click);
            // 
            // contextMenuStripMore
            // 
            this.contextMenuStripMore.BackColor = System.Drawing.Color.DarkGray;
            this.contextMenuStripMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importWBToolStripMenuItem});
            this.contextMenuStripMore.Name = "contextMenuStrip1";
            this.contextMenuStripMore.ShowImageMargin = false;
            resources.ApplyResources(this.contextMenuStripMore, "contextMenuStripMore");
            this.contextMenuStripMore.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripMore_Opening);
            // 
            // importWBToolStripMenuItem
            // 
            this.importWBToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.importWBToolStripMenuItem.Image = global::TalsaNix.Properties.Resources.ImportW20;
            this.importWBToolStripMenuItem.Name = "importWBToolStripMenuItem";
            resources.ApplyResources(this.importWBToolStripMenuItem, "importWBToolStripMenuItem");
            this.importWBToolStripMenuItem.Click += new System.EventHandler(this.importWBToolStripMenuItem_Click);
            // 
            // FormCampaign
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.buttonMore);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonFilterSet);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelCampaign);
            this.Controls.Add(this.i_DBNavigator1);
            this.Controls.Add(this.buttonEditCampaignGroup);
            this.Controls.Add(this.labelCampaignGroup);
            this.Controls.Add(this.comboBoxCampaignGroup);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.dataGridViewCampaign);
            this.Name = "FormCampaign";
            this.ReturnFromChildForm += new I_Form.ReturnFromChildFormHandler(this.FormCampaign_ReturnFromChildForm);
            this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormCampaign_ShowFormFirst_IForm);
            this.ResizeEnd_IForm += new I_Form.ResizeEnd_IFormHandler(this.FormCampaign_ResizeEnd_IForm);
            this.Activated += new System.EventHandler(this.FormCampaign_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCampaign_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCampaign)).EndInit();
            this.panelFilter.ResumeLayout(false);
            this.contextMenuStripMore.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
