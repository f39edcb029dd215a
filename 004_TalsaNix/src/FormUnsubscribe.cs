/*
 * Builds an HTML unsubscribe anchor from the dialog's fields and keeps it in a read-only preview,
 * refreshing it on every relevant text or mode change, with the finished URL exposed through
 * UnsubscribeUrl. The constructor restores saved user values and binds the send-to and word combo
 * boxes to copied data tables. Two tab pages work as a wizard: Prev and Next move between pages,
 * and the tab handler shows Insert only on the last page. Mode index 0 uses an editable URL with
 * the recipient's email placeholder; index 1 uses a fixed read-only address with a GUID
 * placeholder and an EmailTo parameter. Several links open other settings forms and then close
 * this dialog.
 */
using DraleZo;
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormUnsubscribe : I_Form
    {
        /// <summary>
        /// Holds the URL plus query string produced by the latest BuildUnsubscribeLink call, and
        /// stays null until that method has run.
        /// </summary>
        private string _unsubscribeUrl;

        public FormUnsubscribe()
        {
            InitializeComponent();

            I_FormUtils.SetColorLineOnControl(this);
            // Selecting index 0 fires comboBoxUnsubscribeType_SelectedIndexChanged, which loads
            // the URL and builds the first preview. The count check avoids an out-of-range
            // assignment on an empty list.
            if (comboBoxUnsubscribeWay.Items.Count > 0)
            { comboBoxUnsubscribeWay.SelectedIndex = 0; }
            textBoxUnsubscribeUrl.Text = C_Functions.GetUserValueString("UnsubscribeUrl", Properties.Resources.URL_UnsubscribeExample);
            try
            {
                // A stored index outside the list throws, and the empty catch then leaves index 0
                // in place. A stored 1 makes the handler swap in the fixed address.
                comboBoxUnsubscribeWay.SelectedIndex = C_Functions.GetUserValueInteger("UnsubscribeType", 0);
            }
            catch {}
            // The designer sets SelectedIndex before it subscribes this handler, so it is called
            // directly here to set the initial button visibility.
            c_TabControlUnsubscribe_SelectedIndexChanged(this, new EventArgs());

            try
            {
                // The copy gives the combo box its own table to bind to. Any failure is swallowed,
                // and the box then works as plain free text.
                DataTable table = Program.FormMain.c_DataSetAccount.Tables["table_Pop"].Copy();
                comboBoxEmailSendTo.DataSource = new BindingSource(table, null);
                comboBoxEmailSendTo.DisplayMember = "Pop_LoginName";
                comboBoxEmailSendTo.ValueMember = "Pop_LoginName";
                // Clears the automatic selection of the first row, so the saved text set below is
                // what appears.
                comboBoxEmailSendTo.SelectedIndex = -1;
            }
            catch 
            {}
            // Assigning Text raises TextChanged, which rebuilds the preview with this recipient.
            comboBoxEmailSendTo.Text = C_Functions.GetUserValueString("UnsubscribeEmailTo", Properties.Resources.UnsubscribeEmailToExample);

            try
            {
                DataTable table = Program.FormMain.GetTableWord();
                comboBoxUnsubscribeWord.DataSource = new BindingSource(table, null);
                comboBoxUnsubscribeWord.DisplayMember = "Word_SubjectFormat";
                comboBoxUnsubscribeWord.ValueMember = "Word_SubjectFormat";
                comboBoxUnsubscribeWord.SelectedIndex = -1;
            }
            catch { }
            comboBoxUnsubscribeWord.Text = C_Functions.GetUserValueString("UnsubscribeWord", Properties.Resources.WordDefaultUnsubscribe);
            // The anchor text always starts as the default resource word, whatever the saved word
            // value is.
            textBoxUnsubscribeText.Text = Properties.Resources.WordDefaultUnsubscribe;
        }

        public string UnsubscribeUrl
        {
            get
            {
                return _unsubscribeUrl;
            }
        }

        /// <summary>
        /// Resets every control to the editable-URL state first and then overrides it for index 1.
        /// Switching back to 0 therefore restores the saved URL, not the fixed one.
        /// </summary>
        private void comboBoxUnsubscribeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            labelEmailSentTo.Visible = false;
            comboBoxEmailSendTo.Visible = false;
            textBoxUnsubscribeUrl.ReadOnly = false;
            labelUnsubscribeEmailDescription.Visible = false;
            textBoxUnsubscribeUrl.Text = C_Functions.GetUserValueString("UnsubscribeUrl", Properties.Resources.URL_UnsubscribeExample);
            if (comboBoxUnsubscribeWay.SelectedIndex == 1)
            {
                textBoxUnsubscribeUrl.ReadOnly = true;
                textBoxUnsubscribeUrl.Text = Properties.Resources.URL_EvraLiaUnsubscribe;
                labelEmailSentTo.Visible = true;
                comboBoxEmailSendTo.Visible = true;
                labelUnsubscribeEmailDescription.Visible = true;
            }
            textBoxPreview.Text = BuildUnsubscribeLink();
        }

        private void textBoxUnsubscribeText_TextChanged(object sender, EventArgs e)
        {
            textBoxPreview.Text = BuildUnsubscribeLink();
        }

        /// <summary>
        /// Example: with the URL box "U", an empty word, mode 1 and send-to "box", the URL becomes
        /// "U?UnsubscribeEmail=[[Address_Guid]]&amp;EmailTo=box" and is wrapped as the href of an
        /// anchor around the anchor text.
        /// </summary>
        public string BuildUnsubscribeLink()
        {
            string result = null;
            // Filling in the empty text raises TextChanged, which re-enters this method once. The
            // nested call sees non-empty text, so it does not recurse further, and the outer call
            // then recomputes the same result.
            if (String.IsNullOrEmpty(textBoxUnsubscribeText.Text))
            { textBoxUnsubscribeText.Text = Properties.Resources.WordDefaultUnsubscribe; }
            // Порядок полей в ссылке:
            // 0. Слово для "Текст ссылки отписки (слово)"
            // 1. "Ссылка"
            string MODEL = "<a href=\"{1}\">{0}</a>";
            // Restarting from the box on every call keeps query strings from piling up across
            // repeated rebuilds.
            _unsubscribeUrl = textBoxUnsubscribeUrl.Text;
            string word = comboBoxUnsubscribeWord.Text;
            // Every index except 1, including -1 when nothing is selected, takes the
            // email-placeholder branch.
            int type = comboBoxUnsubscribeWay.SelectedIndex;
            if (type == 1) //обработка через программу согласно распаршенного эл. письма
            {
                if (String.IsNullOrEmpty(word)) //вариант без слова отписки
                { _unsubscribeUrl += "?UnsubscribeEmail=[[Address_Guid]]"; }
                else //вариант со словом отписки
                { _unsubscribeUrl += String.Format("?UnsubscribeEmail=[[Address_Guid]]&UnsubscribeWord={0}", word); }
            }
            else //Обработка по ссылке, поэтому подставляем отправленный email
            {
                if (String.IsNullOrEmpty(word)) //вариант без слова отписки
                { _unsubscribeUrl += "?UnsubscribeEmail=[[Address_Email]]"; }
                else //вариант со словом отписки
                { _unsubscribeUrl += String.Format("?UnsubscribeEmail=[[Address_Email]]&UnsubscribeWord={0}", word); }
            }
            // This runs after the query has already been started with "?", so EmailTo is always
            // joined with "&".
            if (comboBoxUnsubscribeWay.SelectedIndex == 1) //обработка через программу согласно распаршенного эл. письма
            { _unsubscribeUrl = _unsubscribeUrl + "&EmailTo=" + comboBoxEmailSendTo.Text; }

            result = String.Format(MODEL, textBoxUnsubscribeText.Text, _unsubscribeUrl);
            return result;
        }

        /// <summary>
        /// Runs before the OK DialogResult closes the form. The URL box is saved only for index 0,
        /// because index 1 holds the fixed address.
        /// </summary>
        private void buttonInsert_Click(object sender, EventArgs e)
        {
            // The recipient and word are saved in both modes. Only the URL depends on the mode.
            C_Functions.SetUserValue("UnsubscribeEmailTo", comboBoxEmailSendTo.Text);
            C_Functions.SetUserValue("UnsubscribeText", textBoxUnsubscribeText.Text);
            if (comboBoxUnsubscribeWay.SelectedIndex == 0)
            { C_Functions.SetUserValue("UnsubscribeUrl", textBoxUnsubscribeUrl.Text); }
            C_Functions.SetUserValue("UnsubscribeWord", comboBoxUnsubscribeWord.Text);
            C_Functions.SetUserValue("UnsubscribeType", comboBoxUnsubscribeWay.SelectedIndex);
        }

        private void comboBoxUnsubscribeFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxPreview.Text = BuildUnsubscribeLink();
        }

        private void textBoxUnsubscribeWord_TextChanged(object sender, EventArgs e)
        {
            textBoxPreview.Text = BuildUnsubscribeLink();
        }

        private void textBoxEmailSendTo_TextChanged(object sender, EventArgs e)
        {
            textBoxPreview.Text = BuildUnsubscribeLink();
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void labelEmailSentTo_Click(object sender, EventArgs e)
        {

        }

        private void labelUnsubscribeWay_Click(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens word settings but leaves this dialog open, unlike linkLabel1_LinkClicked_1.
            ShowWordsSettings();
        }

        // Указанная в настройках форма
        private void ShowWordsSettings()
        {
            try
            {
                I_FormUtils.ShowSettingForm(this, settingGroup.WordSetting);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the web page generator form in Browse mode with this form passed as owner. Errors
        /// are shown rather than thrown.
        /// </summary>
        private void ShowPageGenerator()
        {
            try
            {
                I_FormUtils.ShowForm(formTypeIndex.WebPageGener, formOpenState.Browse, this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Page 0 shows only Next, and page 1 shows Prev and Insert, so the OK button is reachable
        /// only on the last page. The default case covers any further pages.
        /// </summary>
        private void c_TabControlUnsubscribe_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (c_TabControlUnsubscribe.SelectedIndex)
            {
                case 0:
                    buttonPrev.Visible = false;
                    buttonNext.Visible = true;
                    buttonInsert.Visible = false;
                    break;
                case 1:
                    buttonPrev.Visible = true;
                    buttonNext.Visible = false;
                    buttonInsert.Visible = true;
                    break;
                default:
                    buttonPrev.Visible = true;
                    buttonNext.Visible = true;
                    buttonInsert.Visible = false;
                    break;
            }
        }

        private void FormUnsubscribe_Load(object sender, EventArgs e)
        {

        }

        private void buttonPrev_Click(object sender, EventArgs e)
        {
            // The bound check keeps the index from going below 0. Changing it raises the tab
            // handler, which updates the buttons.
            if (c_TabControlUnsubscribe.SelectedIndex > 0)
            { c_TabControlUnsubscribe.SelectedIndex = c_TabControlUnsubscribe.SelectedIndex - 1; }
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Stops at the last page. TabPages.Count is 2 here, so Next moves only from 0 to 1.
            if (c_TabControlUnsubscribe.SelectedIndex < c_TabControlUnsubscribe.TabPages.Count - 1)
            { c_TabControlUnsubscribe.SelectedIndex = c_TabControlUnsubscribe.SelectedIndex + 1; }
        }

        private void textBoxUnsubscribeUrl_Leave(object sender, EventArgs e)
        {
            // Saving on focus loss matters because the mode handler reloads the URL from the saved
            // value. Without this, an edit followed by a mode switch would be lost.
            if (comboBoxUnsubscribeWay.SelectedIndex == 0) //Только со ссылкой
            { C_Functions.SetUserValue("UnsubscribeUrl", textBoxUnsubscribeUrl.Text); }
        }

        private void linkLabel1_LinkClicked_1(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ShowWordsSettings();
                // Closing here does not go through buttonInsert_Click, so only values already
                // saved, such as the URL on Leave, persist.
                Close();
            }
            catch(Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void linkLabelDescriptionOwn_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ShowPageGenerator();
                Close();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void labelUnsubscribeEmailDescription_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                I_FormUtils.ShowSettingForm(this, settingGroup.AutoImport);
                Close();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void linkLabelDescriprionEvraLia_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Process.Start hands the resource string to the shell, which opens it in the
                // default handler. Failures are reported through C_Exception.
                Process.Start(Properties.Resources.UrlAutoImport);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void linkLabelExamples_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(Properties.Resources.UrlDemoUnsubscription);
            }
            catch(Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
