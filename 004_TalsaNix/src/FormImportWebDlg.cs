/*
 * Takes the e-mail addresses found on a web page (one per line, editable) into a chosen
 * subscriber list. SelectedSubscriberListGuid names the list after an import, Guid.Empty when
 * the dialog was cancelled.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormImportWebDlg : I_Form
    {
        private Guid _selectedSubscriberListGuid = Guid.Empty;
        private DataTable _tableSubscriberList;

        public FormImportWebDlg()
        {
            InitializeComponent();
        }

        public Guid SelectedSubscriberListGuid
        {
            get { return _selectedSubscriberListGuid; }
        }

        /// <summary>
        /// A new showing starts without a chosen list.
        /// </summary>
        private void FormImportWebDlg_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                _selectedSubscriberListGuid = Guid.Empty;
            }
        }

        /// <summary>
        /// Reads the address lists offered for the import.
        /// </summary>
        public void LoadAdressList()
        {
            try
            {
                _tableSubscriberList = new DataTable("Table_SubscriberList");
                C_DataModulSubscriber.SubscribeListForImportFill(_tableSubscriberList);
                comboBoxSubscriberList.DataSource = _tableSubscriberList;
                comboBoxSubscriberList.DisplayMember = "SubsL_Name";
                comboBoxSubscriberList.ValueMember = "SubsL_GUID";
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            DataRowView listRow = comboBoxSubscriberList.SelectedItem as DataRowView;
            if (listRow == null)
            {
                I_MessageBox.Show(Properties.Resources.Import_YouMustChooseSubsList, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Cursor = Cursors.WaitCursor;
            try
            {
                foreach (DataRow row in _tableSubscriberList.Rows)
                {
                    row["SubsL_Select"] = (row == listRow.Row);
                }
                C_DataModulSubscriber.ImportSubscribersFrom(_tableSubscriberList, textBoxEmailAddress.Lines);
                _selectedSubscriberListGuid = Global_FunLib.GuidFromObject(listRow["SubsL_GUID"]);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
