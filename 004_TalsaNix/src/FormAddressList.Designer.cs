namespace TalsaNix
{
    partial class FormAddressList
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddressList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridViewSubscriberList = new TalsaNix.I_DataGridView();
            this.ColSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColSubsL_GUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColListName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.i_DBNavigator1 = new TalsaNix.I_DBNavigator();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonSelection = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSubscriberList)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewSubscriberList
            // 
            this.dataGridViewSubscriberList.AllowUserToAddRows = false;
            this.dataGridViewSubscriberList.AllowUserToDeleteRows = false;
            this.dataGridViewSubscriberList.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dataGridViewSubscriberList, "dataGridViewSubscriberList");
            this.dataGridViewSubscriberList.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSubscriberList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSubscriberList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewSubscriberList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColSelected,
            this.ColSubsL_GUID,
            this.ColListName});
            this.dataGridViewSubscriberList.DBNavigator = this.i_DBNavigator1;
            this.dataGridViewSubscriberList.EnableHeadersVisualStyles = false;
            this.dataGridViewSubscriberList.I_AutoGenerateColumns = true;
            this.dataGridViewSubscriberList.I_ColumnHeadersHeightMinimal = 30;
            this.dataGridViewSubscriberList.I_SortColumnAndOrder = "";
            this.dataGridViewSubscriberList.Name = "dataGridViewSubscriberList";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSubscriberList.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSubscriberList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSubscriberList.SettingsException = null;
            this.dataGridViewSubscriberList.SettingsImage = null;
            this.dataGridViewSubscriberList.SettingsName = "Grid_AddressList";
            this.dataGridViewSubscriberList.OnSortChange += new TalsaNix.I_DataGridView.OnSortChangeHandler(this.dataGridViewSubscriberList_OnSortChange);
            this.dataGridViewSubscriberList.OnInsert += new TalsaNix.I_DataGridView.InsertHandler(this.Insert);
            this.dataGridViewSubscriberList.OnEdit += new TalsaNix.I_DataGridView.EditHandler(this.Edit);
            this.dataGridViewSubscriberList.OnDelete += new TalsaNix.I_DataGridView.DeleteHandler(this.Delete);
            this.dataGridViewSubscriberList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewCampaign_CellContentClick);
            // 
            // ColSelected
            // 
            this.ColSelected.DataPropertyName = "SubsL_Select";
            resources.ApplyResources(this.ColSelected, "ColSelected");
            this.ColSelected.Name = "ColSelected";
            // 
            // ColSubsL_GUID
            // 
            this.ColSubsL_GUID.DataPropertyName = "SubsL_GUID";
            resources.ApplyResources(this.ColSubsL_GUID, "ColSubsL_GUID");
            this.ColSubsL_GUID.Name = "ColSubsL_GUID";
            // 
            // ColListName
            // 
            this.ColListName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColListName.DataPropertyName = "SubsL_Name";
            resources.ApplyResources(this.ColListName, "ColListName");
            this.ColListName.Name = "ColListName";
            this.ColListName.ReadOnly = true;
            // 
            // i_DBNavigator1
            // 
            resources.ApplyResources(this.i_DBNavigator1, "i_DBNavigator1");
            this.i_DBNavigator1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigator1.BackColorButtons = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigator1.DataGridView = this.dataGridViewSubscriberList;
            this.i_DBNavigator1.ForeColor = System.Drawing.Color.White;
            this.i_DBNavigator1.Name = "i_DBNavigator1";
            this.i_DBNavigator1.PageCurrent = 1;
            this.i_DBNavigator1.RecordCurrentNo = 0;
            this.i_DBNavigator1.RecordTotalCount = 0;
            this.i_DBNavigator1.RecordViewOnPage = 20;
            this.i_DBNavigator1.StartRowNoOnCurrentPage = 1;
            this.i_DBNavigator1.TotalPageDescription = "from {0} pages ";
            this.i_DBNavigator1.OnPageChange += new TalsaNix.I_DBNavigator.OnPageChangeHandler(this.i_DBNavigator1_OnPageChange);
            // 
            // buttonCopy
            // 
            resources.ApplyResources(this.buttonCopy, "buttonCopy");
            this.buttonCopy.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonCopy.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCopy.ForeColor = System.Drawing.Color.Black;
            this.buttonCopy.Image = global::TalsaNix.Properties.Resources.CopyDocumentW20;
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonDelete.ForeColor = System.Drawing.Color.Black;
            this.buttonDelete.Image = global::TalsaNix.Properties.Resources.TrashW20;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEdit.ForeColor = System.Drawing.Color.Black;
            this.buttonEdit.Image = global::TalsaNix.Properties.Resources.PencilW20;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonNew
            // 
            resources.ApplyResources(this.buttonNew, "buttonNew");
            this.buttonNew.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonNew.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNew.ForeColor = System.Drawing.Color.Black;
            this.buttonNew.Image = global::TalsaNix.Properties.Resources.NewDocumentW20;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonSelection
            // 
            resources.ApplyResources(this.buttonSelection, "buttonSelection");
            this.buttonSelection.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonSelection.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonSelection.ForeColor = System.Drawing.Color.Black;
            this.buttonSelection.Name = "buttonSelection";
            this.buttonSelection.UseVisualStyleBackColor = false;
            this.buttonSelection.Click += new System.EventHandler(this.buttonSelection_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabStop = false;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormAddressList
            // 
            this.AcceptButton = this.buttonSelection;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonSelection);
            this.Controls.Add(this.i_DBNavigator1);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.dataGridViewSubscriberList);
            this.Controls.Add(this.buttonCancel);
            this.Name = "FormAddressList";
            this.ReturnFromChildForm += new TalsaNix.I_Form.ReturnFromChildFormHandler(this.FormAddressList_ReturnFromChildForm);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormAddressList_ShowFormFirst_IForm);
            this.ResizeEnd_IForm += new TalsaNix.I_Form.ResizeEnd_IFormHandler(this.FormAddressList_ResizeEnd_IForm);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAddressList_FormClosing);
            this.Load += new System.EventHandler(this.FormAddressList_Load);
            this.Shown += new System.EventHandler(this.FormAddressList_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSubscriberList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private I_DataGridView dataGridViewSubscriberList;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonSelection;
        private I_DBNavigator i_DBNavigator1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColSubsL_GUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColListName;

    }
}
