/*
 * Adds an address to the unsubscribed addresses (Table_Unsubscribe), for one address list or for
 * all of them.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormUnsubscribeAdd : I_Form
    {
        public FormUnsubscribeAdd()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            // Loading the lists can fail at the database. The error is then shown and the form
            // still opens, but the list box has no data source.
            try
            {
                DataTable tableList = new DataTable("Table_SubscriberList");
                Program.DataModul.Fill(tableList, "SELECT SubsL_GUID, SubsL_Name FROM Table_SubscriberList ORDER BY SubsL_Name");
                // An extra row with a null GUID stands for all address lists. Inserted at index 0,
                // it sits above the names the query sorted and is the first entry the box offers.
                DataRow allLists = tableList.NewRow();
                allLists["SubsL_GUID"] = DBNull.Value;
                allLists["SubsL_Name"] = Properties.Resources.AllSubscriberList;
                tableList.Rows.InsertAt(allLists, 0);
                comboBoxSubscriberList.DataSource = tableList;
                comboBoxSubscriberList.DisplayMember = "SubsL_Name";
                comboBoxSubscriberList.ValueMember = "SubsL_GUID";
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedValue is the SubsL_GUID of the chosen row, which is DBNull for the
                // all-lists row. GuidFromObject turns it into the Guid passed on.
                Guid listGuid = Global_FunLib.GuidFromObject(comboBoxSubscriberList.SelectedValue);
                int added = Program.FormMain.DataModulSubscriber.AddToUnsubscribeTable(Program.DataModul.DbConnection, textBoxEmail.Text.Trim(), listGuid);
                // A count of zero is reported as an existing entry, and the form stays open so the
                // address or list can be changed. The address is trimmed before it is stored, but
                // the message shows it as typed.
                if (added == 0)
                {
                    I_MessageBox.Show(string.Format(I_Functions.getResourceString("EntryAlreadyExists"), textBoxEmail.Text), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }

        private void FormUnsubscribeAdd_Resize(object sender, EventArgs e)
        {
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }

        /// <summary>
        /// Runs when the form is first shown. From then on Enter triggers Save, and typing starts
        /// in the address box.
        /// </summary>
        private void FormUnsubscribeAdd_ShowFormFirst(I_Form form)
        {
            AcceptButton = buttonSave;
            textBoxEmail.Focus();
        }
    }
}
