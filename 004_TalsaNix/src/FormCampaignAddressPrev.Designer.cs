
namespace TalsaNix
{
    partial class FormCampaignAddressPrev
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCampaignAddressPrev));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelEmailPreview = new System.Windows.Forms.Label();
            this.dataGridViewSubscriber = new I_DataGridView();
            this.i_DBNavigatorSubcribers = new I_DBNavigator();
            this.labelSubscriberCount = new System.Windows.Forms.Label();
            this.comboBoxPrevievType = new System.Windows.Forms.ComboBox();
            this.labelPrevievType = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_MiddleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Country = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.City = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Street = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Gender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_DateOfBirth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Company = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReturnCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnReturnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSubscriber)).BeginInit();
            this.SuspendLayout();
            // 
            // labelEmailPreview
            // 
            resources.ApplyResources(this.labelEmailPreview, "labelEmailPreview");
            this.labelEmailPreview.ForeColor = System.Drawing.Color.Black;
            this.labelEmailPreview.Name = "labelEmailPreview";
            this.labelEmailPreview.Click += new System.EventHandler(this.labelEmailPreview_Click);
            // 
            // dataGridViewSubscriber
            // 
            this.dataGridViewSubscriber.AllowUserToAddRows = false;
            this.dataGridViewSubscriber.AllowUserToDeleteRows = false;
            this.dataGridViewSubscriber.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dataGridViewSubscriber, "dataGridViewSubscriber");
            this.dataGridViewSubscriber.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSubscriber.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewSubscriber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewSubscriber.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Email,
            this.FirstName,
            this.Subs_MiddleName,
            this.LastName,
            this.Subs_Country,
            this.City,
            this.Subs_Street,
            this.Subs_Title,
            this.Subs_Gender,
            this.Subs_DateOfBirth,
            this.Subs_Company,
            this.ColumnReturnCount,
            this.ColumnReturnDate});
            this.dataGridViewSubscriber.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewSubscriber.DataSourceFull = null;
            this.dataGridViewSubscriber.DBNavigator = this.i_DBNavigatorSubcribers;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewSubscriber.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewSubscriber.EnableHeadersVisualStyles = false;
            this.dataGridViewSubscriber.I_AutoGenerateColumns = true;
            this.dataGridViewSubscriber.I_ColumnHeadersHeightMinimal = 30;
            this.dataGridViewSubscriber.I_SortColumnAndOrder = "";
            this.dataGridViewSubscriber.IndexStart = 0;
            this.dataGridViewSubscriber.Name = "dataGridViewSubscriber";
            this.dataGridViewSubscriber.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSubscriber.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewSubscriber.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSubscriber.SettingsException = null;
            this.dataGridViewSubscriber.SettingsImage = global::TalsaNix.Properties.Resources.GridSaveB16;
            this.dataGridViewSubscriber.SettingsName = "Grid_AddressPreview";
            this.dataGridViewSubscriber.OnSortChange += new I_DataGridView.OnSortChangeHandler(this.dataGridViewEmailPreview_OnSortChange);
            this.dataGridViewSubscriber.OnEdit += new I_DataGridView.EditHandler(this.dataGridViewEmailPreview_OnEdit);
            this.dataGridViewSubscriber.OnRowsPerPageChanged += new System.EventHandler(this.dataGridViewSubscriber_OnRowsPerPageChanged);
            this.dataGridViewSubscriber.OnRecordCountChanged += new System.EventHandler(this.dataGridViewEmailPreview_OnRecordCountChanged);
            this.dataGridViewSubscriber.OnLoadCache += new System.EventHandler<C_DataGridView.TEventCache>(this.dataGridViewEmailPreview_OnLoadCache);
            this.dataGridViewSubscriber.OnGetRecordCount += new System.EventHandler<C_DataGridView.TEventRecordCount>(this.dataGridViewEmailPreview_OnGetRecordCount);
            // 
            // i_DBNavigatorSubcribers
            // 
            resources.ApplyResources(this.i_DBNavigatorSubcribers, "i_DBNavigatorSubcribers");
            this.i_DBNavigatorSubcribers.BackColor = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigatorSubcribers.BackColorButtons = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigatorSubcribers.DataGridView = this.dataGridViewSubscriber;
            this.i_DBNavigatorSubcribers.ForeColor = System.Drawing.Color.White;
            this.i_DBNavigatorSubcribers.Name = "i_DBNavigatorSubcribers";
            this.i_DBNavigatorSubcribers.PageCurrent = 1;
            this.i_DBNavigatorSubcribers.RecordCurrentNo = 0;
            this.i_DBNavigatorSubcribers.RecordTotalCount = 0;
            this.i_DBNavigatorSubcribers.RecordViewOnPage = 20;
            this.i_DBNavigatorSubcribers.StartRowNoOnCurrentPage = 1;
            this.i_DBNavigatorSubcribers.TotalPageDescription = "from {0} pages ";
            this.i_DBNavigatorSubcribers.OnPageChange += new I_DBNavigator.OnPageChangeHandler(this.i_DBNavigator1_OnPageChange);
            this.i_DBNavigatorSubcribers.Load += new System.EventHandler(this.i_DBNavigator1_Load);
            // 
            // labelSubscriberCount
            // 
            resources.ApplyResources(this.labelSubscriberCount, "labelSubscriberCount");
            this.labelSubscriberCount.ForeColor = System.Drawing.Color.Black;
            this.labelSubscriberCount.Name = "labelSubscriberCount";
            // 
            // comboBoxPrevievType
            // 
            this.comboBoxPrevievType.ForeColor = System.Drawing.Color.Black;
            this.comboBoxPrevievType.FormattingEnabled = true;
            this.comboBoxPrevievType.Items.AddRange(new object[] {
            resources.GetString("comboBoxPrevievType.Items"),
            resources.GetString("comboBoxPrevievType.Items1")});
            resources.ApplyResources(this.comboBoxPrevievType, "comboBoxPrevievType");
            this.comboBoxPrevievType.Name = "comboBoxPrevievType";
            this.comboBoxPrevievType.SelectedIndexChanged += new System.EventHandler(this.comboBoxPrevievType_SelectedIndexChanged);
            // 
            // labelPrevievType
            // 
            resources.ApplyResources(this.labelPrevievType, "labelPrevievType");
            this.labelPrevievType.ForeColor = System.Drawing.Color.Black;
            this.labelPrevievType.Name = "labelPrevievType";
            // 
            // buttonExport
            // 
            resources.ApplyResources(this.buttonExport, "buttonExport");
            this.buttonExport.BackColor = System.Drawing.Color.DarkGray;
            this.buttonExport.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExport.ForeColor = System.Drawing.Color.White;
            this.buttonExport.Image = global::TalsaNix.Properties.Resources.ExportW20;
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.UseVisualStyleBackColor = false;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.BackColor = System.Drawing.Color.DarkGray;
            this.buttonEdit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEdit.ForeColor = System.Drawing.Color.White;
            this.buttonEdit.Image = global::TalsaNix.Properties.Resources.PencilW20;
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // Email
            // 
            this.Email.DataPropertyName = "Subs_Email";
            resources.ApplyResources(this.Email, "Email");
            this.Email.Name = "Email";
            this.Email.ReadOnly = true;
            // 
            // FirstName
            // 
            this.FirstName.DataPropertyName = "Subs_FirstName";
            resources.ApplyResources(this.FirstName, "FirstName");
            this.FirstName.Name = "FirstName";
            this.FirstName.ReadOnly = true;
            // 
            // Subs_MiddleName
            // 
            this.Subs_MiddleName.DataPropertyName = "Subs_MiddleName";
            resources.ApplyResources(this.Subs_MiddleName, "Subs_MiddleName");
            this.Subs_MiddleName.Name = "Subs_MiddleName";
            this.Subs_MiddleName.ReadOnly = true;
            // 
            // LastName
            // 
            this.LastName.DataPropertyName = "Subs_LastName";
            resources.ApplyResources(this.LastName, "LastName");
            this.LastName.Name = "LastName";
            this.LastName.ReadOnly = true;
            // 
            // Subs_Country
            // 
            this.Subs_Country.DataPropertyName = "Subs_Country";
            resources.ApplyResources(this.Subs_Country, "Subs_Country");
            this.Subs_Country.Name = "Subs_Country";
            this.Subs_Country.ReadOnly = true;
            // 
            // City
            // 
            this.City.DataPropertyName = "Subs_City";
            resources.ApplyResources(this.City, "City");
            this.City.Name = "City";
            this.City.ReadOnly = true;
            // 
            // Subs_Street
            // 
            this.Subs_Street.DataPropertyName = "Subs_Street";
            resources.ApplyResources(this.Subs_Street, "Subs_Street");
            this.Subs_Street.Name = "Subs_Street";
            this.Subs_Street.ReadOnly = true;
            // 
            // Subs_Title
            // 
            this.Subs_Title.DataPropertyName = "Subs_Title";
            resources.ApplyResources(this.Subs_Title, "Subs_Title");
            this.Subs_Title.Name = "Subs_Title";
            this.Subs_Title.ReadOnly = true;
            // 
            // Subs_Gender
            // 
            resources.ApplyResources(this.Subs_Gender, "Subs_Gender");
            this.Subs_Gender.Name = "Subs_Gender";
            this.Subs_Gender.ReadOnly = true;
            // 
            // Subs_DateOfBirth
            // 
            this.Subs_DateOfBirth.DataPropertyName = "Subs_DateOfBirth";
            resources.ApplyResources(this.Subs_DateOfBirth, "Subs_DateOfBirth");
            this.Subs_DateOfBirth.Name = "Subs_DateOfBirth";
            this.Subs_DateOfBirth.ReadOnly = true;
            // 
            // Subs_Company
            // 
            this.Subs_Company.DataPropertyName = "Subs_Company";
            resources.ApplyResources(this.Subs_Company, "Subs_Company");
            this.Subs_Company.Name = "Subs_Company";
            this.Subs_Company.ReadOnly = true;
            // 
            // ColumnReturnCount
            // 
            this.ColumnReturnCount.DataPropertyName = "Subs_ReturnCount";
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            this.ColumnReturnCount.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.ColumnReturnCount, "ColumnReturnCount");
            this.ColumnReturnCount.Name = "ColumnReturnCount";
            this.ColumnReturnCount.ReadOnly = true;
            // 
            // ColumnReturnDate
            // 
            this.ColumnReturnDate.DataPropertyName = "Subs_ReturnBackDateReceived";
            resources.ApplyResources(this.ColumnReturnDate, "ColumnReturnDate");
            this.ColumnReturnDate.Name = "ColumnReturnDate";
            this.ColumnReturnDate.ReadOnly = true;
            // 
            // FormCampaignAddressPrev
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.labelPrevievType);
            this.Controls.Add(this.comboBoxPrevievType);
            this.Controls.Add(this.labelSubscriberCount);
            this.Controls.Add(this.labelEmailPreview);
            this.Controls.Add(this.i_DBNavigatorSubcribers);
            this.Controls.Add(this.dataGridViewSubscriber);
            this.Name = "FormCampaignAddressPrev";
            this.ReturnFromChildForm += new I_Form.ReturnFromChildFormHandler(this.FormCampaignAddressPrev_ReturnFromChildForm);
            this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormCampaignAddressPrev_ShowFormFirst_IForm);
            this.ResizeEnd_IForm += new I_Form.ResizeEnd_IFormHandler(this.FormCampaignAddressPrev_ResizeEnd_IForm);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCampaignAddressPrev_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSubscriber)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelEmailPreview;
        private System.Windows.Forms.Label labelSubscriberCount;
        private I_DataGridView dataGridViewSubscriber;
        private I_DBNavigator i_DBNavigatorSubcribers;
        private System.Windows.Forms.ComboBox comboBoxPrevievType;
        private System.Windows.Forms.Label labelPrevievType;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Email;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_MiddleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Country;
        private System.Windows.Forms.DataGridViewTextBoxColumn City;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Street;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Gender;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_DateOfBirth;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Company;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReturnCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReturnDate;
    }
}
