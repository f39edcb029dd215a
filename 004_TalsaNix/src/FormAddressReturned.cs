/*
 * Deals with the subscribers of the address list shown in the address screen whose messages came
 * back more often than a given count: shows how many there are, sets their return counter to a
 * new value, or removes them from the list.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormAddressReturned : I_Form
    {
        /// <summary>
        /// Runs the designer layout, then colours the line on panelCenter, so it must come after
        /// InitializeComponent.
        /// </summary>
        public FormAddressReturned()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
        }

        /// <summary>
        /// Read again on every use from the parent FormAddress. The cast throws unless this form
        /// was opened with a FormAddress as its parent.
        /// </summary>
        private Guid SubscriberListGuid
        {
            get { return ((FormAddress)ParentI_Form).selectedSubscriberListGuid; }
        }

        private void FormAddressReturned_ShowFormFirst(I_Form form)
        {
            // Shows the name of the list currently chosen in the parent's combo box.
            labelListValue.Text = ((FormAddress)ParentI_Form).comboBoxSubscriberList.Text;
            CountReturned();
        }

        /// <summary>
        /// Subscribers of the list returned more than the count given.
        /// </summary>
        private void CountReturned()
        {
            try
            {
                // The comparison is strictly greater than. For example, a start count of 3 counts
                // subscribers of the list that came back 4 or more times, but not those that came
                // back exactly 3 times.
                DbCommand dbCommand = C_DataModul.CreateDbCommand("SELECT COUNT(*) FROM Table_Subscriber TS, Table_SubscriberBind TSB " +
                    "WHERE TSB.SubsB_Subscriber_GUID = TS.Subs_GUID AND TS.Subs_ReturnCount > @StartCount AND TSB.SubsB_SubscriberList_GUID = @ListGuid",
                    Program.DataModul.DbConnection);
                dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(Program.DataModul.DbConnection, "StartCount", (int)numericUpDownStartCount.Value));
                // The list guid goes in as 32 hex digits without hyphens (format "N").
                dbCommand.Parameters.Add(C_DataModul.CreateDbParameter(Program.DataModul.DbConnection, "ListGuid", SubscriberListGuid.ToString("N")));
                // Convert.ToInt64 accepts whichever numeric type the provider returns for
                // COUNT(*).
                labelCountValue.Text = Convert.ToInt64(dbCommand.ExecuteScalar()).ToString();
            }
            catch (Exception ex)
            {
                // On failure the count label keeps its previous text.
                C_Exception.ShowException(ex);
            }
        }

        private void numericUpDownStartCount_ValueChanged(object sender, EventArgs e)
        {
            // Every change of the threshold recounts at once.
            CountReturned();
        }

        private void buttonSetValue_Click(object sender, EventArgs e)
        {
            // Passes the same list and threshold that the count uses, together with the new
            // counter value. A false result only raises a warning.
            if (!C_DataModulSubscriber.ReturnedAddressUpdateValue(SubscriberListGuid, (int)numericUpDownStartCount.Value, (int)numericUpDownNewValue.Value))
            {
                I_MessageBox.Show(Properties.Resources.sqlError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Recounts whether or not the update succeeded, so the label shows what is now stored.
            CountReturned();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Nothing is removed unless the user confirms.
            if (!I_Functions.DeleteRecordConfirmation())
            {
                return;
            }
            if (!C_DataModulSubscriber.ReturnedAddressDelete(SubscriberListGuid, (int)numericUpDownStartCount.Value))
            {
                I_MessageBox.Show(Properties.Resources.sqlError, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Recounts after the removal, even a failed one.
            CountReturned();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }

        private void FormAddressReturned_Resize(object sender, EventArgs e)
        {
            // Keeps the panel centred horizontally whenever the form changes size.
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }
    }
}
