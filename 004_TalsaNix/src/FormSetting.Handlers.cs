/*
 * Event handlers of the settings form that its layout (FormSetting.Layout.cs) wires: the test e-mail
 * through the SMTP options, the auto-import sources (added and edited in FormAutoImport, removed
 * here; written on Save by SaveAutoImport), the port warning, the mailer-name mode, the HTML
 * compatibility choice, grid error texts and the help links.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using TalsaNix.Properties;

namespace TalsaNix
{
    public partial class FormSetting
    {
        /// <summary>
        /// Import sources of the auto-import tab; FormAutoImport edits their current row.
        /// </summary>
        public BindingSource BindingSourceAutoImport
        {
            get { return _dataModulAutoImport.BindingSourceAutoImport; }
        }

        /// <summary>
        /// Port 465 means SSL from the first byte, which the SMTP client (STARTTLS only) cannot
        /// speak: the warning link is shown for it.
        /// </summary>
        private void ShowPortWarning()
        {
            try
            {
                linkLabelWarning465.Visible = comboBoxSMTPPort.Text.Trim() == "465";
            }
            catch { ; }
        }

        private static void OpenUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void FormSetting_Shown(object sender, EventArgs e)
        {
            ShowPortWarning();
            comboBoxMailerMode_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// The SMTP pages must have been shown once for their bindings to take the option values.
        /// </summary>
        private void FormSetting_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && _selectedSettingGroup == settingGroup.SMTPSetting)
            {
                SwitchToTab();
            }
        }

        /// <summary>
        /// The account binding source belongs to the main form: its handler is taken off here.
        /// </summary>
        private void FormSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Program.FormMain.bindingSourceAccount.PositionChanged -= new EventHandler(bindingSourceAccount_PositionChanged);
            }
            catch { ; }
        }

        private void buttonTestEmail_Click(object sender, EventArgs e)
        {
            C_SmtpOptions smtpOptions = c_Options.SmtpOptions;
            if (string.IsNullOrEmpty(smtpOptions.EmailFrom))
            {
                I_MessageBox.Show(Resources.EmailFromRequired, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (string.IsNullOrEmpty(c_Options.TestEmailAddress))
            {
                I_MessageBox.Show(Resources.EmailToRequired, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                using (MailMessage mailMessage = new MailMessage())
                using (SmtpClient client = new SmtpClient(smtpOptions.Host, smtpOptions.Port))
                {
                    mailMessage.From = new MailAddress(smtpOptions.EmailFrom, smtpOptions.NameFrom);
                    mailMessage.To.Add(c_Options.TestEmailAddress);
                    mailMessage.Subject = Resources.TestEmailSubject;
                    mailMessage.Body = Resources.TestMessageBody;
                    C_SmtpOptions.SetStandardHeader(smtpOptions, mailMessage);

                    client.EnableSsl = smtpOptions.EnableSsl;
                    client.Timeout = smtpOptions.Timeout;
                    if (smtpOptions.RequireAuthentication)
                    {
                        client.UseDefaultCredentials = false;
                        client.Credentials = new NetworkCredential(smtpOptions.UserName, smtpOptions.Password);
                    }
                    client.Send(mailMessage);
                }
                I_MessageBox.Show(Resources.EmailSent, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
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

        // Auto-import: add
        private void button4_Click(object sender, EventArgs e)
        {
            BindingSourceAutoImport.AddNew();
            I_FormUtils.ShowForm(formTypeIndex.SettingsAutoImport, formOpenState.Insert, this);
        }

        private void buttonAutoImpordEdit_Click(object sender, EventArgs e)
        {
            if (BindingSourceAutoImport.Current != null)
            {
                I_FormUtils.ShowForm(formTypeIndex.SettingsAutoImport, formOpenState.Edit, this);
            }
        }

        // Auto-import: delete
        private void button3_Click(object sender, EventArgs e)
        {
            if (BindingSourceAutoImport.Current != null && I_Functions.DeleteRecordConfirmation())
            {
                BindingSourceAutoImport.RemoveCurrent();
            }
        }

        private void buttonToolsSetting_Click(object sender, EventArgs e)
        {
            ChoiceSettingGroup(sender);
        }

        private void buttonTurboSmtp_Click(object sender, EventArgs e)
        {
            OpenUrl(Resources.urlTurboSmtp);
        }

        private void c_TabControlSmtp_Enter(object sender, EventArgs e)
        {
            ShowPortWarning();
        }

        private void tabPageSMTPSetting_Enter(object sender, EventArgs e)
        {
            ShowPortWarning();
        }

        private void tabPageSMTPSetting_Click(object sender, EventArgs e)
        {
            textBoxSMTPServerName.Focus();
        }

        private void comboBoxSMTPPort_TextChanged(object sender, EventArgs e)
        {
            ShowPortWarning();
        }

        /// <summary>
        /// The browser version is chosen by hand only when the automatic choice is off.
        /// </summary>
        private void checkBoxHtmlCompatibilityAuto_CheckedChanged(object sender, EventArgs e)
        {
            comboBoxHtmlEditor.Enabled = !checkBoxHtmlCompatibilityAuto.Checked;
        }

        /// <summary>
        /// The emulation version is applied at program start, so a change asks for a restart.
        /// </summary>
        private void comboBoxHtmlEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_enableChanges)
            {
                _restartIsRequired = true;
            }
        }

        /// <summary>
        /// The mailer name is typed only in the "user" mode; the other modes make it themselves.
        /// </summary>
        private void comboBoxMailerMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxMailerName.Enabled = (comboBoxMailerMode.SelectedValue as string) == "user";
        }

        private void label10_Click(object sender, EventArgs e)
        {
            comboBoxMailerMode.Focus();
        }

        /// <summary>
        /// A mailer name is one header line: line breaks are taken out.
        /// </summary>
        private void textBoxMailerName_TextChanged(object sender, EventArgs e)
        {
            if (textBoxMailerName.Text.IndexOfAny(new char[] { '\r', '\n' }) >= 0)
            {
                textBoxMailerName.Text = textBoxMailerName.Text.Replace("\r", "").Replace("\n", "");
            }
        }

        private void dataGridViewAccount_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            C_Exception.ShowException(e.Exception);
        }

        private void i_DataGridViewAutoImport_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
            C_Exception.ShowException(e.Exception);
        }

        private void dataGridViewHeader_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            e.Cancel = !I_Functions.DeleteRecordConfirmation();
        }

        private void dataGridViewHeader_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            dataGridViewHeader.EndEdit();
        }

        /// <summary>
        /// With the last header line gone the grid keeps no current cell.
        /// </summary>
        private void dataGridViewHeader_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (dataGridViewHeader.Rows.Count == 0)
            {
                dataGridViewHeader.CurrentCell = null;
            }
        }

        private void groupBoxEmail_Enter(object sender, EventArgs e)
        {
            // The test message goes to the sender's own address unless another one is given.
            if (string.IsNullOrEmpty(textBoxToEmail.Text))
            {
                textBoxToEmail.Text = textBoxEmailFrom.Text;
            }
        }

        private void i_DataGridViewWord_CellErrorTextNeeded(object sender, DataGridViewCellErrorTextNeededEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            System.Data.DataRowView row = i_DataGridViewWord.Rows[e.RowIndex].DataBoundItem as System.Data.DataRowView;
            string column = i_DataGridViewWord.Columns[e.ColumnIndex].DataPropertyName;
            if (row != null && !string.IsNullOrEmpty(column) && row.Row.Table.Columns.Contains(column))
            {
                e.ErrorText = row.Row.GetColumnError(column);
            }
        }

        private void i_DataGridViewWord_RowErrorTextNeeded(object sender, DataGridViewRowErrorTextNeededEventArgs e)
        {
            if (e.RowIndex < 0) return;
            System.Data.DataRowView row = i_DataGridViewWord.Rows[e.RowIndex].DataBoundItem as System.Data.DataRowView;
            if (row != null)
            {
                e.ErrorText = row.Row.RowError;
            }
        }

        private void i_DataGridViewWord_CellErrorTextChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                i_DataGridViewWord.InvalidateCell(e.ColumnIndex, e.RowIndex);
            }
        }

        private void i_DataGridViewWord_RowErrorTextChanged(object sender, DataGridViewRowEventArgs e)
        {
            i_DataGridViewWord.InvalidateRow(e.Row.Index);
        }

        private void textBoxSMTPLogin_Enter(object sender, EventArgs e)
        {
            _smtpUserName = textBoxSMTPLogin.Text;
        }

        /// <summary>
        /// A login given as an e-mail address becomes the sender address when none is set.
        /// </summary>
        private void textBoxSMTPLogin_Leave(object sender, EventArgs e)
        {
            if (textBoxSMTPLogin.Text != _smtpUserName && string.IsNullOrEmpty(textBoxEmailFrom.Text) && I_Functions.isEmailAddress(textBoxSMTPLogin.Text))
            {
                textBoxEmailFrom.Text = textBoxSMTPLogin.Text;
            }
        }

        /// <summary>
        /// Logins are given without surrounding spaces.
        /// </summary>
        private void textBoxSMTPLogin_TextChanged(object sender, EventArgs e)
        {
            if (textBoxSMTPLogin.Text != textBoxSMTPLogin.Text.Trim())
            {
                textBoxSMTPLogin.Text = textBoxSMTPLogin.Text.Trim();
            }
        }

        private void labelAutoImport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(Resources.UrlAutoImport);
        }

        private void labelWordCaption_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(Resources.UrlExampleUnsubscribe);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(Resources.urlFreeSmtpServices);
        }

        private void linkLabelSMTP_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(Resources.urlSmtpRecommendations);
        }

        private void linkLabelSmtpNotWork_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(Resources.UrlSmtpNotWork);
        }

        // List-Unsubscribe header
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(Resources.UrlListUnsubscribe);
        }

        private void linkLabelPop_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl(Resources.URL_TalsaNixHelpPage);
        }
    }
}
