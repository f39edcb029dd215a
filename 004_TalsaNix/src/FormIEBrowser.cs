/*
 * Hosts a web browser with back, forward, stop, refresh and home buttons and two import modes
 * chosen by the form's open state. In Browse state it gathers e-mail addresses from the page into
 * the import dialog and then hands the chosen subscriber list to the parent FormAddress. In any
 * other state it downloads the raw page and gives its decoded text to the parent FormCampaignEdit.
 * The Navigating and DocumentCompleted events switch between the Stop and Refresh buttons and keep
 * the address box and status label in step. The clipboard carries the page text during e-mail
 * import.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FenmeDor;

namespace TalsaNix
{
    public partial class FormIEBrowser : I_Form
    {

        /// <summary>
        /// Created once in the constructor and reused; its address list is reloaded each time the
        /// form is shown.
        /// </summary>
        FormImportWebDlg importDlg;
        bool _StopButtonView;

        /// <summary>
        /// Exactly one of Stop and Refresh is visible: Stop while a page loads, Refresh otherwise.
        /// </summary>
        public bool StopButtonView
        {
            get { return _StopButtonView; }
            set
            {
                _StopButtonView = value;
                buttonStop.Visible = value;
                buttonRefresh.Visible = !value;
            }

        }

        public FormIEBrowser()
        {
            InitializeComponent();
            // Picks the visible import button from the open state the form has at construction.
            PrepareAgendForm(FormOpenState);
            importDlg = new FormImportWebDlg();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            webBrowser.GoBack();
            BrowserFocus();
        }

        private void BrowserFocus()
        {
            webBrowser.Focus();
        }

        private void buttonForward_Click(object sender, EventArgs e)
        {
            webBrowser.GoForward();
            BrowserFocus();
        }

        private void buttonStop_Click(object sender, EventArgs e)
        {
            webBrowser.Stop();
            BrowserFocus();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Navigates to the typed address instead of reloading, so an edit in the box takes
            // effect.
            webBrowser.Navigate(textBoxURL.Text);
            BrowserFocus();
        }

        private void textBoxURL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !string.IsNullOrEmpty(textBoxURL.Text))
            {
                // Stops the Enter key from reaching the box as a keystroke.
                e.SuppressKeyPress = true;
                webBrowser.Navigate(textBoxURL.Text);

                e.Handled = true;
            }
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Shows Stop and puts the target address in the status label until the document
            // completes.
            StopButtonView = true;
            labelBrowserState.Text = e.Url.ToString();
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            textBoxURL.Text = webBrowser.Url.AbsoluteUri;
            labelBrowserState.Text = "";
            // DocumentCompleted can fire once for each frame, so Stop is hidden only when the
            // whole page reports Complete.
            if (webBrowser.ReadyState == WebBrowserReadyState.Complete)
            {
                StopButtonView = false;
            }
        }

        private void button1_Click(object sender, EventArgs e)//home
        {
            webBrowser.GoHome();
            BrowserFocus();
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            string selectText = "";
            string errmes = "";
            importDlg.textBoxEmailAddress.Clear();
            string AllText = "";
            // Cleared first so that an empty selection yields empty text, not whatever was on the
            // clipboard before.
            Clipboard.Clear();
            try
            {
                webBrowser.Document.ExecCommand("Copy", false, null);
                selectText = Clipboard.GetText();
            }
            catch
            {
                selectText = "";
            }
            AllText = selectText;
            // With no selection, the page source (which includes markup such as link targets) is
            // joined with the visible text copied by select-all, so addresses found in either are
            // picked up. The error message depends on which path ran.
            if (string.IsNullOrEmpty(AllText))
            {
                errmes = TalsaNix.Properties.Resources.WebpageDoesNotContainEmail;
                AllText = webBrowser.DocumentText;
                // Without a rendering engine (Mono) the browser holds no document: the page is read
                // from the address typed.
                if (webBrowser.Document == null && textBoxURL.Text != "") AllText = new System.Net.WebClient().DownloadString(textBoxURL.Text);
                try
                {
                    webBrowser.Document.ExecCommand("SelectAll", false, null);
                    webBrowser.Document.ExecCommand("Copy", false, null);
                    webBrowser.Document.ExecCommand("Unselect", false, null);
                    selectText = Clipboard.GetText();
                }
                catch
                {
                    selectText = "";
                }
                AllText += selectText;
            }
            else
            {
                errmes = TalsaNix.Properties.Resources.WebPageSelTextDoesNotContainEmail;
            }
            importDlg.textBoxEmailAddress.Lines = I_Functions.ExtractEmailsFromText(AllText);
            try
            {
                // Removes the copied page text from the clipboard; any failure to clear it is
                // ignored.
                Clipboard.Clear();
            }
            catch
            {
            }
            // No addresses were found, so the message chosen above is shown and the dialog is
            // skipped.
            if (importDlg.textBoxEmailAddress.Text == "")
            {
                I_MessageBox.Show(errmes, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            importDlg.ShowDialog();
            // Guid.Empty means no subscriber list was chosen in the dialog.
            if (importDlg.SelectedSubscriberListGuid != Guid.Empty)
            {
                FormAddress F;
                F = I_FormUtils.ThisFormParentForm(this) as FormAddress;
                F.selectedSubscriberListGuid = importDlg.SelectedSubscriberListGuid;
                // Makes the address view open on subscribed addresses for the chosen list.
                I_FormUtils.lastStateAddressListType = C_DataModulSubscriber.SubscribersViewType.SubscribedAddresses;
            }
        }

        private void webBrowser_LocationChanged(object sender, EventArgs e)
        {
            // Without a rendering engine (Mono) there is no document, and the address stays as typed.
            if (webBrowser.Document != null) textBoxURL.Text = webBrowser.Document.Url.ToString();
        }

        private void FormIEBrowser_ShowFormFirst_IForm(I_Form form)
        {
            // The first time the form is shown, it opens the browser's home page.
            webBrowser.GoHome();
            BrowserFocus();
        }

        public void PrepareAgendForm(formOpenState formOState)
        {
            // Browse state offers e-mail import; every other state offers whole-page import.
            if (formOState == formOpenState.Browse)
            {
                buttonImporttWebPage.Visible = false;
                buttonImportEmails.Visible = true;
            }
            else
            {
                buttonImporttWebPage.Visible = true;
                buttonImportEmails.Visible = false;
            }
            I_FormUtils.SetColorLineOnControl(this, null);
        }

        private void FormIEBrowser_Resize(object sender, EventArgs e)
        {
            // Stretches the label to stop one left margin short of the import button; e.g. Left 8
            // and button Left 500 give width 484.
            labelBrowserState.Width = buttonImportEmails.Left - 2 * labelBrowserState.Left;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }

        /// <summary>
        /// Downloads the raw page bytes with a browser-like user-agent. It decodes them with the
        /// document's declared encoding, or UTF-8 when that encoding is missing or unknown to
        /// GetEncoding. The text goes to the parent campaign form and the browser closes. Errors
        /// are shown, and the cursor is reset in finally.
        /// </summary>
        private void buttonImporttWebPage_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;                
                System.Text.Encoding myEncoding = System.Text.Encoding.UTF8;
                
                System.Net.WebClient client = new System.Net.WebClient();
                client.Headers.Add("user-agent", "Mozilla/5.0 (compatible, MSIE 11, Windows NT 6.3; Trident/7.0; rv:11.0) like Gecko");
                // Without a rendering engine (Mono) the browser has no address: the one typed is read.
                byte[] myDataBuffer = client.DownloadData(webBrowser.Url ?? new Uri(textBoxURL.Text));
                try
                {
                    myEncoding = System.Text.Encoding.GetEncoding(webBrowser.Document.Encoding);
                }
                catch
                {                    
                }
                (this.ParentI_Form as FormCampaignEdit).SetEmailSourceFromWebPage = myEncoding.GetString(myDataBuffer);
                I_FormUtils.CloseForm(this);
            }
            catch (Exception err)
            {
                this.Cursor = Cursors.Default;
                C_Exception.ShowException(err);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void FormIEBrowser_ShowForm_IForm(I_Form form)
        {
            // Reloads so the dialog offers lists added since the form was last shown.
            importDlg.LoadAdressList();
        }

    }
}
