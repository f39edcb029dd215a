/*
 * Shows a paged, read-only preview of the subscribers a campaign will address, and lets the user
 * export their e-mails or open one for editing. On first show, the filter SQL is read from the
 * parent campaign form, then LoadData collects the campaign's subscriber-list GUIDs and current
 * campaign GUID and rebinds the grid. The grid then asks for data through its record-count and
 * cache events, which query the subscriber data module with those same fields, the preview-type
 * flag and the grid's sort. Export reuses the same query inputs over the whole result set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace TalsaNix
{
    public partial class FormCampaignAddressPrev : I_Form
    {

        /// <summary>
        /// Set in LoadData from the main form's current campaign row; read by every count, page and
        /// export query.
        /// </summary>
        private System.Guid currentCampaignGUID;

        /// <summary>
        /// Filter SQL from the parent form's e-mail filter panel; stays empty until the form is
        /// first shown.
        /// </summary>
        private string SQLSubscriberWhere = "";

        /// <summary>
        /// Lets the constructor set the combo's initial index without its change handler calling
        /// LoadData before the form is shown.
        /// </summary>
        private bool _EventReady = true;

        /// <summary>
        /// Quoted, comma-separated SubsL_GUID values built by LoadData and passed to every query,
        /// e.g. "'a','b'"; it is empty when no list qualifies.
        /// </summary>
        private string subcribeListsGuids="";

        public FormCampaignAddressPrev()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            try
            {
                I_FormUtils.SetColorLineOnControl(this, null);

                // Suppress comboBoxPrevievType_SelectedIndexChanged for this assignment only.
                _EventReady = false;

                comboBoxPrevievType.SelectedIndex = 0;

                _EventReady = true;

                C_FieldMapping.Apply(Program.Options.FieldsMap, dataGridViewSubscriber);

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void LoadData()
        {
            // Rebuild the list string from scratch so lists removed since the last load drop out.
            DataView ldv = Program.FormMain.bindingSourceCampaignSubscriberList.List as DataView;
            subcribeListsGuids = "";
            foreach (DataRow ldr in ldv.Table.Rows)
            {
                // Deleted rows and rows with no list GUID are skipped.
                if (ldr.RowState != DataRowState.Deleted && !String.IsNullOrEmpty(ldr["SubsL_GUID"].ToString()))
                {
                    subcribeListsGuids = subcribeListsGuids + "'" + ldr["SubsL_GUID"].ToString() + "',";
                }
            }
            // Drops the trailing separator: "'a','b'," becomes "'a','b'".
            subcribeListsGuids = subcribeListsGuids.TrimEnd(new char[] {','});


            DataRowView drRow;

            drRow = (Program.FormMain.bindingSourceCampaign.Current as DataRowView);
            currentCampaignGUID = Global_FunLib.GuidFromObject(drRow["Camp_GUID"]);
            this.Cursor = Cursors.WaitCursor;

            try
            {
                try
                {
                   Program.FormMain.TabSubscriber.Clear();

                    // Clearing DataSourceFull before reassigning it makes the grid rebind to the
                    // freshly cleared table instead of keeping rows from the previous query.
                    dataGridViewSubscriber.AutoGenerateColumns = false;
                    dataGridViewSubscriber.DataSourceFull = null;
                    GC.Collect();
                    Program.FormMain.bindingSourceSubscriber.DataSource = Program.FormMain.TabSubscriber;
                    dataGridViewSubscriber.DataSourceFull = Program.FormMain.bindingSourceSubscriber;
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Asks the data module for the total matching subscribers and shows it in both the
        /// navigator and the count label.
        /// </summary>
        private void CountInfo(System.Guid currentCampaignGUID, string subcribeListsGuids = "")
        {
            i_DBNavigatorSubcribers.RecordTotalCount = (int)Program.FormMain.DataModulSubscriber.GetCampaignSubscribersCount(Program.DataModul.DbConnection, currentCampaignGUID,  subcribeListsGuids, comboBoxPrevievType.SelectedIndex == 0, SQLSubscriberWhere);
            labelSubscriberCount.Text = i_DBNavigatorSubcribers.RecordTotalCount.ToString();
        }

        private void labelEmailPreview_Click(object sender, EventArgs e)
        {

        }

        private void i_DBNavigator1_Load(object sender, EventArgs e)
        {

        }

        private void FormCampaignAddressPrev_KeyDown(object sender, KeyEventArgs e)
        {

            // Escape closes the preview.
            if (e.KeyCode == Keys.Escape)
            {
                I_FormUtils.CloseForm(this);
            }

        }

        private void FormCampaignAddressPrev_ShowFormFirst_IForm(I_Form form)
        {

            // Page size is computed first; the filter must be read before LoadData because the
            // grid's count and cache queries use SQLSubscriberWhere.
            i_DBNavigatorSubcribers.CalcRecordOnPage(dataGridViewSubscriber);
           PrepareSubscribeSQLWhere();
           LoadData();
        }

        private void FormCampaignAddressPrev_ResizeEnd_IForm(I_Form form)
        {
            i_DBNavigatorSubcribers.CalcRecordOnPage(dataGridViewSubscriber);
        }

        private void FormCampaignAddressPrev_ReturnFromChildForm(I_Form form)
        {
            try
            {
                // Rebinds the grid after the child edit form closes; any failure here is ignored
                // so the page-size recalculation below still runs.
                dataGridViewSubscriber.DataSource = dataGridViewSubscriber.DataSourceFull;
            }
            catch
            {
            }

            i_DBNavigatorSubcribers.CalcRecordOnPage(dataGridViewSubscriber);

        }



        private void PrepareSubscribeSQLWhere()
        {
            // Requires the parent form to be a FormCampaignEdit; with any other parent the cast
            // yields null and this line throws.
            SQLSubscriberWhere = (ParentI_Form as FormCampaignEdit).c_FilterPanelEmail.Sql;
        }

        private void i_DBNavigator1_OnPageChange()
        {
                // Scrolls the grid to the navigator's current record number.
                dataGridViewSubscriber.ShowPage(i_DBNavigatorSubcribers.RecordCurrentNo);

        }

        private void dataGridViewEmailPreview_OnSortChange()
        {
                // A full reload, so the next cache request is queried with the new
                // I_SortColumnAndOrder.
                LoadData();
        }

        private void comboBoxPrevievType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index becomes the boolean passed to each query (index 0 gives true).
            if (_EventReady)
            {
                LoadData();
            }
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            C_Data.ApplicationTypeEnum lApplicationType = C_Data.ApplicationType;
            // In the free edition, export is blocked behind a limitation dialog.
            if (lApplicationType == C_Data.ApplicationTypeEnum.Free)
            {
                FormLimitations.ShowFormDialog(this, Properties.Resources.FunctionalityIsEnabledInProEd);
                return;
            }
           Export();
        }

        private bool Export()
        {
            // Export also needs the user's address-export right; returns false without a dialog
            // when it is missing.
            if (!Program.Options.UserRights.AddressExportEnabled)
            {
                FormUserRestriction.ShowFormDialog();
                return false;
            }

            bool ret = false;

            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Csv files (*.csv)|*.csv|Txt files (*.txt)|*.txt|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            dialog.DefaultExt = "csv";
            dialog.FileName = "export";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                DataTable PreviewTable = new DataTable();
             
                // Start 1 and length Int32.MaxValue fetch every matching row in one call, with
                // only Subs_Email, under the grid's filter, preview type and sort.
                PreviewTable = Program.FormMain.DataModulSubscriber.GetCampaignSubscribersPreviewExport(Program.DataModul.DbConnection, currentCampaignGUID, 1, System.Int32.MaxValue, subcribeListsGuids, "Subs_Email", comboBoxPrevievType.SelectedIndex == 0, SQLSubscriberWhere, dataGridViewSubscriber.I_SortColumnAndOrder);
                StringBuilder lStringBuilder = new StringBuilder();
                foreach (DataRow drRec in PreviewTable.Rows)
                {
                    lStringBuilder.AppendLine(drRec["Subs_Email"].ToString());
                }

                // One address per line; StreamWriter's default encoding is UTF-8 and an existing
                // file is overwritten.
                using (StreamWriter outfile = new StreamWriter(dialog.FileName))
                {
                    outfile.Write(lStringBuilder.ToString());
                }

                // True only after the file was written; cancelling the dialog returns false.
                ret = true;

                I_MessageBox.Show(String.Format(Properties.Resources.NumberOfExportedRecords, PreviewTable.Rows.Count), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return ret;
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            Edit();
        }


        private void Edit()
        {

            // Nothing to edit when the loaded page is empty.
            if (Program.FormMain.bindingSourceSubscriber.Count > 0)
            {

                try
                {
                    // A missing current row throws here and is reported by the catch below.
                    DataGridViewRow drDGV = this.dataGridViewSubscriber.CurrentRow;

                    DataRowView drSubscriber = (drDGV.DataBoundItem as DataRowView);
                    Guid SubsGuid = Global_FunLib.GuidFromObject(drSubscriber["Subs_Guid"]);

                    // The GUID is formatted "N" (32 hex digits, no hyphens) for the lookup; if it
                    // is not found the position is left unchanged and the edit form still opens.
                    int pos = Program.FormMain.bindingSourceSubscriber.Find("Subs_Guid", SubsGuid.ToString("N"));
                    if (pos >= 0)
                    {
                        Program.FormMain.bindingSourceSubscriber.Position = pos;
                    }

                    // Opens the address editor with this form as its parent, so returning from it
                    // fires FormCampaignAddressPrev_ReturnFromChildForm.
                    I_FormUtils.ShowForm(formTypeIndex.AddressEdit, formOpenState.Edit, this);
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
        }

        private void dataGridViewEmailPreview_OnEdit()
        {
            Edit();
        }

        private void dataGridViewEmailPreview_OnGetRecordCount(object sender, C_DataGridView.TEventRecordCount e)
        {
            try
            {
                // Uses the same query inputs as the cache handler so the total matches the pages
                // served.
                e.RecordCount = (int)Program.FormMain.DataModulSubscriber.GetCampaignSubscribersCount(Program.DataModul.DbConnection, currentCampaignGUID,  subcribeListsGuids, comboBoxPrevievType.SelectedIndex == 0, SQLSubscriberWhere);
                labelSubscriberCount.Text = e.RecordCount.ToString();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void dataGridViewEmailPreview_OnLoadCache(object sender, C_DataGridView.TEventCache e)
        {
            try
            {
                // Loads rows from StartIndex with length EndIndex minus StartIndex, e.g. 20 and 40
                // give 20 rows, with all columns.
                e.DataTable = Program.FormMain.TabSubscriber = Program.FormMain.DataModulSubscriber.GetCampaignSubscribersPreview(Program.DataModul.DbConnection, currentCampaignGUID, e.StartIndex, (e.EndIndex - e.StartIndex), subcribeListsGuids, "*", comboBoxPrevievType.SelectedIndex == 0, SQLSubscriberWhere, dataGridViewSubscriber.I_SortColumnAndOrder);
                Program.FormMain.TabSubscriber = e.DataTable;
                // Rebinding the shared binding source to the loaded page is what lets Edit find
                // the selected subscriber.
                Program.FormMain.bindingSourceSubscriber.DataSource = e.DataTable;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void dataGridViewEmailPreview_OnRecordCountChanged(object sender, EventArgs e)
        {
            // Keeps the navigator's total in step with the grid's count.
            i_DBNavigatorSubcribers.RecordTotalCount = dataGridViewSubscriber.RecordCount;
        }

        private void dataGridViewSubscriber_OnRowsPerPageChanged(object sender, EventArgs e)
        {
            // Keeps the navigator's page size equal to the grid's rows per page.
            i_DBNavigatorSubcribers.RecordViewOnPage = dataGridViewSubscriber.RowsPerPage;
        }
    }
}
