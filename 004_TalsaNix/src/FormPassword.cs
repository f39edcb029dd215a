/*
 * Changes the password of the logged-in user (Table_User row of Program.Options.UserRights): the
 * old password must match, the new one is typed twice and stored encrypted.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormPassword : I_Form
    {
        /// <summary>
        /// Shows the login of the current user; the stored password is read from the database only
        /// when Save is pressed.
        /// </summary>
        public FormPassword()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            labelUserValue.Text = Program.Options.UserRights.UserLogin;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The two new entries are checked before any database access, and a mismatch shows the
            // same warning text as a wrong old password.
            if (textBoxNewPassword.Text != textBoxConfirm.Text)
            {
                I_MessageBox.Show(Properties.Resources.ErrorDifferendPassword, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                DbConnection connection = Program.DataModul.DbConnection;
                // The GUID is written as 32 hex digits without hyphens, the form both commands
                // pass for User_Guid.
                string userGuid = Program.Options.UserRights.UserGuid.ToString("N");
                DbCommand select = C_DataModul.CreateDbCommand("Select User_Password From Table_User Where User_Guid = @User_Guid", connection);
                select.Parameters.Add(C_DataModul.CreateDbParameter(connection, "User_Guid", userGuid));
                object stored = select.ExecuteScalar();
                // ExecuteScalar gives null when no row matches this user; a row whose password
                // column is empty gives DBNull.Value instead.
                if (stored == null)
                {
                    I_MessageBox.Show(Properties.Resources.ErrorEmptyUserName, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Passwords are compared without regard to case, as at login.
                string oldPassword = stored == DBNull.Value ? null : SoldeDex.C_AesEncryption.Decrypt(stored.ToString());
                // With no stored password (DBNull), oldPassword becomes null and is compared as
                // "", so an empty old-password box is accepted.
                if ((oldPassword ?? "").ToLower() != textBoxOldPassword.Text.ToLower())
                {
                    I_MessageBox.Show(Properties.Resources.ErrorDifferendPassword, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    textBoxOldPassword.Focus();
                    return;
                }
                DbCommand update = C_DataModul.CreateDbCommand("Update Table_User Set User_Password = @User_Password Where User_Guid = @User_Guid", connection);
                // The new password is encrypted before it is stored; the user gets no confirmation
                // message, the form simply closes.
                update.Parameters.Add(C_DataModul.CreateDbParameter(connection, "User_Password", SoldeDex.C_AesEncryption.Encrypt(textBoxNewPassword.Text)));
                update.Parameters.Add(C_DataModul.CreateDbParameter(connection, "User_Guid", userGuid));
                update.ExecuteNonQuery();
                // Reached only after the update ran; any exception leaves the form open with the
                // error shown.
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

        private void FormPassword_Resize(object sender, EventArgs e)
        {
            // Keeps the fixed-size panel horizontally centred whenever the form is resized.
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }
    }
}
