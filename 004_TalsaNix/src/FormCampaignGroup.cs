/*
 * Shows the campaign groups in a read-only grid. The grid is bound to a binding source owned by
 * the main form, and add, edit and delete all go through that source. Insert and Edit store the
 * current row's GUID and open the edit form. When that form returns, the group table is refilled
 * and the grid moves back to the row with that GUID. Delete counts the campaigns that point at the
 * group's Id, and removes and saves the row only when the count is zero and the user confirms.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormCampaignGroup : I_Form
    {
        /// <summary>
        /// GUID of the row last added or edited. The return handler uses it to find that row again
        /// after the reload.
        /// </summary>
        Guid currentRowGUID;

        public FormCampaignGroup()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this,null);

            try
            {
                // Because the grid shares the main form's binding source, its Current is the
                // selected grid row, which Insert, Edit and Delete all read.
                dataGridViewCampaignGroup.DataSource = Program.FormMain.bindingSourceCampaignGroup;
            }
            catch (Exception xe) { C_Exception.ShowException(xe); }
            dataGridViewCampaignGroup.AutoGenerateColumns = false;
        }

        private void buttonNew_Click(object sender, EventArgs e) { Insert(); }
        private void Insert()
        {
            try
            {
                Program.FormMain.bindingSourceCampaignGroup.AddNew();
                // AddNew makes the new row Current, so this reads the new row's GUID.
                DataRow r = ((DataRowView)Program.FormMain.bindingSourceCampaignGroup.Current).Row;
                currentRowGUID = Global_FunLib.GuidFromObject(r["CampG_GUID"]);
                I_FormUtils.ShowForm(formTypeIndex.CampaignGroupEdit, formOpenState.Edit, this);
            }
            catch (Exception x) { C_Exception.ShowException(x); }
        }
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // The grid's OnDelete event is wired to Delete; Delete is not called directly here.
            dataGridViewCampaignGroup.DeleteCurentRow();
        }
        private void Delete()
        {
            try
            { 
                if (Program.FormMain.bindingSourceCampaignGroup.Current != null)
                {
                    var rowView = Program.FormMain.bindingSourceCampaignGroup.Current as DataRowView;
                    if (rowView != null)
                    {
                        int ID = (int)rowView["CampG_Id"];
                        String qSelect = String.Format("Select Count(Camp_Id) From Table_Campaign Where Camp_GroupId={0} ", ID);
                        object o;
                        using (DbCommand cSelect = C_DataModul.CreateDbCommand(qSelect, Program.DataModul.DbConnection))
                            o = cSelect.ExecuteScalar();
                        // The -1 start means a null scalar, or one that is not an int, skips both
                        // branches and nothing happens. For example, a long 3 fails the int test,
                        // so count stays -1 and there is neither a warning nor a deletion.
                        int count = -1;
                        if (o != null && o is int) count = (int)o;
                        if (count >= 0)
                        {
                            if (count > 0)
                            {
                                I_MessageBox.Show(TalsaNix.Properties.Resources.CampaignGroupDelete, TalsaNix.Properties.Resources.WarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            else
                            {
                                if (I_MessageBox.Show(this, TalsaNix.Properties.Resources.DeleteCampaignGroup, TalsaNix.Properties.Resources.ConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // The row is removed from the bound table first, so that the
                                    // Update that follows sends the deletion to the database.
                                    Program.FormMain.bindingSourceCampaignGroup.RemoveCurrent();
                                    Program.DataModul.Update(Program.FormMain.c_DataSetCampaignGroup);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception x) { C_Exception.ShowException(x); }
        }

        private void FormCampaignGroupEdit_ShowFormFirst_IForm(I_Form form)
        {
            dataGridViewCampaignGroup.Focus();
        }

        private void buttonEdit_Click(object sender, EventArgs e) { Edit(); }
        private void Edit()
        {
            try
            {
                // If the grid is empty, Current is null and reading Row throws; the catch below
                // shows that exception.
                DataRow r = ((DataRowView)Program.FormMain.bindingSourceCampaignGroup.Current).Row;
                currentRowGUID = Global_FunLib.GuidFromObject(r["CampG_GUID"]);
                I_FormUtils.ShowForm(formTypeIndex.CampaignGroupEdit, formOpenState.Edit, this);
            }
            catch (Exception x) { C_Exception.ShowException(x); }
        }
        private void FormCampaignGroup_ReturnFromChildForm(I_Form form)
        {
            // The reload refills the shared dataset, so the grid shows what is in the database
            // after the child form closes.
            LoadData();
            try
            {
               // Find looks for the GUID in "N" form, which is 32 hex digits with no hyphens. Any
               // exception here is swallowed, so a failed lookup leaves the position wherever the
               // reload put it.
               Program.FormMain.bindingSourceCampaignGroup.Position = Program.FormMain.bindingSourceCampaignGroup.Find("CampG_GUID", currentRowGUID.ToString("N"));
            }
            catch { }
            this.dataGridViewCampaignGroup.Focus();
        }

        private void LoadData()
        {
            Program.FormMain.DataModulCampaign.FillCampaignGroup(Program.DataModul.DbConnection, Program.FormMain.c_DataSetCampaignGroup);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }
    }
}
