/*
 * A dialog that collects tracking parameters from its input controls. On construction it restores
 * each parameter's last saved value for the current user from settings. When Insert is accepted it
 * writes every value back under the same setting names. The key set comes from the Parameters
 * property, which walks the control tree, so loading and saving always use the same lowercase name
 * suffixes. Insert closes the dialog only when tid has text and at least one of cid or uid is
 * filled; otherwise DialogResult is set to None so the dialog stays open.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaNix.Properties;

namespace TalsaNix
{
    public partial class FormGoogleAnalyticsOpen : I_Form
    {
        /// <summary>
        /// Every read of Parameters reuses this one collection, so each read overwrites whatever an
        /// earlier caller received.
        /// </summary>
        readonly NameValueCollection _parameters = new NameValueCollection();

        public FormGoogleAnalyticsOpen()
        {
            try
            {
                InitializeComponent();
                I_FormUtils.SetColorLineOnControl(this, null);

                // ReSharper disable once EmptyGeneralCatchClause
                try
                {
                    // Enumerating a NameValueCollection yields its keys, such as "tid", "cid" or
                    // "dp". The current control texts are discarded; only the keys are used to
                    // build setting names like "Value_tid".
                    foreach (string parameter in Parameters)
                    {
                        // ReSharper disable once EmptyGeneralCatchClause
                        try
                        {
                            // A null result means nothing was saved, so the control keeps its
                            // designer text.
                            string owner = Program.Options.Settings.GetValue(Program.Options.UserRights.UserGuid, Guid.Empty, "GoogleAnalyticsOpen", string.Format("Value_{0}", parameter));
                            if (owner != null)
                            {
                                // Only the form's direct children are searched here. The
                                // case-insensitive suffix test maps key "tid" to textBox_Tid and
                                // key "cid" to comboBox_cid.
                                foreach (Control ctrl in Controls)
                                {
                                    if (ctrl.Name.EndsWith("_" + parameter, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        ctrl.Text = owner;
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
            }
            catch (Exception exception)
            {
                C_Exception.ShowException(exception);
            }
        }

        public NameValueCollection Parameters
        {
            get
            {
                // Clearing first is required because Add appends to an existing key. Without it, a
                // second read would give "tid" two values, joined by a comma.
                _parameters.Clear();
                Control ctrl = this;
                GetParams(ctrl);
                return _parameters;
            }
        }

        private void GetParams(Control mainControl)
        {
            foreach (Control control in mainControl.Controls)
            {
                // A control that has children is not read itself; only its descendants contribute
                // keys.
                if (control.HasChildren)
                    GetParams(control);
                else
                {
                    // ReSharper disable once EmptyGeneralCatchClause
                    try
                    {
                        // Controls without an underscore, such as labels, buttons and label1, are
                        // skipped. For "comboBox_Ec", the index is 8 and the key becomes "ec".
                        int index = control.Name.IndexOf('_');
                        if (index >= 0)
                        {
                            string key = control.Name.Substring(index + 1).ToLower();
                            _parameters.Add(key, control.Text);
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        private void linkLabelGoogleInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl("https://developers.google.com/analytics/devguides/collection/protocol/v1/email");
        }

        private void linkLabelHowTo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(@"http://dyn.com/blog/tracking-email-opens-via-google-analytics/");
        }

        /// <summary>
        /// Any exception from Process.Start is reported through C_Exception, so a link click does
        /// not propagate an error.
        /// </summary>
        public static void ShowUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception exception)
            {
                C_Exception.ShowException(exception);
            }
        }

        private void labelTid_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#tid");
        }

        private void labelCid_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#cid");
        }

        private void labelUid_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#uid");
        }

        private void labelEc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#ec");
        }

        private void labelEa_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#ea");
        }

        private void labelDp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#dp");
        }

        private void labelDl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#dl");
        }

        private void labelDt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#dt");
        }

        private void labelCn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#cn");
        }

        private void labelCi_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(@"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#ci");
        }

        private void labelCm_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowUrl(
                @"https://developers.google.com/analytics/devguides/collection/protocol/v1/parameters#cm");
        }

        private void checkBoxAdditional_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Insert button has CausesValidation off, so moving focus to it triggers no
        /// validation; validation is run explicitly below instead.
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            errorProvider.Clear();
            // This returns false when textBox_Tid_Validating cancels on empty text. The cid/uid
            // handler never cancels, so that rule is checked again on the next condition.
            if (ValidateChildren(ValidationConstraints.Enabled))
            {
                // The condition is true when at least one box has text. For example, cid "555"
                // with uid empty passes, but both empty fails.
                if (!(string.IsNullOrEmpty(comboBox_cid.Text)& string.IsNullOrEmpty(comboBox_uid.Text)))
                {
                    DialogResult = DialogResult.Yes;
                    try
                    {
                        NameValueCollection parameters = Parameters;
                        foreach (string key in parameters)
                        {
                            string value = parameters[key];
                            // Each value is stored per user under "Value_{key}", the same name the
                            // constructor reads. Renaming a control's suffix therefore orphans its
                            // saved value.
                            Program.Options.Settings.SetValue(Program.Options.UserRights.UserGuid, Guid.Empty, "GoogleAnalyticsOpen", string.Format("Value_{0}", key), value, 0);
                        }
                    }
// ReSharper disable once EmptyGeneralCatchClause
                    catch
                    {
                    }
                }
                else
                {
                    // None overrides the button's designer-set Yes result and keeps the dialog
                    // open.
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Setting Cancel keeps focus in the box and makes ValidateChildren return false.
        /// </summary>
        private void textBox_Tid_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(textBox_Tid.Text))
            {
                e.Cancel = true;
                errorProvider.SetError(textBox_Tid, Resources.ValueIsRequired);
            }
            else
            {
                errorProvider.SetError(textBox_Tid, "");
            }
        }

        /// <summary>
        /// Both combo boxes share this handler, and it sets or clears the error on both together.
        /// Filling either box therefore clears the icon on the other. It never cancels, so focus
        /// can always move on.
        /// </summary>
        private void comboBox_cid_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrEmpty(comboBox_cid.Text) && string.IsNullOrEmpty(comboBox_uid.Text))
            {
                errorProvider.SetError(comboBox_cid, Resources.CidOrUidRequired);
                errorProvider.SetError(comboBox_uid, Resources.CidOrUidRequired);
            }
            else
            {
                errorProvider.SetError(comboBox_cid, "");
                errorProvider.SetError(comboBox_uid, "");
            }
        }
    }
}
