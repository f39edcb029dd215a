namespace TalsaNix
{
    partial class FormCampaignGroup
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
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCampaignGroup));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.dataGridViewCampaignGroup = new TalsaNix.I_DataGridView();
            this.CampG_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CampG_GUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CampG_UserGUIDs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CampG_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCampaignGroup)).BeginInit();
            this.SuspendLayout();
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
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonDelete.ForeColor = System.Drawing.Color.Black;
            this.buttonDelete.Image = global::TalsaNix.Properties.Resources.TrashW20;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // dataGridViewCampaignGroup
            // 
            this.dataGridViewCampaignGroup.AllowUserToAddRows = false;
            resources.ApplyResources(this.dataGridViewCampaignGroup, "dataGridViewCampaignGroup");
            this.dataGridViewCampaignGroup.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCampaignGroup.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewCampaignGroup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewCampaignGroup.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CampG_NAME,
            this.CampG_GUID,
            this.CampG_UserGUIDs,
            this.CampG_ID});
            this.dataGridViewCampaignGroup.DBNavigator = null;
            this.dataGridViewCampaignGroup.EnableHeadersVisualStyles = false;
            this.dataGridViewCampaignGroup.I_AutoGenerateColumns = true;
            this.dataGridViewCampaignGroup.I_ColumnHeadersHeightMinimal = 30;
            this.dataGridViewCampaignGroup.I_SortColumnAndOrder = "";
            this.dataGridViewCampaignGroup.Name = "dataGridViewCampaignGroup";
            this.dataGridViewCampaignGroup.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCampaignGroup.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewCampaignGroup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCampaignGroup.SettingsException = null;
            this.dataGridViewCampaignGroup.SettingsImage = null;
            this.dataGridViewCampaignGroup.SettingsName = "Grid_CampaignGroup";
            this.dataGridViewCampaignGroup.OnInsert += new TalsaNix.I_DataGridView.InsertHandler(this.Insert);
            this.dataGridViewCampaignGroup.OnEdit += new TalsaNix.I_DataGridView.EditHandler(this.Edit);
            this.dataGridViewCampaignGroup.OnDelete += new TalsaNix.I_DataGridView.DeleteHandler(this.Delete);
            // 
            // CampG_NAME
            // 
            this.CampG_NAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CampG_NAME.DataPropertyName = "CampG_NAME";
            resources.ApplyResources(this.CampG_NAME, "CampG_NAME");
            this.CampG_NAME.Name = "CampG_NAME";
            this.CampG_NAME.ReadOnly = true;
            // 
            // CampG_GUID
            // 
            this.CampG_GUID.DataPropertyName = "CampG_GUID";
            resources.ApplyResources(this.CampG_GUID, "CampG_GUID");
            this.CampG_GUID.Name = "CampG_GUID";
            this.CampG_GUID.ReadOnly = true;
            // 
            // CampG_UserGUIDs
            // 
            this.CampG_UserGUIDs.DataPropertyName = "CampG_UserGUIDs";
            resources.ApplyResources(this.CampG_UserGUIDs, "CampG_UserGUIDs");
            this.CampG_UserGUIDs.Name = "CampG_UserGUIDs";
            this.CampG_UserGUIDs.ReadOnly = true;
            // 
            // CampG_ID
            // 
            this.CampG_ID.DataPropertyName = "CampG_ID";
            resources.ApplyResources(this.CampG_ID, "CampG_ID");
            this.CampG_ID.Name = "CampG_ID";
            this.CampG_ID.ReadOnly = true;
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
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabStop = false;
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormCampaignGroup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.dataGridViewCampaignGroup);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonCancel);
            this.ForeColor = System.Drawing.Color.FromArgb(64, 0, 64);
            this.Name = "FormCampaignGroup";
            this.ReturnFromChildForm += new TalsaNix.I_Form.ReturnFromChildFormHandler(this.FormCampaignGroup_ReturnFromChildForm);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormCampaignGroupEdit_ShowFormFirst_IForm);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCampaignGroup)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonDelete;
        private I_DataGridView dataGridViewCampaignGroup;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn CampG_NAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn CampG_GUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn CampG_UserGUIDs;
        private System.Windows.Forms.DataGridViewTextBoxColumn CampG_ID;
    }
}
