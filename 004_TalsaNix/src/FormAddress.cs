/*
 * Lists the subscribers of the selected subscriber list in a paged, read-only grid. Rows are
 * fetched in windows: the grid asks for a record count and for cached row ranges, and the handlers
 * answer with database queries built from the selected list GUID, the view type and the last
 * applied filter SQL. LoadDataSubscriber resets the grid, and takes the list GUID and the filter
 * text that those later queries reuse. Insert, edit, copy, import and the other actions open child
 * forms through I_FormUtils after rights or edition checks. When a child form returns, the combo
 * boxes are restored and the grid reloads for some form types. The chosen list GUID is saved when
 * the form closes and read back when it is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using ZalnoLin;

namespace TalsaNix
{
    public partial class FormAddress : I_Form
    {
        /// <summary>
        /// Backing field for selectedSubscriberListGuid; Guid.Empty is the value of the appended
        /// "all lists" row in the list combo.
        /// </summary>
        Guid _selectedSubscriberListGuid = Guid.Empty;
        /// <summary>
        /// GUID of the subscriber last inserted or opened for edit; used after a child form returns
        /// to move the binding source back to that row.
        /// </summary>
        Guid currentRowGUID;

        /// <summary>
        /// False while the list combo is being rebound, so that the SelectedIndexChanged events
        /// raised by the rebinding do not trigger a reload.
        /// </summary>
        private bool _allowSelectSubscriberList;
        private bool _Filtered;

        /// <summary>
        /// Starts from the view type shared through I_FormUtils, so a new instance of this form
        /// opens in the view last used.
        /// </summary>
        private C_DataModulSubscriber.SubscribersViewType _StateAddressListType = I_FormUtils.lastStateAddressListType;

        #region Init
        public FormAddress()
        {
            try
            {
                // Runs in its own try block so that a designer failure is reported but the setup
                // below is still attempted.
                InitializeComponent();
            }
            catch (Exception exc)
            {
                C_Exception.ShowException(exc);
            }
            try
            {

                I_FormUtils.SetColorLineOnControl(this, null);
                I_FormUtils.SetColorLineOnControl(this, panelFilter);

                dataGridViewSubscriber.AutoGenerateColumns = true;

                // The context menu and its first two items take the More button's colors so the
                // menu matches it; buttonMore_Click repeats this each time it opens.
                contextMenuStripMore.BackColor = buttonMore.BackColor;
                importWBToolStripMenuItem.BackColor = buttonMore.BackColor;
                exportToolStripMenuItem.BackColor = buttonMore.BackColor;
                contextMenuStripMore.ForeColor = buttonMore.ForeColor;
                importWBToolStripMenuItem.ForeColor = buttonMore.ForeColor;
                exportToolStripMenuItem.ForeColor = buttonMore.ForeColor;

                // Puts the stored view type into the combo without running its handler, which
                // would start a data load before the grid is ready.
                setViewTypeCBoxWithoutChanges();

                try
                {
                    // Restores the list GUID saved by FormAddress_FormClosing in "N" format; if
                    // the value cannot be parsed the exception is ignored and the field stays
                    // Guid.Empty.
                    this.selectedSubscriberListGuid = new Guid(C_Functions.GetUserValueString("SelectedAddressList", Guid.Empty.ToString()));
                }
                catch
                {
                }
                // The filter panel produces SQL in the dialect of the active database: Firebird
                // when that is the database type, MS SQL for any other type.
                if (C_Data.DatabaseType == C_DataModul.DatabaseTypeEnum.Firebird)
                {
                    c_FilterPanelSubscriber.SqlMode = C_FilterBoxRow.TSqlMode.Firebird;
                }
                else
                {
                    c_FilterPanelSubscriber.SqlMode = C_FilterBoxRow.TSqlMode.MsSql;
                }
            }
            catch (Exception exc)
            {
                C_Exception.ShowException(exc);
            }
        }

        /// <summary>
        /// Filter SQL captured by LoadDataSubscriber; LoadCache and the record count handler read
        /// it, so edits in the filter panel take effect only at the next reload.
        /// </summary>
        private string _sqlWhere;

        /// <summary>
        /// Setting the GUID also publishes it to I_FormUtils.lastViewAddressListGuid, so other code
        /// can see the list now being viewed.
        /// </summary>
        public Guid selectedSubscriberListGuid
        {
            get
            {
                return _selectedSubscriberListGuid;
            }
            set
            {
                _selectedSubscriberListGuid = value;
                I_FormUtils.lastViewAddressListGuid = value;
            }
        }

        /// <summary>
        /// Detaching the handler before the assignment and reattaching it afterwards keeps
        /// StateAddressListType from being set again, and so keeps LoadDataSubscriber from running.
        /// </summary>
        void setViewTypeCBoxWithoutChanges()
        {
            comboBoxSubscribersViewType.SelectedIndexChanged -= new EventHandler(comboBoxSubscribersViewType_SelectedIndexChanged);
            // The enum is cast straight to a combo index, so the order of the enum values must
            // match the order of the three combo items.
            comboBoxSubscribersViewType.SelectedIndex = (int)this.StateAddressListType;
            comboBoxSubscribersViewType.SelectedIndexChanged += new EventHandler(comboBoxSubscribersViewType_SelectedIndexChanged);
        }

        /// <summary>
        /// Setting this property selects the matching combo item, stores the value in I_FormUtils
        /// for the next instance and reloads the grid.
        /// </summary>
        public C_DataModulSubscriber.SubscribersViewType StateAddressListType
        {
            get { return _StateAddressListType; }
            set
            {
                _StateAddressListType = value;

                comboBoxSubscribersViewType.SelectedIndex = (int)value;
                I_FormUtils.lastStateAddressListType = _StateAddressListType;
                LoadDataSubscriber();
            }
        }



        /// <summary>
        /// Fills the shared subscriber list data set for the selected campaign group, then binds a
        /// copy of its table to the list combo with one extra row added.
        /// </summary>
        void BindSubscriberList()
        {
            try
            {
                _allowSelectSubscriberList = false;
                Program.FormMain.c_DataSetSubscriberList.Clear();
                Program.FormMain.DataModulSubscriber.FillSubscriberList(Program.FormMain.SelectedCampaignGroupId, Program.FormMain.c_DataSetSubscriberList);
                // A copy is bound so that the extra "all lists" row is added only to the combo's
                // table and not to the shared data set.
                DataTable dt = Program.FormMain.c_DataSetSubscriberList.Tables["Table_SubscriberList"].Copy();
                DataRow dr = dt.NewRow();
                dr["SubsL_GUID"] = System.Guid.Empty;
                dr["SubsL_Name"] = TalsaNix.Properties.Resources.AllSubscriberList;
                // Rows.Add appends, so the "all lists" row is always last;
                // comboBoxSubscriberList_SelectedIndexChanged relies on this when it tests for the
                // last index.
                dt.Rows.Add(dr);
                BindingSource bs = new BindingSource(dt, null);
                comboBoxSubscriberList.DataSource = bs;
                comboBoxSubscriberList.DisplayMember = "SubsL_Name";
                comboBoxSubscriberList.ValueMember = "SubsL_GUID";
                try
                {
                    // Tries to select the list that was in use before, searching by its GUID as a
                    // string in "N" format; if that throws, the first row is selected instead.
                    bs.Position = bs.Find("SubsL_GUID", selectedSubscriberListGuid.ToString("N"));
                }
                catch
                {
                    try
                    {
                        bs.Position = 0;//AllSubscriberList
                    }
                    catch { }
                }
            }
            catch (Exception exc)
            {
                C_Exception.ShowException(exc);
            }
            finally
            {
                // Re-enabled in finally so that a failed rebind still leaves the combo able to
                // trigger reloads.
                _allowSelectSubscriberList = true;
            }
        }

        /// <summary>
        /// Načíta aktuálny zoznam odberateľov (Listu) pre jeho zobrazenie
        /// </summary>
        public void LoadDataSubscriber()
        {

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Column auto-generation is turned off before the reset so that only the
                // designer-defined columns are shown.
                dataGridViewSubscriber.AutoGenerateColumns = false;
                dataGridViewSubscriber.Init();

                // The filter text is read here and nowhere else; for example, entering a new
                // condition and not pressing Apply leaves _sqlWhere at its old value.
                if (Filtered)
                {
                    _sqlWhere = Filter;
                }
                else
                {
                    _sqlWhere = null;
                }

                // With no selected combo item the grid is unbound; otherwise the shared table is
                // cleared and the grid is bound again to the shared binding source.
                DataRowView dataRowView = comboBoxSubscriberList.SelectedItem as DataRowView;
                if (dataRowView != null)
                {
                    // The selected row's GUID becomes the list used by LoadCache and the record
                    // count queries.
                    selectedSubscriberListGuid = Global_FunLib.GuidFromObject(dataRowView["SubsL_Guid"]);
                    Program.FormMain.TabSubscriber.Clear();

                    // DataSourceFull is first cleared and then set again, so the grid sees a new
                    // data source even though the binding source object is the same.
                    dataGridViewSubscriber.DataSourceFull = null;
                    System.GC.Collect();
                    Program.FormMain.bindingSourceSubscriber.DataSource = Program.FormMain.TabSubscriber;
                    dataGridViewSubscriber.DataSourceFull = Program.FormMain.bindingSourceSubscriber;
                }
                else
                {
                    dataGridViewSubscriber.DataSource = null;
                }

                dataGridViewSubscriber.Focus();
            }
            finally
            {
                // The cursor is reset in finally; exceptions raised in this method are not caught
                // here and reach the caller.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion


        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            Insert();
        }

        /// <summary>
        /// Without edit rights a restriction dialog is shown and nothing else happens.
        /// </summary>
        private void Insert()
        {
            try
            {
                if (!Program.Options.UserRights.AddressEditEnabled)
                {
                    FormUserRestriction.ShowFormDialog(null);
                    return;
                }

                I_FormUtils.ShowForm(formTypeIndex.AddressEdit, formOpenState.Insert, this);
                // Stores the GUID of the binding source's current row after the edit form is
                // opened; FormAddress_ReturnFromChildForm uses it to reposition after a reload.
                DataRow dr = ((DataRowView)(Program.FormMain.bindingSourceSubscriber.Current)).Row;
                currentRowGUID = Global_FunLib.GuidFromObject(dr["Subs_Guid"]);
            }
            catch (Exception eError)
            {
                C_Exception.ShowException(eError);
            }

        }


        private void buttonEdit_Click(object sender, EventArgs e)
        {
            Edit();
        }

        /// <summary>
        /// With an empty binding source, editing turns into inserting a new address.
        /// </summary>
        private void Edit()
        {
            if (Program.FormMain.bindingSourceSubscriber.Count > 0)
            {
                try
                {
                    if (Program.FormMain.bindingSourceSubscriber.Current != null)
                    {
                        // The GUID comes from the grid's current row, and the binding source is
                        // moved to the matching entry before the edit form is opened.
                        DataGridViewRow dataGridViewRow = dataGridViewSubscriber.CurrentRow;
                        DataRowView dataRow = dataGridViewRow.DataBoundItem as DataRowView;
                        currentRowGUID = Global_FunLib.GuidFromObject(dataRow["Subs_Guid"]);
                        // Find returns a negative index when the GUID is not present, and then the
                        // position stays where it was.
                        int rowIndex = Program.FormMain.bindingSourceSubscriber.Find("Subs_Guid", currentRowGUID.ToString("N"));
                        if (rowIndex >= 0)
                        {
                            Program.FormMain.bindingSourceSubscriber.Position = rowIndex;
                        }

                        I_FormUtils.ShowForm(formTypeIndex.AddressEdit, formOpenState.Edit, this);
                    }
                }
                catch (Exception exc)
                {
                    C_Exception.ShowException(exc);
                }
            }
            else
            {
                Insert();
            }
        }


        private void buttonEditSubscribeList_Click(object sender, EventArgs e)
        {
            if (!Program.Options.UserRights.AddressEditEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }
            I_FormUtils.ShowForm(formTypeIndex.AddressList, formOpenState.Browse, this);
        }


        private void comboBoxSubscriberList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The view type combo is hidden while the last item, the "all lists" entry added by
            // BindSubscriberList, is selected.
            comboBoxSubscribersViewType.Visible = (comboBoxSubscriberList.SelectedIndex != (comboBoxSubscriberList.Items.Count - 1));
            if (_allowSelectSubscriberList)
            {
                LoadDataSubscriber();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            Delete();
        }


        /// <summary>
        /// Deletes every selected grid row after confirmation, then updates the count label or
        /// reloads the grid.
        /// </summary>
        private void Delete()
        {
            try
            {
                if (!Program.Options.UserRights.AddressEditEnabled)
                {
                    FormUserRestriction.ShowFormDialog(null);
                    return;
                }


                if (Program.FormMain.bindingSourceSubscriber.Current != null && I_Functions.DeleteRecordConfirmation())
                {
                    // Commits any pending edit on the current row before rows are removed.
                    Program.FormMain.bindingSourceSubscriber.EndEdit();
                    List<Guid> lst = new List<Guid>();
                    Guid subscriberGuid = Guid.Empty;
                    DataRowView dataRowView;
                    foreach (DataGridViewRow dataGridViewRow in dataGridViewSubscriber.SelectedRows)
                    {
                        dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
                        subscriberGuid = Global_FunLib.GuidFromObject(dataRowView["Subs_Guid"]);
                        lst.Add(subscriberGuid);
                        dataRowView.Delete();
                    }
                    // The rows are removed from the bound view first and then deleted from the database
                    // in one call for the current list. The returned count is used to adjust the
                    // label.
                    int count = Program.FormMain.DataModulSubscriber.DeleteSubscribers(Program.DataModul.DbConnection, selectedSubscriberListGuid, lst);

                    // When rows remain, the label is decreased instead of reloading; for example
                    // "120" with 3 deleted becomes "117", and a label that does not parse is left
                    // as it is. When nothing was deleted, or the grid is empty, the grid reloads.
                    if (count > 0 && dataGridViewSubscriber.Rows.Count > 0)
                    {
                        try
                        {
                            labelSubscriberCount.Text = (int.Parse(labelSubscriberCount.Text) - count).ToString();
                        }
                        catch
                        {
                        }

                    }
                    else
                    {
                        LoadDataSubscriber();
                    }
                }
            }
            catch (Exception eError)
            {
                C_Exception.ShowException(eError);
            }
        }

        /// <summary>
        /// Deletes every subscriber of a list that matches a filter, taking the GUIDs from a
        /// database query instead of from the grid.
        /// </summary>
        private void DeleteFiltered(Guid subscriberListGuid, string filter)
        {
            try
            {
                if (!Program.Options.UserRights.AddressEditEnabled)
                {
                    FormUserRestriction.ShowFormDialog(null);
                    return;
                }

                // Argument {0} is the list GUID in "N" format; argument {1} is either empty or "
                // AND " followed by the filter condition.
                const string sqlSubscribers04 =
@"
SELECT SUBS_GUID 
FROM Table_Subscriber S, Table_SubscriberBind SB
WHERE  SB.SubsB_Subscriber_GUID = S.Subs_GUID
AND SB.SubsB_SubscriberList_Guid = '{0}' {1}
";

                if (Program.FormMain.bindingSourceSubscriber.Current != null && (MessageBox.Show(TalsaNix.Properties.Resources.DeleteSubscribers,
                                                                                                 TalsaNix.Properties.Resources.ConfirmationTitle,
                                                                                                 MessageBoxButtons.YesNo,
                                                                                                 MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    Program.FormMain.bindingSourceSubscriber.EndEdit();
                    List<Guid> lst = new List<Guid>();
                    Guid subscriberGuid = Guid.Empty;

                    DialogResult dialogResult = DialogResult.Yes;
                    string sqlFilter = "";
                    // A filter is added only while the filter panel is shown and the text is not
                    // empty; otherwise a second question asks whether the whole list should be
                    // deleted.
                    if (Filtered && !String.IsNullOrEmpty(filter))
                    {
                        sqlFilter = " AND " + filter;
                    }
                    else
                    {
                        dialogResult = MessageBox.Show(TalsaNix.Properties.Resources.DeleteNoFilter,
                                                       TalsaNix.Properties.Resources.Question,
                                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }

                    if (dialogResult == DialogResult.Yes)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        string sql = String.Format(sqlSubscribers04, subscriberListGuid.ToString("N"), sqlFilter);
                        DataTable tab = new DataTable("Table_Delete");
                        // The query runs on a cloned connection, and the range 0 to int.MaxValue
                        // asks for all matching rows.
                        Program.DataModul.Fill(C_DataModul.CloneDbConnection(Program.DataModul.DbConnection, -1), tab, sql, null, 0, int.MaxValue);
                        if (tab.Rows.Count > 0)
                        {
                            foreach (DataRow dataRow in tab.Rows)
                            {
                                // Rows whose GUID cannot be read are skipped instead of stopping
                                // the delete.
                                try
                                {
                                    lst.Add(Global_FunLib.GuidFromObject(dataRow["Subs_Guid"]));
                                }
                                catch
                                {
                                }
                            }
                            Program.FormMain.DataModulSubscriber.DeleteSubscribers(Program.DataModul.DbConnection, selectedSubscriberListGuid, lst);
                            // The grid reloads only when the query found rows to delete.
                            LoadDataSubscriber();
                        }
                    }
                }
            }
            catch (Exception eError)
            {
                C_Exception.ShowException(eError);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Copies the current subscriber into a new row of the binding source and opens it for
        /// editing.
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            if (!Program.Options.UserRights.AddressEditEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }

            DataRowView drvDestinagion = null;
            try
            {
                if (Program.FormMain.bindingSourceSubscriber.Current != null)
                {
                    DataRowView drvSource = Program.FormMain.bindingSourceSubscriber.Current as DataRowView;
                    drvDestinagion = Program.FormMain.bindingSourceSubscriber.AddNew() as DataRowView;
                    C_Data.CopyDataRowView(drvSource, drvDestinagion);
                    // The copy gets a fresh GUID and an empty email, so that it does not carry
                    // over the source record's identity or address.
                    drvDestinagion["Subs_GUID"] = System.Guid.NewGuid().ToString("N");
                    drvDestinagion["Subs_Email"] = "";
                    Edit();
                }
            }
            catch (Exception exeption)
            {
                // If any step fails, the half-made new row is removed before the error is shown.
                if (drvDestinagion != null) drvDestinagion.Delete();
                C_Exception.ShowException(exeption);
            }
        }


        private void buttonMore_Click(object sender, EventArgs e)
        {
            // The menu opens at an offset of 15 by 10 pixels from the button's corner, and its
            // colors are then set again to match the button.
            contextMenuStripMore.Show(sender as Control, 15, 10);
            importWBToolStripMenuItem.BackColor = buttonMore.BackColor;
            exportToolStripMenuItem.BackColor = buttonMore.BackColor;
            contextMenuStripMore.BackColor = buttonMore.BackColor;

        }


        #region IForm.Events
        private void FormAddress_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On return from a child form, the view type and list combo are restored from I_FormUtils
        /// without reloading. The grid reloads only after an import (file or web page), a list edit,
        /// or an address edit that requested it.
        /// </summary>
        private void FormAddress_ReturnFromChildForm(I_Form form)
        {
            try
            {
                // Recalculates how many records fit on a page, because the grid area may have
                // changed while the child form was open.
                i_DBNavigatorSubcribers.CalcRecordOnPage(dataGridViewSubscriber);

                // The child form may have changed the shared view type, so the field and the combo
                // are taken from I_FormUtils without starting a load.
                _StateAddressListType = I_FormUtils.lastStateAddressListType;
                setViewTypeCBoxWithoutChanges();
                BindSubscriberList();

                try
                {
                    // Rebinds the grid to the full data source that LoadDataSubscriber last set; a
                    // failure here is ignored.
                    dataGridViewSubscriber.DataSource = dataGridViewSubscriber.DataSourceFull;
                }
                catch
                { }

                if (form is FormImport || form is FormIEBrowser || form is FormAddressList || (form is FormAddressEdit && (form as FormAddressEdit).RealoadSubscribers))
                {
                    LoadDataSubscriber();
                    try
                    {
                        // After the reload, the binding source is moved to the row inserted or
                        // edited last, matched by its GUID in "N" format.
                        Program.FormMain.bindingSourceSubscriber.Position = Program.FormMain.bindingSourceSubscriber.Find("Subs_Guid", currentRowGUID.ToString("N"));
                    }
                    catch
                    {

                    }
                }


                // Field mapping is applied again after each return, because a reload can reset the
                // grid columns.
                C_FieldMapping.Apply(Program.Options.FieldsMap, dataGridViewSubscriber);
                dataGridViewSubscriber.Focus();
            }
            catch (Exception e)
            {
                C_Exception.ShowException(e);
            }
        }

        private void i_DBNavigatorSubcribers_OnPageChange()
        {
            // Asks the grid to show the page that starts at the record number chosen in the
            // navigator.
            dataGridViewSubscriber.ShowPage(i_DBNavigatorSubcribers.RecordCurrentNo);
        }

        /// <summary>
        /// The order matters: the page size is computed first, and the list combo is bound before
        /// LoadDataSubscriber reads the selected item from it.
        /// </summary>
        private void FormAddress_ShowFormFirst(I_Form form)
        {
            i_DBNavigatorSubcribers.CalcRecordOnPage(dataGridViewSubscriber);
            BindSubscriberList();
            LoadDataSubscriber();
            dataGridViewSubscriber.Focus();
            // Set again here because the first load runs after BindSubscriberList has already
            // reset the flag.
            _allowSelectSubscriberList = true;

            SetFieldsMapping();
        }

        /// <summary>
        /// Applies the field mapping to the grid columns and connects the filter panel to the grid,
        /// which the designer leaves unset.
        /// </summary>
        private void SetFieldsMapping()
        {
            C_FieldMapping.Apply(Program.Options.FieldsMap, dataGridViewSubscriber);
            c_FilterPanelSubscriber.DataGridView = dataGridViewSubscriber;
        }

        private void FormAddress_ResizeEnd_IForm(I_Form form)
        {

        }



        private void dataGridViewSubscriber_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void FormAddress_Load(object sender, EventArgs e)
        {

        }
        #endregion

        private void dataGridViewSubscriber_OnSortChange()
        {
            LoadDataSubscriber();
        }

        #region FilterPanel

        /// <summary>
        /// Turning the filter on shows the filter panel and hides the button that opens it; turning
        /// it off does the reverse.
        /// </summary>
        public bool Filtered
        {
            get
            {
                return _Filtered;
            }
            set
            {
                _Filtered = value;
                panelFilter.Visible = value;
                buttonFilterSet.Visible = !value;
            }
        }

        /// <summary>
        /// Reads the filter panel's current SQL condition each time the property is read.
        /// </summary>
        public string Filter
        {
            get
            {
                return c_FilterPanelSubscriber.Sql;
            }
        }


        /// <summary>
        /// Only shows the panel; no reload happens until Apply is pressed.
        /// </summary>
        private void buttonFilterSet_Click(object sender, EventArgs e)
        {
            Filtered = true;
        }

        /// <summary>
        /// Hides the panel and reloads, so _sqlWhere becomes null and the full list is shown.
        /// </summary>
        private void buttonFilterCancel_Click(object sender, EventArgs e)
        {
            Filtered = false;
            LoadDataSubscriber();
        }

        private void buttonFilterApply_Click(object sender, EventArgs e)
        {
            LoadDataSubscriber();
        }


        #endregion


        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (!Program.Options.UserRights.AddressImportEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }

            bool ImportIsBusy = false;
            // Opening a second import is refused while FormImport reports an import in progress.
            if (FormImport.ImportIsBusy)
            {
                I_MessageBox.Show(TalsaNix.Properties.Resources.WaitForImport);
                return;
            }

            if (!ImportIsBusy)
            {
                I_FormUtils.ShowForm(formTypeIndex.Import, formOpenState.Browse, this);
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            I_FormUtils.ShowForm(formTypeIndex.Export, formOpenState.Browse, this);
        }

        /// <summary>
        /// Colors each row header from its "Subscribed" cell: the value "0" gives a fixed color,
        /// and any other value, or a missing or null cell, gives white.
        /// </summary>
        private void UpdateDataGridViewRowColors()
        //https://stackoverflow.com/questions/9697476/change-a-rows-forecolor-based-on-a-cells-value-on-a-datagridview
        {
            string subscribed = "";
            try
            {
                foreach (DataGridViewRow currentRow in dataGridViewSubscriber.Rows)
                {
                    try
                    {
                        // A missing column or a null cell value throws here and is counted as an
                        // empty string.
                        subscribed = currentRow.Cells["Subscribed"].Value.ToString();
                    }
                    catch
                    {
                        subscribed = "";
                    }
                    if (subscribed == "0")
                    {
                        currentRow.HeaderCell.Style.BackColor = Color.FromArgb(181, 27, 68);
                    }
                    else
                    {
                        currentRow.HeaderCell.Style.BackColor = Color.White;
                    }
                }
            }
            catch (Exception e)
            {
                C_Exception.ShowException(e);
            }
        }

        /// <summary>
        /// Converts the combo index back to the enum; the property setter then reloads the grid.
        /// </summary>
        private void comboBoxSubscribersViewType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.StateAddressListType = I_Functions.NumToEnum<C_DataModulSubscriber.SubscribersViewType>(comboBoxSubscribersViewType.SelectedIndex);
        }

        private void dataGridViewSubscriber_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            UpdateDataGridViewRowColors();
        }

        private void funkcia1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!Program.Options.UserRights.AddressImportEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }
            I_FormUtils.ShowForm(formTypeIndex.IEBrowser, formOpenState.Browse, this);
        }

        /// <summary>
        /// Export is blocked in the Free edition before the export right is checked.
        /// </summary>
        private void funkcia2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            C_Data.ApplicationTypeEnum lic = C_Data.ApplicationType;
            if (lic == C_Data.ApplicationTypeEnum.Free)
            {
                FormLimitations.ShowFormDialog(this, TalsaNix.Properties.Resources.FunctionalityIsEnabledInProEd);
                return;
            }

            if (!Program.Options.UserRights.AddressExportEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }

            I_FormUtils.ShowForm(formTypeIndex.Export, formOpenState.Browse, this);
        }

        private void returnedMessagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            I_FormUtils.ShowForm(formTypeIndex.AddressReturned, formOpenState.Browse, this);
        }

        private void FormAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                I_FormUtils.CloseForm(this);
            }
        }

        private void contextMenuStripMore_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Mass change is blocked in the Free edition, then requires address edit rights.
        /// </summary>
        private void massChangeOfFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            C_Data.ApplicationTypeEnum lic = C_Data.ApplicationType;
            if (lic == C_Data.ApplicationTypeEnum.Free)
            {
                FormLimitations.ShowFormDialog(this, TalsaNix.Properties.Resources.FunctionalityIsEnabledInProEd);
                return;
            }
            if (!Program.Options.UserRights.AddressEditEnabled)
            {
                FormUserRestriction.ShowFormDialog(null);
                return;
            }

            I_FormUtils.ShowForm(formTypeIndex.AddressMassChange, formOpenState.Browse, this);
        }

        /// <summary>
        /// Keeps the navigator's total in step with the grid's record count.
        /// </summary>
        private void dataGridViewSubscriber_OnRecordCountChanged(object sender, EventArgs e)
        {
            i_DBNavigatorSubcribers.RecordTotalCount = dataGridViewSubscriber.RecordCount;
        }

        /// <summary>
        /// Keeps the navigator's page size in step with the grid's rows per page.
        /// </summary>
        private void dataGridViewSubscriber_OnRowsPerPageChanged(object sender, EventArgs e)
        {
            i_DBNavigatorSubcribers.RecordViewOnPage = dataGridViewSubscriber.RowsPerPage;
        }

        private void i_DBNavigatorSubcribers_Load(object sender, EventArgs e)
        {

        }

        private void dataGridViewSubscriber_OnLoadCache(object sender, C_DataGridView.TEventCache e)
        {
            LoadCache(e);
        }

        /// <summary>
        /// Fills one cache window the grid asks for, covering EndIndex minus StartIndex rows; for
        /// example, StartIndex 40 and EndIndex 60 ask for 20 rows starting at record 40.
        /// </summary>
        void LoadCache(C_DataGridView.TEventCache e)
        {
            // The query uses the same list GUID, view type and _sqlWhere as the record count,
            // together with the grid's current sort, so each window matches the counted total.
            e.DataTable = Program.FormMain.DataModulSubscriber.GetSubscribers(Program.DataModul.DbConnection, selectedSubscriberListGuid, StateAddressListType, e.StartIndex, e.EndIndex - e.StartIndex, "*", _sqlWhere, dataGridViewSubscriber.I_SortColumnAndOrder);

            // The shared table and binding source are pointed at the window just loaded, so Edit,
            // Delete and Copy act on rows of that window.
            Program.FormMain.TabSubscriber = e.DataTable;
            Program.FormMain.bindingSourceSubscriber.DataSource = e.DataTable;
        }

        /// <summary>
        /// Informácia o celkovom počte záznamov - pre vytvorenie cache
        /// </summary>
        private void dataGridViewSubscriber_OnGetRecordCount(object sender, C_DataGridView.TEventRecordCount e)
        {
            try
            {
                this.Update();
                // The count is cast to int for the grid cache, and the same value is shown in the
                // count label that Delete later decreases.
                e.RecordCount = (int)Program.FormMain.DataModulSubscriber.GetSubscribersCount(Program.DataModul.DbConnection,
                                                                                         selectedSubscriberListGuid,
                                                                                         StateAddressListType,
                                                                                         _sqlWhere);
                labelSubscriberCount.Text = e.RecordCount.ToString();
                i_DBNavigatorSubcribers.Refresh();
                this.Update();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }



        private void dataGridViewSubscriber_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {

        }

        private void dataGridViewSubscriber_Scroll(object sender, ScrollEventArgs e)
        {
            switch (e.ScrollOrientation)
            {
                case ScrollOrientation.VerticalScroll:
                    break;
                case ScrollOrientation.HorizontalScroll:
                    break;
            }
        }

        private void FormAddress_VisibleChanged(object sender, EventArgs e)
        {

        }

        private void FormAddress_Shown(object sender, EventArgs e)
        {
            SetFieldsMapping();
        }

        private void deleteFilteredAddressesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the filter panel's current SQL, which can differ from the _sqlWhere last
            // applied by LoadDataSubscriber.
            DeleteFiltered(this.selectedSubscriberListGuid, c_FilterPanelSubscriber.Sql);
        }

        private void FormAddress_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Saves the list GUID in "N" format; the constructor reads it back, and any
                // failure while saving is ignored.
                C_Functions.SetUserValue("SelectedAddressList", _selectedSubscriberListGuid.ToString("N"));
            }
            catch
            { }
        }
    }
}
