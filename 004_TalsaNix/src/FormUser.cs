/*
 * The users of the program (Table_User, through the main form's user data set and binding
 * source): add and edit in FormUserEdit, delete here.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormUser : I_Form
    {
        /// <summary>
        /// The grid binds to the main form's user binding source, so this form, FormUserEdit and
        /// SaveUser all work on the same rows and the same current position.
        /// </summary>
        public FormUser()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelButtons);
            // Without this the grid would add a column for every field of Table_User, not only the
            // four columns the designer defines.
            dataGridViewUser.AutoGenerateColumns = false;
            dataGridViewUser.DataSource = Program.FormMain.bindingSourceUser;
        }

        private void LoadData()
        {
            try
            {
                // Clearing first keeps a reload from adding onto the rows already held, so the
                // grid shows the table as it is stored.
                Program.FormMain.c_DataSetUser.Tables["Table_User"].Clear();
                C_DataModulUser.Fill("Select * From Table_User Order By User_Login", Program.FormMain.c_DataSetUser.Tables["Table_User"]);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void FormUser_ShowFormFirst(I_Form form)
        {
            LoadData();
        }

        /// <summary>
        /// Called when the child form, FormUserEdit, closes. Reloading shows the stored state and
        /// puts the focus back on the list.
        /// </summary>
        private void FormUser_ReturnFromChildForm(I_Form form)
        {
            LoadData();
            dataGridViewUser.Focus();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // The new row becomes Current before FormUserEdit opens, because that form edits
            // whatever row is current.
            Program.FormMain.bindingSourceUser.AddNew();
            I_FormUtils.ShowForm(formTypeIndex.UserEdit, formOpenState.Insert, this);
        }

        /// <summary>
        /// Also handles a double click on a cell. With no rows nothing is current, and nothing
        /// opens.
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            if (Program.FormMain.bindingSourceUser.Current != null)
            {
                I_FormUtils.ShowForm(formTypeIndex.UserEdit, formOpenState.Edit, this);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (Program.FormMain.bindingSourceUser.Current == null)
            {
                return;
            }
            if (I_MessageBox.Show(Properties.Resources.DeleteUser, Properties.Resources.DeleteUserTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // The row is first removed from the shared data set, then SaveUser writes the
                    // change. If either step fails, the reload makes the grid match the database
                    // again.
                    Program.FormMain.bindingSourceUser.RemoveCurrent();
                    Program.FormMain.SaveUser();
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                    LoadData();
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }
    }
}
