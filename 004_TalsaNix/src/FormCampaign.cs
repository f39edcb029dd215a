/*
 * Lists the stored email campaigns one page at a time in a read-only grid, and lets the user
 * create, edit, copy, delete, start and regroup them. Grid contents come from LoadData, which
 * records the group chosen in the combo box, refreshes the total count through CountInfo, and
 * fills the shared campaign view data set for the navigator's current page, the grid's row count,
 * the optional filter SQL and the grid's sort. Insert, Edit and the copy handler load one campaign
 * into a separate shared campaign data set before the edit form opens. They also record its GUID
 * in _currentRowGUID, so the grid can select that row again when a child form returns. Events for
 * page changes, sort changes, filter buttons, resizing and returning from a child form all end in
 * LoadData.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

#endregion

namespace TalsaNix {

  /// <summary>
  /// Zobrazeni a zadavani kampani
  /// </summary>
  public partial class FormCampaign : I_Form {
    #region Promenne


    /// <summary>
    /// GUID of the campaign last chosen by Insert, Edit, the copy handler or the group-move action;
    /// ReturnFromChildForm and the copy handler use it to select that row again.
    /// </summary>
    private Guid _currentRowGUID;
    /// <summary>
    /// Value of the selected combo entry: "*" for all campaigns, an empty string for unassigned
    /// ones, otherwise a group's CampG_ID.
    /// </summary>
    private string _selectedCampaignGroupId;
    /// <summary>
    /// LoadData still records the selected group while this is false, but returns before touching
    /// the database or the cursor.
    /// </summary>
    private bool _allowAutoBindData;// aby se zadna data nenacitala hned pri vzniku.
    private bool _Filtered;
    private bool _loadDataEnabled;

    private bool _showSendingReport = true;


    #endregion

    /// <summary>
    /// Create form
    /// </summary>
    public FormCampaign() {
      #region try
      // If InitializeComponent throws, the error is shown and construction continues, so the steps
      // below can then fail on controls that were never created.
      try {
        InitializeComponent();
      } catch (Exception ex) {
        C_Exception.ShowException(ex);
      }
      #endregion

      #region try
      try {
        #region try
        try {
          comboBoxCampaignGroup.Enabled = true;
          labelCampaignGroup.Enabled = true;

          #region try
          try {
            switch (C_Data.ApplicationType) {
              case C_Data.ApplicationTypeEnum.Enterprise:
              case C_Data.ApplicationTypeEnum.EnterpriseWeb:
              case C_Data.ApplicationTypeEnum.NGO:
                comboBoxCampaignGroup.Enabled = true;
                labelCampaignGroup.Enabled = true;
                break;
            }
          } catch { }
          #endregion now

          // line for title
          I_FormUtils.SetColorLineOnControl(this, null);
          // line for panelFilter
          I_FormUtils.SetColorLineOnControl(this, panelFilter);

          #region Set Filter Sql mode

          // The filter panel writes its SQL for the database in use; every database type other
          // than Firebird gets the MsSql dialect.
          if (C_Data.DatabaseType == C_DataModul.DatabaseTypeEnum.Firebird) {
            c_FilterPanelBlock.SqlMode = ZalnoLin.C_FilterBoxRow.TSqlMode.Firebird;
          } else {
            c_FilterPanelBlock.SqlMode = ZalnoLin.C_FilterBoxRow.TSqlMode.MsSql;
          }

          #endregion now

          // Binding the groups raises SelectedIndexChanged, and so LoadData, while
          // _allowAutoBindData is still false; those calls only record the selected group id and
          // then return.
          BindCampaignGroup();
          BindData();

          // Keeps the columns defined in the designer instead of letting the grid add one for each
          // field of the bound data.
          dataGridViewCampaign.AutoGenerateColumns = false;

          _allowAutoBindData = true;

          // This is the first call that reaches the database, using the group that
          // BindCampaignGroup selected.
          LoadData();
        }

        catch (Exception ex) {
          C_Exception.ShowException(ex);
        }
        #endregion
        
      }
      #endregion

      #region catch and finaly
      finally {
        // Setting the flag in finally means later events can load data even if the setup above
        // threw.
        _allowAutoBindData = true;
      }
      #endregion
    }


    #region BindCampaignGroup
    /// <summary>
    /// Rebuilds the group combo from the database, with two fixed entries first, and keeps the
    /// previous choice when that group still exists.
    /// </summary>
    private void BindCampaignGroup() {
      #region try
      try {
        // Read before the rebinding, because assigning a new data source moves the selection to
        // the first entry.
        string oldGroupId = _selectedCampaignGroupId;
        Program.FormMain.DataModulCampaign.FillCampaignGroup(Program.DataModul.DbConnection,
          Program.FormMain.c_DataSetCampaignGroup);
        Dictionary<string, string> dictionaryCampaignGroup = new Dictionary<string, string>();
        // Display text maps to filter value; the "*" and empty-string entries always sit ahead of
        // the real groups.
        dictionaryCampaignGroup.Add(Properties.Resources.AllCampaigns, "*");
        dictionaryCampaignGroup.Add(Properties.Resources.AllUnassignedCampaigns, "");
        // Group names become dictionary keys, so a repeated name, or one equal to either fixed
        // caption, makes Add throw; the catch below shows the error and the combo keeps its old
        // source.
        foreach (DataRowView rowView in Program.FormMain.bindingSourceCampaignGroup) {
          dictionaryCampaignGroup.Add(C_Functions.GetFieldValueString(rowView, "CampG_Name"), C_Functions.GetFieldValueString(rowView,
            "CampG_ID"));
        }
        BindingSource bindingSource = new BindingSource(dictionaryCampaignGroup, null);
        // Detached so that the automatic selection during rebinding does not start a database
        // load; it is attached again before the old value is restored.
        comboBoxCampaignGroup.SelectedIndexChanged -= new EventHandler(comboBoxCampaignGroup_SelectedIndexChanged);

        comboBoxCampaignGroup.DataSource = bindingSource;
        comboBoxCampaignGroup.DisplayMember = "Key";
        comboBoxCampaignGroup.ValueMember = "Value";
        comboBoxCampaignGroup.SelectedIndexChanged += new EventHandler(comboBoxCampaignGroup_SelectedIndexChanged);
        // Null only before the first LoadData; restoring a different index fires the handler,
        // which reloads the grid.
        if (oldGroupId != null) {
          comboBoxCampaignGroup.SelectedValue = oldGroupId;
        }

      } catch (Exception ex) {
        C_Exception.ShowException(ex);
      }
      #endregion
    }
    #endregion

    #region BindData
    /// <summary>
    /// Empties the shared view data set and binds the grid to its binding source, so the grid is
    /// blank until LoadData fills a page.
    /// </summary>
    public void BindData() {
      #region try
      try {
        dataGridViewCampaign.AutoGenerateColumns = false;

        Program.FormMain.c_DataSetCampaignView.Clear();

        // nastavi bind. zdroj grid.
        dataGridViewCampaign.DataSource = Program.FormMain.bindingSourceCampaignView;
      }

      #region catch
      catch (Exception ex) {
        dataGridViewCampaign.DataSource = null;
        C_Exception.ShowException(ex);
      }
      #endregion

      #endregion
    }
    #endregion

    #region CurrentRowGUID

    /// <summary>
    /// CurrentRowGUID
    /// </summary>
    public Guid CurrentRowGUID {
      get { return _currentRowGUID; }
    }
    #endregion

    #region buttonNew_Click
    private void buttonNew_Click(object sender, EventArgs e) {
      Insert(false);
    }

    /// <summary>
    /// Adds a campaign row, filled with the SMTP sender and a generated name, to the campaign data
    /// set, and then opens the edit form in insert mode; defaultContent true opens it with
    /// DefaultCampaign set.
    /// </summary>
    private void Insert(bool defaultContent) {
      #region try
      try {
        #region user rights
        // Without edit rights, the restriction dialog is shown and nothing is added.
        if (!Program.Options.UserRights.CampaignEditEnabled) {
          FormUserRestriction.ShowFormDialog(null);
          return;
        }
        #endregion

        //vloz prazdna data do aktivni vrstvy. Load prazdnych dat hned po vniku.
        LoadDataCurrentCampaign(Guid.Empty);

        //vloz do tabulky novy zaznam
        Program.FormMain.bindingSourceCampaign.AddNew();
        // AddNew makes the new row current; the field defaults below are set only when that row is
        // a DataRowView.
        DataRowView row = Program.FormMain.bindingSourceCampaign.Current as DataRowView;
        if (row != null) {
          row["Camp_FromEmail"] = Program.Options.SmtpOptions.EmailFrom;
          row["Camp_FromName"] = Program.Options.SmtpOptions.NameFrom;
          row["Camp_Name"] = FormMain.CreateCampaignName();
          row.EndEdit();
          #region pokud je misto null vlastni skupina, da se do skupiny

          #region initialize
          string campGuid;
          DataRow dr;
          string GUID0;
          string subListName0;
          object o;
          #endregion
          #region ziskej na aktualni skupine GUID0 a subListName0
          // Links the new campaign to a subscriber list only when the fill for
          // FormMain.SelectedCampaignGuid returns exactly one list; any error in this block is
          // ignored and the campaign is still created.
          try {
            
            campGuid = Global_FunLib.GetFieldValueString(row, "Camp_Guid");
            Program.FormMain.c_DataSetSubscriberList.Clear();
            Program.FormMain.DataModulSubscriber.FillSubscriberList(
              Program.DataModul.DbConnection,
              Program.FormMain.SelectedCampaignGuid,
              Program.FormMain.c_DataSetSubscriberList,
              Program.FormMain.bindingSourceCampaignSubscriberList,
              0,
              int.MaxValue,
              "Distinct Table_SubscriberList.*"
            );
            // With zero lists or with two or more, no link row is added.
            if (Program.FormMain.c_DataSetSubscriberList.Tables["Table_SubscriberList"].Rows.Count == 1) {
              dr = Program.FormMain.c_DataSetSubscriberList.Tables["Table_SubscriberList"].Rows[0];
              GUID0 = Global_FunLib.GetFieldValueString(dr, "SubsL_Guid");
              subListName0 = Global_FunLib.GetFieldValueString(dr, "SubsL_Name");
              o = Program.FormMain.bindingSourceCampaignSubscriberList.AddNew();
              DataRowView rowView = o as DataRowView;
              rowView["SubsL_GUID"] = GUID0;
              rowView["SubsLB_Campaign_GUID"] = campGuid;
              rowView["SubsLB_SubscriberList_GUID"] = GUID0;
              rowView["SubsL_Name"] = subListName0;
              rowView.EndEdit();
            }
          } catch {
            //  z nejake duvodu se neprida adresa. ale to me neresi
          }
          #endregion

          // Only a numeric group id is stored: "12" is written as "12", while "*" (all) and the
          // empty unassigned value fail TryParse and store -1.
          int campGroupIdNum = -1;
          if (int.TryParse(_selectedCampaignGroupId, out campGroupIdNum)) {
            row["Camp_GroupId"] = _selectedCampaignGroupId;
          } else {
            row["Camp_GroupId"] = -1;
          }

          #endregion
        }

        // The default variant builds the form itself so that DefaultCampaign can be set before the
        // form is shown.
        if (defaultContent) {
          I_Form formCharts = I_FormUtils.CreateForm(formTypeIndex.CampaignEdit);
          (formCharts as FormCampaignEdit).DefaultCampaign = true;
          I_FormUtils.ShowCreatedForm(formCharts, 
            formOpenState.Insert, this, settingGroup.NullSetting);
        } else {
          I_FormUtils.ShowForm(formTypeIndex.CampaignEdit, formOpenState.Insert, this);
        }

        // Read from the campaign binding source after the edit form is opened, so this is the GUID
        // of the row that Insert added.
        _currentRowGUID = Global_FunLib.GuidFromObject(
           ((System.Data.DataRowView)(Program.FormMain.bindingSourceCampaign.Current)).Row["Camp_GUID"]);//sem se natahne GUID kampane se 
        //kterou se bude pracovat v dalsi FormCampaignEdit.

      }

      #region catch
      catch (Exception ex) {
        C_Exception.ShowException(ex);
      }
      #endregion

      #endregion
    }
    #endregion

    #region buttonEdit_Click
    private void buttonEdit_Click(object sender, EventArgs e) {
      Edit();
    }

    /// <summary>
    /// Also raised by the grid's OnEdit event; when the view is empty, it falls back to inserting a
    /// new campaign.
    /// </summary>
    private void Edit() {
      #region if count > 0 edit, else insert.
      if (Program.FormMain.bindingSourceCampaignView.Count > 0) {
        #region try
        try {
          // Loads the full campaign record for the selected view row, by its GUID, into the
          // campaign data set before the edit form opens.
          _currentRowGUID = Global_FunLib.GuidFromObject(
          ((System.Data.DataRowView)(Program.FormMain.bindingSourceCampaignView.Current)).Row["Camp_GUID"]);


          //nacte aktualni kampan
          //vrstva zjisti data, ale nic nenastavi. Aktivni data a bind zdroje jsou navrchu, povazuji, ze data jsou aktualni.
          LoadDataCurrentCampaign(_currentRowGUID);

          I_FormUtils.ShowForm(formTypeIndex.CampaignEdit, formOpenState.Edit, this);

        }
        #region catch
        catch (Exception ex) {
          C_Exception.ShowException(ex);
        }
        #endregion
        #endregion
      } else {
        Insert(false);
      }
      #endregion
    }
    #endregion

    #region buttonDelete_Click

    /// <summary>
    /// Delete runs through the grid's OnDelete event, which InitializeComponent wires to Delete,
    /// instead of being called directly here.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e) {
      #region DeleteCurentRow
      dataGridViewCampaign.DeleteCurentRow();
      #endregion
    }

    /// <summary>
    /// Deletes the campaign selected in the view after the rights check and the user's
    /// confirmation, then reloads the page.
    /// </summary>
    private void Delete() {
      #region user rights
      if (!Program.Options.UserRights.CampaignEditEnabled) {
        FormUserRestriction.ShowFormDialog(null);
        return;
      }
      #endregion


      if (I_Functions.DeleteRecordConfirmation()) {
        #region try
        try {
          this.Cursor = Cursors.WaitCursor;

          #region try
          try {
            // With no current row nothing is deleted, but the page is still reloaded.
            if (Program.FormMain.bindingSourceCampaignView.Current != null) {
              Program.FormMain.DataModulCampaign.CampaignDelete(Global_FunLib.GuidFromObject(
                ((System.Data.DataRowView)(Program.FormMain.bindingSourceCampaignView.Current)).Row["Camp_GUID"]));
            }

          } catch (Exception ex) {
            C_Exception.ShowException(ex);
          }
          #endregion

          LoadData();
        }

        #region catch
        catch (Exception ex) {
          C_Exception.ShowException(ex);
        }
        #endregion

        #region catch & ifnaly
        finally {
          this.Cursor = Cursors.Default;
        }
        #endregion
        #endregion
      }
    }
    #endregion

    #region buttonCopy_Click
    /// <summary>
    /// Copies the selected campaign as a new record and copies its subscriber-list links, both in
    /// one transaction on a separate connection, then shows the copy and selects it.
    /// </summary>
    private void buttonCopy_Click(object sender, EventArgs e) {
      try {
        #region try
        try {
          #region user rights
          if (!Program.Options.UserRights.CampaignEditEnabled) {
            FormUserRestriction.ShowFormDialog(null);
            return;
          }
          #endregion user rights


          //otazka
          if (I_MessageBox.Show(this, Properties.Resources.CopyCampaign,
            Properties.Resources.ConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
            return;
          }



          if (Program.FormMain.bindingSourceCampaignView.Current != null) {
            Cursor.Current = Cursors.WaitCursor;

            DbConnection dbConnection = null;
            DbTransaction dbTransaction = null;
            try {
              try {
                //GUID zdrojove kampane
                _currentRowGUID = Global_FunLib.GuidFromObject(
                ((System.Data.DataRowView)(Program.FormMain.bindingSourceCampaignView.Current)).Row["Camp_GUID"]);
                // Kept apart because _currentRowGUID is replaced by the new copy's GUID a few
                // lines below.
                Guid sourceGuid = _currentRowGUID;

                // vyplní tabulku Camp.. aktuální záznamem
                LoadDataCurrentCampaign(_currentRowGUID);

                //ziskej datarowView vstupni
                DataRowView rowViewSource = Program.FormMain.bindingSourceCampaign.Current as DataRowView;

                //Vytvori novej zaznam, a udela insert. Kompletne nova vrstva.
                DataRowView newRowView = Program.FormMain.bindingSourceCampaign.AddNew() as DataRowView;

                //source to DataRowView
                C_Data.CopyDataRowView(rowViewSource, newRowView);

                //automaticky vytvori novej guid.
                _currentRowGUID = Guid.NewGuid();
                // Every field comes from the source first; these overrides clear the id and give
                // the copy its own GUID, name and dates. The GUID is written in "N" form, 32 hex
                // digits with no hyphens, which is also the form the Find calls search for.
                newRowView["Camp_Id"] = DBNull.Value; // aby se generoval na novejm recordu
                newRowView["Camp_GUID"] = _currentRowGUID.ToString("N");
                newRowView["Camp_Name"] = Properties.Resources.CopyText + " " + rowViewSource["Camp_Name"];
                newRowView["Camp_DateCreated"] = DateTime.Now;
                newRowView["Camp_DateModified"] = DateTime.Now;
                newRowView["Camp_DateLastRun"] = DBNull.Value;
                newRowView["Camp_DateSchedule"] = DBNull.Value;
                newRowView.EndEdit();

                #region Create connection & transaction, save DataSet, copy subscriber list

                // The copy saves on a cloned connection, which is closed in the finally below.
                dbConnection = C_DataModul.CloneDbConnection(Program.DataModul.DbConnection, -1);

                if (dbConnection.State != ConnectionState.Open) {
                  dbConnection.Open();
                }

                // The data set update and the subscriber-list copy commit together, so a failure
                // in either leaves neither one in the database.
                dbTransaction = dbConnection.BeginTransaction();

                Program.DataModul.Update(dbConnection, Program.FormMain.c_DataSetCampaign, dbTransaction);

                Program.FormMain.DataModulCampaign.CopySubscribeListOfCampaign(dbConnection, sourceGuid, _currentRowGUID, dbTransaction);

                dbTransaction.Commit();
                #endregion

                #region refresh view
                //refreshnu zobrazení
                dataGridViewCampaign.I_SortColumnAndOrder = "Camp_DateCreated";

                //Spočítá záznamy
                CountInfo();


                // With the sort set to creation date, the newest copy lands on the last page;
                // CountInfo runs first so the navigator knows how many pages exist.
                i_DBNavigator1.PageLast(true);
                

                LoadData();
                #endregion

              } catch (Exception ex) {
                // A rollback error is ignored so that the original exception is the one shown.
                try {
                  if (dbTransaction != null) {
                    if (dbTransaction.Connection != null) {
                      dbTransaction.Rollback();
                    }
                  }
                } catch { }
                // The copy that was not saved leaves the data set, and the user is told why.
                Program.FormMain.c_DataSetCampaign.RejectChanges();
                C_Exception.ShowException(ex);
              }
            }
            finally {
              //ukonci connection
              if (dbConnection != null) {
                // Runs whether the copy succeeded or failed.
                if (dbConnection.State == ConnectionState.Open) {
                  dbConnection.Close();
                }
              }
            }

            #region najde a priradi current record

            try {
              // Selects the new copy on the reloaded page; an error from Find or Position is
              // ignored.
              Program.FormMain.bindingSourceCampaignView.Position =
                Program.FormMain.bindingSourceCampaignView.Find("Camp_GUID", _currentRowGUID.ToString("N"));

            } catch { }
            #endregion
          }

        }

        #region catch
        catch (Exception ex) {
          C_Exception.ShowException(ex);
        }
        #endregion

        #endregion
      }
      #region finaly
      finally {
        // Also resets the cursor after the early returns for rights or a declined confirmation.
        Cursor.Current = Cursors.Default;
      }
      #endregion


    }
    #endregion

    #region buttonEditCampaignGroup_Click
    private void buttonEditCampaignGroup_Click(object sender, EventArgs e) {
      // Trial and Free fall through to the Professional cases, so all four show the limitations
      // dialog; any other type opens the group editor.
      switch (C_Data.ApplicationType) {
        case C_Data.ApplicationTypeEnum.Trial:
        case C_Data.ApplicationTypeEnum.Free:

        case C_Data.ApplicationTypeEnum.Professional:
        case C_Data.ApplicationTypeEnum.ProfessionalWeb:
          FormLimitations f = new FormLimitations();
          f.ShowDialog(this);
          break;
        default:
          I_FormUtils.ShowForm(formTypeIndex.CampaignGroup, formOpenState.Edit, this);
          break;
      }
    }
    #endregion

    #region comboBoxCampaignGroup_SelectedIndexChanged
    private void comboBoxCampaignGroup_SelectedIndexChanged(object sender, EventArgs e) {
      BindCampaign();
    }
    #endregion

    #region BindCampaign
    private void BindCampaign() {
      #region try
      try {
        LoadData();
      }

      #region catch
      catch (Exception ex) {
        C_Exception.ShowException(ex);
      }
      #endregion

      #endregion
    }

    #endregion

    #region GetSelectedCampaignGroup
    private void GetSelectedCampaignGroup() {
      // The combo is bound to a dictionary, so each item is a KeyValuePair whose Value is the
      // filter id; if nothing is selected, the unboxing throws, which LoadData catches.
      _selectedCampaignGroupId = ((System.Collections.Generic.KeyValuePair<string, string>)(comboBoxCampaignGroup.SelectedItem)).Value.ToString();
      Program.FormMain.SelectedCampaignGroupId = _selectedCampaignGroupId;
    }
    #endregion

    #region FormCampaign_Activated
    /// <summary>
    /// The group list is read from the database again each time the form is activated.
    /// </summary>
    private void FormCampaign_Activated(object sender, EventArgs e) {
      BindCampaignGroup();
    }
    #endregion

    #region FormCampaign_ReturnFromChildForm
    /// <summary>
    /// After any child form closes, the page size is recalculated and the page reloaded, and the
    /// previously chosen campaign is selected again.
    /// </summary>
    private void FormCampaign_ReturnFromChildForm(I_Form form) {
      #region setting the number of pages
      i_DBNavigator1.CalcRecordOnPage(dataGridViewCampaign);
      #endregion

      LoadData();

      #region if form is FormCampaignEdit perform CancelEdit
      FormCampaignEdit formCampaingEdit = form as FormCampaignEdit;
      DataRowView dataRowView;
      if (formCampaingEdit != null) {
        dataRowView = (Program.FormMain.bindingSourceCampaign.Current) as DataRowView;
        if (dataRowView != null) {
          // Drops any edit still pending on the campaign row that the edit form worked on.
          dataRowView.CancelEdit();
        }
      }
      #endregion

      #region if form is FormCampaignGroup
      FormCampaignGroup formCampaignGroup = form as FormCampaignGroup;
      if (formCampaignGroup != null) {
        // Groups may have been added, renamed or removed, so the combo is rebuilt.
        BindCampaignGroup();
      }
      #endregion

      #region Najde a priradi aktualni record
      // Find returns -1 when the GUID is not on the loaded page; any error from the lookup is
      // ignored.
      try {
        Program.FormMain.bindingSourceCampaignView.Position =
          Program.FormMain.bindingSourceCampaignView.Find("Camp_GUID", _currentRowGUID.ToString("N"));

      } catch {

      }
      #endregion

    }
    #endregion

    #region FormCampaign_ResizeEnd_IForm
    /// <summary>
    /// A new grid size can change how many rows fit on a page, so the page is fetched again.
    /// </summary>
    private void FormCampaign_ResizeEnd_IForm(I_Form form) {
      #region setting the number of pages
      i_DBNavigator1.CalcRecordOnPage(dataGridViewCampaign);
      #endregion

      LoadData();
    }
    #endregion

    #region FormCampaign_ShowFormFirst_IForm
    /// <summary>
    /// On first display the form counts the records, computes rows per page and moves to the last
    /// page and its last row.
    /// </summary>
    private void FormCampaign_ShowFormFirst_IForm(I_Form form) {
      CountInfo();
      
      #region focus
      dataGridViewCampaign.Focus();
      #endregion


      i_DBNavigator1.CalcRecordOnPage(dataGridViewCampaign);
      i_DBNavigator1.PageLast(true);

      dataGridViewCampaign.PositionLastRow();
    }
    #endregion

    #region LoadData

    /// <summary>
    /// Fetches one page of campaigns for the selected group, optional filter and sort into the
    /// shared view data set that the grid is bound to.
    /// </summary>
    private void LoadData() {
      #region try
      try {
        // Runs before the flag check so the group id is current even when loading is suppressed.
        GetSelectedCampaignGroup();

        #region if _allowAutoBindData == false
        if (!_allowAutoBindData) {
          return;
        }
        #endregion

        this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

        //spočítat záznamy
        CountInfo();

        // The filter SQL is applied only while the filter panel is active; otherwise null is
        // passed.
        string sql = null;
        if (Filtered) {
          sql = GetFilter();
        }
        // Paging example: if the navigator starts the current page at row 41 and the grid shows 20
        // rows, the request covers rows 41 to 60.
        Program.FormMain.DataModulCampaign.FillCampaignView(
            Program.DataModul.DbConnection, 
            Program.FormMain.c_DataSetCampaignView, 
            _selectedCampaignGroupId,
            i_DBNavigator1.StartRowNoOnCurrentPage,
            dataGridViewCampaign.RowsPerPage,
            sql, 
            dataGridViewCampaign.I_SortColumnAndOrder);

        
      }

      #region catch
      catch (Exception ex) {
        C_Exception.ShowException(ex);
      }
      #endregion

      #region catch & ifnaly
      finally {
        this.Cursor = System.Windows.Forms.Cursors.Default;
      }
      #endregion

      #endregion
    }
    #endregion


    #region SetRowColorForSentCampaign
    /// <summary>
    /// Runs after each data binding and colours each row header by whether the campaign has a
    /// last-run date.
    /// </summary>
    private void SetRowColorForSentCampaign()
    {
      try
      {
        foreach (DataGridViewRow row in dataGridViewCampaign.Rows)
        {
          // Rows with a last-run value take buttonNew's back color; the others get a fixed ARGB
          // color.
          if (row.Cells["Camp_DateLastRun"].Value != DBNull.Value)
            row.HeaderCell.Style.BackColor = buttonNew.BackColor;
          else
            row.HeaderCell.Style.BackColor = System.Drawing.Color.FromArgb(42, 128, 238);
        }
      }
      catch
      { }
    }
    #endregion

    #region LoadDataCurrentCampaign

    /// <summary>
    /// Fills the campaign data set with a single campaign by GUID; Guid.Empty takes the branch that
    /// passes an empty string instead of a formatted GUID.
    /// </summary>
    private void LoadDataCurrentCampaign(Guid guidOfCurrentCamaign) {
      //spočítat záznamy
      CountInfo();

      string sql = null;
      if (Filtered) {
        sql = GetFilter();
      }
      if (guidOfCurrentCamaign == Guid.Empty) {
        Program.FormMain.DataModulCampaign.FillCampaign(
          Program.DataModul.DbConnection, Program.FormMain.c_DataSetCampaign, "");
      } else {
        Program.FormMain.DataModulCampaign.FillCampaign(
          Program.DataModul.DbConnection, 
          Program.FormMain.c_DataSetCampaign, guidOfCurrentCamaign.ToString("N"));
      }
    }

    #endregion

    #region GetFilter
    /// <summary>
    /// Returns the filter panel's SQL, with the ADDRESS_LIST token replaced by the subscriber-list
    /// name column; null when reading the panel fails.
    /// </summary>
    private string GetFilter() {
      string sql = null;
      #region try
      try {
        sql = c_FilterPanelBlock.Sql;
      }

      #region catch
      catch (Exception ex) {
        C_Exception.ShowException(ex);
      }
      #endregion

      #endregion

      #region ADDRESS_LIST
      // Run in its own try so that a null sql, left by a failed read above, is returned as null.
      try {
        sql = Global_FunLib.Replace(
          sql,
          "ADDRESS_LIST",
          "L.subsl_name",
          true,
          1,
          -1);
      } catch { }
      #endregion

      return sql;
    }
    #endregion

    #region CountInfo

    /// <summary>
    /// Sets the navigator's total and the count label from a database count that uses the same
    /// group and filter as LoadData.
    /// </summary>
    private void CountInfo() {
      #region try
      try {
        #region statement

        string sql = null;
        if (Filtered) {
          sql = GetFilter();
        }

        // The result is cast to int before it is stored.
        i_DBNavigator1.RecordTotalCount = (int)Program.FormMain.DataModulCampaign.GetCampaignCount(
          Program.DataModul.DbConnection, _selectedCampaignGroupId, sql);


        labelCount.Text = i_DBNavigator1.RecordTotalCount.ToString();
        #endregion
      }

      #region catch
      catch (Exception ex) {
        // Errors here go to ExceptionSave, not to ShowException as in the other handlers.
        C_Exception.ExceptionSave(ex);
      }
      #endregion

      #endregion
    }
    #endregion

    #region i_DBNavigator1_OnPageChange
    private void i_DBNavigator1_OnPageChange() {
      LoadData();
    }
    #endregion

    #region Filtered

    /// <summary>
    /// If an active filter
    /// </summary>
    public bool Filtered {
      get { return _Filtered; }
      // Showing the panel hides the set button, and hiding the panel shows it again, so only one
      // of the two is visible at a time.
      set {
        _Filtered = value;
        panelFilter.Visible = value;
        buttonFilterSet.Visible = !value;
      }
    }
    #endregion

    #region buttonFilterCancel_Click
    /// <summary>
    /// Leaving filter mode reloads at once, so the page shows all records of the group again.
    /// </summary>
    private void buttonFilterCancel_Click(object sender, EventArgs e) {
      Filtered = false;
      LoadData();
    }
    #endregion

    #region buttonFilterSet_Click
    /// <summary>
    /// Only shows the filter panel; nothing is reloaded until Apply is pressed.
    /// </summary>
    private void buttonFilterSet_Click(object sender, EventArgs e) {
      Filtered = true;
    }
    #endregion

    #region buttonFilterApply_Click
    private void buttonFilterApply_Click(object sender, EventArgs e) {
      LoadData();
    }
    #endregion

    #region dataGridViewCampaign_OnSortChange
    /// <summary>
    /// Sorting is done in the database query, so a new sort order needs a fresh fetch.
    /// </summary>
    private void dataGridViewCampaign_OnSortChange() {
      LoadData();
    }
    #endregion

    #region dataGridViewCampaign_CellContentClick
    private void dataGridViewCampaign_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
    }
    #endregion

    // BUTTON START - SENDING ---------------------------------------------------- 
    #region buttonStart_Click
    private void buttonStart_Click(object sender, EventArgs e) {

      // Starting needs a selected row and an SMTP host.
      DataRowView rowView =
              Program.FormMain.bindingSourceCampaignView.Current as DataRowView;
      if (rowView != null) {

        // kontrola, jestli je nastaveny smtp..
        if (string.IsNullOrEmpty(Program.Options.SmtpOptions.Host)) {
          // OK opens the SMTP settings and returns; Cancel does nothing, and the campaign does not
          // start in either case.
          if (I_MessageBox.Show(Properties.Resources.NoSmtpSettings, Properties.Resources.Warning,
            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK) {
            I_FormUtils.ShowSettingForm(this, settingGroup.SMTPSetting);
            return;
          }
        } else {
          // The campaign runs in normal mode, identified by the GUID of the selected view row.
          Program.FormMain.RunCampaign(MelreNoPublic.C_RunCampaign.RunCampaignModeEnum.Normal,
            Global_FunLib.GuidFromObject(rowView["Camp_Guid"])
          );
        }
      }
    }
    #endregion

    #region buttonDefault_Click
    private void buttonDefault_Click(object sender, EventArgs e) {
      Insert(true);
    }
    #endregion

    #region dataGridViewCampaign_OnInsert
    /// <summary>
    /// Raised by the grid's insert action and handled like the New button, without default content.
    /// </summary>
    private void dataGridViewCampaign_OnInsert() {
      Insert(false);
    }
    #endregion

    #region buttonMore_Click
    private void buttonMore_Click(object sender, EventArgs e) {
      // Opens the menu 15 by 10 pixels from the button's corner, then copies the button's back
      // color to the menu and its item.
      contextMenuStripMore.Show(sender as Control, 15, 10);

      importWBToolStripMenuItem.BackColor = buttonMore.BackColor;
      contextMenuStripMore.BackColor = buttonMore.BackColor;
    }
    #endregion

    #region contextMenuStripMore_Opening
    private void contextMenuStripMore_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
    }
    #endregion

    #region importWBToolStripMenuItem_Click
    private void importWBToolStripMenuItem_Click(object sender, EventArgs e) {
      #region user rights
      if (!Program.Options.UserRights.CampaignEditEnabled) {
        FormUserRestriction.ShowFormDialog(null);
        return;
      }
      #endregion

      // Only the Enterprise, EnterpriseWeb and NGO types open the move-group form; every other
      // type sees the limitations dialog.
      switch (C_Data.ApplicationType) {
        case C_Data.ApplicationTypeEnum.Enterprise:
        case C_Data.ApplicationTypeEnum.EnterpriseWeb:
        case C_Data.ApplicationTypeEnum.NGO:
          if (Program.FormMain.bindingSourceCampaignView.Current == null) {
            return;
          }
          // Stored in _currentRowGUID so the campaign stays reachable through CurrentRowGUID and
          // can be selected again when the child form returns.
          _currentRowGUID = Global_FunLib.GuidFromObject(
           ((System.Data.DataRowView)(Program.FormMain.bindingSourceCampaignView.Current)).Row["Camp_GUID"]);

          I_FormUtils.ShowForm(formTypeIndex.CampaignMoveGroup, formOpenState.Browse, this);
          break;
        default:
          FormLimitations f = new FormLimitations();
          f.ShowDialog(this);
          break;
      }
    }
    #endregion

    #region FormCampaign_KeyDown
    private void FormCampaign_KeyDown(object sender, KeyEventArgs e) {
      // Escape closes the form through I_FormUtils.
      if (e.KeyCode == Keys.Escape) {
        I_FormUtils.CloseForm(this);
      }
    }
    #endregion

    #region dataGridViewCampaign_OnRowsPerPageChanged
    /// <summary>
    /// Keeps the navigator's page size equal to the number of rows the grid can show.
    /// </summary>
    private void dataGridViewCampaign_OnRowsPerPageChanged(object sender, EventArgs e) {
      i_DBNavigator1.RecordViewOnPage = dataGridViewCampaign.RowsPerPage;
    }
    #endregion

    #region dataGridViewCampaign_OnRecordCountChanged
    /// <summary>
    /// Copies the grid's record count into the navigator's total.
    /// </summary>
    private void dataGridViewCampaign_OnRecordCountChanged(object sender, EventArgs e) {
      i_DBNavigator1.RecordTotalCount = dataGridViewCampaign.RecordCount;
    }
    #endregion

    #region dataGridViewCampaign_DataBindingComplete
    /// <summary>
    /// Row header colours are set again after every bind, because each new page is a new set of
    /// rows.
    /// </summary>
    private void dataGridViewCampaign_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {
      SetRowColorForSentCampaign();
    }
    #endregion
  }



}
