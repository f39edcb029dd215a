namespace TalsaNix
{
    partial class FormBlockList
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBlockList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonImport = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.dataGridViewBlockList = new I_DataGridView();
            this.Block_Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Domain = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.i_DBNavigator1 = new I_DBNavigator();
            this.comboBoxBlockFilter = new System.Windows.Forms.ComboBox();
            this.labelAddressType = new System.Windows.Forms.Label();
            this.labelBlockedAddresses = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.labelCount = new System.Windows.Forms.Label();
            this.buttonFilterSet = new System.Windows.Forms.Button();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.c_FilterPanelBlock = new ZalnoLin.C_FilterPanel();
            this.buttonFilterCancel = new System.Windows.Forms.Button();
            this.buttonFilterApply = new System.Windows.Forms.Button();
            this.buttonUnsubscribed = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBlockList)).BeginInit();
            this.panelFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.buttonImport.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonImport.ForeColor = System.Drawing.Color.White;
            this.buttonImport.Image = global::TalsaNix.Properties.Resources.ImportW20;
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDelete.ForeColor = System.Drawing.Color.White;
            this.buttonDelete.Image = global::TalsaNix.Properties.Resources.TrashW20;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEdit.ForeColor = System.Drawing.Color.White;
            this.buttonEdit.Image = global::TalsaNix.Properties.Resources.PencilW20;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.buttonNew.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.buttonNew.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNew.ForeColor = System.Drawing.Color.White;
            this.buttonNew.Image = global::TalsaNix.Properties.Resources.NewDocumentW20;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // dataGridViewBlockList
            // 
            this.dataGridViewBlockList.AllowUserToAddRows = false;
            this.dataGridViewBlockList.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dataGridViewBlockList, "dataGridViewBlockList");
            this.dataGridViewBlockList.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewBlockList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewBlockList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewBlockList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Block_Address,
            this.Domain});
            this.dataGridViewBlockList.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewBlockList.DataSourceFull = null;
            this.dataGridViewBlockList.DBNavigator = this.i_DBNavigator1;
            this.dataGridViewBlockList.EnableHeadersVisualStyles = false;
            this.dataGridViewBlockList.GridColor = System.Drawing.Color.DarkGray;
            this.dataGridViewBlockList.I_AutoGenerateColumns = true;
            this.dataGridViewBlockList.I_ColumnHeadersHeightMinimal = 30;
            this.dataGridViewBlockList.I_SortColumnAndOrder = "";
            this.dataGridViewBlockList.IndexStart = 0;
            this.dataGridViewBlockList.MultiSelect = false;
            this.dataGridViewBlockList.Name = "dataGridViewBlockList";
            this.dataGridViewBlockList.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewBlockList.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.dataGridViewBlockList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewBlockList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewBlockList.SettingsException = null;
            this.dataGridViewBlockList.SettingsImage = null;
            this.dataGridViewBlockList.SettingsName = "Grid_BlockList";
            this.dataGridViewBlockList.OnSortChange += new I_DataGridView.OnSortChangeHandler(this.dataGridViewBlockList_OnSortChange);
            this.dataGridViewBlockList.OnInsert += new I_DataGridView.InsertHandler(this.Insert);
            this.dataGridViewBlockList.OnEdit += new I_DataGridView.EditHandler(this.Edit);
            this.dataGridViewBlockList.OnDelete += new I_DataGridView.DeleteHandler(this.Delete);
            this.dataGridViewBlockList.OnRowsPerPageChanged += new System.EventHandler(this.dataGridViewBlockList_OnRowsPerPageChanged);
            // 
            // Block_Address
            // 
            this.Block_Address.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Block_Address.DataPropertyName = "Block_Address";
            resources.ApplyResources(this.Block_Address, "Block_Address");
            this.Block_Address.Name = "Block_Address";
            this.Block_Address.ReadOnly = true;
            // 
            // Domain
            // 
            this.Domain.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Domain.DataPropertyName = "Block_Domain";
            resources.ApplyResources(this.Domain, "Domain");
            this.Domain.Name = "Domain";
            this.Domain.ReadOnly = true;
            // 
            // i_DBNavigator1
            // 
            resources.ApplyResources(this.i_DBNavigator1, "i_DBNavigator1");
            this.i_DBNavigator1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigator1.BackColorButtons = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigator1.DataGridView = null;
            this.i_DBNavigator1.ForeColor = System.Drawing.Color.White;
            this.i_DBNavigator1.Name = "i_DBNavigator1";
            this.i_DBNavigator1.PageCurrent = 1;
            this.i_DBNavigator1.RecordCurrentNo = 0;
            this.i_DBNavigator1.RecordTotalCount = 0;
            this.i_DBNavigator1.RecordViewOnPage = 20;
            this.i_DBNavigator1.StartRowNoOnCurrentPage = 1;
            this.i_DBNavigator1.TotalPageDescription = "from {0} pages ";
            this.i_DBNavigator1.OnPageChange += new I_DBNavigator.OnPageChangeHandler(this.i_DBNavigatorBLockList_OnPageChange);
            // 
            // comboBoxBlockFilter
            // 
            resources.ApplyResources(this.comboBoxBlockFilter, "comboBoxBlockFilter");
            this.comboBoxBlockFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBlockFilter.ForeColor = System.Drawing.Color.Black;
            this.comboBoxBlockFilter.FormattingEnabled = true;
            this.comboBoxBlockFilter.Items.AddRange(new object[] {
            resources.GetString("comboBoxBlockFilter.Items"),
            resources.GetString("comboBoxBlockFilter.Items1"),
            resources.GetString("comboBoxBlockFilter.Items2")});
            this.comboBoxBlockFilter.Name = "comboBoxBlockFilter";
            this.comboBoxBlockFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxBlockFilter_SelectedIndexChanged);
            // 
            // labelAddressType
            // 
            resources.ApplyResources(this.labelAddressType, "labelAddressType");
            this.labelAddressType.ForeColor = System.Drawing.Color.Black;
            this.labelAddressType.Name = "labelAddressType";
            // 
            // labelBlockedAddresses
            // 
            resources.ApplyResources(this.labelBlockedAddresses, "labelBlockedAddresses");
            this.labelBlockedAddresses.ForeColor = System.Drawing.Color.Black;
            this.labelBlockedAddresses.Name = "labelBlockedAddresses";
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.buttonExport.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExport.ForeColor = System.Drawing.Color.White;
            this.buttonExport.Image = global::TalsaNix.Properties.Resources.ExportW20;
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // labelCount
            // 
            resources.ApplyResources(this.labelCount, "labelCount");
            this.labelCount.Name = "labelCount";
            // 
            // buttonFilterSet
            // 
            resources.ApplyResources(this.buttonFilterSet, "buttonFilterSet");
            this.buttonFilterSet.BackColor = System.Drawing.Color.WhiteSmoke;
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
            this.panelFilter.Controls.Add(this.c_FilterPanelBlock);
            this.panelFilter.Controls.Add(this.buttonFilterCancel);
            this.panelFilter.Controls.Add(this.buttonFilterApply);
            this.panelFilter.Name = "panelFilter";
            // 
            // c_FilterPanelBlock
            // 
            resources.ApplyResources(this.c_FilterPanelBlock, "c_FilterPanelBlock");
            this.c_FilterPanelBlock.DataGridView = this.dataGridViewBlockList;
            this.c_FilterPanelBlock.EmptyConditionName = global::TalsaNix.Properties.Resources.GenderUndefined;
            this.c_FilterPanelBlock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c_FilterPanelBlock.ImageMinus = global::TalsaNix.Properties.Resources.MinusB16;
            this.c_FilterPanelBlock.ImagePlus = global::TalsaNix.Properties.Resources.PlusB16;
            ((System.Windows.Forms.Control)this.c_FilterPanelBlock).Name = "c_FilterPanelBlock";
            this.c_FilterPanelBlock.SqlMode = ZalnoLin.C_FilterBoxRow.TSqlMode.MsSql;
            // 
            // buttonFilterCancel
            // 
            resources.ApplyResources(this.buttonFilterCancel, "buttonFilterCancel");
            this.buttonFilterCancel.BackColor = System.Drawing.Color.WhiteSmoke;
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
            this.buttonFilterApply.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonFilterApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonFilterApply.ForeColor = System.Drawing.Color.Black;
            this.buttonFilterApply.Image = global::TalsaNix.Properties.Resources.FilterW16;
            this.buttonFilterApply.Name = "buttonFilterApply";
            this.buttonFilterApply.UseVisualStyleBackColor = false;
            this.buttonFilterApply.Click += new System.EventHandler(this.buttonFilterApply_Click);
            // 
            // buttonUnsubscribed
            // 
            resources.ApplyResources(this.buttonUnsubscribed, "buttonUnsubscribed");
            this.buttonUnsubscribed.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
            this.buttonUnsubscribed.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonUnsubscribed.ForeColor = System.Drawing.Color.White;
            this.buttonUnsubscribed.Image = global::TalsaNix.Properties.Resources.BlockListW26;
            this.buttonUnsubscribed.Name = "buttonUnsubscribed";
            this.buttonUnsubscribed.UseVisualStyleBackColor = false;
            this.buttonUnsubscribed.Click += new System.EventHandler(this.buttonUnsubscribed_Click);
            // 
            // FormBlockList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.buttonUnsubscribed);
            this.Controls.Add(this.buttonFilterSet);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.i_DBNavigator1);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.labelBlockedAddresses);
            this.Controls.Add(this.labelAddressType);
            this.Controls.Add(this.comboBoxBlockFilter);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.dataGridViewBlockList);
            this.Name = "FormBlockList";
            this.ReturnFromChildForm += new I_Form.ReturnFromChildFormHandler(this.FormBlockList_ReturnFromChildForm);
            this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormBlockList_ShowFormFirst);
            this.ResizeEnd_IForm += new I_Form.ResizeEnd_IFormHandler(this.FormBlockList_ResizeEndI_Form);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBlockList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewBlockList)).EndInit();
            this.panelFilter.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Label labelAddressType;
        private System.Windows.Forms.Label labelBlockedAddresses;
        private System.Windows.Forms.Button buttonExport;
        private I_DBNavigator i_DBNavigator1;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Button buttonFilterSet;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.Button buttonFilterCancel;
        private System.Windows.Forms.Button buttonFilterApply;
        private ZalnoLin.C_FilterPanel c_FilterPanelBlock;
        public System.Windows.Forms.ComboBox comboBoxBlockFilter;
        private System.Windows.Forms.DataGridViewTextBoxColumn Block_Address;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Domain;
        public I_DataGridView dataGridViewBlockList;
        private System.Windows.Forms.Button buttonUnsubscribed;
    }
}
