/*
 * Shows the rows of Table_Log in a paged, sortable grid whose page is fetched from the database on
 * demand. Sort changes, page changes, resizes, a return from a child form and the filter buttons
 * all lead to LoadData, which builds a page query for the current database type, refills tableLog
 * and refreshes the total count through CountInfo. GetLogSqlWhere is the one filter clause shared
 * by the page query and the count query, so the navigator's totals match the shown rows. ClearLog
 * deletes every row after confirmation and reloads.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace TalsaNix
  {
  public partial class FormLog : I_Form
    {
    /// <summary>
    /// The one table bound to bindingSourceLog; LoadData clears and refills it in place, so the
    /// binding source and grid keep the same object.
    /// </summary>
    DataTable tableLog;
    /// <summary>
    /// Read by GetLogSqlWhere; change it through Filtered so the panel and button visibility stay
    /// in step.
    /// </summary>
    bool _Filtered;


    public FormLog()
      {
      InitializeComponent();

      I_FormUtils.SetColorLineOnControl(this, null);
      I_FormUtils.SetColorLineOnControl(this, panelFilter);

      tableLog = new DataTable("Table_Log");

      dataGridViewLog.AutoGenerateColumns = false;
      bindingSourceLog.DataSource = tableLog;
      dataGridViewLog.DataSource = bindingSourceLog;
      dataGridViewLog.DataMember = null;

      // The From date starts on the first day of the current month; the To picker keeps its
      // default value.
      dateTimePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
      }

    /// <summary>
    /// True shows the filter panel and hides the set button, false does the reverse; setting it
    /// does not reload the rows.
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

    private void buttonFilterSet_Click(object sender, EventArgs e)
      {
      // Only opens the panel; rows reload when Apply is pressed.
      Filtered = true;
      }

    private void buttonFilterApply_Click(object sender, EventArgs e)
      {
      LoadData();
      }

    private void buttonFilterCancel_Click(object sender, EventArgs e)
      {
      // With _Filtered false, GetLogSqlWhere returns an empty clause, so the reload shows every
      // row.
      Filtered = false;
      LoadData();
      }

    void dataGridViewBlockList_OnSortChange()
      {
      LoadData();
      }

    void i_DBNavigator1_OnPageChange()
      {
      LoadData();
      }

    void FormLog_ResizeEnd_IForm(I_Form form)
      {
      // Rows per page depend on the grid's new height, so the page size is recalculated before
      // reloading.
      i_DBNavigator1.CalcRecordOnPage(dataGridViewLog);
      LoadData();
      }

    void FormLog_ReturnFromChildForm(I_Form form)
      {
      i_DBNavigator1.CalcRecordOnPage(dataGridViewLog);
      LoadData();
      }

    void FormLog_ShowFormFirst_IForm(I_Form form)
      {
      i_DBNavigator1.CalcRecordOnPage(dataGridViewLog);
      CountInfo();
      i_DBNavigator1.CalcRecordOnPage(dataGridViewLog);

      // PageLast needs RecordTotalCount, which CountInfo has just set.
      i_DBNavigator1.PageLast(true);
      LoadData();

      // With the default Log_Date ordering, the last row of the last page is the latest entry.
      dataGridViewLog.PositionLastRow();
      dataGridViewLog.Focus();
      }


    void LoadData()
      {
      try
        {
        string sqlCommand = "";
        string strOrderBy = "";

        tableLog.Clear();

        // An empty sort setting falls back to ascending Log_Date.
        if (dataGridViewLog.I_SortColumnAndOrder == "")
          {
          strOrderBy = "Log_Date";
          }
        else
          {
          strOrderBy = dataGridViewLog.I_SortColumnAndOrder;
          }

        switch (C_Data.DatabaseType)
          {
          case C_DataModul.DatabaseTypeEnum.MsSqlServer:
            // ROW_NUMBER numbers every filtered row in sort order and the outer query keeps the
            // inclusive window; for start row 21 and max row 40 it returns rows 21 to 40.
            sqlCommand = "SELECT * FROM " +
              "(SELECT ROW_NUMBER() OVER (ORDER BY " + strOrderBy + ") AS RowNum,* FROM Table_Log " +
              GetLogSqlWhere() +
              ") AS S1 WHERE S1.RowNum >= " + i_DBNavigator1.StartRowNoOnCurrentPage.ToString() +
              " AND S1.RowNum <= " + i_DBNavigator1.MaxRowNoOnCurrentPage.ToString() +
              " ORDER BY " + strOrderBy;
            break;

          case C_DataModul.DatabaseTypeEnum.Firebird:
            sqlCommand =
              "SELECT first {2} Skip {3} rdb$get_context('USER_TRANSACTION', 'row#') as row_number,\r\n" +
              "rdb$set_context('USER_TRANSACTION', 'row#', coalesce(cast(rdb$get_context('USER_TRANSACTION', 'row#') as integer), 0) + 1) AS pom,\r\n" +
              "Table_log.* FROM Table_Log {0} Order By {1}";
            // Firebird's SKIP is zero-based while the navigator's start row is one-based; for page
            // 3 of 20 rows the start row is 41, so this skips 40 and takes at most
            // one page of rows.
            sqlCommand = string.Format(sqlCommand, GetLogSqlWhere(), strOrderBy, i_DBNavigator1.MaxRowNoOnCurrentPage - i_DBNavigator1.StartRowNoOnCurrentPage + 1, i_DBNavigator1.StartRowNoOnCurrentPage - 1);
            break;

          case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
            break;
          }
        // The first fill gives the table its columns, because the constructor bound it while it
        // was still empty.
        Program.DataModul.Fill(tableLog, sqlCommand);

        // The first fill gives the table its columns. Mono's grid binds its columns to them only
        // when its data source is set, so it is set again once they exist.
        if (!ColumnLogDate.IsDataBound)
          {
          dataGridViewLog.DataSource = null;
          dataGridViewLog.DataSource = bindingSourceLog;
          }

        // Counting after the fill keeps the navigator's total in step with the current filter.
        CountInfo();

        // The binding is added only once, since adding a second Text binding to the same control
        // throws; it shows Log_Message of the grid's current row.
        if (textBoxMessage.DataBindings.Count <= 0)
          {
          textBoxMessage.DataBindings.Add("Text", bindingSourceLog, "Log_Message", false, DataSourceUpdateMode.OnPropertyChanged);
          }
        }
      catch (Exception ex)
        {
        C_Exception.ShowException(ex);
        }

      // Runs whether or not loading failed.
      dataGridViewLog.Focus();  
      }

    void CountInfo()
      {
      string sqlCommand = "SELECT Count(*) FROM Table_Log " + GetLogSqlWhere();
      i_DBNavigator1.RecordTotalCount = (int)C_DataModul.GetRecCount(Program.DataModul.DbConnection, sqlCommand);
      labelCount.Text = i_DBNavigator1.RecordTotalCount.ToString();
      }


    /// <summary>
    /// Returns an empty string when not filtered; otherwise an inclusive range from the From day to
    /// 23:59:59 of the To day, written as yyyy-MM-dd text literals.
    /// </summary>
    string GetLogSqlWhere()
      {
      string strSqlWhere = "";
      if(_Filtered)
        {
        strSqlWhere = " WHERE Log_Date >= '" + dateTimePickerFrom.Value.ToString("yyyy-MM-dd")
         + "' AND Log_Date <= '" + dateTimePickerTo.Value.ToString("yyyy-MM-dd") + " 23:59:59' ";      
        }
      return strSqlWhere;
      }


    private void buttonDelete_Click(object sender, EventArgs e)
      {
      ClearLog();
      }

    void ClearLog()
      {
      // Answering No leaves the table untouched and skips the reload.
      if (I_MessageBox.Show(Properties.Resources.YouReallyWantToDeleteAllRecords, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
        string sql;
        sql = "DELETE FROM Table_Log";
        try
          {
          C_DataModul.ExecuteNonQuery(Program.DataModul.DbConnection, sql);
          }
        catch (Exception ex)
          {
          try
            {
            // A failing rollback is swallowed so the original delete error is the one shown.
            C_DataModul.ExecuteNonQuery(Program.DataModul.DbConnection, "ROLLBACK TRANSACTION");
            }
          catch { }
          C_Exception.ShowException(ex);
          }
        // Reloads after a successful or a failed delete.
        LoadData();
        }
      }

    private void buttonClose_Click(object sender, EventArgs e)
      {
      I_FormUtils.CloseForm(this);
      }

    private void dataGridViewLog_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
      {
      try
        {
        // Log_Type is compared lower-cased; types other than the three below keep the row's
        // current back colour, and a null value throws and is swallowed.
        string value = dataGridViewLog.Rows[e.RowIndex].Cells["ColumnLogType"].Value.ToString().ToLower();
        switch (value)
          {
          case "error":
            dataGridViewLog.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.PaleVioletRed;
            break;

          case "message":
            dataGridViewLog.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
            break;

          case "break":
            dataGridViewLog.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Silver;
            break;
          }

        // The row header takes the same colour so the whole row reads as one band.
        dataGridViewLog.Rows[e.RowIndex].HeaderCell.Style.BackColor = dataGridViewLog.Rows[e.RowIndex].DefaultCellStyle.BackColor;
        }
      catch { }
      }

    private void dataGridViewLog_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
      {
      }

    private void dataGridViewLog_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
      {
      }
    }
  }
