/*
 * Edits one user (the current row of the main form's user binding source; FormUser adds the row
 * before an insert): login, name, password (kept when left empty), active and administrator
 * flags and the rights, stored as the XML of C_UserRights.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormUserEdit : I_Form
    {
        /// <summary>
        /// The rights offered, as properties of C_UserRights, with their captions.
        /// </summary>
        private static readonly string[] _rights = new string[] { "LoginEnabled", "SettingsEditEnabled", "SetUsersEnabled", "ChangingServerSettings",
            "CampaignEditEnabled", "CampaignSendingEnabled", "AddressEditEnabled", "AddressImportEnabled", "AddressExportEnabled", "BlockListEditEnabled" };
        /// <summary>
        /// Captions by resource name, matched to _rights by index. Entry i of both arrays is item i
        /// of checkedListBoxRights, so both arrays must keep the same order and length.
        /// </summary>
        private static readonly string[] _rightCaptions = new string[] { "UserRightsItmLoginEnabled", "UserRightsItmSettingsEditEnabled", "UserRightsItmSetOfUsers",
            "UserRightsItmChangingServerSettings", "UserRightsItmCampaignEditEnabled", "UserRightsItmCampaignSendingEnabled", "UserRightsItmAddressEditEnabled",
            "UserRightsItmAddressImportEnabled", "UserRightsItmAddressExportEnabled", "UserRightsItmBlockListEditEnabled" };

        /// <summary>
        /// Rights of the row being edited. They are read when the form is first shown and written
        /// back as XML on save.
        /// </summary>
        private C_UserRights _userRights;

        public FormUserEdit()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            foreach (string caption in _rightCaptions)
            {
                checkedListBoxRights.Items.Add(I_Functions.getResourceString(caption));
            }
        }

        private DataRowView CurrentRow
        {
            get { return Program.FormMain.bindingSourceUser.Current as DataRowView; }
        }

        /// <summary>
        /// Runs when the form is first shown, after FormUser has set the current row (a new one for
        /// an insert). With no current row the fields are left as they are.
        /// </summary>
        private void FormUserEdit_ShowFormFirst(I_Form form)
        {
            DataRowView row = CurrentRow;
            if (row == null)
            {
                return;
            }
            textBoxLogin.Text = Global_FunLib.GetFieldValueString(row.Row, "User_Login");
            textBoxName.Text = Global_FunLib.GetFieldValueString(row.Row, "User_Name");
            checkBoxActive.Checked = C_Functions.GetFieldValueBoolean(row.Row, "User_Active", true);
            checkBoxAdmin.Checked = C_Functions.GetFieldValueBoolean(row.Row, "User_Admin", false);
            string rightsXml = Global_FunLib.GetFieldValueString(row.Row, "User_Rights");
            // A user without stored rights, such as a new one, starts from a fresh C_UserRights
            // instead of parsing empty text.
            _userRights = string.IsNullOrEmpty(rightsXml) ? new C_UserRights() : C_UserRights.FromXml(rightsXml);
            // The rights read back only for an authenticated holder.
            _userRights.IsAuthenticated = true;
            // Each right is read by reflection from the property named in _rights[i]. That
            // property must exist and be a bool, or GetProperty gives null or the cast throws.
            for (int i = 0; i < _rights.Length; i++)
            {
                PropertyInfo right = typeof(C_UserRights).GetProperty(_rights[i]);
                checkedListBoxRights.SetItemChecked(i, (bool)right.GetValue(_userRights, null));
            }
            AcceptButton = buttonSave;
            textBoxLogin.Focus();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Only the login is required. It is checked after trimming, so spaces alone count as
            // empty.
            if (string.IsNullOrEmpty(textBoxLogin.Text.Trim()))
            {
                I_MessageBox.Show(Properties.Resources.ErrorEmptyUserName, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The two password boxes must match exactly, without trimming. Both boxes empty also
            // passes.
            if (textBoxPassword.Text != textBoxPasswordConfirm.Text)
            {
                I_MessageBox.Show(Properties.Resources.ErrorDifferendPassword, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                DataRowView row = CurrentRow;
                // The checked state of item i is written back to the same property it was read
                // from when the form was shown.
                for (int i = 0; i < _rights.Length; i++)
                {
                    typeof(C_UserRights).GetProperty(_rights[i]).SetValue(_userRights, checkedListBoxRights.GetItemChecked(i), null);
                }
                row["User_Login"] = textBoxLogin.Text.Trim();
                row["User_Name"] = textBoxName.Text;
                row["User_Active"] = checkBoxActive.Checked;
                row["User_Admin"] = checkBoxAdmin.Checked;
                row["User_Rights"] = _userRights.ToXml();
                // A password is encrypted and stored only when one was typed or the row has none
                // yet; otherwise the stored one is kept. For a new user with both boxes empty, the
                // empty text is encrypted and stored.
                if (textBoxPassword.Text.Length > 0 || row["User_Password"] == DBNull.Value)
                {
                    row["User_Password"] = SoldeDex.C_AesEncryption.Encrypt(textBoxPassword.Text);
                }
                // EndEdit commits the row into the table so that SaveUser sees the changes. If
                // anything fails, the error is shown and the form stays open.
                Program.FormMain.bindingSourceUser.EndEdit();
                Program.FormMain.SaveUser();
                I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Discards the pending edit of the current row. For a row FormUser added with AddNew,
            // this also removes that uncommitted row.
            Program.FormMain.bindingSourceUser.CancelEdit();
            I_FormUtils.CloseForm(this);
        }

        private void FormUserEdit_Resize(object sender, EventArgs e)
        {
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }
    }
}
