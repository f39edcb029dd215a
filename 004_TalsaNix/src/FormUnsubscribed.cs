/*
 * Shows a paged, sortable grid of unsubscribed e-mail addresses joined to their subscriber list
 * name, and lets the user add or delete entries. LoadData is the single refresh path: it clears
 * the in-memory table, recounts matching rows, builds a page query for the active connection type
 * and fills the table behind the binding source and grid. The combo box, filter panel, sorting,
 * paging, resizing and returning from a child form all end in LoadData. The navigator's page size
 * must be set from the grid before loading, since each query's row bounds come from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TalsaNix.Properties;
using System.Data.SqlClient;
using ZalnoLin;
using System.Data.Common;


namespace TalsaNix
{
  public class FormUnsubscribed : I_Form 
  {
    private bool runEvent = true;
    private Guid currentRowGUID;

    /// <summary>
    /// Holds only the rows of the current page; it is cleared and refilled on every load, and
    /// deletions are written back from it.
    /// </summary>
    private DataTable _tableUnsubscribe = new DataTable("Table_Unsubscribe");
    private BindingSource _bindingSourceUnsubscribe;

    private System.ComponentModel.IContainer components;
    private Button buttonImport;
    private Button buttonDelete;
    private Button buttonEdit;
    private Button buttonNew;
    private Label labelAddressType;
    private Label labelBlockedAddresses;
    private Button buttonExport;
    private I_DBNavigator i_DBNavigator1;
    private Label labelCount;
    private Button buttonFilterSet;
    private Panel panelFilter;
    private Button buttonFilterCancel;
    private Button buttonFilterApply;
    private bool _Filtered;

    private C_FilterPanel c_FilterPanelUnsubscribe;
    public ComboBox comboBoxUnsubscribeList;
    public I_DataGridView dataGridViewUnsubscribe;
    private DataGridViewTextBoxColumn Unsub_Email;
    private DataGridViewTextBoxColumn ColumnAdressList;
    /// <summary>
    /// Returns only the filter panel's own SQL condition, without the list-type condition that
    /// GetUnsubscribeWhere adds.
    /// </summary>
    public string Filter
    {
      get { return c_FilterPanelUnsubscribe.Sql; }
    }

    public FormUnsubscribed()
    {
      try
      {
        InitializeComponent();
        I_FormUtils.SetColorLineOnControl(this, null);
        I_FormUtils.SetColorLineOnControl(this, panelFilter);

        // The handler is detached while the default index is set so no query runs during
        // construction; the first load happens when the form is first shown.
        comboBoxUnsubscribeList.SelectedIndexChanged -= comboBoxUnsubscribeListFilter_SelectedIndexChanged;
        comboBoxUnsubscribeList.SelectedIndex = 0;
        comboBoxUnsubscribeList.SelectedIndexChanged += comboBoxUnsubscribeListFilter_SelectedIndexChanged;

        _bindingSourceUnsubscribe = new BindingSource(_tableUnsubscribe, null);
        dataGridViewUnsubscribe.AutoGenerateColumns = false;
        dataGridViewUnsubscribe.DataSource = _bindingSourceUnsubscribe;
      }
      catch (Exception ex)
      {
        C_Exception.ShowException(ex);
      }
    }

    public BindingSource BindingSourceUnsubscribe
    {
      get { return _bindingSourceUnsubscribe; }
      set { _bindingSourceUnsubscribe = value; }
    }

    private void LoadData()
    {
      string info = "";
      string sortColumnAndOrder = "";
      try
      {
        _tableUnsubscribe.Clear();

        // An empty sort string means no column was chosen, so rows are ordered by address.
        if (dataGridViewUnsubscribe.I_SortColumnAndOrder == "")
        {
          sortColumnAndOrder = "Unsub_Email";
        }
        else
        {
          sortColumnAndOrder = dataGridViewUnsubscribe.I_SortColumnAndOrder;
        }

        CountInfo();
        // Page bounds are concatenated here, while {0} and {1} are filled later by string.Format;
        // for StartRowNo 21 and MaxRowNo 40 the outer filter keeps RowNum 21 through 40.
        string sql = @"
SELECT * FROM 
(SELECT ROW_NUMBER() OVER (ORDER BY {1}) AS RowNum,B.Unsub_Guid, B.Unsub_Email, B.Unsub_Date, SubsL_Name FROM Table_Unsubscribe AS B Left join Table_SubscriberList ON
  Unsub_SubsLGuid = SubsL_Guid {0}) AS S1 WHERE S1.RowNum >= " + i_DBNavigator1.StartRowNoOnCurrentPage + " AND S1.RowNum <= " + i_DBNavigator1.MaxRowNoOnCurrentPage + " ORDER BY " + sortColumnAndOrder;

        // For a Firebird connection the query is replaced by one that pages with FIRST and SKIP
        // instead of ROW_NUMBER.
        if (Program.DataModul.DbConnection is FirebirdSql.Data.FirebirdClient.FbConnection)
        {
          sql = @"
SELECT FIRST {3} SKIP {2} rdb$get_context('USER_TRANSACTION', 'row#') as row_number,
rdb$set_context('USER_TRANSACTION', 'row#', coalesce(cast(rdb$get_context('USER_TRANSACTION', 'row#') as integer), 0) + 1) AS pom,
B.Unsub_Guid, B.Unsub_Email, B.Unsub_Date, SubsL_Name FROM Table_Unsubscribe AS B Left join Table_SubscriberList ON
  Unsub_SubsLGuid = SubsL_Guid {0} ORDER BY {1}
";
        }

        // The same arguments serve both queries; {2} and {3} are used only by the Firebird form,
        // where StartRowNo 21 and MaxRowNo 40 give SKIP 20 and FIRST 20.
        info = string.Format(sql, this.GetUnsubscribeWhere(), sortColumnAndOrder, i_DBNavigator1.StartRowNoOnCurrentPage - 1, i_DBNavigator1.MaxRowNoOnCurrentPage - i_DBNavigator1.StartRowNoOnCurrentPage + 1);

        Program.DataModul.Fill(_tableUnsubscribe, info, null);
      }
      catch (Exception ex)
      {
        C_Exception.ShowException(ex);
      }
    }



    /// <summary>
    /// Builds the WHERE clause shared by the count and page queries, or an empty string when
    /// nothing restricts the rows. Index 1 keeps entries with no list, index 2 entries bound to a
    /// list, any other index adds nothing; with index 2 and panel condition X the result is "WHERE
    /// (Unsub_SubsLGuid is Not null) AND (X)".
    /// </summary>
    private string GetUnsubscribeWhere()
    {
      string sql = "";

      switch (comboBoxUnsubscribeList.SelectedIndex)
      {
        case 1: { sql = "(Unsub_SubsLGuid is null)"; } break;
        case 2: { sql = "(Unsub_SubsLGuid is Not null)"; } break;
        default: { sql = ""; } break;
      }

      // The panel condition counts only while the filter is on and has produced non-empty SQL.
      if (Filtered == true && string.IsNullOrEmpty(c_FilterPanelUnsubscribe.Sql) == false)
      {
        Global_FunLib.Replace(c_FilterPanelUnsubscribe.Sql, "Unsub_AddressList", "SubsL_Name");
        if (sql == "")
        {
          sql = c_FilterPanelUnsubscribe.Sql;
        }
        else
        {
          sql = sql + " AND (" + c_FilterPanelUnsubscribe.Sql + ")";
        }
      }
      
      if (string.IsNullOrEmpty(sql) == false)
      {
        sql = "WHERE " + sql;
      }

      return sql;
    }

    /// <summary>
    /// Uses the same join and WHERE as LoadData so the navigator's total and the count label match
    /// the pageable rows.
    /// </summary>
    private void CountInfo()
    {
      string sql = "SELECT Count(*) FROM Table_Unsubscribe Left join Table_SubscriberList ON Unsub_SubsLGuid = SubsL_Guid " + GetUnsubscribeWhere();
      i_DBNavigator1.RecordTotalCount = (int)C_DataModul.GetRecCount(Program.DataModul.DbConnection, sql);
      labelCount.Text = i_DBNavigator1.RecordTotalCount.ToString();
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
      Insert();
    }

    /// <summary>
    /// Without block-list edit rights the restriction dialog is shown and nothing opens. The add
    /// form gets this form as parent, so returning from it reloads the page.
    /// </summary>
    private void Insert()
    {
      if (Program.Options.UserRights.BlockListEditEnabled == false)
      {
        FormUserRestriction.ShowFormDialog();
        return;
      }

      try
      {
        I_FormUtils.ShowForm(formTypeIndex.FormUnsubscribeAdd, formOpenState.None, this);
      }
      catch (Exception ex)
      {
        C_Exception.ShowException(ex);
      }
    }

    /// <summary>
    /// Asks twice, the second time naming the address; if building that text throws, the second
    /// dialog still appears with an empty message. After removal the table goes to DataModul.Update
    /// and the count is refreshed, without reloading the page.
    /// </summary>
    private void Delete()
    {
      if (Program.Options.UserRights.BlockListEditEnabled == false)
      {
        FormUserRestriction.ShowFormDialog();
        return;
      }

      try
      {
        if (_bindingSourceUnsubscribe.Current == null)
        {
          return;
        }

        if (I_MessageBox.Show(Resources.DeleteUnsubscriptionConfirm, Resources.WarningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
          string msg = "";
          try
          {
            msg = string.Format(Resources.DeleteUnsubscription, Global_FunLib.GetFieldValueString((DataRowView)_bindingSourceUnsubscribe.Current, "Unsub_Email"));
          }
          catch
          {

          }
          if (I_MessageBox.Show(msg, Resources.WarningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
          {

            _bindingSourceUnsubscribe.RemoveCurrent();
            UpdateTable();
            CountInfo();
          }
        }
      }
      catch (Exception ex)
      {
        C_Exception.ShowException(ex);
      }
    }

    private void UpdateTable()
    {
      Program.DataModul.Update(_tableUnsubscribe);
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
      Edit();
    }

    private void Edit()
    {
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
      dataGridViewUnsubscribe.DeleteCurentRow();
    }

    private void comboBoxUnsubscribeListFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
      LoadData();
    }

    private void buttonExport_Click(object sender, EventArgs e)
    {
      BlockListExport();
    }

    private void BlockListExport()
    {
 
    }

    /// <summary>
    /// CalcRecordOnPage is given the grid before the first load, and the filter panel is bound to
    /// the grid afterwards.
    /// </summary>
    private void FormUnsubscribe_ShowFormFirst(I_Form form)
    {
      i_DBNavigator1.CalcRecordOnPage(dataGridViewUnsubscribe);
      LoadData();
      dataGridViewUnsubscribe.Focus();
      c_FilterPanelUnsubscribe.DataGridView = dataGridViewUnsubscribe;
    }

    private void FormUnsubscribe_ReturnFromChildForm(I_Form form)
    {
      i_DBNavigator1.CalcRecordOnPage(dataGridViewUnsubscribe);
      LoadData();
      try
      {
        // Tries to reselect the row for currentRowGUID in the reloaded page; any exception from
        // the lookup is ignored and the position stays as the reload left it.
        _bindingSourceUnsubscribe.Position = _bindingSourceUnsubscribe.Find("Block_GUID", currentRowGUID.ToString("N"));
      }
      catch
      {

      }
      dataGridViewUnsubscribe.Focus();
    }

    private void i_DBNavigatorBLockList_OnPageChange()
    {
      LoadData();
    }

    private void FormUnsubscribe_ResizeEndI_Form(I_Form form)
    {
      i_DBNavigator1.CalcRecordOnPage(dataGridViewUnsubscribe);
      LoadData();
    }

    /// <summary>
    /// Turning the filter on only shows the panel; rows reload when Apply or Cancel is clicked. The
    /// set button and the panel are never visible together.
    /// </summary>
    public bool Filtered
    {
      get { return _Filtered; }
      set
      {
        _Filtered = value;
        panelFilter.Visible = value;
        buttonFilterSet.Visible = !value;
      }
    }

    private void buttonFilterCancel_Click(object sender, EventArgs e)
    {
      Filtered = false;
      LoadData();
    }

    private void buttonFilterApply_Click(object sender, EventArgs e)
    {
      LoadData();
    }

    private void buttonFilterSet_Click(object sender, EventArgs e)
    {
      Filtered = true;
    }

    private void dataGridViewUnsubscribe_OnSortChange()
    {
      LoadData();
    }

    private void buttonImport_Click(object sender, EventArgs e)
    {

    }

    private void FormUnsubscribe_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        I_FormUtils.CloseForm(this);
      }
    }

    private void dataGridViewUnsubscribe_OnRowsPerPageChanged(object sender, EventArgs e)
    {
      // The navigator takes the grid's page size before reloading, because LoadData's page bounds
      // come from it.
      i_DBNavigator1.RecordViewOnPage = dataGridViewUnsubscribe.RowsPerPage;
      LoadData();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Besides layout, wires the grid's sort, insert, edit, delete and page-size events, the
    /// navigator's page change, the combo box and the form's first-show, return, resize and key
    /// events to the handlers above; the list column shows fixed text where SubsL_Name is null.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUnsubscribed));
      DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle rowHeaderCellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle rowsCellStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle addressListCellStyle = new DataGridViewCellStyle();
      this.buttonImport = new Button();
      this.buttonDelete = new Button();
      this.buttonEdit = new Button();
      this.buttonNew = new Button();
      this.dataGridViewUnsubscribe = new I_DataGridView();
      this.Unsub_Email = new DataGridViewTextBoxColumn();
      this.ColumnAdressList = new DataGridViewTextBoxColumn();
      this.i_DBNavigator1 = new I_DBNavigator();
      this.comboBoxUnsubscribeList = new ComboBox();
      this.labelAddressType = new Label();
      this.labelBlockedAddresses = new Label();
      this.buttonExport = new Button();
      this.labelCount = new Label();
      this.buttonFilterSet = new Button();
      this.panelFilter = new Panel();
      this.c_FilterPanelUnsubscribe = new C_FilterPanel();
      this.buttonFilterCancel = new Button();
      this.buttonFilterApply = new Button();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUnsubscribe)).BeginInit();
      this.panelFilter.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonImport
      // 
      resources.ApplyResources(this.buttonImport, "buttonImport");
      this.buttonImport.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
      this.buttonImport.DialogResult = DialogResult.Cancel;
      this.buttonImport.ForeColor = System.Drawing.Color.White;
      this.buttonImport.Image = Resources.ImportW20;
      this.buttonImport.Name = "buttonImport";
      this.buttonImport.UseVisualStyleBackColor = false;
      this.buttonImport.Click += new EventHandler(this.buttonImport_Click);
      // 
      // buttonDelete
      // 
      resources.ApplyResources(this.buttonDelete, "buttonDelete");
      this.buttonDelete.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
      this.buttonDelete.DialogResult = DialogResult.Cancel;
      this.buttonDelete.ForeColor = System.Drawing.Color.White;
      this.buttonDelete.Image = Resources.TrashW20;
      this.buttonDelete.Name = "buttonDelete";
      this.buttonDelete.UseVisualStyleBackColor = false;
      this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
      // 
      // buttonEdit
      // 
      resources.ApplyResources(this.buttonEdit, "buttonEdit");
      this.buttonEdit.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
      this.buttonEdit.DialogResult = DialogResult.Cancel;
      this.buttonEdit.ForeColor = System.Drawing.Color.White;
      this.buttonEdit.Image = Resources.PencilW20;
      this.buttonEdit.Name = "buttonEdit";
      this.buttonEdit.UseVisualStyleBackColor = false;
      this.buttonEdit.Click += new EventHandler(this.buttonEdit_Click);
      // 
      // buttonNew
      // 
      resources.ApplyResources(this.buttonNew, "buttonNew");
      this.buttonNew.BackColor = System.Drawing.Color.FromArgb(181, 27, 68);
      this.buttonNew.DialogResult = DialogResult.Cancel;
      this.buttonNew.ForeColor = System.Drawing.Color.White;
      this.buttonNew.Image = Resources.NewDocumentW20;
      this.buttonNew.Name = "buttonNew";
      this.buttonNew.UseVisualStyleBackColor = false;
      this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
      // 
      // dataGridViewUnsubscribe
      // 
      this.dataGridViewUnsubscribe.AllowUserToAddRows = false;
      this.dataGridViewUnsubscribe.AllowUserToDeleteRows = false;
      resources.ApplyResources(this.dataGridViewUnsubscribe, "dataGridViewUnsubscribe");
      this.dataGridViewUnsubscribe.BackgroundColor = System.Drawing.Color.White;
      headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      headerCellStyle.BackColor = System.Drawing.Color.White;
      headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
      headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      headerCellStyle.WrapMode = DataGridViewTriState.True;
      this.dataGridViewUnsubscribe.ColumnHeadersDefaultCellStyle = headerCellStyle;
      this.dataGridViewUnsubscribe.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
      this.dataGridViewUnsubscribe.Columns.AddRange(new DataGridViewColumn[] {
            this.Unsub_Email,
            this.ColumnAdressList});
      this.dataGridViewUnsubscribe.Cursor = Cursors.Default;
      this.dataGridViewUnsubscribe.DataSourceFull = null;
      this.dataGridViewUnsubscribe.DBNavigator = this.i_DBNavigator1;
      this.dataGridViewUnsubscribe.EnableHeadersVisualStyles = false;
      this.dataGridViewUnsubscribe.GridColor = System.Drawing.Color.DarkGray;
      this.dataGridViewUnsubscribe.I_AutoGenerateColumns = true;
      this.dataGridViewUnsubscribe.I_ColumnHeadersHeightMinimal = 30;
      this.dataGridViewUnsubscribe.I_SortColumnAndOrder = "";
      this.dataGridViewUnsubscribe.IndexStart = 0;
      this.dataGridViewUnsubscribe.MultiSelect = false;
      this.dataGridViewUnsubscribe.Name = "dataGridViewUnsubscribe";
      this.dataGridViewUnsubscribe.ReadOnly = true;
      rowHeaderCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      rowHeaderCellStyle.BackColor = System.Drawing.Color.White;
      rowHeaderCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
      rowHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
      rowHeaderCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      rowHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      rowHeaderCellStyle.WrapMode = DataGridViewTriState.True;
      this.dataGridViewUnsubscribe.RowHeadersDefaultCellStyle = rowHeaderCellStyle;
      rowsCellStyle.ForeColor = System.Drawing.Color.Black;
      rowsCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(181, 27, 68);
      this.dataGridViewUnsubscribe.RowsDefaultCellStyle = rowsCellStyle;
      this.dataGridViewUnsubscribe.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      this.dataGridViewUnsubscribe.SettingsException = null;
      this.dataGridViewUnsubscribe.SettingsImage = null;
      this.dataGridViewUnsubscribe.SettingsName = "Grid_Unsubscribe";
      this.dataGridViewUnsubscribe.OnSortChange += new I_DataGridView.OnSortChangeHandler(this.dataGridViewUnsubscribe_OnSortChange);
      this.dataGridViewUnsubscribe.OnInsert += new I_DataGridView.InsertHandler(this.Insert);
      this.dataGridViewUnsubscribe.OnEdit += new I_DataGridView.EditHandler(this.Edit);
      this.dataGridViewUnsubscribe.OnDelete += new I_DataGridView.DeleteHandler(this.Delete);
      this.dataGridViewUnsubscribe.OnRowsPerPageChanged += new EventHandler(this.dataGridViewUnsubscribe_OnRowsPerPageChanged);
      // 
      // Unsub_Email
      // 
      this.Unsub_Email.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
      this.Unsub_Email.DataPropertyName = "Unsub_Email";
      resources.ApplyResources(this.Unsub_Email, "Unsub_Email");
      this.Unsub_Email.Name = "Unsub_Email";
      this.Unsub_Email.ReadOnly = true;
      // 
      // ColumnAdressList
      // 
      this.ColumnAdressList.DataPropertyName = "SubsL_Name";
      addressListCellStyle.NullValue = "Všechny seznamy";
      this.ColumnAdressList.DefaultCellStyle = addressListCellStyle;
      resources.ApplyResources(this.ColumnAdressList, "ColumnAdressList");
      this.ColumnAdressList.Name = "ColumnAdressList";
      this.ColumnAdressList.ReadOnly = true;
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
      // comboBoxUnsubscribeList
      // 
      resources.ApplyResources(this.comboBoxUnsubscribeList, "comboBoxUnsubscribeList");
      this.comboBoxUnsubscribeList.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxUnsubscribeList.ForeColor = System.Drawing.Color.Black;
      this.comboBoxUnsubscribeList.FormattingEnabled = true;
      this.comboBoxUnsubscribeList.Items.AddRange(new object[] {
            resources.GetString("comboBoxUnsubscribeList.Items"),
            resources.GetString("comboBoxUnsubscribeList.Items1"),
            resources.GetString("comboBoxUnsubscribeList.Items2")});
      this.comboBoxUnsubscribeList.Name = "comboBoxUnsubscribeList";
      this.comboBoxUnsubscribeList.SelectedIndexChanged += new EventHandler(this.comboBoxUnsubscribeListFilter_SelectedIndexChanged);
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
      this.buttonExport.DialogResult = DialogResult.Cancel;
      this.buttonExport.ForeColor = System.Drawing.Color.White;
      this.buttonExport.Image = Resources.ExportW20;
      this.buttonExport.Name = "buttonExport";
      this.buttonExport.UseVisualStyleBackColor = false;
      this.buttonExport.Click += new EventHandler(this.buttonExport_Click);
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
      this.buttonFilterSet.DialogResult = DialogResult.Cancel;
      this.buttonFilterSet.ForeColor = System.Drawing.Color.Black;
      this.buttonFilterSet.Image = Resources.FilterW16;
      this.buttonFilterSet.Name = "buttonFilterSet";
      this.buttonFilterSet.UseVisualStyleBackColor = false;
      this.buttonFilterSet.Click += new EventHandler(this.buttonFilterSet_Click);
      // 
      // panelFilter
      // 
      resources.ApplyResources(this.panelFilter, "panelFilter");
      this.panelFilter.Controls.Add(this.c_FilterPanelUnsubscribe);
      this.panelFilter.Controls.Add(this.buttonFilterCancel);
      this.panelFilter.Controls.Add(this.buttonFilterApply);
      this.panelFilter.Name = "panelFilter";
      // 
      // c_FilterPanelUnsubscribe
      // 
      resources.ApplyResources(this.c_FilterPanelUnsubscribe, "c_FilterPanelUnsubscribe");
      this.c_FilterPanelUnsubscribe.DataGridView = this.dataGridViewUnsubscribe;
      this.c_FilterPanelUnsubscribe.EmptyConditionName = Resources.GenderUndefined;
      this.c_FilterPanelUnsubscribe.FlatStyle = FlatStyle.Flat;
      this.c_FilterPanelUnsubscribe.ImageMinus = Resources.MinusB16;
      this.c_FilterPanelUnsubscribe.ImagePlus = Resources.PlusB16;
      this.c_FilterPanelUnsubscribe.Name = "c_FilterPanelUnsubscribe";
      this.c_FilterPanelUnsubscribe.SqlMode = default(C_FilterBoxRow.TSqlMode);
      // 
      // buttonFilterCancel
      // 
      resources.ApplyResources(this.buttonFilterCancel, "buttonFilterCancel");
      this.buttonFilterCancel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonFilterCancel.DialogResult = DialogResult.Cancel;
      this.buttonFilterCancel.ForeColor = System.Drawing.Color.Black;
      this.buttonFilterCancel.Image = Resources.FilterEmptyW16;
      this.buttonFilterCancel.Name = "buttonFilterCancel";
      this.buttonFilterCancel.UseVisualStyleBackColor = false;
      this.buttonFilterCancel.Click += new EventHandler(this.buttonFilterCancel_Click);
      // 
      // buttonFilterApply
      // 
      resources.ApplyResources(this.buttonFilterApply, "buttonFilterApply");
      this.buttonFilterApply.BackColor = System.Drawing.Color.WhiteSmoke;
      this.buttonFilterApply.DialogResult = DialogResult.Cancel;
      this.buttonFilterApply.ForeColor = System.Drawing.Color.Black;
      this.buttonFilterApply.Image = Resources.FilterW16;
      this.buttonFilterApply.Name = "buttonFilterApply";
      this.buttonFilterApply.UseVisualStyleBackColor = false;
      this.buttonFilterApply.Click += new EventHandler(this.buttonFilterApply_Click);
      // 
      // FormUnsubscribed
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.Controls.Add(this.buttonFilterSet);
      this.Controls.Add(this.panelFilter);
      this.Controls.Add(this.labelCount);
      this.Controls.Add(this.i_DBNavigator1);
      this.Controls.Add(this.buttonExport);
      this.Controls.Add(this.labelBlockedAddresses);
      this.Controls.Add(this.labelAddressType);
      this.Controls.Add(this.comboBoxUnsubscribeList);
      this.Controls.Add(this.buttonImport);
      this.Controls.Add(this.buttonDelete);
      this.Controls.Add(this.buttonEdit);
      this.Controls.Add(this.buttonNew);
      this.Controls.Add(this.dataGridViewUnsubscribe);
      this.Name = "FormUnsubscribed";
      this.ReturnFromChildForm += new I_Form.ReturnFromChildFormHandler(this.FormUnsubscribe_ReturnFromChildForm);
      this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormUnsubscribe_ShowFormFirst);
      this.ResizeEnd_IForm += new I_Form.ResizeEnd_IFormHandler(this.FormUnsubscribe_ResizeEndI_Form);
      this.KeyDown += new KeyEventHandler(this.FormUnsubscribe_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUnsubscribe)).EndInit();
      this.panelFilter.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
