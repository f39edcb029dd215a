/*
 * Backs the database up into a file (BACKUP DATABASE through C_DataModul.BackupDatabase); the
 * path is the one the backup settings keep.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormBackup : I_Form
    {
        public FormBackup()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelCenter);
            // Starts from the stored "BackupPath" user value, or from Backup\MelreNoBackup.BAK
            // under the data path when no value is stored.
            textBoxPath.Text = C_Functions.GetUserValueString("BackupPath", C_Data.DataPath + "\\Backup\\MelreNoBackup.BAK");
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.FileName = textBoxPath.Text;
                // The second filter pair uses "*.*" as both its label and its pattern.
                dialog.Filter = "Backup (*.bak)|*.bak|*.*|*.*";
                // The path is only replaced on OK, so cancelling keeps whatever was typed.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    textBoxPath.Text = dialog.FileName;
                }
            }
        }

        private void buttonBackup_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // The backup runs before the path is saved, so an exception here skips
                // SetUserValue and leaves the stored path unchanged.
                C_DataModul.BackupDatabase(Program.DataModul.DbConnection, textBoxPath.Text);
                C_Functions.SetUserValue("BackupPath", textBoxPath.Text);
                I_MessageBox.Show(Properties.Resources.SuccessfullyCompleted, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                // Restores the cursor after success and after an exception alike.
                Cursor = Cursors.Default;
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }

        private void FormBackup_Resize(object sender, EventArgs e)
        {
            I_FormUtils.PanelHorizontalCenter(this, panelCenter);
        }
    }
}
