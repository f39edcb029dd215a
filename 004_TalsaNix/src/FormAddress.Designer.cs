namespace TalsaNix
{
    partial class FormAddress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddress));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.dataGridViewSubscriber = new TalsaNix.I_DataGridView();
            this.Subs_Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_FirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_MiddleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_LastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Salutation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_DateAdded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_DateUnsubscribe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_ReturnCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_ReturnBackDateReceived = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Occupation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Company = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_PhoneNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_FaxNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_MobileNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Street = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_City = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_PostalCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_State = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Country = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_CountryCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Text1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Text2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Text3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNumber1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNumber2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_BarCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_DateStatusChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_DateOfBirth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Gender = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCreditCard = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCredit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDiscount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_Import_GUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RowNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subscribed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Subs_GUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.i_DBNavigatorSubcribers = new TalsaNix.I_DBNavigator();
            this.comboBoxSubscriberList = new System.Windows.Forms.ComboBox();
            this.labelSubscribers = new System.Windows.Forms.Label();
            this.labelSubscriberLists = new System.Windows.Forms.Label();
            this.buttonEditSubscribeList = new System.Windows.Forms.Button();
            this.buttonMore = new System.Windows.Forms.Button();
            this.labelSubscriberCount = new System.Windows.Forms.Label();
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.c_FilterPanelSubscriber = new ZalnoLin.C_FilterPanel();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.buttonFilterCancel = new System.Windows.Forms.Button();
            this.buttonFilterApply = new System.Windows.Forms.Button();
            this.buttonFilterSet = new System.Windows.Forms.Button();
            this.buttonImport = new System.Windows.Forms.Button();
            this.comboBoxSubscribersViewType = new System.Windows.Forms.ComboBox();
            this.contextMenuStripMore = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.importWBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.returnedMessagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.massChangeOfFieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFilteredAddressesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSubscriber)).BeginInit();
            this.panelFilter.SuspendLayout();
            this.contextMenuStripMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCopy
            // 
            resources.ApplyResources(this.buttonCopy, "buttonCopy");
            this.buttonCopy.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCopy.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCopy.ForeColor = System.Drawing.Color.White;
            this.buttonCopy.Image = global::TalsaNix.Properties.Resources.CopyDocumentW20;
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.BackColor = System.Drawing.Color.DarkGray;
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
            this.buttonEdit.BackColor = System.Drawing.Color.DarkGray;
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
            this.buttonNew.BackColor = System.Drawing.Color.DarkGray;
            this.buttonNew.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNew.ForeColor = System.Drawing.Color.White;
            this.buttonNew.Image = global::TalsaNix.Properties.Resources.NewDocumentW20;
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // dataGridViewSubscriber
            // 
            this.dataGridViewSubscriber.AllowUserToAddRows = false;
            this.dataGridViewSubscriber.AllowUserToOrderColumns = true;
            resources.ApplyResources(this.dataGridViewSubscriber, "dataGridViewSubscriber");
            this.dataGridViewSubscriber.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewSubscriber.CachePagesCount = 51;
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
            this.Subs_Email,
            this.Subs_FirstName,
            this.Subs_MiddleName,
            this.Subs_LastName,
            this.Subs_Title,
            this.Subs_Salutation,
            this.Subs_DateAdded,
            this.Subs_DateUnsubscribe,
            this.Subs_ReturnCount,
            this.Subs_ReturnBackDateReceived,
            this.Subs_Occupation,
            this.Subs_Company,
            this.Subs_PhoneNumber,
            this.Subs_FaxNumber,
            this.Subs_MobileNumber,
            this.Subs_Street,
            this.Subs_City,
            this.Subs_PostalCode,
            this.Subs_State,
            this.Subs_Country,
            this.Subs_CountryCode,
            this.Subs_Text1,
            this.Subs_Text2,
            this.Subs_Text3,
            this.ColumnNumber1,
            this.ColumnNumber2,
            this.Subs_Status,
            this.Subs_BarCode,
            this.Subs_DateStatusChange,
            this.Subs_DateOfBirth,
            this.Subs_Gender,
            this.ColumnCreditCard,
            this.ColumnCode,
            this.ColumnCredit,
            this.ColumnDiscount,
            this.Subs_Import_GUID,
            this.RowNum,
            this.Subscribed,
            this.Subs_ID,
            this.Subs_GUID});
            this.dataGridViewSubscriber.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGridViewSubscriber.DataSourceFull = null;
            this.dataGridViewSubscriber.DBNavigator = this.i_DBNavigatorSubcribers;
            this.dataGridViewSubscriber.EnableHeadersVisualStyles = false;
            this.dataGridViewSubscriber.I_AutoGenerateColumns = true;
            this.dataGridViewSubscriber.I_ColumnHeadersHeightMinimal = 30;
            this.dataGridViewSubscriber.I_SortColumnAndOrder = "";
            this.dataGridViewSubscriber.IndexStart = 0;
            this.dataGridViewSubscriber.Name = "dataGridViewSubscriber";
            this.dataGridViewSubscriber.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewSubscriber.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            this.dataGridViewSubscriber.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewSubscriber.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSubscriber.SettingsException = null;
            this.dataGridViewSubscriber.SettingsImage = global::TalsaNix.Properties.Resources.GridSaveB16;
            this.dataGridViewSubscriber.SettingsName = "Grid_Address";
            this.dataGridViewSubscriber.OnSortChange += new TalsaNix.I_DataGridView.OnSortChangeHandler(this.dataGridViewSubscriber_OnSortChange);
            this.dataGridViewSubscriber.OnInsert += new TalsaNix.I_DataGridView.InsertHandler(this.Insert);
            this.dataGridViewSubscriber.OnEdit += new TalsaNix.I_DataGridView.EditHandler(this.Edit);
            this.dataGridViewSubscriber.OnDelete += new TalsaNix.I_DataGridView.DeleteHandler(this.Delete);
            this.dataGridViewSubscriber.OnRowsPerPageChanged += new System.EventHandler(this.dataGridViewSubscriber_OnRowsPerPageChanged);
            this.dataGridViewSubscriber.OnRecordCountChanged += new System.EventHandler(this.dataGridViewSubscriber_OnRecordCountChanged);
            this.dataGridViewSubscriber.OnLoadCache += new System.EventHandler<TalsaNix.C_DataGridView.TEventCache>(this.dataGridViewSubscriber_OnLoadCache);
            this.dataGridViewSubscriber.OnGetRecordCount += new System.EventHandler<TalsaNix.C_DataGridView.TEventRecordCount>(this.dataGridViewSubscriber_OnGetRecordCount);
            this.dataGridViewSubscriber.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewSubscriber_ColumnDisplayIndexChanged);
            this.dataGridViewSubscriber.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewSubscriber_DataBindingComplete);
            this.dataGridViewSubscriber.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dataGridViewSubscriber_Scroll);
            this.dataGridViewSubscriber.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewSubscriber_KeyDown);
            // 
            // Subs_Email
            // 
            this.Subs_Email.DataPropertyName = "Subs_Email";
            resources.ApplyResources(this.Subs_Email, "Subs_Email");
            this.Subs_Email.Name = "Subs_Email";
            this.Subs_Email.ReadOnly = true;
            // 
            // Subs_FirstName
            // 
            this.Subs_FirstName.DataPropertyName = "Subs_FirstName";
            resources.ApplyResources(this.Subs_FirstName, "Subs_FirstName");
            this.Subs_FirstName.Name = "Subs_FirstName";
            this.Subs_FirstName.ReadOnly = true;
            // 
            // Subs_MiddleName
            // 
            this.Subs_MiddleName.DataPropertyName = "Subs_MiddleName";
            resources.ApplyResources(this.Subs_MiddleName, "Subs_MiddleName");
            this.Subs_MiddleName.Name = "Subs_MiddleName";
            this.Subs_MiddleName.ReadOnly = true;
            // 
            // Subs_LastName
            // 
            this.Subs_LastName.DataPropertyName = "Subs_LastName";
            resources.ApplyResources(this.Subs_LastName, "Subs_LastName");
            this.Subs_LastName.Name = "Subs_LastName";
            this.Subs_LastName.ReadOnly = true;
            // 
            // Subs_Title
            // 
            this.Subs_Title.DataPropertyName = "Subs_Title";
            resources.ApplyResources(this.Subs_Title, "Subs_Title");
            this.Subs_Title.Name = "Subs_Title";
            this.Subs_Title.ReadOnly = true;
            // 
            // Subs_Salutation
            // 
            this.Subs_Salutation.DataPropertyName = "Subs_Salutation";
            resources.ApplyResources(this.Subs_Salutation, "Subs_Salutation");
            this.Subs_Salutation.Name = "Subs_Salutation";
            this.Subs_Salutation.ReadOnly = true;
            // 
            // Subs_DateAdded
            // 
            this.Subs_DateAdded.DataPropertyName = "Subs_DateAdded";
            resources.ApplyResources(this.Subs_DateAdded, "Subs_DateAdded");
            this.Subs_DateAdded.Name = "Subs_DateAdded";
            this.Subs_DateAdded.ReadOnly = true;
            // 
            // Subs_DateUnsubscribe
            // 
            this.Subs_DateUnsubscribe.DataPropertyName = "Subs_DateUnsubscribe";
            resources.ApplyResources(this.Subs_DateUnsubscribe, "Subs_DateUnsubscribe");
            this.Subs_DateUnsubscribe.Name = "Subs_DateUnsubscribe";
            this.Subs_DateUnsubscribe.ReadOnly = true;
            // 
            // Subs_ReturnCount
            // 
            this.Subs_ReturnCount.DataPropertyName = "Subs_ReturnCount";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Subs_ReturnCount.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.Subs_ReturnCount, "Subs_ReturnCount");
            this.Subs_ReturnCount.Name = "Subs_ReturnCount";
            this.Subs_ReturnCount.ReadOnly = true;
            // 
            // Subs_ReturnBackDateReceived
            // 
            this.Subs_ReturnBackDateReceived.DataPropertyName = "Subs_ReturnBackDateReceived";
            resources.ApplyResources(this.Subs_ReturnBackDateReceived, "Subs_ReturnBackDateReceived");
            this.Subs_ReturnBackDateReceived.Name = "Subs_ReturnBackDateReceived";
            this.Subs_ReturnBackDateReceived.ReadOnly = true;
            // 
            // Subs_Occupation
            // 
            this.Subs_Occupation.DataPropertyName = "Subs_Occupation";
            resources.ApplyResources(this.Subs_Occupation, "Subs_Occupation");
            this.Subs_Occupation.Name = "Subs_Occupation";
            this.Subs_Occupation.ReadOnly = true;
            // 
            // Subs_Company
            // 
            this.Subs_Company.DataPropertyName = "Subs_Company";
            resources.ApplyResources(this.Subs_Company, "Subs_Company");
            this.Subs_Company.Name = "Subs_Company";
            this.Subs_Company.ReadOnly = true;
            // 
            // Subs_PhoneNumber
            // 
            this.Subs_PhoneNumber.DataPropertyName = "Subs_PhoneNumber";
            resources.ApplyResources(this.Subs_PhoneNumber, "Subs_PhoneNumber");
            this.Subs_PhoneNumber.Name = "Subs_PhoneNumber";
            this.Subs_PhoneNumber.ReadOnly = true;
            // 
            // Subs_FaxNumber
            // 
            this.Subs_FaxNumber.DataPropertyName = "Subs_FaxNumber";
            resources.ApplyResources(this.Subs_FaxNumber, "Subs_FaxNumber");
            this.Subs_FaxNumber.Name = "Subs_FaxNumber";
            this.Subs_FaxNumber.ReadOnly = true;
            // 
            // Subs_MobileNumber
            // 
            this.Subs_MobileNumber.DataPropertyName = "Subs_MobileNumber";
            resources.ApplyResources(this.Subs_MobileNumber, "Subs_MobileNumber");
            this.Subs_MobileNumber.Name = "Subs_MobileNumber";
            this.Subs_MobileNumber.ReadOnly = true;
            // 
            // Subs_Street
            // 
            this.Subs_Street.DataPropertyName = "Subs_Street";
            resources.ApplyResources(this.Subs_Street, "Subs_Street");
            this.Subs_Street.Name = "Subs_Street";
            this.Subs_Street.ReadOnly = true;
            // 
            // Subs_City
            // 
            this.Subs_City.DataPropertyName = "Subs_City";
            resources.ApplyResources(this.Subs_City, "Subs_City");
            this.Subs_City.Name = "Subs_City";
            this.Subs_City.ReadOnly = true;
            // 
            // Subs_PostalCode
            // 
            this.Subs_PostalCode.DataPropertyName = "Subs_PostalCode";
            resources.ApplyResources(this.Subs_PostalCode, "Subs_PostalCode");
            this.Subs_PostalCode.Name = "Subs_PostalCode";
            this.Subs_PostalCode.ReadOnly = true;
            // 
            // Subs_State
            // 
            this.Subs_State.DataPropertyName = "Subs_State";
            resources.ApplyResources(this.Subs_State, "Subs_State");
            this.Subs_State.Name = "Subs_State";
            this.Subs_State.ReadOnly = true;
            // 
            // Subs_Country
            // 
            this.Subs_Country.DataPropertyName = "Subs_Country";
            resources.ApplyResources(this.Subs_Country, "Subs_Country");
            this.Subs_Country.Name = "Subs_Country";
            this.Subs_Country.ReadOnly = true;
            // 
            // Subs_CountryCode
            // 
            this.Subs_CountryCode.DataPropertyName = "Subs_CountryCode";
            resources.ApplyResources(this.Subs_CountryCode, "Subs_CountryCode");
            this.Subs_CountryCode.Name = "Subs_CountryCode";
            this.Subs_CountryCode.ReadOnly = true;
            // 
            // Subs_Text1
            // 
            this.Subs_Text1.DataPropertyName = "Subs_Text1";
            resources.ApplyResources(this.Subs_Text1, "Subs_Text1");
            this.Subs_Text1.Name = "Subs_Text1";
            this.Subs_Text1.ReadOnly = true;
            // 
            // Subs_Text2
            // 
            this.Subs_Text2.DataPropertyName = "Subs_Text2";
            resources.ApplyResources(this.Subs_Text2, "Subs_Text2");
            this.Subs_Text2.Name = "Subs_Text2";
            this.Subs_Text2.ReadOnly = true;
            // 
            // Subs_Text3
            // 
            this.Subs_Text3.DataPropertyName = "Subs_Text3";
            resources.ApplyResources(this.Subs_Text3, "Subs_Text3");
            this.Subs_Text3.Name = "Subs_Text3";
            this.Subs_Text3.ReadOnly = true;
            // 
            // ColumnNumber1
            // 
            this.ColumnNumber1.DataPropertyName = "Subs_Number1";
            resources.ApplyResources(this.ColumnNumber1, "ColumnNumber1");
            this.ColumnNumber1.Name = "ColumnNumber1";
            this.ColumnNumber1.ReadOnly = true;
            // 
            // ColumnNumber2
            // 
            this.ColumnNumber2.DataPropertyName = "Subs_Number2";
            resources.ApplyResources(this.ColumnNumber2, "ColumnNumber2");
            this.ColumnNumber2.Name = "ColumnNumber2";
            this.ColumnNumber2.ReadOnly = true;
            // 
            // Subs_Status
            // 
            this.Subs_Status.DataPropertyName = "Subs_Status";
            resources.ApplyResources(this.Subs_Status, "Subs_Status");
            this.Subs_Status.Name = "Subs_Status";
            this.Subs_Status.ReadOnly = true;
            // 
            // Subs_BarCode
            // 
            this.Subs_BarCode.DataPropertyName = "Subs_BarCode";
            resources.ApplyResources(this.Subs_BarCode, "Subs_BarCode");
            this.Subs_BarCode.Name = "Subs_BarCode";
            this.Subs_BarCode.ReadOnly = true;
            // 
            // Subs_DateStatusChange
            // 
            this.Subs_DateStatusChange.DataPropertyName = "Subs_DateStatusChange";
            resources.ApplyResources(this.Subs_DateStatusChange, "Subs_DateStatusChange");
            this.Subs_DateStatusChange.Name = "Subs_DateStatusChange";
            this.Subs_DateStatusChange.ReadOnly = true;
            // 
            // Subs_DateOfBirth
            // 
            this.Subs_DateOfBirth.DataPropertyName = "Subs_DateOfBirth";
            resources.ApplyResources(this.Subs_DateOfBirth, "Subs_DateOfBirth");
            this.Subs_DateOfBirth.Name = "Subs_DateOfBirth";
            this.Subs_DateOfBirth.ReadOnly = true;
            // 
            // Subs_Gender
            // 
            this.Subs_Gender.DataPropertyName = "Subs_Gender";
            resources.ApplyResources(this.Subs_Gender, "Subs_Gender");
            this.Subs_Gender.Name = "Subs_Gender";
            this.Subs_Gender.ReadOnly = true;
            // 
            // ColumnCreditCard
            // 
            this.ColumnCreditCard.DataPropertyName = "Subs_CreditCard";
            resources.ApplyResources(this.ColumnCreditCard, "ColumnCreditCard");
            this.ColumnCreditCard.Name = "ColumnCreditCard";
            this.ColumnCreditCard.ReadOnly = true;
            // 
            // ColumnCode
            // 
            this.ColumnCode.DataPropertyName = "Subs_Code";
            resources.ApplyResources(this.ColumnCode, "ColumnCode");
            this.ColumnCode.Name = "ColumnCode";
            this.ColumnCode.ReadOnly = true;
            // 
            // ColumnCredit
            // 
            this.ColumnCredit.DataPropertyName = "Subs_Credit";
            resources.ApplyResources(this.ColumnCredit, "ColumnCredit");
            this.ColumnCredit.Name = "ColumnCredit";
            this.ColumnCredit.ReadOnly = true;
            // 
            // ColumnDiscount
            // 
            this.ColumnDiscount.DataPropertyName = "Subs_Discount";
            resources.ApplyResources(this.ColumnDiscount, "ColumnDiscount");
            this.ColumnDiscount.Name = "ColumnDiscount";
            this.ColumnDiscount.ReadOnly = true;
            // 
            // Subs_Import_GUID
            // 
            this.Subs_Import_GUID.DataPropertyName = "Subs_Import_GUID";
            resources.ApplyResources(this.Subs_Import_GUID, "Subs_Import_GUID");
            this.Subs_Import_GUID.Name = "Subs_Import_GUID";
            this.Subs_Import_GUID.ReadOnly = true;
            // 
            // RowNum
            // 
            this.RowNum.DataPropertyName = "RowNum";
            resources.ApplyResources(this.RowNum, "RowNum");
            this.RowNum.Name = "RowNum";
            this.RowNum.ReadOnly = true;
            // 
            // Subscribed
            // 
            this.Subscribed.DataPropertyName = "Subscribed";
            resources.ApplyResources(this.Subscribed, "Subscribed");
            this.Subscribed.Name = "Subscribed";
            this.Subscribed.ReadOnly = true;
            // 
            // Subs_ID
            // 
            this.Subs_ID.DataPropertyName = "Subs_ID";
            resources.ApplyResources(this.Subs_ID, "Subs_ID");
            this.Subs_ID.Name = "Subs_ID";
            this.Subs_ID.ReadOnly = true;
            // 
            // Subs_GUID
            // 
            this.Subs_GUID.DataPropertyName = "Subs_GUID";
            resources.ApplyResources(this.Subs_GUID, "Subs_GUID");
            this.Subs_GUID.Name = "Subs_GUID";
            this.Subs_GUID.ReadOnly = true;
            // 
            // i_DBNavigatorSubcribers
            // 
            resources.ApplyResources(this.i_DBNavigatorSubcribers, "i_DBNavigatorSubcribers");
            this.i_DBNavigatorSubcribers.BackColor = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigatorSubcribers.BackColorButtons = System.Drawing.Color.WhiteSmoke;
            this.i_DBNavigatorSubcribers.DataGridView = this.dataGridViewSubscriber;
            this.i_DBNavigatorSubcribers.ForeColor = System.Drawing.Color.Black;
            this.i_DBNavigatorSubcribers.Name = "i_DBNavigatorSubcribers";
            this.i_DBNavigatorSubcribers.PageCurrent = 1;
            this.i_DBNavigatorSubcribers.RecordCurrentNo = 0;
            this.i_DBNavigatorSubcribers.RecordTotalCount = 0;
            this.i_DBNavigatorSubcribers.RecordViewOnPage = 20;
            this.i_DBNavigatorSubcribers.StartRowNoOnCurrentPage = 1;
            this.i_DBNavigatorSubcribers.TotalPageDescription = "stránok z {0}";
            this.i_DBNavigatorSubcribers.OnPageChange += new TalsaNix.I_DBNavigator.OnPageChangeHandler(this.i_DBNavigatorSubcribers_OnPageChange);
            this.i_DBNavigatorSubcribers.Load += new System.EventHandler(this.i_DBNavigatorSubcribers_Load);
            // 
            // comboBoxSubscriberList
            // 
            resources.ApplyResources(this.comboBoxSubscriberList, "comboBoxSubscriberList");
            this.comboBoxSubscriberList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSubscriberList.FormattingEnabled = true;
            this.comboBoxSubscriberList.Items.AddRange(new object[] {
            resources.GetString("comboBoxSubscriberList.Items")});
            this.comboBoxSubscriberList.Name = "comboBoxSubscriberList";
            this.comboBoxSubscriberList.SelectedIndexChanged += new System.EventHandler(this.comboBoxSubscriberList_SelectedIndexChanged);
            // 
            // labelSubscribers
            // 
            resources.ApplyResources(this.labelSubscribers, "labelSubscribers");
            this.labelSubscribers.ForeColor = System.Drawing.Color.Black;
            this.labelSubscribers.Name = "labelSubscribers";
            // 
            // labelSubscriberLists
            // 
            resources.ApplyResources(this.labelSubscriberLists, "labelSubscriberLists");
            this.labelSubscriberLists.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.labelSubscriberLists.ForeColor = System.Drawing.Color.Black;
            this.labelSubscriberLists.Name = "labelSubscriberLists";
            // 
            // buttonEditSubscribeList
            // 
            resources.ApplyResources(this.buttonEditSubscribeList, "buttonEditSubscribeList");
            this.buttonEditSubscribeList.BackColor = System.Drawing.Color.DarkGray;
            this.buttonEditSubscribeList.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonEditSubscribeList.ForeColor = System.Drawing.Color.Black;
            this.buttonEditSubscribeList.Image = global::TalsaNix.Properties.Resources.PencilW16;
            this.buttonEditSubscribeList.Name = "buttonEditSubscribeList";
            this.buttonEditSubscribeList.UseVisualStyleBackColor = false;
            this.buttonEditSubscribeList.Click += new System.EventHandler(this.buttonEditSubscribeList_Click);
            // 
            // buttonMore
            // 
            resources.ApplyResources(this.buttonMore, "buttonMore");
            this.buttonMore.BackColor = System.Drawing.Color.DarkGray;
            this.buttonMore.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonMore.ForeColor = System.Drawing.Color.White;
            this.buttonMore.Image = global::TalsaNix.Properties.Resources.MenuTriangelW16;
            this.buttonMore.Name = "buttonMore";
            this.buttonMore.UseVisualStyleBackColor = false;
            this.buttonMore.Click += new System.EventHandler(this.buttonMore_Click);
            // 
            // labelSubscriberCount
            // 
            resources.ApplyResources(this.labelSubscriberCount, "labelSubscriberCount");
            this.labelSubscriberCount.ForeColor = System.Drawing.Color.Black;
            this.labelSubscriberCount.Name = "labelSubscriberCount";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.ForeColor = System.Drawing.Color.White;
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            resources.ApplyResources(this.bindingNavigatorCountItem, "bindingNavigatorCountItem");
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveFirstItem, "bindingNavigatorMoveFirstItem");
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            resources.ApplyResources(this.bindingNavigatorMoveLastItem, "bindingNavigatorMoveLastItem");
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMoveNextItem, "bindingNavigatorMoveNextItem");
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.bindingNavigatorMovePreviousItem, "bindingNavigatorMovePreviousItem");
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            // 
            // bindingNavigatorPositionItem
            // 
            resources.ApplyResources(this.bindingNavigatorPositionItem, "bindingNavigatorPositionItem");
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            resources.ApplyResources(this.bindingNavigatorSeparator, "bindingNavigatorSeparator");
            // 
            // bindingNavigatorSeparator1
            // 
            this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            resources.ApplyResources(this.bindingNavigatorSeparator1, "bindingNavigatorSeparator1");
            // 
            // c_FilterPanelSubscriber
            // 
            resources.ApplyResources(this.c_FilterPanelSubscriber, "c_FilterPanelSubscriber");
            this.c_FilterPanelSubscriber.DataGridView = null;
            this.c_FilterPanelSubscriber.EmptyConditionName = global::TalsaNix.Properties.Resources.GenderUndefined;
            this.c_FilterPanelSubscriber.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c_FilterPanelSubscriber.ImageMinus = global::TalsaNix.Properties.Resources.MinusB16;
            this.c_FilterPanelSubscriber.ImagePlus = global::TalsaNix.Properties.Resources.PlusB16;
            this.c_FilterPanelSubscriber.Name = "c_FilterPanelSubscriber";
            this.c_FilterPanelSubscriber.SqlMode = ZalnoLin.C_FilterBoxRow.TSqlMode.MsSql;
            // 
            // panelFilter
            // 
            resources.ApplyResources(this.panelFilter, "panelFilter");
            this.panelFilter.Controls.Add(this.buttonFilterCancel);
            this.panelFilter.Controls.Add(this.buttonFilterApply);
            this.panelFilter.Controls.Add(this.c_FilterPanelSubscriber);
            this.panelFilter.Name = "panelFilter";
            // 
            // buttonFilterCancel
            // 
            resources.ApplyResources(this.buttonFilterCancel, "buttonFilterCancel");
            this.buttonFilterCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonFilterCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonFilterCancel.ForeColor = System.Drawing.Color.White;
            this.buttonFilterCancel.Image = global::TalsaNix.Properties.Resources.FilterEmptyW16;
            this.buttonFilterCancel.Name = "buttonFilterCancel";
            this.buttonFilterCancel.UseVisualStyleBackColor = false;
            this.buttonFilterCancel.Click += new System.EventHandler(this.buttonFilterCancel_Click);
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
            // buttonFilterSet
            // 
            resources.ApplyResources(this.buttonFilterSet, "buttonFilterSet");
            this.buttonFilterSet.BackColor = System.Drawing.Color.DarkGray;
            this.buttonFilterSet.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonFilterSet.ForeColor = System.Drawing.Color.White;
            this.buttonFilterSet.Image = global::TalsaNix.Properties.Resources.FilterW16;
            this.buttonFilterSet.Name = "buttonFilterSet";
            this.buttonFilterSet.UseVisualStyleBackColor = false;
            this.buttonFilterSet.Click += new System.EventHandler(this.buttonFilterSet_Click);
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.BackColor = System.Drawing.Color.DarkGray;
            this.buttonImport.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonImport.ForeColor = System.Drawing.Color.White;
            this.buttonImport.Image = global::TalsaNix.Properties.Resources.ImportW20;
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = false;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // comboBoxSubscribersViewType
            // 
            this.comboBoxSubscribersViewType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSubscribersViewType.FormattingEnabled = true;
            this.comboBoxSubscribersViewType.Items.AddRange(new object[] {
            resources.GetString("comboBoxSubscribersViewType.Items"),
            resources.GetString("comboBoxSubscribersViewType.Items1"),
            resources.GetString("comboBoxSubscribersViewType.Items2")});
            resources.ApplyResources(this.comboBoxSubscribersViewType, "comboBoxSubscribersViewType");
            this.comboBoxSubscribersViewType.Name = "comboBoxSubscribersViewType";
            this.comboBoxSubscribersViewType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSubscribersViewType_SelectedIndexChanged);
            // 
            // contextMenuStripMore
            // 
            this.contextMenuStripMore.BackColor = System.Drawing.Color.DarkGray;
            this.contextMenuStripMore.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importWBToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.returnedMessagesToolStripMenuItem,
            this.massChangeOfFieldToolStripMenuItem,
            this.deleteFilteredAddressesToolStripMenuItem});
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
            this.importWBToolStripMenuItem.Click += new System.EventHandler(this.funkcia1ToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.exportToolStripMenuItem.Image = global::TalsaNix.Properties.Resources.ExportW20;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.funkcia2ToolStripMenuItem_Click);
            // 
            // returnedMessagesToolStripMenuItem
            // 
            this.returnedMessagesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.returnedMessagesToolStripMenuItem.Name = "returnedMessagesToolStripMenuItem";
            resources.ApplyResources(this.returnedMessagesToolStripMenuItem, "returnedMessagesToolStripMenuItem");
            this.returnedMessagesToolStripMenuItem.Click += new System.EventHandler(this.returnedMessagesToolStripMenuItem_Click);
            // 
            // massChangeOfFieldToolStripMenuItem
            // 
            this.massChangeOfFieldToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.massChangeOfFieldToolStripMenuItem.Name = "massChangeOfFieldToolStripMenuItem";
            resources.ApplyResources(this.massChangeOfFieldToolStripMenuItem, "massChangeOfFieldToolStripMenuItem");
            this.massChangeOfFieldToolStripMenuItem.Click += new System.EventHandler(this.massChangeOfFieldToolStripMenuItem_Click);
            // 
            // deleteFilteredAddressesToolStripMenuItem
            // 
            this.deleteFilteredAddressesToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.deleteFilteredAddressesToolStripMenuItem.Name = "deleteFilteredAddressesToolStripMenuItem";
            resources.ApplyResources(this.deleteFilteredAddressesToolStripMenuItem, "deleteFilteredAddressesToolStripMenuItem");
            this.deleteFilteredAddressesToolStripMenuItem.Click += new System.EventHandler(this.deleteFilteredAddressesToolStripMenuItem_Click);
            // 
            // FormAddress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.comboBoxSubscribersViewType);
            this.Controls.Add(this.buttonFilterSet);
            this.Controls.Add(this.panelFilter);
            this.Controls.Add(this.i_DBNavigatorSubcribers);
            this.Controls.Add(this.labelSubscriberCount);
            this.Controls.Add(this.labelSubscriberLists);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonEditSubscribeList);
            this.Controls.Add(this.labelSubscribers);
            this.Controls.Add(this.comboBoxSubscriberList);
            this.Controls.Add(this.dataGridViewSubscriber);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonMore);
            this.Controls.Add(this.buttonCopy);
            this.Controls.Add(this.buttonNew);
            this.Name = "FormAddress";
            this.ReturnFromChildForm += new TalsaNix.I_Form.ReturnFromChildFormHandler(this.FormAddress_ReturnFromChildForm);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormAddress_ShowFormFirst);
            this.ResizeEnd_IForm += new TalsaNix.I_Form.ResizeEnd_IFormHandler(this.FormAddress_ResizeEnd_IForm);
            this.Activated += new System.EventHandler(this.FormAddress_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAddress_FormClosing);
            this.Load += new System.EventHandler(this.FormAddress_Load);
            this.Shown += new System.EventHandler(this.FormAddress_Shown);
            this.VisibleChanged += new System.EventHandler(this.FormAddress_VisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAddress_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSubscriber)).EndInit();
            this.panelFilter.ResumeLayout(false);
            this.contextMenuStripMore.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Label labelSubscribers;
        private System.Windows.Forms.Label labelSubscriberLists;
        private System.Windows.Forms.Button buttonEditSubscribeList;
        private System.Windows.Forms.Button buttonMore;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private I_DBNavigator i_DBNavigatorSubcribers;
        private ZalnoLin.C_FilterPanel c_FilterPanelSubscriber;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.Button buttonFilterCancel;
        private System.Windows.Forms.Button buttonFilterApply;
        private System.Windows.Forms.Button buttonFilterSet;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.ComboBox comboBoxSubscribersViewType;
        public System.Windows.Forms.ComboBox comboBoxSubscriberList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripMore;
        private System.Windows.Forms.ToolStripMenuItem importWBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem returnedMessagesToolStripMenuItem;
        public I_DataGridView dataGridViewSubscriber;
        private System.Windows.Forms.ToolStripMenuItem massChangeOfFieldToolStripMenuItem;
        public System.Windows.Forms.Label labelSubscriberCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Email;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_FirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_MiddleName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_LastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Title;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Salutation;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_DateAdded;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_DateUnsubscribe;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_ReturnCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_ReturnBackDateReceived;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Occupation;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Company;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_PhoneNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_FaxNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_MobileNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Street;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_City;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_PostalCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_State;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Country;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_CountryCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Text1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Text2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Text3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNumber1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNumber2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_BarCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_DateStatusChange;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_DateOfBirth;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Gender;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCreditCard;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCredit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDiscount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_Import_GUID;
        private System.Windows.Forms.DataGridViewTextBoxColumn RowNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subscribed;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Subs_GUID;
        private System.Windows.Forms.ToolStripMenuItem deleteFilteredAddressesToolStripMenuItem;
    }

}
