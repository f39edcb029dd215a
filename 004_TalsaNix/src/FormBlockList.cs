/*
 * Shows the block list as a paged, sorted and filtered grid over the Table_BlockList data set and
 * binding source held by the main form. Every reload goes through LoadData, which clears that data
 * set, refreshes the total count through CountInfo and fetches only the current page with a
 * Firebird or MS SQL query. The WHERE part comes from GetBlockListSQLWhere, which joins the
 * address-type combo choice and, while Filtered is set, the filter panel's SQL. Insert, Edit and
 * Delete check the edit right first; Insert and Edit store the row GUID in currentRowGUID before
 * opening the edit form, and the return handler reloads and reselects that GUID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.Mail;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Common;

namespace TalsaNix
{
    public partial class FormBlockList : I_Form
    {

        /// <summary>
        /// GUID of the row last inserted or edited, kept so FormBlockList_ReturnFromChildForm can
        /// move the binding source back to it after the reload.
        /// </summary>
        Guid currentRowGUID = new Guid();
        private bool _Filtered = false;

        /// <summary>
        /// Returns the panel's SQL even while Filtered is false; only GetBlockListSQLWhere checks
        /// Filtered.
        /// </summary>
        public string Filter
        {
            get
            {
                return c_FilterPanelBlock.Sql;
            }
        }

        private bool runEvent = true;



        public FormBlockList()
        {
            try
            {
                InitializeComponent();

                I_FormUtils.SetColorLineOnControl(this, null);
                I_FormUtils.SetColorLineOnControl(this, panelFilter);

                // The handler is detached while index 0 is set, so LoadData does not run before
                // the navigator has sized its page in FormBlockList_ShowFormFirst.
                comboBoxBlockFilter.SelectedIndexChanged -= comboBoxBlockFilter_SelectedIndexChanged;
                comboBoxBlockFilter.SelectedIndex = 0;
                comboBoxBlockFilter.SelectedIndexChanged += comboBoxBlockFilter_SelectedIndexChanged;

                dataGridViewBlockList.AutoGenerateColumns = false;
                // The grid shares the main form's binding source, so LoadData fills the data set
                // behind it and Insert, Edit and Delete act on the same rows.
                dataGridViewBlockList.DataSource = Program.FormMain.bindingSourceBlockList;

        

                // Picks the filter panel's SQL dialect from the database type at run time,
                // replacing the MS SQL mode the designer sets.
                if (C_Data.DatabaseType == C_DataModul.DatabaseTypeEnum.Firebird)
                    c_FilterPanelBlock.SqlMode = ZalnoLin.C_FilterBoxRow.TSqlMode.Firebird;
                else
                    c_FilterPanelBlock.SqlMode = ZalnoLin.C_FilterBoxRow.TSqlMode.MsSql;

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }



        #region DataSet, Query

        private void LoadData()
        {
            string sql = "";
            string sortColumn = "";
            try
            {
                // The table is emptied first, so after the fill it holds only the rows of the
                // current page.
                Program.FormMain.c_DataSetBlockList.Clear();


                // Вывод в гриде

                if (dataGridViewBlockList.I_SortColumnAndOrder == "") sortColumn = "Block_Address"; else sortColumn = dataGridViewBlockList.I_SortColumnAndOrder;

                    // Runs before the page query, so the navigator's total count is current for
                    // this WHERE clause.
                    CountInfo();

                    // Выборка записей

                    sql = "SELECT * FROM (SELECT ROW_NUMBER() OVER (ORDER BY {1}) AS RowNum,* FROM Table_BlockList " + 
                        "{0}) AS S1 WHERE S1.RowNum >= " + i_DBNavigator1.StartRowNoOnCurrentPage.ToString() + " AND S1.RowNum <= " + 
                        i_DBNavigator1.MaxRowNoOnCurrentPage.ToString() + " ORDER BY "  + sortColumn;
                    // Firebird path: SKIP takes StartRowNoOnCurrentPage - 1 and FIRST takes
                    // RowsPerPage; for example start row 21 with 20 rows per page gives SKIP 20
                    // FIRST 20, so rows 21 to 40.
                    if (Program.DataModul.DbConnection is FbConnection)
                        sql = @"
SELECT FIRST {3} SKIP {2} rdb$get_context('USER_TRANSACTION', 'row#') as row_number,
rdb$set_context('USER_TRANSACTION', 'row#', coalesce(cast(rdb$get_context('USER_TRANSACTION', 'row#') as integer), 0) + 1) AS pom,
B.* FROM Table_BlockList AS B {0} ORDER BY {1}
";

                    // Placeholders are {0} WHERE clause, {1} sort column, {2} rows to skip, {3}
                    // page size.
                    sql = string.Format(sql, GetBlockListSQLWhere(), sortColumn, i_DBNavigator1.StartRowNoOnCurrentPage - 1, dataGridViewBlockList.RowsPerPage);
                    Program.DataModul.Fill(Program.FormMain.c_DataSetBlockList.Tables["Table_BlockList"], sql, null, 0, Int32.MaxValue);

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private string GetBlockListSQLWhere()
        {
            string sql = "";

            // Index 1 keeps domain entries only, index 2 keeps single addresses only, and any
            // other index adds no condition.
            switch (comboBoxBlockFilter.SelectedIndex)
            {
                case 1: sql = "(Block_Domain = 1)"; break;
                case 2: sql = "(Block_Domain = 0)"; break;
                default: sql = ""; break;
            }

            // For example, index 1 with panel SQL X gives "WHERE (Block_Domain = 1) AND (X)";
            // panel SQL alone is used without extra parentheses; no condition at all returns an
            // empty string.
            if (Filtered && (!string.IsNullOrEmpty(c_FilterPanelBlock.Sql)))
                if (sql == "") sql = c_FilterPanelBlock.Sql; else sql = sql + " AND (" + c_FilterPanelBlock.Sql + ")";

            if (!string.IsNullOrEmpty(sql)) sql = "WHERE " + sql;
            return sql;
        }

        private void CountInfo()
        {
            string sql = "SELECT Count(*) FROM Table_BlockList " + GetBlockListSQLWhere();
            // The count is the total for the whole filter, not only the page, and also feeds the
            // navigator's paging.
            i_DBNavigator1.RecordTotalCount = (int)C_DataModul.GetRecCount(Program.DataModul.DbConnection, sql);
            labelCount.Text = i_DBNavigator1.RecordTotalCount.ToString();
        }
        #endregion DataSet, Query

     

        #region INSERT, DELETE, UPDATE
        private void buttonNew_Click(object sender, EventArgs e)
        {
            Insert();
        }

        private void Insert()
        {
            if (!Program.Options.UserRights.BlockListEditEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }

            try
            {
                // AddNew puts a new row into the shared binding source; its GUID is set here,
                // before the edit form opens, so the return handler can find it again.
                Program.FormMain.bindingSourceBlockList.AddNew();
                DataRow row = ((DataRowView)Program.FormMain.bindingSourceBlockList.Current).Row;
                currentRowGUID = Guid.NewGuid();
                // Stored in "N" form, 32 hex digits without hyphens, the same form Find searches
                // for on return.
                row["Block_GUID"] = currentRowGUID.ToString("N");
                I_FormUtils.ShowForm(formTypeIndex.BlockListEdit, formOpenState.Insert, this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
        
        private void Delete()
        {
            if (!Program.Options.UserRights.BlockListEditEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }

            try
            {
                if (Program.FormMain.bindingSourceBlockList.Current!=null)
                    if (I_Functions.DeleteRecordConfirmation())
                    {
                        // The row leaves the binding source and Update writes the change to the
                        // database; only the count is refreshed, the page is not reloaded.
                        Program.FormMain.bindingSourceBlockList.RemoveCurrent();
                        Program.DataModul.Update(Program.FormMain.c_DataSetBlockList);
                        CountInfo();
                    }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
        #endregion INSERT, DELETE, UPDATE


   


        #region EDIT
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            Edit();
        }

        private void Edit()
        {
            if (!Program.Options.UserRights.BlockListEditEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }

            // With an empty list, Edit falls back to Insert.
            if (Program.FormMain.bindingSourceBlockList.Count > 0)
            {
                DataRow row = ((DataRowView)Program.FormMain.bindingSourceBlockList.Current).Row;
                currentRowGUID = new Guid(row["Block_GUID"].ToString());

                I_FormUtils.ShowForm(formTypeIndex.BlockListEdit, formOpenState.Edit, this);
            }
            else
            {
                Insert();
            }
        }
        #endregion EDIT



        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Deletion goes through the grid; the grid's OnDelete event is wired to Delete, which
            // holds the rights check and the confirmation.
            dataGridViewBlockList.DeleteCurentRow();
        }

        private void comboBoxBlockFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            BlockListExport();
        }

        private void BlockListExport()
        {
            C_Data.ApplicationTypeEnum appType = C_Data.ApplicationType;
            // The Free edition shows the limitations dialog instead of the export form.
            if (appType == C_Data.ApplicationTypeEnum.Free)
            {
                FormLimitations.ShowFormDialog(this, TalsaNix.Properties.Resources.FunctionalityIsEnabledInProEd);
                return;
            }

            I_FormUtils.ShowForm(formTypeIndex.BlockListExport, formOpenState.Browse, this);
        }

        #region EVENTS

        private void FormBlockList_ShowFormFirst(I_Form form)
        {
            // The page size is worked out from the grid before the first load, so the query
            // fetches exactly one page.
            i_DBNavigator1.CalcRecordOnPage(dataGridViewBlockList);
            LoadData();
            dataGridViewBlockList.Focus();

            c_FilterPanelBlock.DataGridView = dataGridViewBlockList;
        }

        private void FormBlockList_ReturnFromChildForm(I_Form form)
        {
            i_DBNavigator1.CalcRecordOnPage(dataGridViewBlockList);
            LoadData();
            try
            {
                // Find looks up the stored GUID in the reloaded page; a failure here is ignored so
                // focus still moves to the grid.
                Program.FormMain.bindingSourceBlockList.Position = Program.FormMain.bindingSourceBlockList.Find("Block_GUID", currentRowGUID.ToString("N"));
            }
            catch { }
            dataGridViewBlockList.Focus();
        }

        private void i_DBNavigatorBLockList_OnPageChange()
        {
            LoadData();
        }

        private void FormBlockList_ResizeEndI_Form(I_Form form)
        {
            i_DBNavigator1.CalcRecordOnPage(dataGridViewBlockList);
            LoadData();
        }

        public bool Filtered
        {
            get { return _Filtered; }
            // Showing the filter panel hides the Set button and the reverse, so only one of them
            // is visible at a time.
            set 
            {
                _Filtered = value;
                panelFilter.Visible = value;
                buttonFilterSet.Visible = !value;
            }
        }

        private void buttonFilterCancel_Click(object sender, EventArgs e)
        {
            // Hiding the panel makes GetBlockListSQLWhere skip its SQL, though the panel's
            // conditions are left as they are.
            Filtered = false;
            LoadData();
        }

        private void buttonFilterApply_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void buttonFilterSet_Click(object sender, EventArgs e)
        {
            // Only shows the panel; no query runs until Apply is clicked.
            Filtered = true;
        }

        private void dataGridViewBlockList_OnSortChange()
        {
            LoadData();
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (!Program.Options.UserRights.BlockListEditEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }

            I_FormUtils.ShowForm(formTypeIndex.Import, formOpenState.Browse, this);
        }


        #endregion EVENTS

        private void FormBlockList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) I_FormUtils.CloseForm(this);
        }

        private void buttonUnsubscribed_Click(object sender, EventArgs e)
        {
            I_FormUtils.ShowForm(formTypeIndex.FormUnsubscribed, formOpenState.Edit, this);
        }
  



        private void dataGridViewBlockList_OnRowsPerPageChanged(object sender, EventArgs e)
        {
            // Keeps the navigator's page size in step with the grid before reloading, so page
            // numbers and row ranges match.
            i_DBNavigator1.RecordViewOnPage = dataGridViewBlockList.RowsPerPage;
            LoadData();
        }



    }
}
