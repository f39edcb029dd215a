/*
 * Shows the subscriber lists held in the main form's shared binding source, one page at a time
 * through i_DBNavigator1, and reloads them through LoadData on first show, resize end, page
 * change, sort change and return from a child form. In normal mode the form creates, edits, copies
 * and deletes lists; in selection mode it shows a checkbox column and the selection button, which
 * writes the checked lists as link rows for the current campaign. Insert and Edit record the row
 * GUID in currentRowGUID before opening the edit form, so the same row can be found again after
 * the reload that follows the form's return. On closing under an Address parent, the current
 * list's GUID is handed back to that parent.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormAddressList : I_Form
    {

        /// <summary>
        /// Set by Insert and Edit before the edit form opens; after the child form returns and the
        /// data is reloaded, it is read to find that row again.
        /// </summary>
        private Guid currentRowGUID;

        /// <summary>
        /// Backing field for IsSelection; it stays false until the Shown handler sets the mode.
        /// </summary>
        private bool _IsSelection;
        /// <summary>
        /// Setting this switches the form between modes: the selection button and the checkbox
        /// column are visible only in selection mode, and the new, edit, copy and delete buttons
        /// only outside it. Insert, Edit and Delete also return early while it is true.
        /// </summary>
        private bool IsSelection
        {
            get
            {
                return _IsSelection;
            }
            set
            {
                _IsSelection = value;
                buttonSelection.Visible = value;
                buttonNew.Visible = !value;
                buttonEdit.Visible = !value;
                buttonCopy.Visible = !value;
                buttonDelete.Visible = !value;

                dataGridViewSubscriberList.Columns["ColSelected"].Visible = value;
            }
        }

        public FormAddressList()
        {

            InitializeComponent();
            // Runs after InitializeComponent so that the controls it styles already exist.
            I_FormUtils.SetColorLineOnControl(this, null);

        }

        private void FormAddressList_Load(object sender, EventArgs e)
        {
            try
            {
                // Turned off before DataSource is assigned, so the grid uses the designer columns
                // mapped by DataPropertyName and does not generate its own.
                dataGridViewSubscriberList.AutoGenerateColumns = false;

                // The binding source belongs to the main form, so row changes and the current
                // position are shared with other forms that use it.
                dataGridViewSubscriberList.DataSource = Program.FormMain.bindingSourceSubscriberList;
            }
            catch (Exception ex) { C_Exception.ShowException(ex); }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            Insert();
        }

        /// <summary>
        /// Does nothing to the links unless a campaign row is current, but closes the form in every
        /// case that does not throw.
        /// </summary>
        private void buttonSelection_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.FormMain.bindingSourceCampaign.Current != null)
                {
                    DataRowView currCampaignRow = (DataRowView)Program.FormMain.bindingSourceCampaign.Current;
                    string campGUID = currCampaignRow["Camp_GUID"].ToString();
                    DataTable table = Program.FormMain.c_DataSetCampaign.Tables["Table_SubscriberListBind"];
                    // Commits a pending checkbox edit so that the loop reads the value the user
                    // just clicked.
                    dataGridViewSubscriberList.EndEdit();
                    string listGUID;
                    foreach (DataGridViewRow row in dataGridViewSubscriberList.Rows)
                    {
                        // Rows whose checkbox cell is null are left alone; false or DBNull counts
                        // as unchecked and goes to the deleting branch.
                        if (row.Cells["ColSelected"].Value != null)
                        {

                            listGUID = null;
                            if (row.Cells["ColSubsL_GUID"].Value != null)
                                listGUID = row.Cells["ColSubsL_GUID"].Value.ToString();
                            if (row.Cells["ColSelected"].Value != System.DBNull.Value && Convert.ToBoolean(row.Cells["ColSelected"].Value) == true)
                            {
                                // Example: campaign A with list L checked gives
                                // SubsLB_Campaign_GUID='A'  AND SubsLB_SubscriberList_GUID='L',
                                // which matches any existing link row.
                                string filter = "SubsLB_Campaign_GUID='";
                                filter += campGUID + "' ";
                                filter += " AND SubsLB_SubscriberList_GUID='";
                                filter += listGUID +                                 "' ";

                                DataRow[] rows;
                                rows = Program.FormMain.c_DataSetCampaign.Tables["Table_Campaign_SubscriberList"].Select(filter);

                                // A link row is added only when none exists, so confirming the
                                // same selection twice does not create duplicates.
                                if (rows.Length == 0)
                                {
                                    try
                                    {
                                        object o = Program.FormMain.bindingSourceCampaignSubscriberList.AddNew();
                                        DataRowView newRow = o as DataRowView;
                                        newRow["SubsL_GUID"] = listGUID;
                                        newRow["SubsLB_Campaign_GUID"] = campGUID;
                                        newRow["SubsLB_SubscriberList_GUID"] = listGUID;
                                        newRow["SubsL_Name"] = row.Cells["ColListName"].Value;
                                        newRow.EndEdit();

                                    }
                                    catch
                                    {
                                        // Discards the half-built row from AddNew before the error
                                        // goes to the outer handler that shows it.
                                        Program.FormMain.bindingSourceCampaignSubscriberList.CancelEdit();
                                        throw;
                                    }
                                }
                            }
                            else
                            {
                                DataTable tableCampaignList = Program.FormMain.c_DataSetCampaign.Tables["Table_Campaign_SubscriberList"];
                                DataRow[] rowsCampaignList = tableCampaignList.Select("SubsLB_Campaign_GUID='" + campGUID + "' AND SubsLB_SubscriberList_GUID='" + listGUID + "'");
                                // Only the first matching link row is deleted. The deletion, like
                                // the additions, is made only in the dataset; nothing is written
                                // to the database here.
                                if (rowsCampaignList.Length > 0)
                                    rowsCampaignList[0].Delete();
                            }
                        }
                    }
                }
                if (I_FormUtils.ThisFormParentAgenda(this) == formTypeIndex.CampaignEdit) 
                {
                    I_Form form = I_FormUtils.ThisFormParentForm(this);
                }
                
                I_FormUtils.CloseForm(this);

            }
            catch (Exception ex) { C_Exception.ShowException(ex); }
        }

        private void FormAddressList_Shown(object sender, System.EventArgs e)
        {
            // The mode is fixed when the form is first shown, using the open state its opener gave
            // it.
            IsSelection = I_FormUtils.ThisFormOpenState(this) == formOpenState.Selecion;
        }

        private void dataGridViewCampaign_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void buttonEdit_Click(object sender, System.EventArgs e)
        {
            Edit();
        }

        private void buttonCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copying needs the same address-edit right as inserting and deleting.
                if (!Program.Options.UserRights.AddressEditEnabled) { FormUserRestriction.ShowFormDialog(); return; }

                if (Program.FormMain.bindingSourceSubscriberList.Current != null)
                {
                    // Captured before AddNew, because AddNew makes the new row the current one.
                    DataRowView currRow = (DataRowView)Program.FormMain.bindingSourceSubscriberList.Current;

                    DataRowView newRow = (DataRowView)Program.FormMain.bindingSourceSubscriberList.AddNew();

                    C_Data.CopyDataRowView(currRow, newRow);

                    // The copy gets a fresh GUID in "N" format (32 hex digits with no hyphens) and
                    // a prefixed name, and its ID is cleared so it does not keep the source row's
                    // ID.
                    newRow["SubsL_GUID"] = Guid.NewGuid().ToString("N");
                    newRow["SubsL_Name"] = Properties.Resources.CopyText + " " + currRow["SubsL_Name"];
                    newRow["SubsL_ID"] = System.DBNull.Value;

                    newRow.EndEdit();
                    // The copy is written to the database at once, unlike the link changes made in
                    // selection mode.
                    Program.DataModul.Update(Program.FormMain.c_DataSetSubscriberList);
                }
            }
            catch (Exception ex) { C_Exception.ShowException(ex); }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // The grid raises OnDelete, which the designer connects to Delete, so all deletion
            // rules live there.
            dataGridViewSubscriberList.DeleteCurentRow();
        }

        private void Delete()
        {
            if(IsSelection) return;

            if (!Program.Options.UserRights.AddressEditEnabled) { FormUserRestriction.ShowFormDialog(); return; }

            try
            {
                // Nothing is removed unless a row is current and the user confirms.
                if (Program.FormMain.bindingSourceSubscriberList.Current != null && I_Functions.DeleteRecordConfirmation())
                {
                    Program.FormMain.bindingSourceSubscriberList.RemoveCurrent();

                    Program.DataModul.Update(Program.FormMain.c_DataSetSubscriberList);

                    // Orphaned binds are removed before orphaned subscribers, after the list
                    // deletion has been saved.
                    Program.FormMain.DataModulSubscriber.DeleteLostSubscriberBind(Program.DataModul.DbConnection);
                    Program.FormMain.DataModulSubscriber.DeleteLostSubscriber(Program.DataModul.DbConnection);
                }
            }
            catch (Exception ex) { C_Exception.ShowException(ex); }
            // Runs even after a refusal or an error, so the total shown is always refreshed.
            CountInfo();
        }

        private void FormAddressList_ReturnFromChildForm(I_Form form)
        {
            // The rows per page are worked out from the grid's current size before loading, so the
            // page matches the visible area.
            i_DBNavigator1.CalcRecordOnPage(dataGridViewSubscriberList);
            LoadData();
            dataGridViewSubscriberList.Focus();

            try
            {
                // Find looks the GUID up in "N" format, the same format Copy uses for new GUIDs;
                // any failure here is ignored and the position is left as the reload set it.
                Program.FormMain.bindingSourceSubscriberList.Position = Program.FormMain.bindingSourceSubscriberList.Find("SubsL_GUID", currentRowGUID.ToString("N"));
            }
            catch { }
        }
  
        private void FormAddressList_ShowFormFirst_IForm(I_Form form)
        {
            i_DBNavigator1.CalcRecordOnPage(dataGridViewSubscriberList);
            LoadData();
            dataGridViewSubscriberList.Focus();
        }

        private void FormAddressList_ResizeEnd_IForm(I_Form form)
        {
            i_DBNavigator1.CalcRecordOnPage(dataGridViewSubscriberList);
            LoadData();
        }

        private void CountInfo()
        {
            // The count is cast to int to fit the navigator's RecordTotalCount.
            i_DBNavigator1.RecordTotalCount = (int)Program.FormMain.DataModulSubscriber.GetCampaignSubscribersListCount(Program.DataModul.DbConnection);
        }

        private void LoadData()
        {
                // Loads only the rows from the navigator's start row to its maximum row for the
                // current page, using the selected campaign and the grid's sort string, and then
                // refreshes the total count.
                Program.FormMain.DataModulSubscriber.FillSubscriberList(Program.DataModul.DbConnection, Program.FormMain.SelectedCampaignGuid, Program.FormMain.c_DataSetSubscriberList,
                    Program.FormMain.bindingSourceCampaignSubscriberList,
                    i_DBNavigator1.StartRowNoOnCurrentPage, i_DBNavigator1.MaxRowNoOnCurrentPage, "Distinct Table_SubscriberList.*", null, dataGridViewSubscriberList.I_SortColumnAndOrder);
            CountInfo();
        }

        private void i_DBNavigator1_OnPageChange()
        {
            LoadData();
        }

        private void Insert()
        {
            if (IsSelection) return;

            if (!Program.Options.UserRights.AddressEditEnabled) { FormUserRestriction.ShowFormDialog(); return; }

            try
            {
                // AddNew makes the new row current, so the next line reads the new row's GUID.
                Program.FormMain.bindingSourceSubscriberList.AddNew();
                DataRow currRow = ((DataRowView)Program.FormMain.bindingSourceSubscriberList.Current).Row;
                currentRowGUID = Global_FunLib.GuidFromObject(currRow["SubsL_GUID"]);

                // The edit form opens in insert state with this form as its parent; its return
                // triggers ReturnFromChildForm.
                I_FormUtils.ShowForm(formTypeIndex.AddressListEdit, formOpenState.Insert, this);
            } 
            catch (Exception ex) { C_Exception.ShowException(ex); }
        }

        private void Edit()
        {
            if (IsSelection) return;

            try
            {
                // If no row is current, Row is read through a null reference and throws; the
                // handler below reports the error.
                DataRow currRow = ((DataRowView)Program.FormMain.bindingSourceSubscriberList.Current).Row;
                currentRowGUID = Global_FunLib.GuidFromObject(currRow["SubsL_GUID"]);

                I_FormUtils.ShowForm(formTypeIndex.AddressListEdit, formOpenState.Edit, this);
            } 
            catch (Exception ex) { C_Exception.ShowException(ex); }
        }

        private void dataGridViewSubscriberList_OnSortChange()
        {
            LoadData();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }

        private void setAdressListAsSelected()
        {
            if (Program.FormMain.bindingSourceSubscriberList.Current != null)
            {
                // The GUID of the current list is passed to the parent Address form.
                DataRow currListRow = ((DataRowView)Program.FormMain.bindingSourceSubscriberList.Current).Row;

                // The cast with as gives null for any other parent type; the only caller first
                // checks that the parent is an Address form.
                FormAddress addressForm = (I_FormUtils.ThisFormParentForm(this) as FormAddress);
                addressForm.selectedSubscriberListGuid = Global_FunLib.GuidFromObject(currListRow["SubsL_GUID"]);
            }
        }

        private void FormAddressList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Cancel and the close at the end of the selection
            // handler.
            if (I_FormUtils.ThisFormParentAgenda(this) == formTypeIndex.Address)
            {
                setAdressListAsSelected();
            }
        }
    }
}
