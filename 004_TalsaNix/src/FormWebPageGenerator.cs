/*
 * Drives a five-tab wizard that turns a script page template from the AppData\Web folder into a
 * customised subscribe or unsubscribe page. Choosing a page type, language or content variant
 * reloads the template text into _pageTemplate. Leaving the first tab copies the template's "name
 * = value;" assignments into the text boxes through LoadValue. Create writes the boxes back with
 * InsertValue into _pageResult, saves that script, copies helper files and a captcha folder beside
 * it, and writes a recoloured CSS copy. _targetDir, set by the save, is then shared by the copies,
 * the file tree, the edit paths and the mailer download and extraction on the last tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net;
using Ionic.Zip;
using FirebirdSql.Data.FirebirdClient;
using System.Globalization;

namespace TalsaNix
{
    public partial class FormWebPageGenerator : I_Form
    {
        /// <summary>
        /// Raw text of the template chosen on the first tab. LoadValue reads from it, and
        /// SaveTextToResultPage copies it into _pageResult before patching, so saving never alters
        /// this field.
        /// </summary>
        string _pageTemplate = string.Empty;
        /// <summary>
        /// Working buffer: it holds the patched script during SaveScriptFile and is then
        /// overwritten with the patched CSS by SaveCSSFile.
        /// </summary>
        string _pageResult = string.Empty;
        /// <summary>
        /// Two-letter language code used as the file-name prefix. It starts as the current
        /// culture's code and is replaced by the language combo's value whenever that selection
        /// changes.
        /// </summary>
        string language = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
        /// <summary>
        /// Content variant number from the content-type combo. It is inserted after the language
        /// code in subscribe template names only.
        /// </summary>
        string contentTypeNo = "1";
        /// <summary>
        /// Folder holding the templates, email_functions.php, inc_captcha.php, the captcha folder
        /// and the CSS file. It ends with a backslash, so file names are appended to it directly.
        /// </summary>
        string _sourcePath = Application.StartupPath + "\\AppData\\Web\\";
        string _cssFileName = "emasubscribe.css";
        /// <summary>
        /// Suggested save name, e.g. "en_subscribe.php". Unlike _selectedFileName it never carries
        /// the content number, and it is lower-cased.
        /// </summary>
        string _outputFile = "";
        string _selectedFileName;
        bool _PageTypeSubscribe = true;
        /// <summary>
        /// Set when the email-mode combo selects "smtp". It is read each time the last tab is
        /// entered to show or hide the mailer download panel.
        /// </summary>
        bool _phpMailerRequired;
        /// <summary>
        /// Folder of the last successfully saved script. The helper copies, the file tree, the
        /// mailer extraction and the edit paths all build on it, so it stays null until Create has
        /// saved a page.
        /// </summary>
        string _targetDir;
        /// <summary>
        /// Temp location the mailer archive is downloaded to.
        /// </summary>
        string _tempFilePath;
        /// <summary>
        /// Full path of the file chosen in the tree; it is null when the selection cannot be
        /// edited.
        /// </summary>
        string _editFilePath;

        public string PageTemplate
        {
            get { return _pageTemplate; }
            // Every assignment is stored and then passed through C_Functions.ReplaceCrLf with
            // "\r\n", so the text LoadValue scans is the rewritten form.
            set
            {
                _pageTemplate = value;
                _pageTemplate = C_Functions.ReplaceCrLf(_pageTemplate, "\r\n");
            }
        }

        public bool PageTypeSubscribe
        {
            get { return _PageTypeSubscribe; }
            // Setting this also shows or hides the content-type choice and every unsubscribe-URL
            // control, since those apply only to subscribe pages.
            set
            {
                _PageTypeSubscribe = value;
                comboBoxContentType.Visible = value;
                labelContentType.Visible = value;
                textBox_unsubscribeURL.Visible = value;
                label_unsubscribeURL.Visible = value;
                checkBoxAppendUnsURL.Visible = value;
                labelURLExample.Visible = value;
                labelURLExample2.Visible = value;
            }
        }

        /// <summary>
        /// Decides how LoadValue spells a variable name: "$name" for php and "_name" for aspx.
        /// </summary>
        enum FileExtType { php, aspx };

        FileExtType _pageExtType;

        private FileExtType PageExtType
        {
            get { return _pageExtType; }
            set { _pageExtType = value; }
        }

        /// <summary>
        /// Binding each DataSource below can raise that combo's SelectedIndexChanged, so handlers
        /// such as LoadPageTemplate may run while later combos are still empty. LoadPageTemplate
        /// does nothing until comboBoxWebPageType has a selected item. Any exception is shown
        /// rather than thrown, which can leave a partly initialised form.
        /// </summary>
        public FormWebPageGenerator()
        {
            try
            {
                InitializeComponent();

                // Fill in the colors on the control from standard or custom colors
                I_FormUtils.SetColorLineOnControl(this);
                I_FormUtils.SetColorLineOnControl(this, tabPageUnsubscribe);
                I_FormUtils.SetColorLineOnControl(this, tabPageInstruction);
                I_FormUtils.SetColorLineOnControl(this, groupBoxColor);
                I_FormUtils.SetColorLineOnControl(this, panelPhpMailer);
                I_FormUtils.SetColorLineOnControl(this, panelButtons);
                I_FormUtils.SetColorLineOnControl(this, panelPreview);

                // Tab 0 is selected after InitializeComponent, so this hides Back and Create and
                // shows Next.
                SetNavigationButtonsState();

                // Fill combobox for languages
                Dictionary<string, string> value = new Dictionary<string, string>();
                value.Add(Properties.Resources.LanguageEnglish, "en");
                value.Add(Properties.Resources.LanguageCzech, "cz");
                value.Add(Properties.Resources.LanguageSlovak, "sk");

                comboBoxLanguage.DataSource = new BindingSource(value, null);
                comboBoxLanguage.DisplayMember = "Key";
                comboBoxLanguage.ValueMember = "Value";
                // Preselect only when the culture's two-letter code equals one of the values "en",
                // "cz" or "sk". Otherwise the binding's first entry stays selected.
                string cultureLanguage = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                if (value.ContainsValue(cultureLanguage))
                {
                    comboBoxLanguage.SelectedValue = cultureLanguage;
                }

                // Fill combobox with web page types
                comboBoxWebPageType.Items.Clear();
                // Each Value is a template file-name suffix. LoadPageTemplate treats index 1,
                // "Subscribe.PHP", as the subscribe page.
                Dictionary<string, string> datasource = new Dictionary<string, string>();
                datasource.Add(Properties.Resources.PageTypeUnsubscribeUserPHP, "Unsubscribe.PHP");
                datasource.Add(Properties.Resources.PageTypeSubscribeUserPHP, "Subscribe.PHP");

                comboBoxWebPageType.DataSource = new BindingSource(datasource, null);
                comboBoxWebPageType.DisplayMember = "Key";
                comboBoxWebPageType.ValueMember = "Value";

                // Values "1" to "3" become contentTypeNo. For example, English with "2" and the
                // subscribe type loads "en2_Subscribe.PHP".
                Dictionary<string, string> value3 = new Dictionary<string, string>();
                value3.Add(Properties.Resources.PageTypeContent1, "1");
                value3.Add(Properties.Resources.PageTypeContent2, "2");
                value3.Add(Properties.Resources.PageTypeContent3, "3");

                comboBoxContentType.DataSource = new BindingSource(value3, null);
                comboBoxContentType.DisplayMember = "Key";
                comboBoxContentType.ValueMember = "Value";

                // Fill combobox with email types
                Dictionary<string, string> datasource1 = new Dictionary<string, string>();
                datasource1.Add(Properties.Resources.SmtpMailFunction, "mail");
                datasource1.Add(Properties.Resources.SmtpServer, "smtp");

                comboBoxEmailMode.DataSource = new BindingSource(datasource1, null);
                comboBoxEmailMode.DisplayMember = "Key";
                comboBoxEmailMode.ValueMember = "Value";

                // The "none" option maps to an empty string, which SaveTextToResultPage writes
                // into smtpSecure as "".
                Dictionary<string, string> datasource2 = new Dictionary<string, string>();
                datasource2.Add(Properties.Resources.SmtpSecureNone, "");
                datasource2.Add("SSL", "ssl");
                datasource2.Add("TLS", "tls");

                comboBoxSmtpSecure.DataSource = new BindingSource(datasource2, null);
                comboBoxSmtpSecure.DisplayMember = "Key";
                comboBoxSmtpSecure.ValueMember = "Value";

                // Seeds the colour boxes from the designer swatches. ToHtml gives a name for known
                // colours such as White and "#RRGGBB" otherwise, and each box's TextChanged
                // handler parses the text back onto its panel.
                textBoxFontColor.Text = ColorTranslator.ToHtml(panelFontColor.BackColor);
                textBoxBackColor.Text = ColorTranslator.ToHtml(panelBackgroudColor.BackColor);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void comboBoxWebPageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadPageTemplate();
        }

        /// <summary>
        /// Rebuilds the template file name from the selected page type, language and content
        /// number, then reads that file into PageTemplate. The template and file name are cleared
        /// first, so a failed read leaves an empty template and disables Next instead of keeping
        /// stale text.
        /// </summary>
        private void LoadPageTemplate()
        {
            try
            {
                PageTemplate = string.Empty;
                _selectedFileName = null;

                if (comboBoxWebPageType.SelectedItem != null)
                {
                    // Only index 1 or 3 counts as subscribe, and of the two entries added in the
                    // constructor that is "Subscribe.PHP". The setter also toggles the
                    // subscribe-only controls.
                    PageTypeSubscribe = new int[] { 1, 3 }.Contains(comboBoxWebPageType.SelectedIndex);

                    KeyValuePair<string, string> itemValue = (KeyValuePair<string, string>)comboBoxWebPageType.SelectedItem;

                    if (PageTypeSubscribe)
                    {
                        // Example: language "en", content "1" and value "Subscribe.PHP" give
                        // "en1_Subscribe.PHP". An unsubscribe page gives "en_Unsubscribe.PHP".
                        _selectedFileName = language + contentTypeNo + "_" + itemValue.Value;
                    }
                    else
                    {
                        _selectedFileName = language + "_" + itemValue.Value;
                    }

                    // The save name drops the content number and is lower-cased, giving
                    // "en_subscribe.php".
                    _outputFile = language + "_" + itemValue.Value;
                    _outputFile = _outputFile.ToLower();
                    PageTemplate = File.ReadAllText(_sourcePath + _selectedFileName);

                    // The extension, compared in lower case, picks the prefix LoadValue searches
                    // for. Anything other than .aspx is treated as php.
                    if (Path.GetExtension(_selectedFileName).ToLower() == ".aspx")
                    {
                        PageExtType = FileExtType.aspx;
                    }
                    else
                    {
                        PageExtType = FileExtType.php;
                    }
                    buttonNext.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
                buttonNext.Enabled = false;
            }
        }

        private void comboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast holds because the combo is bound to a Dictionary<string,string>, whose
            // items are KeyValuePair entries.
            KeyValuePair<string, string> itemValue = (KeyValuePair<string, string>)comboBoxLanguage.SelectedItem;
            language = itemValue.Value;
            LoadPageTemplate();
        }

        /// <summary>
        /// Walks down ActiveControl links through nested ContainerControls and returns the
        /// innermost active control. It returns the argument itself when that is not a
        /// ContainerControl, and returns null when a container has no active control.
        /// </summary>
        public static Control FindFocusedControl(Control control)
        {
            var container = control as ContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }
            return control;
        }

        /// <summary>
        /// Opens the colour dialog on the current background colour. On OK it updates the swatch
        /// and its hex box and stores the dialog's custom colours; Cancel changes nothing. Focus
        /// returns to Next either way.
        /// </summary>
        private void SetBackgroundColor()
        {
            colorDialog1.Color = panelBackgroudColor.BackColor;

            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                panelBackgroudColor.BackColor = colorDialog1.Color;
                textBoxBackColor.Text = ColorTranslator.ToHtml(colorDialog1.Color);
                SaveCustomColors();
            }
            buttonNext.Focus();
        }

        /// <summary>
        /// Same flow as SetBackgroundColor, applied to the font colour swatch.
        /// </summary>
        private void SetFontColor()
        {
            colorDialog1.Color = panelFontColor.BackColor;

            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                panelFontColor.BackColor = colorDialog1.Color;
                textBoxFontColor.Text = ColorTranslator.ToHtml(colorDialog1.Color);
                SaveCustomColors();
            }
            buttonNext.Focus();
        }

        /// <summary>
        /// Stores the dialog's custom colours as comma-separated integers under "ColorCustom" in
        /// the program settings. LoadCustomColors reverses this.
        /// </summary>
        private void SaveCustomColors()
        {
            string[] values = Array.ConvertAll(
                                      colorDialog1.CustomColors,
                                      element => element.ToString());

            Program.Options.Settings.SetValue("ColorCustom", string.Join(",", values));
        }

        /// <summary>
        /// Splits the stored list on commas and parses each piece. An entry that is not an integer
        /// makes int.Parse throw out of this method, while an empty or missing setting leaves the
        /// dialog's defaults.
        /// </summary>
        private void LoadCustomColors()
        {
            string col = Program.Options.Settings.GetValue("ColorCustom");

            if (!string.IsNullOrEmpty(col))
            {
                colorDialog1.CustomColors = col.Split(new char[] { ',' }).Select(n => int.Parse(n)).ToArray();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {

        }

        private void FormWebPageGenerator_ShowFormFirst_IForm(I_Form form)
        {
            // Custom colours are restored when the form is first shown, not in the constructor.
            LoadCustomColors();
        }

        private void FormWebPageGenerator_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void buttonFontColor_Click(object sender, EventArgs e)
        {
            SetFontColor();
        }

        private void buttonBackGroundColor_Click(object sender, EventArgs e)
        {
            SetBackgroundColor();
        }

        private void comboBoxContentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Storing the new variant number before reloading ensures the rebuilt subscribe file
            // name uses it.
            KeyValuePair<string, string> itemValue = (KeyValuePair<string, string>)comboBoxContentType.SelectedItem;
            contentTypeNo = itemValue.Value;
            LoadPageTemplate();
        }

        /// <summary>
        /// Copies each assigned value from the template into its text box. Order matters: emailFrom
        /// loads before confirmationFromAddress and smtpUsername, so their own template values
        /// replace the copies that textBox_EmailFrom_TextChanged makes. Setting
        /// textBox_unsubscribeURL also ticks or clears the append box through its TextChanged
        /// handler.
        /// </summary>
        private void LoadTextFromTemplate()
        {
            textBox_pageTitle.Text = LoadValue("pageTitle");
            textBox_pageLogoURL.Text = LoadValue("pageLogoURL");
            textBox_backText.Text = LoadValue("backText");
            textBox_backURL.Text = LoadValue("backURL");
            textBox_SubmitText.Text = LoadValue("pageSubmitText");
            textBox_pageDescription.Text = LoadValue("pageDescription");
            textBox_resultSuccess.Text = LoadValue("resultSuccess");
            textBox_resultEmptyEmail.Text = LoadValue("resultEmptyEmail");
            textBox_resultIncorrectEmail.Text = LoadValue("resultIncorrectEmail");
            textBox_EmailFrom.Text = LoadValue("emailFrom");
            textBox_recipientAddress.Text = LoadValue("recipientAddress");
            textBox_recipientSubject.Text = LoadValue("recipientSubject");
            textBox_confirmationFromAddress.Text = LoadValue("confirmationFromAddress");
            textBox_confirmationSubject.Text = LoadValue("confirmationSubject");
            textBox_confirmationMessageBody.Text = LoadValue("confirmationMessageBody");
            textBox_unsubscribeURL.Text = LoadValue("unsubscribeURL");
            // The mode combo changes only for the two known values. An empty or other value keeps
            // the current selection, and with it the current visibility of the SMTP group.
            string smtpMode = LoadValue("smtpMode").ToLower();
            if (smtpMode == "mail" || smtpMode == "smtp")
            {
                comboBoxEmailMode.SelectedValue = smtpMode;
            }
            textBoxSmtpServer.Text = LoadValue("smtpHost");
            comboBoxSmtpPort.Text = LoadValue("smtpPort");
            comboBoxSmtpSecure.Text = LoadValue("smtpSecure");
            string smtpAuth = LoadValue("smtpAuth");
            if (smtpAuth != null)
            {
                smtpAuth = smtpAuth.ToLower();
            }
            // Authentication is on only when the template value reads "true" in any letter case.
            // The CheckedChanged handler then shows or hides the credentials panel.
            checkBoxSmtpAuthentication.Checked = smtpAuth == "true";
            textBoxSmtpUserName.Text = LoadValue("smtpUsername");
            textBoxSmtpPassword.Text = LoadValue("smtpPassword");

        }

        /// <summary>
        /// Starts from a fresh copy of the template and rewrites each assignment with the current
        /// field values, so repeated saves never stack edits. InsertValue searches for the bare
        /// names, without the "$" or "_" prefix that LoadValue adds.
        /// </summary>
        private void SaveTextToResultPage()
        {
            _pageResult = _pageTemplate;

            InsertValue("pageTitle", textBox_pageTitle.Text);
            InsertValue("pageLogoURL", textBox_pageLogoURL.Text);
            InsertValue("backText", textBox_backText.Text);
            InsertValue("backURL", textBox_backURL.Text);
            InsertValue("pageSubmitText", textBox_SubmitText.Text);
            InsertValue("pageDescription", textBox_pageDescription.Text);
            InsertValue("resultSuccess", textBox_resultSuccess.Text);
            InsertValue("resultEmptyEmail", textBox_resultEmptyEmail.Text);
            InsertValue("resultIncorrectEmail", textBox_resultIncorrectEmail.Text);
            InsertValue("emailFrom", textBox_EmailFrom.Text);
            InsertValue("recipientAddress", textBox_recipientAddress.Text);
            InsertValue("recipientSubject", textBox_recipientSubject.Text);
            InsertValue("confirmationFromAddress", textBox_confirmationFromAddress.Text);
            InsertValue("confirmationSubject", textBox_confirmationSubject.Text);
            string confirmationMessageBody = textBox_confirmationMessageBody.Text;
            // Line breaks become the two-character sequences \r\n, so the value placed between
            // double quotes stays on a single line of the script.
            confirmationMessageBody = confirmationMessageBody.Replace("\r\n", "\\r\\n");
            InsertValue("confirmationMessageBody", confirmationMessageBody);
            // When the box is unticked, the script's unsubscribeURL is written as an empty string
            // rather than keeping the typed URL.
            if (checkBoxAppendUnsURL.Checked)
            {
                InsertValue("unsubscribeURL", textBox_unsubscribeURL.Text);
            }
            else
            {
                InsertValue("unsubscribeURL", "");
            }
            InsertValue("smtpMode", comboBoxEmailMode.SelectedValue.ToString());
            InsertValue("smtpHost", textBoxSmtpServer.Text);
            // If the port text is not an integer, TryParse sets port to 0 and 0 is written. "587"
            // is written unquoted as 587 because the value is an int.
            int port = 21;
            int.TryParse(comboBoxSmtpPort.Text, out port);
            InsertValue("smtpPort", port);
            // SelectedValue is "", "ssl" or "tls" here. A null SelectedValue would throw on
            // ToString, as would a null email-mode value above.
            InsertValue("smtpSecure", comboBoxSmtpSecure.SelectedValue.ToString());
            if (checkBoxSmtpAuthentication.Checked)
            {
                // Passing a bool makes InsertValue write a lower-case true or false.
                InsertValue("smtpAuth", true);
            }
            else
            {
                InsertValue("smtpAuth", false);
            }

            // Credentials are blanked in the output whenever authentication is off, whatever the
            // boxes hold.
            if (checkBoxSmtpAuthentication.Checked)
            {
                InsertValue("smtpUsername", textBoxSmtpUserName.Text);
                InsertValue("smtpPassword", textBoxSmtpPassword.Text);
            }
            else
            {
                InsertValue("smtpUsername", "");
                InsertValue("smtpPassword", "");
            }
        }

        /// <summary>
        /// Finds the first case-insensitive match of var anywhere in _pageResult. It replaces the
        /// text between the next '=' and the following ';' with a space and the value. Strings are
        /// trimmed and wrapped in double quotes, bools are lower-cased and other types use
        /// ToString; a null value changes nothing. Example: "$smtpPort = 25;" with 587 becomes
        /// "$smtpPort = 587;". A missing name or '=' leaves the page unchanged. A missing ';' makes
        /// Remove throw, and the empty catch swallows it, so that value is not written.
        /// </summary>
        private void InsertValue(string var, object value)
        {
            Type typeValue = null;

            if (value != null)
            {
                typeValue = value.GetType();
            }

            if (value != null && typeValue == typeof(string))
            {
                value = "\"" + value.ToString().Trim() + "\"";
            }

            int pos = 0;
            int posEnd = 0;

            try
            {
                if (typeValue != null)
                {
                    pos = _pageResult.IndexOf(var, StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        pos = _pageResult.IndexOf("=", pos + 1, StringComparison.CurrentCultureIgnoreCase);
                        if (pos >= 0)
                        {
                            posEnd = _pageResult.IndexOf(";", pos + 1, StringComparison.CurrentCultureIgnoreCase);
                            _pageResult = _pageResult.Remove(pos + 1, posEnd - pos - 1);

                            if (typeValue == typeof(bool))
                            {
                                _pageResult = _pageResult.Insert(pos + 1, " " + value.ToString().ToLower());
                            }
                            else
                            {
                                _pageResult = _pageResult.Insert(pos + 1, " " + value.ToString());
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Prefixes the name ("$pageTitle" for php, "_pageTitle" for aspx) and finds its first
        /// case-insensitive match. It returns the text between the next '=' and the next ';',
        /// trimmed of spaces and double quotes, so "$pageTitle = "News";" yields News. It returns
        /// "" when the name or the '=' is not found after the first character, when no ';' follows,
        /// or when fewer than two characters lie between '=' and ';'.
        /// </summary>
        private string LoadValue(string var)
        {
            string result = "";

            if (PageExtType == FileExtType.php)
            {
                var = "$" + var;
            }
            else
            {
                var = "_" + var;
            }

            int pos = 0;
            int posEnd = 0;

            pos = _pageTemplate.IndexOf(var, StringComparison.CurrentCultureIgnoreCase);
            if (pos > 0)
            {
                pos = _pageTemplate.IndexOf("=", pos + 1, StringComparison.CurrentCultureIgnoreCase);
                if (pos > 0)
                {
                    posEnd = _pageTemplate.IndexOf(";", pos + 1, StringComparison.CurrentCultureIgnoreCase);
                    if (posEnd - 1 > pos + 1)
                    {
                        result = _pageTemplate.Substring(pos + 1, posEnd - pos - 1);
                        result = result.Trim(new char[] { ' ', '\"' });
                    }
                }
            }

            return result;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }

        /// <summary>
        /// Nothing else runs unless the script is saved, which also sets _targetDir; the helpers,
        /// captcha folder and CSS then go into that same folder. Copy errors are shown but do not
        /// stop the later steps, whereas an error from SaveCSSFile propagates out of this handler.
        /// On success the tree is refreshed and the wizard moves to the last tab.
        /// </summary>
        private void buttonCreatePage_Click(object sender, EventArgs e)
        {
            if (SaveScriptFile() == true)
            {
                CopyFile(_sourcePath + "email_functions.php", _targetDir + "\\email_functions.php");
                CopyFile(_sourcePath + "inc_captcha.php", _targetDir + "\\inc_captcha.php");
                CopyFolder(_sourcePath + "captcha", _targetDir + "\\captcha", "*.*");
                SaveCSSFile();
                ListDirectory();
                NextPage();
            }
        }

        /// <summary>
        /// Overwrites an existing target. A failure is shown in a message and not rethrown, so
        /// callers cannot tell the copy failed.
        /// </summary>
        public void CopyFile(string sourcePath, string targetPath)
        {
            try
            {
                File.Copy(sourcePath, targetPath, true);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Recreates every subfolder of sourcePath under targetPath, then copies every file
        /// matching mask, overwriting existing files. Target paths are formed by cutting the source
        /// prefix off each path, so "...\Web\captcha\fonts\a.ttf" becomes targetPath +
        /// "\fonts\a.ttf". For that reason sourcePath must have no trailing separator. Errors are
        /// shown, and copying stops at the failing item.
        /// </summary>
        public void CopyFolder(string sourcePath, string targetPath, string mask = "*.*")
        {
            try
            {
                Directory.CreateDirectory(targetPath);
                foreach (string dirPath in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
                    Directory.CreateDirectory(targetPath + dirPath.Substring(sourcePath.Length));
                foreach (string filePath in Directory.GetFiles(sourcePath, mask, SearchOption.AllDirectories))
                    File.Copy(filePath, targetPath + filePath.Substring(sourcePath.Length), true);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

        }

        /// <summary>
        /// Offers _outputFile as the save name, builds the patched script and writes it as UTF-8
        /// without a byte-order mark. It returns false when the dialog is cancelled or the write
        /// fails. _targetDir is set only after a successful write, so a failure keeps the earlier
        /// folder.
        /// </summary>
        private bool SaveScriptFile()
        {
            bool result = true;

            saveFileDialog.FileName = "";
            saveFileDialog.FileName = _outputFile;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    SaveTextToResultPage();
                    File.WriteAllText(saveFileDialog.FileName, _pageResult, new UTF8Encoding(false));
                    _targetDir = Path.GetDirectoryName(saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reloads the CSS template and rewrites selected declarations. Link and description text
        /// take the font swatch; body and description borders and the description background take
        /// the background swatch. Each search starts at the selector or the previous match and is
        /// not bounded by the rule block, so it patches the first matching declaration after that
        /// point. The result is written next to the last saved script, replacing any older copy.
        /// </summary>
        private void SaveCSSFile()
        {
            int pos = 0;
            int posEnd = 0;
            string color = ColorTranslator.ToHtml(panelFontColor.BackColor);
            string background = ColorTranslator.ToHtml(panelBackgroudColor.BackColor);

            try
            {
                _pageResult = File.ReadAllText(_sourcePath + _cssFileName);

                // Set color for hyperlink
                pos = _pageResult.IndexOf("#backToMainPage a {", StringComparison.CurrentCultureIgnoreCase);
                if (pos >= 0)
                {
                    pos = _pageResult.IndexOf("color:", pos, StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        posEnd = _pageResult.IndexOf(";", pos, StringComparison.CurrentCultureIgnoreCase);
                        // When no ';' follows, posEnd is -1 and this test is false for any found
                        // pos. Otherwise the whole declaration, e.g. "color: #000;" (12
                        // characters), is removed and rebuilt with the new colour.
                        if (posEnd + 1 > pos)
                        {
                            _pageResult = _pageResult.Remove(pos, posEnd + 1 - pos);
                            _pageResult = _pageResult.Insert(pos, "color: " + color + ";");
                        }
                    }
                }

                // Set color for description
                pos = _pageResult.IndexOf(".description {", StringComparison.CurrentCultureIgnoreCase);
                if (pos >= 0)
                {
                    pos = _pageResult.IndexOf("color:", pos, StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        posEnd = _pageResult.IndexOf(";", pos, StringComparison.CurrentCultureIgnoreCase);
                        if (posEnd + 1 > pos)
                        {
                            _pageResult = _pageResult.Remove(pos, posEnd + 1 - pos);
                            _pageResult = _pageResult.Insert(pos, "color: " + color + ";");
                        }
                    }
                }

                // Set color for body border
                pos = _pageResult.IndexOf("body {", StringComparison.CurrentCultureIgnoreCase);
                if (pos >= 0)
                {
                    pos = _pageResult.IndexOf("border-color:", pos, StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        posEnd = _pageResult.IndexOf(";", pos, StringComparison.CurrentCultureIgnoreCase);
                        if (posEnd + 1 > pos)
                        {
                            _pageResult = _pageResult.Remove(pos, posEnd + 1 - pos);
                            _pageResult = _pageResult.Insert(pos, "border-color: " + background + ";");
                        }
                    }
                }

                // Set color for main text background
                pos = _pageResult.IndexOf(".description {", StringComparison.CurrentCultureIgnoreCase);
                if (pos >= 0)
                {
                    pos = _pageResult.IndexOf("background-color:", pos, StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        posEnd = _pageResult.IndexOf(";", pos, StringComparison.CurrentCultureIgnoreCase);
                        if (posEnd + 1 > pos)
                        {
                            _pageResult = _pageResult.Remove(pos, posEnd + 1 - pos);
                            _pageResult = _pageResult.Insert(pos, "background-color: " + background + ";");
                        }
                    }

                    // pos carries over from the background-color search, so the border
                    // declarations must come after it. If background-color was absent, pos is -1
                    // and this IndexOf throws, and the catch rethrows it.
                    pos = _pageResult.IndexOf("border-color:", pos, StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        posEnd = _pageResult.IndexOf(";", pos, StringComparison.CurrentCultureIgnoreCase);
                        if (posEnd + 1 > pos)
                        {
                            _pageResult = _pageResult.Remove(pos, posEnd + 1 - pos);
                            _pageResult = _pageResult.Insert(pos, "border-color: " + background + ";");
                        }
                    }

                    pos = _pageResult.IndexOf("border: 1px solid", pos, StringComparison.CurrentCultureIgnoreCase);
                    if (pos >= 0)
                    {
                        posEnd = _pageResult.IndexOf(";", pos, StringComparison.CurrentCultureIgnoreCase);
                        if (posEnd + 1 > pos)
                        {
                            _pageResult = _pageResult.Remove(pos, posEnd + 1 - pos);
                            _pageResult = _pageResult.Insert(pos, "border: 1px solid " + background + ";");
                        }
                    }

                }

                // Save new css style
                File.WriteAllText(Path.GetDirectoryName(saveFileDialog.FileName) + "\\" + _cssFileName, _pageResult, new UTF8Encoding(false));
            }
            catch (Exception)
            {
                // Rethrows unchanged, so a CSS failure reaches buttonCreatePage_Click.
                throw;
            }
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Moves one tab back and stays put on the first tab.
            TabControlWPGenerator.SelectedIndex
                = TabControlWPGenerator.SelectedIndex > 0 ? TabControlWPGenerator.SelectedIndex - 1 : TabControlWPGenerator.SelectedIndex;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // Template values reach the fields only when leaving the first tab, so returning there
            // and pressing Next again replaces any edits with template text.
            if (TabControlWPGenerator.SelectedIndex == 0)
            {
                LoadTextFromTemplate();
            }

            NextPage();
        }

        private void NextPage()
        {
            // Advances one tab, stopping at the last. SelectedIndexChanged then updates the
            // buttons.
            TabControlWPGenerator.SelectedIndex
                = TabControlWPGenerator.SelectedIndex + 1 < TabControlWPGenerator.TabCount ? TabControlWPGenerator.SelectedIndex + 1 : TabControlWPGenerator.SelectedIndex;
        }

        /// <summary>
        /// With five tabs, index 3 (the SMTP tab, second to last) swaps Next for Create, and index
        /// 4, the instructions tab, shows only Back. Create is therefore the step that moves onto
        /// the last tab.
        /// </summary>
        private void SetNavigationButtonsState()
        {
            if (TabControlWPGenerator.SelectedIndex == 0)
            {
                buttonBack.Visible = false;
                buttonNext.Visible = true;
                buttonCreatePage.Visible = false;
            }
            else if (TabControlWPGenerator.SelectedIndex == TabControlWPGenerator.TabCount - 2)
            {
                buttonBack.Visible = true;
                buttonNext.Visible = false;
                buttonCreatePage.Visible = true;
            }
            else if (TabControlWPGenerator.SelectedIndex == TabControlWPGenerator.TabCount - 1)
            {
                buttonBack.Visible = true;
                buttonNext.Visible = false;
                buttonCreatePage.Visible = false;
            }
            else
            {
                buttonBack.Visible = true;
                buttonNext.Visible = true;
                buttonCreatePage.Visible = false;
            }
        }

        private void TabControlWPGenerator_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetNavigationButtonsState();
        }

        private void textBox_unsubscribeURL_TextChanged(object sender, EventArgs e)
        {
            // A non-empty URL ticks the append box and previews the link a subscriber would get,
            // with an example address appended as UnsubscribeEmail. Clearing the box unticks it
            // and blanks the preview.
            if (!string.IsNullOrEmpty(textBox_unsubscribeURL.Text))
            {
                checkBoxAppendUnsURL.Checked = true;
                labelURLExample2.Text = textBox_unsubscribeURL.Text + "?UnsubscribeEmail=AnySubscriber@domainxyz.com";
            }
            else
            {
                checkBoxAppendUnsURL.Checked = false;
                labelURLExample2.Text = "";
            }
        }

        private void buttonOpenFolder_Click(object sender, EventArgs e)
        {
            // Opens Explorer on the folder of the last chosen save file name, quoted so paths with
            // spaces stay one argument.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + Path.GetDirectoryName(saveFileDialog.FileName) + "\"");
        }

        private void textBoxFontColor_TextChanged(object sender, EventArgs e)
        {
            // A typed colour drives the swatch. Text that ColorTranslator cannot parse is ignored,
            // so the swatch keeps its last valid colour while the user types.
            try
            {
                panelFontColor.BackColor = ColorTranslator.FromHtml(textBoxFontColor.Text);
            }
            catch (Exception)
            {
            }
        }

        private void textBoxBackColor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                panelBackgroudColor.BackColor = ColorTranslator.FromHtml(textBoxBackColor.Text);
            }
            catch (Exception)
            {
            }
        }

        private void comboBoxEmailMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only "smtp" needs the mailer library and shows the SMTP group; every other mode
                // hides it. The flag is read when the instructions tab is entered.
                KeyValuePair<string, string> itemValue = (KeyValuePair<string, string>)comboBoxEmailMode.SelectedItem;
                string emailMode = itemValue.Value.ToLower();
                {
                    switch (emailMode)
                    {
                        case "smtp":
                            _phpMailerRequired = true;
                            groupBoxSmtp.Visible = true;
                            break;
                        default:
                            _phpMailerRequired = false;
                            groupBoxSmtp.Visible = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void checkBoxSmtpAuthentication_CheckedChanged(object sender, EventArgs e)
        {
            // The credential boxes are shown only while authentication is ticked.
            panelSmtpAuthentication.Visible = checkBoxSmtpAuthentication.Checked;
        }

        private void buttonPhpMailer_Click(object sender, EventArgs e)
        {
            DownloadAndUnzipMailer();
        }

        /// <summary>
        /// Asks before replacing an existing PHPMailer-master folder in _targetDir, and returns if
        /// the answer is No. It then starts an asynchronous download of the archive into a fixed
        /// temp path and returns at once. The temp path is passed as the user state, so the
        /// completion handler knows which file to open.
        /// </summary>
        private void DownloadAndUnzipMailer()
        {
            try
            {

                if (Directory.Exists(_targetDir + "\\PHPMailer-master") && I_MessageBox.Show(this, Properties.Resources.PhpMailerExists, Properties.Resources.ConfirmationTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                WebClient client = new WebClient();
                _tempFilePath = Path.GetTempPath() + "\\EvraLia\\MelreNo\\PHPMailer_zip_file\\PHPMailer.zip";
                string directory = Path.GetDirectoryName(_tempFilePath);

                // The temp folder chain is created on first use so the download has somewhere to
                // write.
                if (Directory.Exists(directory) == false)
                {
                    Directory.CreateDirectory(directory);
                }

                client.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                client.DownloadFileAsync(new Uri(Properties.Resources.UrlPhpMailerDownload), _tempFilePath, _tempFilePath);


            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Opens the archive named by the user state with Ionic.Zip and extracts it into
        /// _targetDir, overwriting files. It then refreshes the tree and shows the done label. Any
        /// error while reading or extracting is shown in a message, and the label stays hidden.
        /// </summary>
        private void webClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                using (ZipFile zip = ZipFile.Read(e.UserState.ToString()))
                {
                    zip.ExtractAll(_targetDir, ExtractExistingFileAction.OverwriteSilently);
                }

                ListDirectory();

                labelDownloaded.Visible = true;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Shows _targetDir and fills the tree through C_Functions.ListDirectory. It then blanks
        /// the root node's text, so a child's FullPath starts with the separator and can be
        /// appended straight to _targetDir, and expands the top-level nodes. Any error, such as the
        /// tree having no root node, is swallowed.
        /// </summary>
        private void ListDirectory()
        {
            try
            {
                textBoxTargetFolder.Text = _targetDir;
                C_Functions.ListDirectory(treeViewFiles, _targetDir);
                treeViewFiles.Nodes[0].Text = "";
                foreach (TreeNode node in treeViewFiles.Nodes)
                {
                    node.Expand();
                }
            }
            catch
            {

            }
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progressBar1.Visible = true;
            // ProgressPercentage runs from 0 to 100, matching the bar's default range.
            progressBar1.Value = e.ProgressPercentage;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(Properties.Resources.Url_PhpMailer);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void tabPageInstruction_Enter(object sender, EventArgs e)
        {
            // Panel visibility follows the email mode each time this tab is entered.
            panelPhpMailer.Visible = _phpMailerRequired;
        }

        private void textBoxTargetFolder_TextChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxListFiles_CheckedChanged(object sender, EventArgs e)
        {
            // The file tree and edit button are shown only while the box is ticked.
            panelPreview.Visible = checkBoxListFiles.Checked;
        }

        /// <summary>
        /// Editing is allowed only for the root and its direct children (Level below 2) whose path
        /// has no "PHPMailer" after the first character. With the root text blank, a child
        /// "en_subscribe.php" has FullPath "\en_subscribe.php", which gives _targetDir +
        /// "\en_subscribe.php". "\PHPMailer-master" matches at index 1 and stays disabled.
        /// Selecting the root itself yields _targetDir.
        /// </summary>
        private void treeViewFiles_AfterSelect(object sender, TreeViewEventArgs e)
        {
            buttonEdit.Enabled = false;
            _editFilePath = null;

            if (e.Node.Level < 2 && e.Node.FullPath.IndexOf("PHPMailer") <= 0)
            {
                _editFilePath = _targetDir + e.Node.FullPath;
                buttonEdit.Enabled = true;
            }

        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // Opens the selected file in a modal text editor styled like this form. _editFilePath
            // comes from the last tree selection.
            FormTextEditor formTextEditor = new FormTextEditor();
            I_FormUtils.SetColorLineOnControl(formTextEditor, formTextEditor.panelButtons);
            formTextEditor.LoadFile(_editFilePath);
            formTextEditor.ShowDialog(this);
        }

        private void textBox_EmailFrom_TextChanged(object sender, EventArgs e)
        {
            // Copies the sender address into the confirmation sender and the SMTP user name on
            // every change, overwriting what those boxes held.
            textBox_confirmationFromAddress.Text = textBox_EmailFrom.Text;
            textBoxSmtpUserName.Text = textBox_EmailFrom.Text;
        }

        private void FormWebPageGenerator_Load(object sender, EventArgs e)
        {
            // The demo link is shown only if C_Functions.UrlExists reports the demo URL as
            // reachable when the form loads.
            linkLabelDemoUnsubscribe.Visible = C_Functions.UrlExists(Properties.Resources.UrlDemoUnsubscription);
        }

        private void linkLabelDemoUnsubscribe_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Opens the demo URL through the shell; a failure is shown in a message.
                System.Diagnostics.Process.Start(Properties.Resources.UrlDemoUnsubscription);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
