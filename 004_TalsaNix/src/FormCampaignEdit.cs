/*
 * Edits one email campaign: every read and write goes to the current row of the main form's
 * campaign binding source, and the database is updated only when SaveCampaign is told to store.
 * The HTML body lives in three views that must be kept in step: the WYSIWYG editor, the HTML
 * source text box and the plain-text box. Leaving the HTML tab copies the editor into the source
 * box and the row. An edited source is held in _htmlSourceSaved and rendered by a 200 ms timer, or
 * earlier by HtmlFromSourceIfNeeded before any tab switch or save. Saving builds a MIME message
 * from these texts and the attachment panel and stores it with derived columns in the row. The
 * preview tab rebuilds the message with sample subscriber data, variables and embedded scripts,
 * while Validating handlers gather their messages into one floating window.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using HtmlEditorClassLibrary;
using EasyEmailClassLibrary;
using MelreNoPublic;
using ZalnoLin;
using SoldeDex;

namespace TalsaNix
{
    public partial class FormCampaignEdit : I_Form
    {
        #region Variables

        /// <summary>
        /// Mirrors MultipleSubscribeList; the property setter also shows or hides the
        /// subscriber-list box and its add button.
        /// </summary>
        private bool _MultipleSubscribeList;
        /// <summary>
        /// Parent form found by BindData, which then asks that form to rebind its data.
        /// </summary>
        private Form _formCampaign;
        /// <summary>
        /// Index of the content tab last selected; starts at -1 and is set from tabControlContent
        /// in the constructor and on every content tab change.
        /// </summary>
        private int _lastTabIndexContent = -1;
        /// <summary>
        /// Folder shared between an HTML import or export and htmlParser_OnHtmlAttributeSaveToHtml,
        /// which copies referenced images into it, so it must be set before the parser runs.
        /// </summary>
        private string _importHtmlPath;
        /// <summary>
        /// Encoding used to read an imported HTML file; reset to UTF-8 before each import and
        /// passed by reference to the HTML parser, which may change it.
        /// </summary>
        private Encoding _importHtmlEncoding = Encoding.UTF8;
        /// <summary>
        /// Attachments that are not inline images of the HTML body; taken from the editor on load
        /// and emptied again on each save or new email.
        /// </summary>
        private List<Attachment> _attachmentsNoEmbeded = new List<Attachment>();
        /// <summary>
        /// Image URL map handed to the email builder; CreateEmailContent replaces it with an empty
        /// list before every build.
        /// </summary>
        private SortedList<string, string> _embededImagesUrl = new SortedList<string, string>();
        /// <summary>
        /// Insertable fields keyed by their display text; the sorted keys give the insert-field
        /// dialog its order, and a duplicate key makes Add throw so that entry is skipped.
        /// </summary>
        private SortedDictionary<string, FormCampaignInsertField.C_FieldData> _fieldsList = new SortedDictionary<string, FormCampaignInsertField.C_FieldData>();
        /// <summary>
        /// Control that timerFocus_Tick focuses once and then clears.
        /// </summary>
        private Control focusedControl;
        private C_DataModulTemplates _dataModulTemplates;
        private C_ImportHtml _importHtml = new C_ImportHtml();
        /// <summary>
        /// Message content built by the last SaveCampaign; disposed when the form closes.
        /// </summary>
        private C_HtmlEmail.C_EmailMessageContent emailContent;
        /// <summary>
        /// Source text as it stood after the last render or regeneration; leaving the source tab
        /// compares the text box against it to tell whether the source was edited.
        /// </summary>
        private string _htmlSourceStart;
        /// <summary>
        /// Edited source waiting to be rendered into the editor; non-null means a render is
        /// pending, and it is consumed by timerHtmlFromSource or earlier by HtmlFromSourceIfNeeded.
        /// </summary>
        private string _htmlSourceSaved;
        /// <summary>
        /// Backing field of DefaultCampaign: when true while inserting, the starting content comes
        /// from the stored default template instead of the row.
        /// </summary>
        private bool _defaultCampaign;
        /// <summary>
        /// View over the campaign binding source's list, or null when that list is not a DataView.
        /// </summary>
        private DataView dataViewChanges;
        /// <summary>
        /// Accumulated validation messages, each followed by two CRLF pairs so the window shows a
        /// blank line between them.
        /// </summary>
        private string _validatingMessage = "";
        /// <summary>
        /// Floating window that shows _validatingMessage; created on demand and disposed when the
        /// message is cleared.
        /// </summary>
        private FormMessage _formMessage;
        /// <summary>
        /// Last key pressed while Ctrl and Alt were both down; FormCampaignEdit_KeyDown uses it for
        /// its two-key sequences.
        /// </summary>
        private Keys _lastKey;
        /// <summary>
        /// Compression used when HTML is rendered, saved or shown; the constructor's selection of
        /// combo index 0 raises comboBoxHtmlCompression_SelectedIndexChanged, which sets None
        /// before the form is shown.
        /// </summary>
        private C_Functions.HtmlCompressionMode _htmlCompression = C_Functions.HtmlCompressionMode.Rows;
        /// <summary>
        /// Resources of FormAddressEdit, read by GetVariableText to find a label caption for each
        /// field; when creating it fails it stays null and GetVariableText yields an empty string.
        /// </summary>
        private System.Resources.ResourceManager resourcesManager;
        private int _debugCounter = 1;
        /// <summary>
        /// Attachments created for files produced by embedded scripts in the preview; kept so their
        /// file streams can be disposed on the next preview or on close.
        /// </summary>
        private List<Attachment> _previewDynamicAttachments = new List<Attachment>();

        #endregion

        #region Properties

        /// <summary>
        /// Setting a non-empty text shows it in a message window centered on the main form, reusing
        /// the window when it is still open; setting null or empty disposes the window.
        /// </summary>
        public string ValidatingMessage
        {
            get
            {
                return _validatingMessage;
            }
            set
            {
                _validatingMessage = value;

                if (!string.IsNullOrEmpty(_validatingMessage))
                {
                    // A disposed window is replaced, so the message reappears after the user
                    // closed the previous one with its button.
                    if ((_formMessage == null) || (_formMessage.IsDisposed))
                    {
                        _formMessage = new FormMessage();
                    }
                    _formMessage.labelMessage.Text = _validatingMessage;
                    // Only a hidden window is positioned and shown; a visible one just repaints
                    // with the new text, so messages added by several Validating handlers in one
                    // pass share one window.
                    if (!_formMessage.Visible)
                    {
                        _formMessage.OnClickButton += _formMessage_OnClickButton;
                        _formMessage.StartPosition = FormStartPosition.Manual;
                        // Centers on the main form: main left plus half its width minus half the
                        // window width; a main form at 100 with width 800 and a 300-wide window
                        // gives 100 + 400 - 150 = 350.
                        _formMessage.Left = Program.FormMain.Left + Program.FormMain.Width / 2 - _formMessage.Width / 2;
                        _formMessage.Top = Program.FormMain.Top + Program.FormMain.Height / 2 - _formMessage.Height / 2;
                        _formMessage.Show(Program.FormMain);
                    }
                    else
                    {
                        _formMessage.Update();
                    }
                }
                else
                {
                    //Hide
                    try
                    {
                        // An exception during disposal is ignored; finally always clears the
                        // reference, so the next non-empty message builds a new window.
                        if ((_formMessage != null) && (!_formMessage.IsDisposed))
                        {
                            _formMessage.Dispose();
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        _formMessage = null;
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the button of the message window is clicked, then clears the message, which
        /// disposes the window.
        /// </summary>
        void _formMessage_OnClickButton(object sender, EventArgs e)
        {
            // The text equals this only when the address-list message is the only one collected;
            // with a missing campaign name as well the text holds two messages and the list
            // selection is not opened.
            if (_formMessage.labelMessage.Text == TalsaNix.Properties.Resources.AddressListIsRequired + "\r\n\r\n")
            {
                ShowAddressLists();
            }

            ValidatingMessage = "";
        }

        /// <summary>
        /// Clears the backing field directly rather than through the property, so the window is not
        /// disposed just before the Validating handlers append their messages again.
        /// </summary>
        bool ValidateChildrenForm()
        {
            _validatingMessage = "";
            return ValidateChildren();
        }

        /// <summary>
        /// SaveCampaign passes ValidationConstraints.None, which validates every child control, not
        /// only selectable or visible ones.
        /// </summary>
        bool ValidateChildrenForm(ValidationConstraints validationConstraints)
        {
            _validatingMessage = "";
            return ValidateChildren(validationConstraints);
        }

        public bool DefaultCampaign
        {
            get { return _defaultCampaign; }
            set { _defaultCampaign = value; }
        }

        /// <summary>
        /// Filter condition built by the filter panel on the settings tab, as SQL text.
        /// </summary>
        public string SQLWhere
        {
            get { return c_FilterPanelEmail.Sql; }
        }

        /// <summary>
        /// Components must exist before colors, menus and bindings are set. The insertable field
        /// list is read from the first subscriber row and the campaign row of the campaign selected
        /// in the main form, so that selection must be made before this form is created.
        /// </summary>
        public FormCampaignEdit()
        {
            _MultipleSubscribeList = true;
            _dataModulTemplates = new C_DataModulTemplates(Program.DataModul);
            try
            {
                try
                {
                    // A failure here is only shown; the following steps then run on partly created
                    // controls, and their exceptions fall to the outer handler.
                    InitializeComponent();
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
                I_FormUtils.SetColorLineOnControl(this, panelBottom);
                I_FormUtils.SetColorLineOnControl(this, panelButtons);
                I_FormUtils.SetColorLineOnControl(this, tabPageEmailSetting);
                I_FormUtils.SetColorLineOnControl(this, panelAttachmentsMain);
                I_FormUtils.SetColorLineOnControl(this, panelSearch);
                I_FormUtils.SetColorLineOnControl(this, panelPreviewAttachmentsTitle);

                //Editor setting
                c_EmailEditor.ButtonBgColor = buttonSave.BackColor;
                try
                {
                    // Selecting index 0 raises the compression combo's change handler, which sets
                    // _htmlCompression to None and applies it to the HTML tab.
                    comboBoxHtmlCompression.SelectedIndex = 0;
                }
                catch
                {
                }

                ReturnFromChildForm += FormCampaignEdit_ReturnFromChildForm;

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }


            // Set through the property so the list box and its add button are shown.
            MultipleSubscribeList = true;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                #region Store FieldName

                try
                {
                    // FormAddressEdit's resources provide label captions such as "labelCity.Text";
                    // IgnoreCase lets a column whose name differs only in case still find its
                    // label.
                    resourcesManager = new System.Resources.ResourceManager(typeof(TalsaNix.FormAddressEdit));
                    resourcesManager.IgnoreCase = true;
                }
                catch
                {
                }

                #endregion //Store FieldName

                #region Insert Filter Fields

                try
                {
                    // The resource holds one "Caption=FieldName" pair per CRLF-separated line, for
                    // example "City=Subs_City": the panel shows the caption and filters on the field.
                    string filterRsources = TalsaNix.Properties.Resources.FilterCampaign;
                    if (filterRsources != null)
                    {
                        Dictionary<string, string> dic = new Dictionary<string, string>();

                        string[] fields = filterRsources.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string field in fields)
                        {
                            // A line with more than one '=' keeps only its first two pieces; a
                            // repeated caption makes Dictionary.Add throw, the empty catch absorbs
                            // it, and then no filter fields are added at all.
                            string[] value = field.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                            if (value.Length >= 2)
                            {
                                dic.Add(value[0], value[1]);
                            }
                        }
                        c_FilterPanelEmail.AddFieldItems(dic);
                    }
                }
                catch
                {
                }

                #endregion //Insert Filter Fields

                #region Inser Fields to Edit the Panel Context Menu

                try
                {
                    // Adding an item to another strip's collection moves it there, so these two
                    // items leave contextMenuStripHtmlEditor and appear in the editor's own
                    // context menu.
                    c_EmailEditor.ContextEditor.Items.Add(insertFieldToolStripMenuItem);
                    c_EmailEditor.ContextEditor.Items.Add(insertLinkForUnsubscribeToolStripMenuItem);
                }
                catch
                {
                }

                #endregion //Inser Fields to Edit the Panel Context Menu

                #region Bind Data To Controls
                // These bindings write to the row on every property change rather than on
                // validation, so the Validating handlers and SaveCampaign can read current values
                // straight from the row.
                textBoxCampaignName.DataBindings.Add("Text", BindingSourceCampaign, "Camp_Name", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxDescription.DataBindings.Add("Text", BindingSourceCampaign, "Camp_Description", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxNumber.DataBindings.Add("Text", BindingSourceCampaign, "Camp_Number", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxSubject.DataBindings.Add("Text", BindingSourceCampaign, "Camp_Subject", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxFromEmail.DataBindings.Add("Text", BindingSourceCampaign, "Camp_FromEmail", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxFromName.DataBindings.Add("Text", BindingSourceCampaign, "Camp_FromName", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxPlainText.DataBindings.Add("Text", BindingSourceCampaign, "Camp_BodyText", false, DataSourceUpdateMode.OnPropertyChanged);
                textBoxHtmlSource.DataBindings.Add("Text", BindingSourceCampaign, "Camp_BodyHtml", false, DataSourceUpdateMode.OnPropertyChanged);
                checkBoxPlainText.DataBindings.Add("Checked", BindingSourceCampaign, "Camp_PlainTextOnly", true, DataSourceUpdateMode.OnPropertyChanged);

                // Shows the scheduled date; buttonScheduler_Click also writes this label's text
                // directly.
                labelScheduledTime.DataBindings.Add("Text", BindingSourceCampaign, "Camp_DateSchedule", false, DataSourceUpdateMode.OnPropertyChanged);

                // The list shows the subscriber lists linked to the campaign through the main
                // form's binding source; the remove button and the validation act on that same
                // source.
                listBoxSubscribeList.DataSource = Program.FormMain.bindingSourceCampaignSubscriberList;
                listBoxSubscribeList.DisplayMember = "SubsL_Name";
                // Mono's list box drops its selection when its list is reset (it selects again only
                // a single row); Windows selects the current row, whose name the validation reads.
                ((CurrencyManager)listBoxSubscribeList.BindingContext[listBoxSubscribeList.DataSource]).ItemChanged += (s, e) =>
                {
                    if (listBoxSubscribeList.SelectedIndex < 0 && listBoxSubscribeList.Items.Count > 0)
                        listBoxSubscribeList.SelectedIndex = Math.Max(0, ((CurrencyManager)s).Position);
                };

                // Starts from the content tab the designer selected.
                _lastTabIndexContent = tabControlContent.SelectedIndex;

                c_AttachmentsPanel.Preview = true;
                #endregion //Bind Data To Controls

                #region Insert Fields

                #region First Record
                //Get first details record
                string command = C_RunCampaign.CreateSendSqlFormat(Program.FormMain.SelectedCampaignGuid);
                // The send query holds a placeholder for its select list; it is filled to read one
                // row with the dialect's row limit, TOP for SQL Server and FIRST for Firebird,
                // while for MsSqlCompact the command stays as returned.
                switch (C_Data.DatabaseType)
                {
                    case C_DataModul.DatabaseTypeEnum.MsSqlServer:
                        command = string.Format(command, "TOP (1) Table_Subscriber.*, Table_SubscriberList.*, Table_Pop.Pop_Email");
                        break;
                    case C_DataModul.DatabaseTypeEnum.Firebird:
                        command = string.Format(command, "FIRST 1 Table_Subscriber.*, Table_SubscriberList.*, Table_Pop.Pop_Email");
                        break;
                    case C_DataModul.DatabaseTypeEnum.MsSqlCompact:
                        break;
                }
                //End: Get first details record

                DataTable Table_Fields = new DataTable("Table_Fields");
                // One subscriber row supplies the real columns and sample values offered as
                // insertable fields.
                Program.DataModul.Fill(Table_Fields, command, null, 0, 1);

                //Get first campaign record
                DataTable Table_Fields_Campaign = new DataTable("Table_Fields_Campaign");
                // Reads the selected campaign row joined with its group, so campaign and group
                // columns become fields too; the "N" format writes the Guid as 32 hex digits
                // without hyphens.
                string command2 = "Select * From Table_Campaign LEFT OUTER JOIN Table_CampaignGroup ON Table_Campaign.Camp_GroupId = Table_CampaignGroup.CampG_ID Where Camp_Guid='" + Program.FormMain.SelectedCampaignGuid.ToString("N") + "'";
                Program.DataModul.Fill(Table_Fields_Campaign, command2, null, 0, 1);

                // Both tables go into one DataSet so a single loop walks the columns of each.
                DataSet sDS = new DataSet();
                sDS.Tables.Add(Table_Fields);
                sDS.Tables.Add(Table_Fields_Campaign);
                //End: Get first campaign record
                #endregion //First Record

                string excludedFields = ",Subs_ID,Subs_GUID,Subs_Email,Subs_FirstName,Subs_MiddleName,Subs_LastName,Subs_Title,"
                    + "Subs_DateOfBirth,Subs_Occupation,Subs_Company,Subs_PhoneNumber,Subs_FaxNumber,Subs_MobileNumber,"
                    + "Subs_Street,Subs_City,Subs_PostalCode,Subs_State,Subs_Country,Subs_CountryCode,Subs_Text1,Subs_Text2,Subs_Text3,"
                    + "SUBS_CREDITCARD,SUBS_CODE,SUBS_CREDIT,SUBS_DISCOUNT,SUBS_NUMBER1,SUBS_NUMBER2,Subs_Status,Subs_BarCode,"
                    + "Subs_DateAdded,Subs_Gender,Subs_Import_GUID,SubsL_ID,SubsL_GUID,SubsL_Name,SubsL_CampaignGroup_ID,Camp_ID,Camp_GUID,Camp_Name,"
                    + "Camp_Description,Camp_Number,Camp_GroupId,Camp_DateCreated,Camp_DateModified,Camp_DateLastRun,Camp_DateSchedule,"
                    + "Camp_Subject,Camp_FromName,Camp_FromEmail,CampG_ID,CampG_GUID,CampG_NAME,Pop_Email,Subs_Salutation,";


                // Only columns named in the list above are added; the test includes the commas and
                // ignores case, so ",Subs_City," is found while a column "Subs_Text" cannot match
                // inside ",Subs_Text1,".
                try
                {
                    //First fields from Details list.
                    Random ran = new Random();
                    foreach (DataTable col in sDS.Tables)
                    {
                        foreach (DataColumn column in col.Columns)
                        {
                            try
                            {
                                // Default display format; decimal columns switch it to thousands
                                // separators and two decimals.
                                string format = "{0}";

                                if (excludedFields.IndexOf("," + column.ColumnName + ",", StringComparison.CurrentCultureIgnoreCase) >= 0)
                                {
                                    object value = null;
                                    // The real value of the first row, when there is one; the
                                    // types handled below overwrite it with sample data, so only
                                    // other column types keep the value read.
                                    if (col.Rows.Count > 0)
                                    {
                                        value = Global_FunLib.GetFieldValueString(col.Rows[0], column.ColumnName);
                                    }

                                    #region Generate Dummy Data
                                    try
                                    {
                                        // Sample values by type: a string column gets the part of
                                        // its name after the first underscore, e.g. "Subs_City"
                                        // gives "City"; Int32 gets 0 to 99; DateTime gets the
                                        // current time.
                                        switch (column.DataType.ToString())
                                        {
                                            case "System.String":
                                                int index = column.ColumnName.IndexOf("_");
                                                if (index >= 0)
                                                {
                                                    value = column.ColumnName.Substring(index + 1);
                                                }
                                                break;
                                            case "System.Int32":
                                                value = ran.Next(100);
                                                break;
                                            case "System.Decimal":
                                                format = "{0:0,0.00}";
                                                // Next(1000000000) yields 0 to 999,999,999; adding 1
                                                // and dividing by 1000 gives 0.001 to 1,000,000.000,
                                                // e.g. 123456 becomes 123.457 and shows as "123.46"
                                                // with the format above.
                                                value = ((Decimal)ran.Next(1000000000) + 1) / 1000M;
                                                break;
                                            case "System.DateTime":
                                                value = DateTime.Now;
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    #endregion //Generate Dummy Data

                                    // The field carries its format, variable name, column type and
                                    // sample value; its dictionary key is the display text built
                                    // by GetVariableText.
                                    FormCampaignInsertField.C_FieldData fd = new FormCampaignInsertField.C_FieldData(format, C_RunCampaign.C_Variable.GetVariableName(column.ColumnName), column.DataType, value);
                                    _fieldsList.Add(GetVariableText(column, value), fd);
                                }
                            }
                            catch
                            {
                                //Code can generate string with simbol "{". If it happens, then list record can not be writen.
                                //This record is simply ignored, when is writen something wrong.
                            }

                            #region LinkLabelInternetExplorer

                            try
                            {
                                // Hides the link label; any exception in this block is ignored.
                                linkLabelInternetExplorer.Visible = false;

                                Version vs = Environment.OSVersion.Version;
                                if ((vs.Major == 6) && ((vs.Minor >= 1) && (vs.Minor <= 3)))
                                {
                                    int osv = C_Functions.GetWindowsVersion();
                                    if (osv < 10)
                                    {
                                        int ver = c_EmailEditor.webBrowserEditor.Version.Major;
                                    }
                                }
                            }
                            catch
                            {
                            }
                            #endregion //LinkLabelInternetExplorer

                        }
                    }

                    //Now add the best speed parameters only once.
                    C_RunCampaign rcmp = new C_RunCampaign();
                    // Built-in campaign variables are listed once, after all columns; the display
                    // text pads the name to 24 characters after "Var_" and adds the variable-name
                    // caption in parentheses.
                    foreach (string variableName in rcmp.Variables.Keys)
                    {
                        try
                        {
                            // The display value is the variable's value passed through its own
                            // format; a variable whose value is null fails at GetType below and is
                            // skipped by the catch.
                            object value = string.Format(rcmp.Variables[variableName].Format, rcmp.Variables[variableName].Value);

                            Type type = null;
                            if (rcmp.Variables[variableName] != null)
                            {
                                type = rcmp.Variables[variableName].Value.GetType();
                            }
                            FormCampaignInsertField.C_FieldData fd = new FormCampaignInsertField.C_FieldData("{0}", variableName, type, value);
                            // A key equal to one already present makes Add throw, and that
                            // variable is skipped.
                            _fieldsList.Add(string.Format("Var_{0,-24} (" + TalsaNix.Properties.Resources.VariableName + ")", variableName, value), fd);
                        }
                        catch
                        {
                        }
                    }

                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
                #endregion //Insert Fields
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            #region Attach EmailChanged Event

            try
            {
                // Gives the form a typed view of the campaign rows; stays null when the list is of
                // another kind.
                dataViewChanges = BindingSourceCampaign.List as DataView;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            #endregion //Attach EmailChanged Event


            // The wait cursor is reset even when loading failed, since each step above catches its
            // own exceptions.
            this.Cursor = Cursors.Default;
        }

        private void FormCampaignEdit_ReturnFromChildForm(I_Form form)
        {
            FormAddressList formAddressList = form as FormAddressList;
        }

        /// <summary>
        /// Builds the display text of an insertable field: the variable name padded to 28
        /// characters, the field-name caption in parentheses, then a caption taken from
        /// FormAddressEdit's label resources, replaced by the user's mapped name when one exists.
        /// </summary>
        private string GetVariableText(DataColumn col, object exampleValue)
        {
            string result = "";
            try
            {
                string columnName = "";
                try
                {
                    // Drops the first five characters, the "Subs_" or "Camp_" prefix, so
                    // "Subs_City" gives "City"; a name shorter than five characters throws and
                    // leaves the name empty.
                    columnName = col.ColumnName.Substring(5);
                }
                catch
                {
                }
                // Looks up a resource such as "labelCity.Text"; the result is null when no such
                // label exists.
                string fieldNewName = resourcesManager.GetString(string.Format("label{0}.Text", columnName));
                string newName = fieldNewName;
                // A mapped name from the options replaces the caption only when a caption was
                // found; a column without a label keeps a null name and shows only its variable
                // name.
                if (!string.IsNullOrEmpty(fieldNewName))
                {
                    try
                    {
                        if (Program.Options.FieldsMap.FieldAttr.ContainsKey(col.ColumnName))
                        {
                            newName = Program.Options.FieldsMap.FieldAttr[col.ColumnName].NewFieldName;
                        }
                    }
                    catch
                    {
                    }
                }

                // Any failure, including a null resource manager, leaves the result empty; the
                // first empty key is kept and later ones are skipped as duplicates.
                result = string.Format("{0,-28} (" + TalsaNix.Properties.Resources.FieldName + ") {1}", C_RunCampaign.C_Variable.GetVariableName(col.ColumnName),
                    newName);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Loads the current campaign's stored MIME, or the default template for a new default
        /// campaign, into the row's body columns, the editor, the plain-text box and the attachment
        /// panel. The Shown handler calls it after bindings and controls exist, and the tab control
        /// stays disabled until finally re-enables it.
        /// </summary>
        public void SetDefaultFromMime()
        {
            C_Mime mime = null;
            try
            {
                tabControlCampaig.Enabled = false;
                if (BindingSourceCampaign != null)
                {
                    if (BindingSourceCampaign.Current != null)
                    {
                        DataRowView dr = BindingSourceCampaign.Current as DataRowView;
                        Encoding encoding = Encoding.UTF8;


                        byte[] mimeSource = new byte[0];
                        // A new campaign opened as the default takes the stored template; every
                        // other case uses Camp_Mime when it is not DBNull, and otherwise an empty
                        // source.
                        if ((this.FormOpenState == formOpenState.Insert) && (DefaultCampaign))
                        {
                            mimeSource = _dataModulTemplates.GetTemplate(Program.DataModul.DbConnection, null, null, null);
                        }
                        else if (dr["Camp_Mime"] != System.DBNull.Value)
                        {
                            mimeSource = (byte[])dr["Camp_Mime"];
                        }
                        if (mimeSource == null)
                        {
                            mimeSource = new byte[0];
                        }

                        //Emai size can bi limited!
                        if (mimeSource.Length > 30000000)
                        {
                            // Anything beyond the first 30,000,000 bytes is dropped before
                            // parsing.
                            Array.Resize<byte>(ref mimeSource, 30000000);
                        }

                        // The rewrite runs on the raw bytes and again on the decoded bodies, so
                        // text hidden by a transfer encoding in the raw source is also reached.
                        mimeSource = ReplaceOldUrl(mimeSource, encoding);

                        mime = new C_Mime(mimeSource, encoding);

                        string bodyText = ReplaceOldUrl(mime.BodyText);
                        string bodyHtml = ReplaceOldUrl(mime.BodyHtml);

                        // Camp_BodyHtml is bound to the source text box, so this write also
                        // refreshes that box.
                        dr["Camp_BodyText"] = bodyText;
                        dr["Camp_BodyHtml"] = bodyHtml;

                        // The panel is emptied and refilled from the MIME attachments, and shown
                        // only when at least one attachment exists.
                        c_AttachmentsPanel.AttachmentsClear(true);
                        foreach (Attachment attachment in mime.Attachments)
                        {
                            c_AttachmentsPanel.AddFromAttachment(attachment, true);
                        }

                        panelAttachmentsMain.Visible = c_AttachmentsPanel.Attachments.Count > 0; ;

                        c_EmailEditor.InnerHtml = bodyHtml;
                        c_EmailEditor.ReadOnly = false;
                        // Each load gets a fresh temporary folder: the temp path, a fixed
                        // subfolder, the product name and the 8-character random part of
                        // GetRandomFileName.
                        c_EmailEditor.TempPath = Path.GetTempPath() + @"EvraLia\" + Application.ProductName + "\\" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
                        // Inline images referenced from the HTML are shown from the MIME
                        // attachments; the editor's resulting split of attachments and image URLs
                        // is then copied into this form's fields.
                        c_EmailEditor.ShowEmbededImages(mime.Attachments);
                        _attachmentsNoEmbeded = c_EmailEditor.AttachmentsNoEmbeded;
                        _embededImagesUrl = c_EmailEditor.EmbededImagesUrl;

                        textBoxPlainText.Text = bodyText;
                        try
                        {
                            // Restores the filter panel from the XML in Camp_EmailFilter; a
                            // malformed value is ignored and leaves the panel as it was.
                            c_FilterPanelEmail.XmlString = Global_FunLib.GetFieldValueString(dr, "Camp_EmailFilter");

                        }
                        catch
                        {
                        }


                        if ((this.FormOpenState == formOpenState.Insert) && (DefaultCampaign))
                        {
                            // For a new default campaign the sender and subject come from the
                            // template's headers; when the From value does not parse, the raw
                            // header text is kept as address and the name stays null.
                            string email = C_EmailReader.GetMimeContent(mime, "from", 0);
                            string name = null;
                            try
                            {
                                MailAddress ma = C_Functions.MailAddress(email, null, null, true);
                                email = ma.Address;
                                name = ma.DisplayName;
                            }
                            catch
                            {
                            }
                            textBoxFromEmail.Text = email;
                            textBoxFromName.Text = name;
                            textBoxSubject.Text = C_EmailReader.GetMimeContent(mime, "subject", 0);
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                tabControlCampaig.Enabled = true;
            }
        }

        #endregion //Variables

        /// <summary>
        /// Asks the parent campaign form to rebind its data.
        /// </summary>
        public void BindData()
        {
            _formCampaign = I_FormUtils.ThisFormParentForm(this);
            if (_formCampaign != null)
            {
                (_formCampaign as FormCampaign).BindData();
            }
        }

        #region Event handling

        private void buttonAddSubscribeList_Click(object sender, EventArgs e)
        {
            ShowAddressLists();
        }

        /// <summary>
        /// Setting DialogResult to OK makes a later close go through the save question in
        /// FormCampaignEdit_FormClosing; the list's error mark is cleared before the selection form
        /// opens.
        /// </summary>
        private void ShowAddressLists()
        {
            this.DialogResult = DialogResult.OK;

            errorProvider.SetError(listBoxSubscribeList, string.Empty);
            I_FormUtils.ShowForm(formTypeIndex.AddressList, formOpenState.Selecion, this);
        }

        /// <summary>
        /// The main form's campaign binding source; this form edits whatever row is current there,
        /// so every read and write goes through its Current.
        /// </summary>
        [Bindable(true), Browsable(true)]
        public BindingSource BindingSourceCampaign
        {
            get
            {
                return Program.FormMain.bindingSourceCampaign;
            }
        }

        public bool MultipleSubscribeList
        {
            get
            {
                return _MultipleSubscribeList;
            }
            set
            {
                _MultipleSubscribeList = value;
                listBoxSubscribeList.Visible = value;
                buttonAddSubscribeList.Visible = value;
            }
        }

        /// <summary>
        /// buttonCancel carries DialogResult Cancel, so after CancelEdit the closing handler closes
        /// without asking to save.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Cancel();
                I_FormUtils.CloseForm(this);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// CancelEdit reverts only the pending edit of the current row; values already committed by
        /// EndEdit remain.
        /// </summary>
        private void Cancel()
        {
            
            BindingSourceCampaign.CancelEdit();
        }

        /// <summary>
        /// Wired to buttonSaveClose, whose DialogResult is Ignore, so the closing handler that
        /// follows skips its save question.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            SaveCampaign();
            
        }

        /// <summary>
        /// Rebuilds the MIME message and derived columns from the editor, the source or plain-text
        /// box and the attachments, writes them into the current row and, when StoreToDatabase is
        /// true, ends the edit and updates the database, closing the form if closeWindow is set.
        /// Returns false when rights are missing, validation fails or an exception was shown; with
        /// StoreToDatabase false it only fills the row, which is what ExportToEmlFile needs.
        /// </summary>
        public bool SaveCampaign(bool closeWindow = true, bool StoreToDatabase = true)
        {
            try
            {
                if (!Program.Options.UserRights.CampaignEditEnabled)
                {
                    FormUserRestriction.ShowFormDialog(null);
                    return false;
                }
                errorProvider.Clear();
                // A source edit still waiting for the timer is rendered first, so the saved HTML
                // includes it.
                HtmlFromSourceIfNeeded();

                this.Update();
                // Every child is validated; on failure the settings tab is brought forward, where
                // the error marks and the collected messages are shown.
                if (!ValidateChildrenForm(ValidationConstraints.None))
                {
                    tabControlCampaig.SelectedTab = tabPageEmailSetting;
                    Application.DoEvents();
                    return false;
                }

                DataRowView dr = BindingSourceCampaign.Current as DataRowView;


                string bodyHtml = null;
                string bodyPlain = null;
                string subject = null;
                // These bodies feed the unsubscribe header and the search text; CreateEmailContent
                // reads the message texts again for the message itself.
                GetTextOfMessage(ref subject, ref bodyHtml, ref bodyPlain, _htmlCompression);

                //Store attachment wich are not embeded into HTML.
                _attachmentsNoEmbeded = new List<Attachment>();

                // CreateEmailContent fills only a local list, so _attachmentsNoEmbeded stays empty
                // after a save; the message is built from every attachment in the panel with the
                // From text composed from the row.
                this.emailContent = CreateEmailContent(SplitEmail(), c_AttachmentsPanel.Attachments, _attachmentsNoEmbeded, false);

                //Add unsubscribe.
                try
                {
                    //Format is also corrected, "From" and "To" with complete email address only.
                    C_SmtpOptions.SetHeader(this.emailContent.EmailMessage, false, null);
                }
                catch
                {
                }

                // The unsubscribe header derived from the bodies is added before the message is
                // serialized.
                C_RunCampaign.AddUnsubscribeToHead(this.emailContent.EmailMessage, bodyPlain, bodyHtml);

                // These bytes are what SetDefaultFromMime loads back the next time the campaign is
                // opened.
                byte[] mime = C_MailMessage.SaveToMime(this.emailContent.EmailMessage);

                dr["Camp_Mime"] = mime;

                string bodySearch = null;

                // For HTML or mixed messages the search text is the visible body text plus the
                // subject; for any other mode it is the subject alone.
                if ((this.emailContent.MessageMode == C_HtmlEmail.MessageModeEnum.BodyHtml) | (this.emailContent.MessageMode == C_HtmlEmail.MessageModeEnum.Normal))
                {
                    try
                    {
                        //Remove HTML tags.
                        bodySearch = C_HtmlParser.RemoveHtmlTags(bodyHtml, true);
                        try
                        {
                            // The rendered document's text replaces the tag-stripped HTML whenever
                            // the browser document is available.
                            bodySearch = c_EmailEditor.webBrowserEditor.Document.Body.InnerText;
                        }
                        catch
                        {
                        }

                        bodySearch = bodySearch + " " + subject;

                        //Replace also unneeded strings.
                        bodySearch = C_Functions.CompressHtml(bodySearch, C_Functions.HtmlCompressionMode.Rows);
                        // Line breaks become spaces and runs of spaces shrink to one, e.g.
                        // "Hello\r\n\r\nworld Offer" gives "Hello  world Offer" and then "Hello
                        // world Offer".
                        bodySearch = bodySearch.Replace("\r\n", " ");
                        while (bodySearch.Contains("  "))
                        {
                            bodySearch = bodySearch.Replace("  ", " ");
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    bodySearch = subject;
                }

                dr["Camp_BodySearch"] = bodySearch;

                //Scripts
                dr["Camp_Scripts"] = I_EmbeddedScripts.SaveListOfEmbeddedScriptsToString(I_EmbeddedScripts.GetListOfEmbeddedScriptsInEmail(subject, bodyPlain, bodyHtml));

                //Form email from full email.
                string fromEmail = SplitEmail();
                string fromName = null;
                // The composed "\"name\" <address>" text is parsed back into address and display
                // name; if it does not parse, both columns are set to null.
                fromEmail = ParseEmailAddress(fromEmail, out fromName);
                dr["Camp_FromEmail"] = fromEmail;
                dr["Camp_FromName"] = fromName;

                // The filter is stored as the panel's XML, which SetDefaultFromMime restores.
                dr["Camp_EmailFilter"] = c_FilterPanelEmail.XmlString;


                int returnCount;
                if (StoreToDatabase)
                {
                    // EndEdit commits the row before the update; changes are accepted only when at
                    // least one row was written.
                    BindingSourceCampaign.EndEdit();
                    returnCount = Program.FormMain.DataModulCampaign.Update(Program.DataModul.DbConnection,
                        Program.FormMain.c_DataSetCampaign);

                    if (returnCount > 0)
                    {
                        Program.FormMain.c_DataSetCampaign.AcceptChanges();
                    }

                    if (closeWindow)
                    {
                        I_FormUtils.CloseForm(this);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
                return false;
            }
        }

        /// <summary>
        /// Disposes the attachments made from script-produced files, releasing their file streams,
        /// and empties the list; a failing Dispose is ignored.
        /// </summary>
        private void DisposePreviewDynamicAttachments()
        {
            foreach (Attachment oldAtt in _previewDynamicAttachments)
            {
                try
                {
                    oldAtt.Dispose();
                }
                catch
                {
                }
            }
            _previewDynamicAttachments.Clear();
        }

        /// <summary>
        /// Disposes the content built by the last save, if there was one.
        /// </summary>
        private void DisposeEmailContent()
        {
            if (emailContent != null)
            {
                emailContent.Dispose();
            }
        }

        /// <summary>
        /// Composes the From text from the row: name "Sales" gives "\"Sales\" &lt;address&gt;", and
        /// an empty name gives "\"\" &lt;address&gt;".
        /// </summary>
        private string SplitEmail()
        {
            string name = Global_FunLib.GetFieldValueString(BindingSourceCampaign.Current as DataRowView, "Camp_FromName");
            return "\"" + name + "\" <" + (BindingSourceCampaign.Current as DataRowView)["Camp_FromEmail"].ToString() + ">";
        }

        private string SplitEmail(string name, string email)
        {
            return "\"" + name + "\" <" + email + ">";
        }


        private void checkBoxMultipleList_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The editor is focused before and after the insert, since the modal dialog has just held
        /// the focus.
        /// </summary>
        private void buttonInsertImage_Click(object sender, EventArgs e)
        {
            try
            {
                FormInsertImage dlg = new FormInsertImage();
                dlg.openFileDialog.InitialDirectory = c_EmailEditor.WorkingDirectory;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    c_EmailEditor.Focus();
                    c_EmailEditor.InsertImage(dlg.textBoxPath.Text);
                    c_EmailEditor.Focus();
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Removes the current row of the campaign's subscriber-list source, the one the list box
        /// shows; nothing happens when no row is current.
        /// </summary>
        private void buttonRemoveSubscribeList_Click(object sender, EventArgs e)
        {
            try
            {
                if (Program.FormMain.bindingSourceCampaignSubscriberList.Current != null)
                {
                    Program.FormMain.bindingSourceCampaignSubscriberList.RemoveCurrent();
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void FormCampaignEdit_Activated(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// The editor panel's inline setting follows its check box, and the search panel is set for
        /// the starting tabs.
        /// </summary>
        private void FormCampaignEdit_Load(object sender, EventArgs e)
        {
            c_AttachmentsPanel.HideInline = !checkBoxShowInline.Checked;

            SetSearchButtonsVisible();
        }

        private void listBoxSubscribeList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Opens the address preview form in browse mode with this form as owner.
        /// </summary>
        private void buttonPreview_Click(object sender, EventArgs e)
        {
            I_FormUtils.ShowForm(formTypeIndex.CampaignAdrPrev, formOpenState.Browse, this);
        }

        /// <summary>
        /// A pending source edit is rendered before the save menu opens, so every save item sees
        /// it.
        /// </summary>
        private void buttonSaveAs_Click(object sender, EventArgs e)
        {
            HtmlFromSourceIfNeeded();

            contextMenuStripSave.Show(buttonSaveAs, 0, 0);
        }

        /// <summary>
        /// Needs a From address that parses; IsEmail otherwise switches to the settings tab and
        /// shows a message.
        /// </summary>
        private void SaveAsFile()
        {
            bool isEmail = IsEmail();
            if (!isEmail)
            {
                return;
            }

            if (saveFileDialogMime.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialogMime.FileName;

                ExportToEmlFile(fileName, false);
            }
        }

        /// <summary>
        /// Writes only the HTML body to a file; images referenced as local files are copied beside
        /// it and their src is reduced to the file name.
        /// </summary>
        private void ExportToHtmlFile(string exportPath)
        {
            try
            {
                DataRowView dr = BindingSourceCampaign.Current as DataRowView;


                // A From that fails to parse is replaced by a fixed placeholder so the content can
                // still be built.
                string from = SplitEmail(); 
                try
                {
                    C_Functions.MailAddress(from, null, null, true);
                }
                catch
                {
                    from = "mail@example.com";
                }


                C_HtmlEmail.C_EmailMessageContent ec = CreateEmailContent(from, c_AttachmentsPanel.Attachments,
                    _attachmentsNoEmbeded, false);
                string mime = ec.BodyHtml;


                C_HtmlParser hp = new C_HtmlParser(null);
                // Must be set before parsing, because the attribute handler copies images into
                // this folder.
                _importHtmlPath = Path.GetDirectoryName(exportPath);
                hp.OnHtmlAttribute += new C_HtmlParser.HtmlAttributeHandler(htmlParser_OnHtmlAttributeSaveToHtml);
                // Both img and VML imagedata elements carry image paths in their src attribute.
                mime = hp.ParseHtml(mime, "img", "src", false);
                mime = hp.ParseHtml(mime, "V:imagedata", "src", false);
                // File.WriteAllText writes UTF-8 without a byte order mark.
                File.WriteAllText(exportPath, mime);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Rewrites an image src during HTML export; a cid: reference is left as it is, since its
        /// Uri is not a file Uri.
        /// </summary>
        void htmlParser_OnHtmlAttributeSaveToHtml(object sender, C_HtmlParser.C_HtmlParserEvent e)
        {
            try
            {
                if ((e.TagName.ToLower() == "img") | (e.TagName.ToLower() == "v:imagedata"))
                {
                    //src="cid:cid0.jpeg@example.com"
                    Uri uri = null;
                    try
                    {
                        // An absolute value such as a full path or URL parses directly.
                        uri = new Uri(e.AttrValue);
                    }
                    catch
                    {
                        try
                        {
                            string dir = e.HtmlDirectoryPath;
                            if (dir != null)
                            {
                                dir = dir.Replace("\\", "/");
                            }
                            uri = new Uri("file:///" + dir + "/" + e.AttrValue);
                        }
                        catch
                        {
                            try
                            {
                                // Last attempt: the value resolved against the current directory.
                                uri = new Uri(Path.GetFullPath(e.AttrValue));
                            }
                            catch
                            {
                            }
                        }
                    }

                    if ((uri != null) && (uri.IsFile))
                    {
                        string filePath = uri.LocalPath;
                        string newPath = null;
                        try
                        {
                            // The copy is flat: "img/a.png" lands as "a.png" directly in the
                            // export folder, and an existing file of that name is overwritten.
                            newPath = _importHtmlPath + "\\" + Path.GetFileName(filePath);
                            if (File.Exists(filePath))
                            {
                                File.Copy(filePath, newPath, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            C_Exception.ShowException(ex);
                        }

                        // The src is reduced to the bare file name even when the source file did
                        // not exist and nothing was copied.
                        if (newPath != null)
                        {
                            e.AttrValue = Path.GetFileName(newPath);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ExceptionSave(ex);
            }
        }

        /// <summary>
        /// SaveCampaign(false, false) rebuilds Camp_Mime without storing or closing; the row's MIME
        /// is then decoded as UTF-8, adjusted when requested and written to the path, replacing any
        /// existing file. If the save fails nothing is written.
        /// </summary>
        private void ExportToEmlFile(string exportPath, bool spamassasinDateCorrection = false)
        {
            if (!SaveCampaign(false, false))
            {
                return;
            }

            try
            {
                string mimeStr = "";
                if ((BindingSourceCampaign.Current as DataRowView)["Camp_Mime"] != System.DBNull.Value)
                {
                    byte[] mime = (byte[])(BindingSourceCampaign.Current as DataRowView)["Camp_Mime"];
                    mimeStr = Encoding.UTF8.GetString(mime);
                    try
                    {
                        // Adjustments for the antispam test: the year in the Date header, a
                        // synthetic Received header and a fresh Message-ID.
                        if ((spamassasinDateCorrection) && (mimeStr != null))
                        {
                            //Skip/replace date from future
                            string year = DateTime.Now.Year.ToString();
                            // The Date header ends at the following Subject header, or else at the
                            // first Content-Type header; when "Date:" is missing, index is -1,
                            // IndexOf throws and the outer catch abandons every adjustment.
                            int index = mimeStr.IndexOf("Date:");
                            int indexEnd = mimeStr.IndexOf("Subject:", index);
                            if (indexEnd < 0)
                            {
                                indexEnd = mimeStr.IndexOf("Content-Type:");
                            }

                            // The Date header must not start the text and must end after it
                            // begins; only the first occurrence of the current year inside it is
                            // replaced by the fixed year literal.
                            if ((index > 0) && (indexEnd > index))
                            {
                                int indexReplace = mimeStr.IndexOf(year, index, indexEnd - index);
                                if (indexReplace > 0)
                                {
                                    mimeStr = mimeStr.Remove(indexReplace, year.Length);
                                    mimeStr = mimeStr.Insert(indexReplace, "2009");
                                }
                            }

                            //Add "Received: from..." before "Message-ID: ".
                            int idIndex = mimeStr.IndexOf("Message-ID: ", StringComparison.CurrentCultureIgnoreCase);
                            // The Received header's last line takes the Date header's value, from
                            // after "Date:" up to the next carriage return; if reading it fails,
                            // the {0} placeholder stays in the inserted text.
                            if (idIndex >= 0)
                            {
                                string received = "Received: from EXAMPLE (testdomain [203.0.113.43])\r\n\tby testdomain with ESMTPAXX\r\n\t;{0}\r\n";
                                try
                                {
                                    index = mimeStr.IndexOf("Date:");
                                    if (index >= 0)
                                    {
                                        string endId = mimeStr.Substring(index, mimeStr.IndexOf("\r", index) - index);
                                        endId = endId.Substring("Date:".Length);
                                        received = string.Format(received, endId);
                                    }
                                }
                                catch
                                {
                                }
                                // Inserted just before Message-ID; this shifts every later
                                // position, so the next step searches again.
                                mimeStr = mimeStr.Insert(idIndex, received);
                            }

                            //Replace the value after "Message-ID: " with a new one.
                            try
                            {
                                // The header value, up to the next carriage return, is replaced by
                                // a new GUID in angle brackets.
                                idIndex = mimeStr.IndexOf("Message-ID: ", StringComparison.CurrentCultureIgnoreCase);
                                if (idIndex >= 0)
                                {
                                    int idIndexEnd = mimeStr.IndexOf("\r", idIndex);
                                    if (idIndexEnd > idIndex)
                                    {
                                        idIndex = idIndex + "Message-ID: ".Length;
                                        mimeStr = mimeStr.Remove(idIndex, idIndexEnd - idIndex);
                                        mimeStr = mimeStr.Insert(idIndex, string.Format("<{0}@undefined.undefined>", System.Guid.NewGuid().ToString()));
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


                try
                {
                    // An existing file is deleted first; a failure is shown and writing is still
                    // attempted.
                    if (File.Exists(exportPath))
                    {
                        File.Delete(exportPath);
                    }
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }

                File.WriteAllText(exportPath, mimeStr);

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// True when Camp_FromEmail parses as an address; otherwise the settings tab is selected
        /// and a message is shown.
        /// </summary>
        private bool IsEmail()
        {
            bool isEmail = false;
            try
            {
                DataRowView dr = BindingSourceCampaign.Current as DataRowView;
                C_Functions.MailAddress(dr["Camp_FromEmail"].ToString(), null, null, true);
                isEmail = true;
            }
            catch
            {
                tabControlCampaig.SelectedTab = tabPageEmailSetting;
                I_MessageBox.Show(TalsaNix.Properties.Resources.EmailAddressIsRequired);
            }

            return isEmail;
        }


        /// <summary>
        /// Builds a message from the current texts, read by GetTextOfMessage with _htmlCompression,
        /// with a fixed placeholder recipient. attachmetsNoEmbeded is replaced by a new local list
        /// of the non-inline attachments in allAttachments, so the list a caller passes, even null,
        /// is neither read nor filled. Returns null after showing the exception when building
        /// fails.
        /// </summary>
        private C_HtmlEmail.C_EmailMessageContent CreateEmailContent(string from, List<Attachment> allAttachments,
            List<Attachment> attachmetsNoEmbeded, bool ignoreCommentedTags)
        {
            C_HtmlEmail.C_EmailMessageContent ec = null;
            try
            {
                attachmetsNoEmbeded = new List<Attachment>();
                foreach (Attachment att in allAttachments)
                {
                    if (!C_Attachment.IsInlineAttachment(att))
                    {
                        attachmetsNoEmbeded.Add(att);
                    }
                }
                // A fresh image map for each build, so images of an earlier message do not carry
                // over.
                _embededImagesUrl = new SortedList<string, string>();

                bool aok = false;
                try
                {
                    C_Functions.MailAddress(from, null, null, true);
                    aok = true;
                }
                catch
                {
                }

                // An unparsable From is replaced by a placeholder so the message can still be
                // built.
                if (!aok)
                {
                    from = "undefined@undefined.undefined";
                }
                string bodyHtml = null;
                string bodyPlain = null;
                string subject = null;
                GetTextOfMessage(ref subject, ref bodyHtml, ref bodyPlain, _htmlCompression);
                ec = new C_HtmlEmail.C_EmailMessageContent(from, "undefined@undefined.undefined", subject, bodyHtml, bodyPlain, attachmetsNoEmbeded);
                // The preview passes true for ignoreCommentedTags; saving and exporting pass
                // false.
                ec.CreateEmailMessageEmbeded(_embededImagesUrl, ignoreCommentedTags);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            return ec;
        }

        /// <summary>
        /// Collects subject, HTML and plain text. The visible tab picks the source: on the HTML
        /// source tab the text box is read instead of the editor, and on the plain-text tab the box
        /// instead of the row, since those edits may not yet have reached the other store. The
        /// default compression is None; saving and message building pass _htmlCompression.
        /// </summary>
        private void GetTextOfMessage(ref string subject, ref string htmlContent, ref string plainText, C_Functions.HtmlCompressionMode htmlCompression = C_Functions.HtmlCompressionMode.None)
        {
            htmlContent = c_EmailEditor.DocumentHtml;
            if (tabControlContent.SelectedTab == tabPageHtmlSource)
            {
                htmlContent = textBoxHtmlSource.Text;
            }

            #region Remove empty outlook content
            try
            {
                //Remove empty content imported from Outlook.
                if (htmlContent != null)
                {
                    // Line breaks are removed first so the empty skeleton matches across lines,
                    // e.g. "</HEAD>\r\n<BODY></BODY></HTML>" matches and the HTML is dropped.
                    string htmlContent2 = htmlContent.Replace("\n", "").Replace("\r", "");
                    //This text comes from outlook message.
                    if ((htmlContent2).IndexOf("</HEAD><BODY></BODY></HTML>", StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        htmlContent = null;
                    }
                }
            }
            catch
            {
            }
            #endregion //Remove empty outlook content

            htmlContent = C_Functions.CompressHtml(htmlContent, htmlCompression);

            plainText = (BindingSourceCampaign.Current as DataRowView)["Camp_BodyText"].ToString();
            if (tabControlContent.SelectedTab == tabPagePlainText)
            {
                plainText = textBoxPlainText.Text;
            }

            subject = (BindingSourceCampaign.Current as DataRowView)["Camp_Subject"].ToString();
        }

        /// <summary>
        /// The import menu opens at the top-left corner of the clicked button.
        /// </summary>
        private void buttonOpenEmail_Click(object sender, EventArgs e)
        {
            contextMenuStripImport.Show(sender as Control, 0, 0);
        }

        /// <summary>
        /// With wholeContent the sender, subject and date are also taken from the file; otherwise
        /// only bodies and attachments.
        /// </summary>
        private void ImportEmlFile(bool wholeContent = false)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The whole file is read in one call, its length cast to int.
                    FileStream fs = new FileStream(openFileDialog.FileName, FileMode.Open);
                    byte[] mimeSource = new byte[fs.Length];
                    fs.Read(mimeSource, 0, (int)fs.Length);
                    fs.Close();
                    fs.Dispose();

                    LoadFromMime(wholeContent, mimeSource);
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
        }

        /// <summary>
        /// Loads MIME bytes into the current row and the views; used by the EML import and by
        /// templates. The row is put into edit mode so CancelEdit can revert the load.
        /// </summary>
        private void LoadFromMime(bool wholeContent, byte[] mimeSource)
        {
            C_Mime mime = null;
            try
            {
                Encoding encoding = Encoding.UTF8;
                mimeSource = ReplaceOldUrl(mimeSource, encoding);
                mime = new C_Mime(mimeSource, encoding);

                DataRowView dr = BindingSourceCampaign.Current as DataRowView;
                dr.BeginEdit();

                //Replace old url.
                dr["Camp_BodyText"] = ReplaceOldUrl(mime.BodyText);
                dr["Camp_BodyHtml"] = ReplaceOldUrl(mime.BodyHtml);

                c_EmailEditor.TempPath = Path.GetTempPath() + @"EvraLia\" + Application.ProductName + "\\" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
                // The From header of the first part and the file's attachments build a message
                // that is stored in Camp_Mime right away.
                C_HtmlEmail.C_EmailMessageContent ec = CreateEmailContent(mime.MimeParts[0].GetContentValue("from", false), mime.Attachments, null, false);
                dr["Camp_Mime"] = C_MailMessage.SaveToMime(ec.EmailMessage);

                _attachmentsNoEmbeded = new List<Attachment>();
                c_AttachmentsPanel.AttachmentsClear(true);
                foreach (Attachment attachment in mime.Attachments)
                {
                    c_AttachmentsPanel.AddFromAttachment(attachment, true);
                }
                panelAttachmentsMain.Visible = c_AttachmentsPanel.Attachments.Count > 0;

                // The text boxes are set directly as well as through the row.
                textBoxPlainText.Visible = true;
                textBoxPlainText.Text = mime.BodyText;
                textBoxHtmlSource.Text = mime.BodyHtml;

                // A message without HTML opens on the plain-text tab with an empty editor;
                // otherwise the HTML tab is selected.
                if (mime.BodyHtml != null)
                {
                    c_EmailEditor.BodyHtml = ReplaceOldUrl(mime.BodyHtml);
                    tabControlContent.SelectedTab = tabPageHtml;
                }
                else
                {
                    c_EmailEditor.BodyHtml = string.Empty;
                    tabControlContent.SelectedTab = tabPagePlainText;
                }

                c_EmailEditor.ShowEmbededImages(mime.Attachments);


                // For a full import the derived columns are cleared, including the Camp_Mime
                // written above, so they are rebuilt at the next save.
                if (wholeContent)
                {
                    string email = mime.MimeParts[0].GetContentValue("from", false);
                    string name;
                    string emailAddr = ParseEmailAddress(email, out name);

                    dr["Camp_DateModified"] = DateTime.Now;
                    dr["Camp_Subject"] = mime.MimeParts[0].GetContentValue("subject", false);
                    dr["Camp_FromEmail"] = emailAddr;
                    dr["Camp_FromName"] = name;
                    dr["Camp_MessageType"] = DBNull.Value;
                    dr["Camp_BodySearch"] = DBNull.Value;
                    dr["Camp_Scripts"] = DBNull.Value;
                    dr["Camp_Mime"] = DBNull.Value;
                    textBoxFromEmail.Text = emailAddr;
                    textBoxSubject.Text = mime.MimeParts[0].GetContentValue("subject", false);
                    textBoxFromName.Text = name;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Decodes, rewrites and encodes again with the given encoding; any failure returns the
        /// input unchanged.
        /// </summary>
        private static byte[] ReplaceOldUrl(byte[] mimeSource, Encoding encoding)
        {
            try
            {
                string mimeStr = encoding.GetString(mimeSource);
                mimeStr = ReplaceOldUrl(mimeStr);
                mimeSource = encoding.GetBytes(mimeStr);
            }
            catch
            {
            }

            return mimeSource;
        }


        /// <summary>
        /// Applies a fixed sequence of literal rewrites of old host names, link text and a
        /// placeholder sentence, each on the result of the previous one. Where a rewrite adds a
        /// trailing slash, a slash that already followed would double, and the repeated
        /// double-slash rewrite collapses it again. Any failure returns the text reached so far.
        /// </summary>
        private static string ReplaceOldUrl(string mimeStr)
        {
            try
            {
                mimeStr = Global_FunLib.Replace(mimeStr, "www.peltatro.example", "www.alnovo.example", false, 1, -1);

                mimeStr = Global_FunLib.Replace(mimeStr, "www.talsanix.example", "www.melreno.example/", false, 1, -1);
                mimeStr = Global_FunLib.Replace(mimeStr, "www.melreno.example//", "www.melreno.example/", false, 1, -1);
                mimeStr = Global_FunLib.Replace(mimeStr, "www.evralia.example/en/email-sender", "www.melreno.example/", false, 1, -1);
                mimeStr = Global_FunLib.Replace(mimeStr, "www.melreno.example//", "www.melreno.example/", false, 1, -1);
                mimeStr = Global_FunLib.Replace(mimeStr, "TalsaNix</A>", "MelreNo</A>", false, 1, -1);

                mimeStr = Global_FunLib.Replace(mimeStr, "Please place here \r\n            your unsubscribe link...", "Please, place here your link for unsubscription!", false, 1, -1);
                
            }
            catch
            {
            }

            return mimeStr;
        }

        /// <summary>
        /// Splits "\"Name\" &lt;address&gt;" into the returned address and the display name; both
        /// are null when parsing fails, e.g. for empty input.
        /// </summary>
        public static string ParseEmailAddress(string fullAddress, out string fromName)
        {
            string fromEmail = null;
            fromName = null;
            try
            {
                MailAddress ma = C_Functions.MailAddress(fullAddress, null, null, true);
                fromEmail = ma.Address;
                fromName = ma.DisplayName;
            }
            catch
            { }


            return fromEmail;
        }

        /// <summary>
        /// Keeps the buttons, search target and compression panel in step with the selected content
        /// tab.
        /// </summary>
        private void tabControlContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = tabControlContent.SelectedIndex;

            _lastTabIndexContent = selectedIndex;
            SetSearchButtonsVisible();
            // Image and script insertion work only in the WYSIWYG editor, so these buttons are
            // enabled only on the HTML tab.
            buttonInsertImage.Enabled = tabControlContent.SelectedTab == tabPageHtml;
            buttonFacebook.Enabled = tabControlContent.SelectedTab == tabPageHtml;

            // Search and replace target the plain-text box on its tab and the HTML source box on
            // the others, including the HTML tab where the search panel is hidden.
            if (tabControlContent.SelectedTab == tabPagePlainText)
            {
                SearchedTextBox = textBoxPlainText;
            }
            else
            {
                SearchedTextBox = textBoxHtmlSource;
            }


            ShowPanelHtmlCompression();
        }

        /// <summary>
        /// Search buttons show only on the editor tab while its source or plain-text tab is
        /// selected.
        /// </summary>
        private void SetSearchButtonsVisible()
        {
            panelSearch.Visible = ((tabControlCampaig.SelectedTab == tabPageEmailEditor) &&
                                   ((tabControlContent.SelectedTab == tabPageHtmlSource)
                                    || (tabControlContent.SelectedTab == tabPagePlainText)));
        }

        /// <summary>
        /// Renders source HTML into the editor with a fresh temporary folder and the current
        /// compression, then shows inline images from the attachment panel; a null source does
        /// nothing.
        /// </summary>
        private void HtmlFromSourceHtml(string htmlSource)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (htmlSource == null) return;

                if ((c_EmailEditor != null) && (!c_EmailEditor.IsDisposed))
                {
                    _debugCounter++;

                    if (c_EmailEditor != null)
                    {
                        c_EmailEditor.TempPath = Path.GetTempPath() + @"EvraLia\" + Application.ProductName + "\\" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
                        c_EmailEditor.BodyHtml = C_Functions.CompressHtml(htmlSource, _htmlCompression);
                        if (c_AttachmentsPanel.Attachments != null)
                        {
                            c_EmailEditor.ShowEmbededImages(c_AttachmentsPanel.Attachments);
                        }
                    }

                    // The baseline is taken from the text box, not from the argument, so leaving
                    // the source tab with an unchanged box does not render again.
                    _htmlSourceStart = textBoxHtmlSource.Text;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Called when the HTML tab is left: the editor's document goes to the row and the source
        /// box, and the baseline matches it, so leaving the source tab unchanged triggers no
        /// render.
        /// </summary>
        private void HtmlSourceFromHtml()
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                DataRowView dr = BindingSourceCampaign.Current as DataRowView;

                dr["Camp_BodyHtml"] = c_EmailEditor.DocumentHtml;

                textBoxHtmlSource.Text = c_EmailEditor.DocumentHtml;

                _htmlSourceStart = textBoxHtmlSource.Text;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void buttonImportHtml_Click(object sender, EventArgs e)
        {
            ImportHtmlContent();
        }

        /// <summary>
        /// Imports an HTML file as the email body, first detecting its encoding.
        /// </summary>
        private void ImportHtmlContent()
        {
            if (openFileDialogHtml.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    #region Detect Encoding
                    _importHtmlEncoding = Encoding.UTF8;
                    //Detect Encoding
                    WebBrowser wb = null;
                    try
                    {
                        // The file is loaded in a hidden WebBrowser only to read the charset it
                        // detects; the message loop is pumped for up to 5 seconds waiting for the
                        // load to complete.
                        wb = new WebBrowser();
                        Uri uri = new Uri(openFileDialogHtml.FileName);
                        wb.Navigate(uri);
                        DateTime waitUntil = DateTime.Now.AddSeconds(5);
                        while (wb.ReadyState != WebBrowserReadyState.Complete && DateTime.Now < waitUntil)
                        {
                            Application.DoEvents();
                        }
                        _importHtmlEncoding = Encoding.GetEncoding(wb.Document.Encoding);
                    }
                    catch
                    {
                        // Falls back to the browser's default encoding; if that fails too, UTF-8
                        // remains.
                        try
                        {
                            _importHtmlEncoding = Encoding.GetEncoding(wb.Document.DefaultEncoding);
                        }
                        catch
                        {
                        }
                    }
                    finally
                    {
                        // The browser is always disposed, whether detection worked or not.
                        if (wb != null)
                        {
                            wb.Dispose();
                        }
                        wb = null;
                    }
                    #endregion //Detect Encoding

                    // The file's folder is kept for the HTML parsing that follows.
                    _importHtmlPath = Path.GetDirectoryName(openFileDialogHtml.FileName);
                    string htmlText = File.ReadAllText(openFileDialogHtml.FileName, _importHtmlEncoding);
                    htmlText = EmailFromHtmlString(htmlText, false, openFileDialogHtml.FileName);
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
        }

        /// <summary>
        /// Replaces the email content with the given HTML: clears the attachments, parses with the
        /// import encoding, fills the source box, renders it and switches to the HTML tab. Returns
        /// the parsed HTML, or the input when parsing throws before the assignment.
        /// </summary>
        public string EmailFromHtmlString(string htmlText, bool ignoreCommentedTags, string fileName = null)
        {
            try
            {
                DataRowView dr = BindingSourceCampaign.Current as DataRowView;
                // BeginEdit lets CancelEdit revert the import.
                dr.BeginEdit();
                c_AttachmentsPanel.AttachmentsClear(true);
                panelAttachmentsMain.Visible = false;

                c_EmailEditor.TempPath = Path.GetTempPath() + @"EvraLia\" + Application.ProductName + "\\" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
                Encoding encoding = _importHtmlEncoding;
                htmlText = _importHtml.ParseHtml(htmlText, ref encoding, ignoreCommentedTags, fileName);
                textBoxHtmlSource.Text = htmlText;
                HtmlFromSourceHtml(htmlText);
                tabControlContent.SelectedTab = tabPageHtml;
                c_EmailEditor.Focus();
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            return htmlText;
        }

        /// <summary>
        /// Write-only entry for HTML taken from a web page. The encoding is reset to UTF-8 and
        /// passed by reference so the parser may set it, and the baseline is set before rendering
        /// so a later leave of the source tab sees no change.
        /// </summary>
        public string SetEmailSourceFromWebPage
        {
            set
            {
                try
                {
                    _importHtmlEncoding = Encoding.UTF8;
                    string htmlText = value;
                    DataRowView dr = BindingSourceCampaign.Current as DataRowView;
                    dr.BeginEdit();
                    _importHtml.ParseHtml(htmlText, ref _importHtmlEncoding, true, null);

                    textBoxHtmlSource.Text = htmlText;
                    _htmlSourceStart = textBoxHtmlSource.Text;
                    HtmlFromSourceHtml(htmlText);
                    tabControlContent.SelectedTab = tabPageHtml;
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
        }

        /// <summary>
        /// One check box controls wrapping of both text boxes.
        /// </summary>
        private void checkBoxWordWrap_CheckedChanged(object sender, EventArgs e)
        {
            textBoxHtmlSource.WordWrap = checkBoxWordWrap.Checked;
            textBoxPlainText.WordWrap = checkBoxWordWrap.Checked;
        }



        /// <summary>
        /// After confirmation, replaces the plain text with the text content of the HTML.
        /// </summary>
        private void buttonTextFromHtml_Click(object sender, EventArgs e)
        {
            try
            {
                if (I_MessageBox.Show(TalsaNix.Properties.Resources.PlainTextWarning, TalsaNix.Properties.Resources.WarningTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                {
                    string textfromhtml = "";
                    try
                    {
                        // On the source tab the editor may lag behind the box; loading the source
                        // first makes the extracted text reflect it.
                        if (tabControlContent.SelectedTab == tabPageHtmlSource)
                        {
                            c_EmailEditor.TextHtml = textBoxHtmlSource.Text;
                        }

                        try
                        {
                            textfromhtml = c_EmailEditor.webBrowserEditor.Document.Body.InnerText;
                        }
                        // Without a rendering engine (Mono) there is no document: the text of the HTML the editor holds.
                        catch { textfromhtml = c_EmailEditor.InnerText; }
                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }

                    // The plain-text tab is selected and its content replaced even when extraction
                    // failed, which leaves it empty.
                    tabControlContent.SelectedTab = tabPagePlainText;
                    textBoxPlainText.Text = textfromhtml;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }



        private void textBoxHtmlSource_TextChanged(object sender, EventArgs e)
        {
        }

        private void buttonNewEmail_Click(object sender, EventArgs e)
        {
            CreateEmail();
        }

        /// <summary>
        /// Opens the new-email dialog modally, passing this form to it.
        /// </summary>
        private void CreateEmail()
        {
            FormNewEmail formNewEmail = new FormNewEmail(this);
            formNewEmail.ShowDialog();
        }

        /// <summary>
        /// After confirmation clears the content columns, stamps both dates with now, fills sender
        /// and a generated campaign name from the options, and empties the editors and attachments.
        /// If reading the options fails, the sender stays null.
        /// </summary>
        public void NewEmpyEmail()
        {
            if (I_MessageBox.Show(TalsaNix.Properties.Resources.CreateNewEmail, TalsaNix.Properties.Resources.CreateNewEmailTitle, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                DataRowView dr = BindingSourceCampaign.Current as DataRowView;
                dr["Camp_Name"] = System.DBNull.Value;
                dr["Camp_Description"] = System.DBNull.Value;
                dr["Camp_Number"] = System.DBNull.Value;
                dr["Camp_DateCreated"] = DateTime.Now;
                dr["Camp_DateModified"] = DateTime.Now;
                dr["Camp_Subject"] = System.DBNull.Value;
                dr["Camp_FromEmail"] = System.DBNull.Value;
                dr["Camp_MessageType"] = System.DBNull.Value;
                dr["Camp_BodyText"] = System.DBNull.Value;
                dr["Camp_BodyHtml"] = System.DBNull.Value;
                dr["Camp_BodySearch"] = System.DBNull.Value;
                dr["Camp_Scripts"] = System.DBNull.Value;
                dr["Camp_Mime"] = System.DBNull.Value;
                dr["Camp_EmailFilter"] = System.DBNull.Value;

                //New name from settings.
                try
                {
                    dr["Camp_FromEmail"] = Program.Options.SmtpOptions.EmailFrom;
                    dr["Camp_FromName"] = Program.Options.SmtpOptions.NameFrom;
                    dr["Camp_Name"] = FormMain.CreateCampaignName();
                }
                catch
                {
                }

                // The views are cleared directly; the editor is not bound to the row.
                textBoxPlainText.Text = string.Empty;
                textBoxHtmlSource.Text = string.Empty;
                c_EmailEditor.BodyHtml = string.Empty;
                _attachmentsNoEmbeded = new List<Attachment>();
                c_AttachmentsPanel.AttachmentsClear(true);
                panelAttachmentsMain.Visible = c_AttachmentsPanel.Attachments.Count > 0; ;
            }
        }

        private void contextMenuStripImport_Opening(object sender, CancelEventArgs e)
        {

        }

        private void toolStripMenuItemImportEmlBodyOnly_Click(object sender, EventArgs e)
        {
            ImportEmlFile(false);
        }

        private void toolStripMenuItemImportHtmlFile_Click(object sender, EventArgs e)
        {
            ImportHtmlContent();
        }

        private void toolStripMenuItemImportEml_Click(object sender, EventArgs e)
        {
            ImportEmlFile(true);
        }

        /// <summary>
        /// Reads the file with Encoding.Default, the system ANSI code page on .NET Framework, and
        /// sets both the row and the box.
        /// </summary>
        private void toolStripMenuItemTxtFile_Click(object sender, EventArgs e)
        {
            if (openFileDialogTxt.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    DataRowView dr = BindingSourceCampaign.Current as DataRowView;
                    dr.BeginEdit();

                    string plainText = System.IO.File.ReadAllText(openFileDialogTxt.FileName, Encoding.Default);

                    dr["Camp_BodyText"] = plainText;
                    textBoxPlainText.Text = plainText;
                    tabControlContent.SelectedTab = tabPagePlainText;
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
        }

        #endregion //Event handling

        /// <summary>
        /// The preview is rebuilt each time its tab is selected, so it always shows the current
        /// content; focusing the editor is deferred to the timer tick, after the selection has
        /// finished.
        /// </summary>
        private void tabControlCampaig_Selected(object sender, TabControlEventArgs e)
        {
            SetSearchButtonsVisible();

            if (e.TabPage == tabPagePreview)
            {
                PreviewEmail(checkBoxShowInlinePreview.Checked);
            }

            if (e.TabPage == tabPageEmailEditor)
            {
                focusedControl = c_EmailEditor;
                timerFocus.Enabled = true;
            }

        }

        /// <summary>
        /// Builds the preview: creates the message with preview subscriber data, serializes and
        /// parses it back, inserts variables and embedded-script results into subject, plain text
        /// and HTML, rebuilds the preview attachment list and shows the result in the read-only
        /// editor and text box. Plain-text-only campaigns get no HTML pane. Errors are shown and
        /// the cursor is reset in finally.
        /// </summary>
        private void PreviewEmail(bool showInlineAttachments)
        {
            DataRow drPreview;
            bool plainTextOnly = false;
            try
            {
                Cursor = Cursors.WaitCursor;

                C_RunCampaign rcmp = new C_RunCampaign();

                DataRowView drc = (BindingSourceCampaign.Current as DataRowView);
                // Embedded scripts read the campaign row, subscriber row and run object from
                // static properties of I_EmbeddedScripts; these must be set before any script is
                // prepared below.
                I_EmbeddedScripts.DataRowCampaign = (BindingSourceCampaign.Current as DataRowView).Row;

                plainTextOnly = false;
                try
                {
                    // A missing or unreadable flag counts as false.
                    plainTextOnly = C_Functions.GetFieldValueBoolean(drc, "Camp_PlainTextOnly", false);
                }
                catch
                {
                }

                //Subscribe variables.
                drPreview = C_DataModulSubscriber.SubscriberGetPreviewDataRow();
                I_EmbeddedScripts.RunCampaign = rcmp;
                I_EmbeddedScripts.DataRowSubscriber = drPreview;
                // Variables come from the campaign row and the preview subscriber; the address
                // variable is then overridden with the test address from the options.
                rcmp.SetVariablesFromTable(drc.Row, drPreview);
                rcmp.SetVariable("Address_Email", Program.Options.TestEmailAddress);

                C_HtmlEmail.C_EmailMessageContent ec = CreateEmailContent("undefined@undefined.undefined", c_AttachmentsPanel.Attachments, _attachmentsNoEmbeded, true);
                byte[] mime = null;
                try
                {
                    // Serializing and parsing back gives the bodies and attachments exactly as the
                    // MIME carries them.
                    mime = C_MailMessage.SaveToMime(ec.EmailMessage);
                }
                catch
                {
                    throw;
                }
                C_Mime mimeBody = new C_Mime(mime, Encoding.UTF8);

                // The sender shows the raw address column, while the subject and plain text get
                // variables inserted.
                labelFromPreview.Text = C_Functions.GetFieldValueString(drc, "Camp_FromEmail");
                labelSubjectPreview.Text = rcmp.InsertVariables(C_Functions.GetFieldValueString(drc, "Camp_Subject"));
                textBoxPlainTextPreview.Text = rcmp.InsertVariables(mimeBody.BodyText);

                string bodyHtml = null;
                try
                {
                    bodyHtml = mimeBody.BodyHtml;
                }
                catch
                {
                }

                // The preview attachment panel is rebuilt: list and controls cleared, earlier
                // script attachments disposed, then only the non-inline attachments of the editor
                // panel added.
                c_AttachmentsPanelPreview.Attachments.Clear();
                DisposePreviewDynamicAttachments();
                c_AttachmentsPanelPreview.Controls.Clear();
                foreach (Attachment att in c_AttachmentsPanel.Attachments)
                {
                    if (!C_Attachment.IsInlineAttachment(att))
                    {
                        c_AttachmentsPanelPreview.AddFromAttachment(att, true);
                    }
                }
                c_AttachmentsPanelPreview.Preview = true;
                // Selection check boxes are hidden on each preview entry.
                foreach (C_Attachment ca in c_AttachmentsPanelPreview.Controls)
                {
                    ca.checkBoxAttachment.Visible = false;
                    ca.checkBoxAttachment.Update();
                }

                c_EmailEditorPreview.ReadOnly = true;
                //Make images and links from url.
                if (!plainTextOnly)
                {
                    // Variables are inserted into the HTML only when the HTML will be shown.
                    bodyHtml = rcmp.InsertVariables(bodyHtml);
                }
                #region Embedded Scripts

                // Scripts are searched in subject, plain text and HTML after variable insertion.
                List<string> strList = I_EmbeddedScripts.GetListOfEmbeddedScriptsInEmail(labelSubjectPreview.Text, textBoxPlainTextPreview.Text, bodyHtml);
                if (strList.Count > 0)
                {
                    List<Exception> exceptionList = null;
                    // Prepared against the main form's script table; any preparation error skips
                    // all three insertions, and every collected error is listed in a dialog.
                    exceptionList = I_EmbeddedScripts.EmbeddedScriptsPrepare(strList, Program.FormMain.TableEmbeddedScript);
                    if (exceptionList.Count == 0)
                    {
                        //subject
                        EScriptResult result = rcmp.InsertEmbeddedSriptsResults(labelSubjectPreview.Text);
                        // Each part is replaced only when its scripts ran without error; otherwise
                        // it keeps its text with the script tags and the errors are collected.
                        if (result.withoutErrors)
                        {
                            labelSubjectPreview.Text = result.stringResult;
                        }
                        else
                        {
                            exceptionList.AddRange(result.exceptionListOfSripts);
                        }

                        //plaintext
                        result = rcmp.InsertEmbeddedSriptsResults(textBoxPlainTextPreview.Text);
                        if (result.withoutErrors)
                        {
                            textBoxPlainTextPreview.Text = result.stringResult;
                        }
                        else
                        {
                            exceptionList.AddRange(result.exceptionListOfSripts);
                        }


                        //HTML
                        result = rcmp.InsertEmbeddedSriptsResults(bodyHtml);
                        if (result.withoutErrors)
                        {
                            bodyHtml = result.stringResult;
                        }
                        else
                        {
                            exceptionList.AddRange(result.exceptionListOfSripts);
                        }
                    }
                    if (exceptionList.Count > 0)
                    {
                        FormCompilerErrorList formErrors = new FormCompilerErrorList();
                        formErrors.ShowScriptExceptions(exceptionList);
                    }
                }

                // Files produced by scripts are attached to the preview and tracked so their
                // streams can be disposed later.
                foreach (string attFile in rcmp.DynamicAttachments)
                {
                    Attachment attPreview = new Attachment(attFile, C_MimeType.GetMIMEType(attFile));
                    _previewDynamicAttachments.Add(attPreview);
                    c_AttachmentsPanelPreview.AddFromAttachment(attPreview, true);
                }
                #endregion //Embedded Scripts



                // The designer's ids and the comment blocks between the markers are stripped
                // before display.
                bodyHtml = UsEmailDesigner.C_HtmlStyles.RemoveId(bodyHtml, "Design_");
                bodyHtml = UsEmailDesigner.C_HtmlStyles.RemoveComments(bodyHtml, "<!--[[removed]]", "[[removed]]-->");


                // Trial, Free and NGO editions show the notice label and get the ad in non-empty
                // plain text and, unless plain-text only, in the HTML; every other edition hides
                // the label.
                switch (C_Data.ApplicationType)
                {
                    case C_Data.ApplicationTypeEnum.Trial:
                    case C_Data.ApplicationTypeEnum.Free:
                    case C_Data.ApplicationTypeEnum.NGO:
                        //For Trial version, admin ad must be inserted always.
                        labelAdvertisement.Visible = true;
                        if (!string.IsNullOrEmpty(textBoxPlainTextPreview.Text))
                        {
                            textBoxPlainTextPreview.Text = C_HtmlAd.InsertAdToPlain(textBoxPlainTextPreview.Text);
                        }
                        if (!plainTextOnly)
                        {
                            bodyHtml = C_HtmlAd.InsertAdToHtml(bodyHtml, C_HtmlAd.ModeEnum.BeforeEndOfBody);
                        }
                        break;
                    default:
                        labelAdvertisement.Visible = false;
                        break;
                }

                if (!plainTextOnly)
                {
                    //Add images to PreivewAttachment.
                    try
                    {
                        // Images linked to the built message's alternate views are added to the
                        // preview panel as inline attachments, keeping their content ids; a
                        // resource that fails is skipped.
                        foreach (AlternateView av in ec.EmailMessage.AlternateViews)
                        {
                            foreach (LinkedResource lr in av.LinkedResources)
                            {
                                try
                                {
                                    Attachment attPreview = new Attachment(lr.ContentStream, lr.ContentType);
                                    attPreview.ContentId = lr.ContentId;
                                    attPreview.ContentDisposition.Inline = true;
                                    c_AttachmentsPanelPreview.AddFromAttachment(attPreview, true);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    catch
                    {
                    }

                    c_EmailEditorPreview.BodyHtml = bodyHtml;
                }
                // Each preview gets a fresh temporary folder for its images.
                c_EmailEditorPreview.TempPath = Path.GetTempPath() + @"EvraLia\" + Application.ProductName + "\\" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());

                c_EmailEditorPreview.ShowEmbededImages(mimeBody.Attachments);

                // The HTML pane is collapsed when the editor holds no HTML, the text pane when the
                // MIME has no plain text.
                splitContainerPreview.Panel1Collapsed = c_EmailEditorPreview.InnerHtml == null;
                splitContainerPreview.Panel2Collapsed = mimeBody.BodyText == null;

                c_AttachmentsPanelPreview.HideInline = !showInlineAttachments;
                PanelPreviewAttachments.Visible = c_AttachmentsPanelPreview.Controls.Count > 0;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                // Overrides the earlier setting: the HTML pane is collapsed exactly when the
                // campaign is plain-text only, also after an error.
                splitContainerPreview.Panel1Collapsed = plainTextOnly;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the address from the row, which the binding updates on each change. Empty or
        /// invalid input sets the error mark and e.Cancel, which makes ValidateChildren return
        /// false; the form's AutoValidate setting still lets focus move on.
        /// </summary>
        private void textBoxFromEmail_Validating(object sender, CancelEventArgs e)
        {
            string fromEmail = null;
            try
            {
                string errorMessage = "";
                if (BindingSourceCampaign.Current != null)
                {
                    fromEmail = (BindingSourceCampaign.Current as DataRowView)["Camp_FromEmail"].ToString();
                }

                if (string.IsNullOrEmpty(fromEmail))
                {
                    errorMessage = TalsaNix.Properties.Resources.EmailAddressRequired;
                    errorProvider.SetError(sender as Control, errorMessage);
                    e.Cancel = true;
                    // Each message is appended only once; the property setter shows or refreshes
                    // the window.
                    if (ValidatingMessage.IndexOf(errorMessage) < 0)
                    {
                        ValidatingMessage = ValidatingMessage + errorMessage + "\r\n\r\n";
                    }
                }
                else if (!I_Functions.isEmailAddress(fromEmail))
                {
                    errorMessage = TalsaNix.Properties.Resources.NotValidEmail;
                    errorProvider.SetError(sender as Control, errorMessage);
                    e.Cancel = true;
                    if (ValidatingMessage.IndexOf(errorMessage) < 0)
                    {
                        ValidatingMessage = ValidatingMessage + errorMessage + "\r\n\r\n";
                    }
                }
                else
                {
                    errorProvider.SetError(sender as Control, "");
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Same pattern as the address check: the name is read from the row, and an empty name
        /// marks the box and adds its message once.
        /// </summary>
        private void textBoxCampaignName_Validating(object sender, CancelEventArgs e)
        {
            string campaignName = null;
            try
            {
                string errorMessage = "";
                if (BindingSourceCampaign.Current != null)
                {
                    campaignName = (BindingSourceCampaign.Current as DataRowView)["Camp_Name"].ToString();
                }

                if (string.IsNullOrEmpty(campaignName))
                {
                    errorMessage = TalsaNix.Properties.Resources.CampaignNameRequired;
                    e.Cancel = true;
                    errorProvider.SetError(sender as Control, errorMessage);
                    if (ValidatingMessage.IndexOf(errorMessage) < 0)
                    {
                        ValidatingMessage = ValidatingMessage + errorMessage + "\r\n\r\n";
                    }
                }
                else
                {
                    errorProvider.SetError(sender as Control, "");
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }




        private void buttonDeleteAttachment_Click(object sender, EventArgs e)
        {
            RemoveSelectedAttachments(false);
        }



        /// <summary>
        /// Removes attachments from the editor's panel: the selected ones, or with allAttachments
        /// the set returned by GetSelectedAttachments(true, false).
        /// </summary>
        public void RemoveSelectedAttachments(bool allAttachments)
        {
            try
            {
                List<C_Attachment> sa = c_AttachmentsPanel.SelectedAttachments;
                if (allAttachments)
                {
                    sa = c_AttachmentsPanel.GetSelectedAttachments(true, false);
                }
                else if (sa.Count <= 0)
                {
                    // With none selected the user is asked; Yes takes the same set as
                    // allAttachments, No ends without change.
                    DialogResult result = I_MessageBox.Show(TalsaNix.Properties.Resources.NoAttachmentSelected, "", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        sa = c_AttachmentsPanel.GetSelectedAttachments(true, false);
                    }
                    else
                    {
                        return;
                    }
                }

                foreach (C_Attachment ca in sa)
                {
                    try
                    {
                        // The entry's control is removed and disposed only when the attachment was
                        // actually in the panel's list.
                        bool al = c_AttachmentsPanel.Attachments.Remove(ca.Attachment);
                        if (al)
                        {
                            c_AttachmentsPanel.Controls.Remove(ca);
                            _attachmentsNoEmbeded.Remove(ca.Attachment);

                            ca.Dispose();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }

            // Visibility follows the number of entry controls left in the panel.
            panelAttachmentsMain.Visible = c_AttachmentsPanel.Controls.Count > 0; ;
        }

        private void buttonAddAttachment_Click(object sender, EventArgs e)
        {
            // The Free edition is stopped here. Professional and every other edition continue to the file
            // dialog.
            switch (C_Data.ApplicationType)
            {
                case C_Data.ApplicationTypeEnum.Professional:
                    break;
                case C_Data.ApplicationTypeEnum.Free:
                    FormLimitations.ShowFormDialog(this, TalsaNix.Properties.Resources.FunctionalityIsEnabledInProEd);
                    return;
            }

            // Each chosen file becomes an attachment with a MIME type guessed from its name and is
            // added to the panel and to the non-embedded list.
            if (openFileDialogAttachment.ShowDialog() == DialogResult.OK)
            {
                foreach (string fileName in openFileDialogAttachment.FileNames)
                {
                    string fullFileName = null;
                    try
                    {
                        // If GetFileName fails the MIME type is looked up with a null name.
                        fullFileName = Path.GetFileName(fileName);
                    }
                    catch
                    {
                    }
                    Attachment attachment = new Attachment(fileName, C_MimeType.GetMIMEType(fullFileName));
                    c_AttachmentsPanel.AddFromAttachment(attachment, true);
                    _attachmentsNoEmbeded.Add(attachment);
                }
                c_AttachmentsPanel.Preview = true;
                panelAttachmentsMain.Visible = c_AttachmentsPanel.Attachments.Count > 0; ;
            }
        }

        /// <summary>
        /// Keeps the source box and Camp_BodyHtml in step with WYSIWYG edits each time focus leaves
        /// the HTML tab.
        /// </summary>
        private void tabPageHtml_Leave(object sender, EventArgs e)
        {
            //Convert HTML to HTML source
            HtmlSourceFromHtml();
        }

        /// <summary>
        /// Only a changed source is stashed; the 200 ms timer renders it, unless a tab selection or
        /// a save renders it first through HtmlFromSourceIfNeeded.
        /// </summary>
        private void tabPageHtmlSource_Leave(object sender, EventArgs e)
        {
            if (_htmlSourceStart != textBoxHtmlSource.Text)
            {
                _htmlSourceSaved = textBoxHtmlSource.Text;

                timerHtmlFromSource.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the check of every non-inline entry to the state of the all box; inline entries are
        /// left alone.
        /// </summary>
        private void checkBoxAttachmentsAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (C_Attachment ca in c_AttachmentsPanel.Controls)
            {
                if (!ca.IsInline)
                {
                    ca.checkBoxAttachment.Checked = checkBoxAttachmentsAll.Checked;
                }
            }
        }

        /// <summary>
        /// Writes the plain-text box back to the row on leave; errors are ignored.
        /// </summary>
        private void tabPagePlainText_Leave(object sender, EventArgs e)
        {
            try
            {
                DataRowView dr = BindingSourceCampaign.Current as DataRowView;
                dr["Camp_BodyText"] = textBoxPlainText.Text;
            }
            catch
            {
            }
        }

        /// <summary>
        /// On the settings tab Enter triggers save-and-close; on the other tabs there is no accept
        /// button, so Enter reaches the text boxes and the editor.
        /// </summary>
        private void tabControlCampaig_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlCampaig.SelectedTab == tabPageEmailSetting)
            {
                this.AcceptButton = buttonSaveClose;
            }
            else
            {
                this.AcceptButton = null;
            }
            
            ShowPanelHtmlCompression();
        }

        /// <summary>
        /// The compression choice shows only on the editor tab while an HTML view is selected.
        /// </summary>
        private void ShowPanelHtmlCompression()
        {
            panelHtmlCompresion.Visible = ((tabControlCampaig.SelectedTab == tabPageEmailEditor) && (tabControlContent.SelectedTab != tabPagePlainText));
        }

        private void panelBottom_Paint(object sender, PaintEventArgs e)
        {
        }

        private void buttonNESStastistic_Click(object sender, EventArgs e)
        {
        }

        private void contextMenuStripHtmlEditor_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void insertFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InsertField();
        }

        /// <summary>
        /// Shows _fieldsList in the insert-field dialog; on OK either the typed script tag or the
        /// chosen field's script text is inserted at the caret of the active content tab.
        /// </summary>
        private void InsertField()
        {
            FormCampaignInsertField fIf = new FormCampaignInsertField(_fieldsList);
            if (fIf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (fIf.resultIsEmbaddedScript)
                {
                    InsertText(fIf.textBoxEmbeddedScripTag.Text);
                }
                else
                {
                    InsertText(((KeyValuePair<string, FormCampaignInsertField.C_FieldData>)fIf.listBoxDataField.SelectedItem).Value.ScriptText);
                }
            }
        }

        /// <summary>
        /// Image references are processed by C_Data.InsertImagesToHtml first; the editor receives
        /// the result as HTML, the text boxes as a replacement of their selection.
        /// </summary>
        public void InsertScript(string scriptSource)
        {
            string scriptSource2 = C_Data.InsertImagesToHtml(scriptSource);
            if (tabControlContent.SelectedTab == tabPagePlainText)
            {
                textBoxPlainText.SelectedText = scriptSource2;
            }
            if (tabControlContent.SelectedTab == tabPageHtmlSource)
            {
                textBoxHtmlSource.SelectedText = scriptSource2;
            }
            if (tabControlContent.SelectedTab == tabPageHtml)
            {
                c_EmailEditor.InsertHtml(scriptSource2);
            }
        }

        /// <summary>
        /// The FindFocusedControl searches a the top Control for the Control which has the focus.
        /// </summary>
        /// <param name="control">a top control such as a Form or a Panel</param>
        /// <returns>null or the focused Control</returns>
        public static Control FindFocusedControl(Control control)
        {
            // Follows ActiveControl down through nested containers: a form whose active user
            // control holds a focused text box yields the text box, and a container without an
            // active control yields null.
            var container = control as ContainerControl;
            while (container != null)
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
            }
            return control;
        }

        private void buttonInsertField_Click(object sender, EventArgs e)
        {
            // The focused control is recorded before the dialog takes the focus.
            focusedControl = FindFocusedControl(this);
            InsertField();
        }

        /// <summary>
        /// A list box's Text is the display text of its selected item, so it is empty when nothing
        /// is selected or the list is empty.
        /// </summary>
        private void listBoxSubscribeList_Validating(object sender, CancelEventArgs e)
        {
            string errorMessage = "";

            if (string.IsNullOrEmpty(listBoxSubscribeList.Text))
            {
                errorMessage = TalsaNix.Properties.Resources.AddressListIsRequired;
                errorProvider.SetError(sender as Control, errorMessage);
                e.Cancel = true;
                if (ValidatingMessage.IndexOf(errorMessage) < 0)
                {
                    ValidatingMessage = ValidatingMessage + errorMessage + "\r\n\r\n";
                }
            }
            else
            {
                errorProvider.SetError(sender as Control, string.Empty);
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        private void insertFieldToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            InsertField();
        }

        private void removeFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void removeFieldToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            RemoveField();
        }

        private void RemoveField()
        {
            if (tabControlContent.SelectedTab == tabPagePlainText)
            {
                string selectedText = textBoxPlainText.SelectedText;
            }
            if (tabControlContent.SelectedTab == tabPageHtmlSource)
            {
                string selectedText = textBoxHtmlSource.SelectedText;
            }
            if (tabControlContent.SelectedTab == tabPageHtml)
            {
                string selectedText = c_EmailEditor.SelectedText;
            }
        }

        private void insertFieldToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            InsertField();
        }

        /// <summary>
        /// Retry opens the script settings form; OK with a script selected inserts that script's
        /// text.
        /// </summary>
        private void buttonFacebook_Click(object sender, EventArgs e)
        {
            FormScriptInsert dlg = new FormScriptInsert();
            DialogResult key = dlg.ShowDialog();
            if (key == DialogResult.Retry)
            {
                I_FormUtils.ShowForm(formTypeIndex.ScriptSetting, formOpenState.Browse, this);
            }
            else if (key == DialogResult.OK)
            {
                object id = dlg.comboBoxScript.SelectedValue;
                if (id != null)
                {
                    InsertScript(dlg.textBoxScript.Text);
                }
            }

        }

        /// <summary>
        /// Exports the campaign as an adjusted EML to a temporary file, runs the antispam test on
        /// it, deletes the file and shows the result text.
        /// </summary>
        private void AntispamTest()
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                if (!IsEmail())
                {
                    return;
                }

                C_AntispamTest t = new C_AntispamTest(Program.Options.AntispamPath);

                //We must have one individual mime for each subscriber. Mime include "To: emailaddress"
                string antispamFileName = Path.GetTempPath() + @"EvraLia\" + Application.ProductName + @"\Antispam\" + Path.ChangeExtension(Path.GetRandomFileName(), ".tmp");
                string antispamFileDirectory = Path.GetDirectoryName(antispamFileName);
                // Creates the temporary folder when it does not exist yet.
                Directory.CreateDirectory(antispamFileDirectory);
                ExportToEmlFile(antispamFileName, true);

                C_AntispamTest.AntispamTestModeEnum mode = C_AntispamTest.AntispamTestModeEnum.LOCAL;
                try
                {
                    // "ONLINE" in any case selects the online test; any other value, or a null
                    // option that throws at ToUpper, leaves LOCAL.
                    if (Program.Options.AntispamMode.ToUpper() == "ONLINE")
                    {
                        mode = C_AntispamTest.AntispamTestModeEnum.ONLINE;
                    }
                }
                catch
                {
                }

                C_AntispamTest.C_AntispamTestResult results = t.RunTest(antispamFileName, mode, C_AntispamTest.TestResultTypeEnum.TestResultOnly);
                try
                {
                    // The temporary file is deleted; a failure is ignored.
                    File.Delete(antispamFileName);
                }
                catch { }


                if (!string.IsNullOrEmpty(results.ToString()))
                {
                    I_MessageBox.Show(results.ToString());
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A pending source edit is rendered, then the content is saved as a template without a
        /// name.
        /// </summary>
        private void buttonSaveAsDefault_Click(object sender, EventArgs e)
        {
            HtmlFromSourceIfNeeded();
            SaveAsTemplate();
        }



        /// <summary>
        /// Builds the MIME from the current content, with a placeholder sender when the From does
        /// not parse, and stores it as a template.
        /// </summary>
        private void SaveAsTemplate(string templateName = null)
        {
            try
            {
                string from = SplitEmail();
                try
                {
                    C_Functions.MailAddress(from, null, null, true);
                }
                catch
                {
                    from = "mail@example.com";
                }

                C_HtmlEmail.C_EmailMessageContent ec = CreateEmailContent(from, c_AttachmentsPanel.Attachments, _attachmentsNoEmbeded, false);
                byte[] mime = EasyEmailClassLibrary.C_MailMessage.SaveToMime(ec.EmailMessage);

                SaveAsTemplate(templateName, mime);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Stores MIME bytes as a template; a result of zero or less shows the template-exists
        /// message and is returned to the caller.
        /// </summary>
        private int SaveAsTemplate(string templateName, byte[] mimeContent)
        {
            int returnValue = -1;

            C_DataModulTemplates dmt = new C_DataModulTemplates(Program.DataModul);
            returnValue = dmt.AddToTemplates(Program.DataModul.DbConnection, templateName, mimeContent, true, null);
            if (returnValue <= 0)
            {
                I_MessageBox.Show(this, TalsaNix.Properties.Resources.TemplateExists);
            }

            return returnValue;
        }

        /// <summary>
        /// Disables itself first so each enable gives one tick; the control is made visible and
        /// enabled, focused when it can take focus, and then forgotten.
        /// </summary>
        private void timerFocus_Tick(object sender, EventArgs e)
        {
            timerFocus.Enabled = false;

            try
            {
                if (focusedControl != null)
                {
                    focusedControl.Visible = true;
                    focusedControl.Enabled = true;
                    if (focusedControl.CanFocus)
                    {
                        focusedControl.Focus();
                    }
                    focusedControl = null;
                }
            }
            catch
            {

            }
        }

        private void buttonTvitter_Click(object sender, EventArgs e)
        {
            InsertUnsubscribeLink();
        }

        /// <summary>
        /// Opens the unsubscribe dialog prefilled with the selected text of the active content tab
        /// and inserts its result.
        /// </summary>
        private void InsertUnsubscribeLink()
        {
            FormUnsubscribe dlg = new FormUnsubscribe();
            // On the HTML tab the link wraps the selection, so without a selection a warning is
            // shown and nothing happens.
            if (tabControlContent.SelectedTab == tabPageHtml)
            {
                string selectedText = c_EmailEditor.SelectedText;
                if (!string.IsNullOrEmpty(selectedText))
                {
                    dlg.textBoxUnsubscribeText.Text = selectedText;
                }
                else
                {
                    I_MessageBox.Show(TalsaNix.Properties.Resources.SelectText, TalsaNix.Properties.Resources.WarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            if (tabControlContent.SelectedTab == tabPagePlainText)
            {
                dlg.textBoxUnsubscribeText.Text = textBoxPlainText.SelectedText;
            }
            if (tabControlContent.SelectedTab == tabPageHtmlSource)
            {
                dlg.textBoxUnsubscribeText.Text = textBoxHtmlSource.SelectedText;
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {


                // On the HTML tab a link to the unsubscribe URL is created around the selection;
                // on the other tabs the dialog's preview text is inserted at the caret.
                if (tabControlContent.SelectedTab == tabPageHtml)
                {
                    try
                    {
                        c_EmailEditor.CreateLink(false, dlg.UnsubscribeUrl);
                        c_EmailEditor.webBrowserEditor.Focus();
                    }
                    catch (Exception ex)
                    {
                        C_Exception.ShowException(ex);
                    }
                }
                else
                {
                    string insertText = dlg.textBoxPreview.Text;
                    InsertText(insertText);
                }

            }
        }

        /// <summary>
        /// Replaces the selection in the active content tab with the text; the three checks are
        /// independent, but only one tab can be selected.
        /// </summary>
        private void InsertText(string insertText)
        {
            if (tabControlContent.SelectedTab == tabPagePlainText)
            {
                textBoxPlainText.SelectedText = insertText;
            }
            if (tabControlContent.SelectedTab == tabPageHtmlSource)
            {
                textBoxHtmlSource.SelectedText = insertText;
            }
            if (tabControlContent.SelectedTab == tabPageHtml)
            {
                c_EmailEditor.SelectedText = insertText;
            }
        }

        private void buttonSpamControl_Click(object sender, EventArgs e)
        {
            AntispamTest();
        }

        /// <summary>
        /// Schedules the campaign after checking it has an unsubscribe link.
        /// </summary>
        private void buttonScheduler_Click(object sender, EventArgs e)
        {
            try
            {
                DataRowView drCamp = Program.FormMain.bindingSourceCampaign.Current as DataRowView;

                // True means the unsubscribe link is missing, and scheduling stops here.
                bool unsubscrLinkNotFound = Program.FormMain.CheckUnsubscriptionLink(drCamp);
                if (unsubscrLinkNotFound)
                {
                    return;
                }

                FormScheduler fs = new FormScheduler();
                // The time picker starts five minutes ahead.
                fs.dateTimePickerTime.Value =  System.DateTime.Now.AddMinutes(5);
                
                if ((fs.ShowDialog() == System.Windows.Forms.DialogResult.OK) && (drCamp != null))
                {
                    // Both pickers left at MinDate clears the schedule; otherwise the dialog's
                    // DateTime is stored and the label is updated directly. Any exception is
                    // swallowed.
                    if (fs.dateTimePickerDate.Value == fs.dateTimePickerDate.MinDate && fs.dateTimePickerTime.Value == fs.dateTimePickerTime.MinDate)
                    {
                        drCamp["Camp_DateSchedule"] = System.DBNull.Value;
                        labelScheduledTime.Text = null;
                    }
                    else
                    {
                        drCamp["Camp_DateSchedule"] = fs.DateTime;
                        labelScheduledTime.Text = drCamp["Camp_DateSchedule"].ToString();
                    }
                } //End: scheduler windows

            }
            catch
            {
            }

        }

        /// <summary>
        /// Adds campaign-tracking parameters (utm_source, utm_medium, utm_campaign, utm_term,
        /// utm_content) to the links of the plain text, the HTML or both.
        /// </summary>
        private void buttonGoogleAnalytics_Click(object sender, EventArgs e)
        {
            FormGoogleAnalytics formGA = new FormGoogleAnalytics();
            DialogResult key = formGA.ShowDialog();
            // Yes and No both apply the parameters; whether the answer was Yes is passed to
            // ReplaceUrlParameters as its flag.
            if (key == System.Windows.Forms.DialogResult.No | key == System.Windows.Forms.DialogResult.Yes)
            {
                List<string> ignoreDomains = new List<string>();
                ignoreDomains.Add("ignore");
                NameValueCollection qscoll = new NameValueCollection();
                qscoll.Add("utm_source", formGA.textBoxCampaignSource.Text);
                qscoll.Add("utm_medium", formGA.textBoxCampaignMedium.Text);
                qscoll.Add("utm_campaign", formGA.textBoxCampaignName.Text);
                qscoll.Add("utm_term", formGA.textBoxCampaignTerm.Text);
                qscoll.Add("utm_content", formGA.textBoxCampaignContent.Text);
                DataRowView dr = BindingSourceCampaign.Current as DataRowView;

                string htmlText = null;
                string plainText = null;
                string subject = null;
                GetTextOfMessage(ref subject, ref htmlText, ref plainText);

                C_HtmlUrl hUrl = new C_HtmlUrl();
                // Index 1 leaves the plain text alone and index 2 leaves the HTML alone; any other
                // index changes both.
                if (formGA.comboBoxChangeIn.SelectedIndex != 1)
                {
                    textBoxPlainText.Text = hUrl.ReplaceUrlParameters(textBoxPlainText.Text, qscoll, key == System.Windows.Forms.DialogResult.Yes);
                }

                if (formGA.comboBoxChangeIn.SelectedIndex != 2)
                {
                    // The HTML is read by GetTextOfMessage without compression, rewritten and
                    // loaded into the editor, and the source box is refreshed from the editor.
                    htmlText = hUrl.ReplaceUrlParameters(htmlText, qscoll, key == System.Windows.Forms.DialogResult.Yes);
                    c_EmailEditor.BodyHtml = htmlText;
                    textBoxHtmlSource.Text = c_EmailEditor.BodyHtml;
                }


            }
        }

        private void buttonTemplate_Click(object sender, EventArgs e)
        {
            NewEmailFromTemplate();
        }

        /// <summary>
        /// Shows the template dialog and passes its result on.
        /// </summary>
        private void NewEmailFromTemplate()
        {
            FormEmailTemplate dlg = new FormEmailTemplate(this);
            DialogResult key = System.Windows.Forms.DialogResult.Cancel;

            key = dlg.ShowDialog();

            NewEmailFromTemplate(ref key);

        }

        /// <summary>
        /// On OK asks whether to overwrite; key is replaced by the answer so the caller sees Yes or
        /// No. On Yes the current template row is loaded without headers, and a fixed placeholder
        /// sender in the box is replaced by the address that was there before.
        /// </summary>
        public void NewEmailFromTemplate(ref DialogResult key)
        {
            string email = this.textBoxFromEmail.Text;
            if (key == System.Windows.Forms.DialogResult.OK)
            {
                key = I_MessageBox.Show(TalsaNix.Properties.Resources.OverwriteEmail, TalsaNix.Properties.Resources.ConfirmationTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (key == System.Windows.Forms.DialogResult.Yes)
                {
                    DataRowView dr = Program.FormMain.bindingSourceTemplates.Current as DataRowView;
                    if (dr != null)
                    {
                        LoadFromMime(false, (byte[])dr["Eml_Content"]);
                    }

                    if (this.textBoxFromEmail.Text.ToLower() == "fromemail@example.com")
                    {
                        this.textBoxFromEmail.Text = email;
                    }
                }
            }
        }

        private void toolStripMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            SaveAsFile();
        }

        /// <summary>
        /// Asks for a name, then saves the current content as a template under it.
        /// </summary>
        private void toolStripMenuItemSaveAsTemplate_Click(object sender, EventArgs e)
        {
            FormTemplateName dlg = new FormTemplateName();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SaveAsTemplate(dlg.textBoxTemplateName.Text);
            }
        }

        /// <summary>
        /// Repeats the name dialog while the save returns 0; cancelling returns -1, and any other
        /// result, negative ones included, ends the loop.
        /// </summary>
        public int SaveHtmlAsTemplate(string html)
        {
            FormTemplateName dlg = new FormTemplateName();
            int id = 0;
            while (id == 0)
            {
                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    string dlgText = dlg.textBoxTemplateName.Text;
                    id = SaveHtmlAsTemplate(html, dlgText);
                }
                else
                {
                    id = -1;
                }
            }

            return id;
        }

        /// <summary>
        /// Converts the HTML to MIME with an empty content-id map and stores it as a template.
        /// </summary>
        private int SaveHtmlAsTemplate(string html, string templateName)
        {
            C_MimeFromHtml mfh = new C_MimeFromHtml();
            SortedList<string, string> cids = new SortedList<string, string>();
            byte[] mr = mfh.MimeFromHtml(html, cids);
            return SaveAsTemplate(templateName, mr);
        }

        private void insertLinkForUnsubscribeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InsertUnsubscribeLink();
        }

        private void buttonClearFilter_Click(object sender, EventArgs e)
        {
            c_FilterPanelEmail.Clear();
        }

        private void importFromWebPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            I_FormUtils.ShowForm(formTypeIndex.IEBrowser, formOpenState.Selecion, this);
        }

        /// <summary>
        /// Content is loaded once the form is shown; a new campaign that is not the default opens
        /// the new-email dialog.
        /// </summary>
        private void FormCampaignEdit_Shown(object sender, EventArgs e)
        {
            SetDefaultFromMime();
            if (FormOpenState == formOpenState.Insert)
            {
                if (!DefaultCampaign)
                {
                    CreateEmail();

                }
            }

        }


        /// <summary>
        /// Wired to buttonSave. Focusing the clicked button first takes focus from the editing
        /// control, so its Leave and Validating handlers commit the edit before the save reads the
        /// row; the form stays open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ((Control)sender).Focus();
            }

            SaveCampaign(false);
        }

        private void contextMenuStripPlainText_Opening(object sender, CancelEventArgs e)
        {
        }

        private void contextMenuStripSave_Opening(object sender, CancelEventArgs e)
        {
        }

        private void saveAsHTMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (saveFileDialogHtml.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialogHtml.FileName;
                ExportToHtmlFile(fileName);
            }
        }

        /// <summary>
        /// Cleans up on close: the search window, the saved message content, the preview's script
        /// attachments and both editors with their temporary folders.
        /// </summary>
        private void FormCampaignEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (searchReplaceForm != null)
                {
                    searchReplaceForm.Close();
                }
            }
            catch
            {
            }

            DisposeEmailContent();
            DisposePreviewDynamicAttachments();

            try
            {
                // The temporary folders are deleted before the editors are disposed and cleared;
                // errors are ignored.
                c_EmailEditor.DeleteTempDir();
                c_EmailEditor.Dispose();
                c_EmailEditor = null;
            }
            catch
            {
            }

            try
            {
                c_EmailEditorPreview.DeleteTempDir();
                c_EmailEditorPreview.Dispose();
                c_EmailEditorPreview = null;
            }
            catch
            {
            }

        }
        #region Searching

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxSearch_Leave(object sender, EventArgs e)
        {

        }

        private void textBoxSearch_Enter(object sender, EventArgs e)
        {

        }

        private void tabPageHtmlSource_Enter(object sender, EventArgs e)
        {
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            SearchText();
        }

        /// <summary>
        /// Renders a pending source edit at once and clears it, so the timer tick later finds
        /// nothing to do.
        /// </summary>
        private void HtmlFromSourceIfNeeded()
        {
            try
            {
                if (this._htmlSourceSaved != null)
                {
                    HtmlFromSourceHtml(_htmlSourceSaved);
                    _htmlSourceSaved = null;
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void SearchText()
        {
            PrepareSearchReplaceForm();
            searchReplaceForm.ShowSearch(this);
        }

        /// <summary>
        /// One search-and-replace window per form, created on first use, kept on top and centered;
        /// its target box is refreshed on every call.
        /// </summary>
        private void PrepareSearchReplaceForm()
        {
            if (this.searchReplaceForm == null)
            {
                this.searchReplaceForm = new FormSearchReplace();
                this.searchReplaceForm.TopMost = true;
                this.searchReplaceForm.StartPosition = FormStartPosition.CenterParent;
            }

            this.searchReplaceForm.SearchedTextBox = this.SearchedTextBox;
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            ReplaceText();
        }

        private void ReplaceText()
        {
            PrepareSearchReplaceForm();
            searchReplaceForm.ShowReplace(this);
        }

        /// <summary>
        /// The setter passes the new target to the search window when one exists.
        /// </summary>
        public TextBox SearchedTextBox
        {
            get
            {
                return _SearchedTextBox;

            }
            set
            {
                _SearchedTextBox = value;
                if (searchReplaceForm != null)
                {
                    searchReplaceForm.SearchedTextBox = _SearchedTextBox;
                }
            }
        }


        private TextBox _SearchedTextBox;

        /// <summary>
        /// Ctrl+F and Ctrl+H open search and replace; unhandled keys go to the form's OnKeyDown,
        /// which raises its KeyDown, so Escape and the Ctrl+Alt sequences also work from this box.
        /// </summary>
        private void textBoxHtmlSource_KeyDown(object sender, KeyEventArgs e)
        {
            RunSearchReplace(e);
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }

        private void RunSearchReplace(KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so Ctrl+Shift+F does nothing.
            if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
            {
                SearchText();
            }
            if (e.KeyCode == Keys.H && e.Modifiers == Keys.Control)
            {
                ReplaceText();
            }
        }

        private void textBoxPlainText_KeyDown(object sender, KeyEventArgs e)
        {
            RunSearchReplace(e);
        }

        FormSearchReplace searchReplaceForm;

        private void contextMenuStripHtmlEditor_Opening(object sender, CancelEventArgs e)
        {
        }

        private void searchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SearchText();
        }

        private void searchAndReplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReplaceText();
        }

        /// <summary>
        /// Escape closes the form; Ctrl+Alt sequences switch on and copy the editor's event log.
        /// </summary>
        private void FormCampaignEdit_KeyDown(object sender, KeyEventArgs e)
        {
            //Global
            if (e.KeyCode == Keys.Escape)
            {
                I_FormUtils.CloseForm(this);
            }

            //Html edutor help
            if (e.Control & e.Alt)
            {
                // The modifier presses reach here as well and overwrite _lastKey: Ctrl alone
                // resets it to None, then Alt with Ctrl held stores Menu. With Ctrl+Alt held, L
                // then E enables logging and L then C copies the log; releasing and pressing the
                // modifiers again starts over.
                switch (e.KeyCode)
                {
                    case Keys.E:
                        if (_lastKey == Keys.L)
                        {
                                c_EmailEditor.LogEvents = true;
                                MessageBox.Show("Event log is enabled.");
                        }
                        break;
                    case Keys.C:
                        if (_lastKey == Keys.L && c_EmailEditor.LogEvents)
                        {
                            string text = "";
                            // Log entries are joined without a separator.
                            foreach (string textLog in c_EmailEditor.LoggedEvents)
                            {
                                text += textLog;
                            }

                            if (!string.IsNullOrEmpty(text))
                            {
                                Clipboard.SetText(text);
                                MessageBox.Show("Event log stored to clipboard.");
                            }
                            else
                            {
                                MessageBox.Show("Event log is emty.");
                            }
                        }
                        break;
                }
                _lastKey = e.KeyCode;
            }
            else
            {
                _lastKey = Keys.None;
            }


        }

        #endregion //Searching

        private void FormCampaignEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Test values.
            BindingSourceCampaign.EndEdit();
            Program.FormMain.bindingSourceCampaignSubscriberList.EndEdit();
            // Mono validates every child before closing (Windows only the focused one) and starts
            // with e.Cancel set when one fails: closing is decided here, as on Windows.
            e.Cancel = false;
            ValidatingMessage = "";

            // The clicked button decides: Cancel from the cancel button and Ignore from
            // save-and-close close without asking; any other result, such as OK from
            // ShowAddressLists or buttonSave, or None, asks Yes, No or Cancel.
            switch (DialogResult)
            {
                case DialogResult.Cancel:
                    break;
                case DialogResult.Ignore:
                    break;
                default:
                    DialogResult key = I_MessageBox.Show(TalsaNix.Properties.Resources.SaveData, TalsaNix.Properties.Resources.Question,
                                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    switch (key)
                    {
                        case DialogResult.Yes:
                            // Yes validates all children and saves without closing here, so the
                            // close continues; a failure keeps the form open, on the settings tab
                            // after a validation failure.
                            if (!ValidateChildrenForm())
                            {
                                tabControlCampaig.SelectedTab = tabPageEmailSetting;
                                e.Cancel = true;
                                return;
                            }

                            if (!SaveCampaign(false))
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;
                        case DialogResult.No:
                            // No discards the pending edit of the row before the form closes.
                            Cancel();
                            break;
                        case DialogResult.Cancel:
                            e.Cancel = true;
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// The template button is enabled only when the HTML holds a Design_Body id written with
        /// double quotes, single quotes, or unquoted and followed by a space, CR or LF; an unquoted
        /// id directly followed by '&gt;' matches none of these.
        /// </summary>
        private void c_EmailEditor_DocumentCompleted(object sender, EventArgs e)
        {
            try
            {
                string html = c_EmailEditor.TextHtml;
                bool canSave = false;
                if (!canSave && html.IndexOf("id=\"Design_Body\"") >= 0)
                {
                    canSave = true;
                }
                if (!canSave &&
                    (((html.IndexOf("id=Design_Body ") >= 0) | (html.IndexOf("id=Design_Body\r") >= 0)) | (html.IndexOf("id=Design_Body\n") >= 0)))
                {
                    canSave = true;
                }
                if (!canSave && html.IndexOf("id='Design_Body'") >= 0)
                {
                    canSave = true;
                }

                buttonTemplate.Enabled = canSave;
            }
            catch
            {
            }
        }

        /// <summary>
        /// The preview panel's inline setting follows its check box; the panel shows when it has
        /// any entry control, hidden ones included.
        /// </summary>
        private void checkBoxShowInlineAttachments_CheckedChanged(object sender, EventArgs e)
        {
            c_AttachmentsPanelPreview.HideInline = !checkBoxShowInlinePreview.Checked;
            PanelPreviewAttachments.Visible = c_AttachmentsPanelPreview.Controls.Count > 0;
        }

        /// <summary>
        /// The editor panel's inline setting follows its check box.
        /// </summary>
        private void checkBoxShowInline_CheckedChanged(object sender, EventArgs e)
        {
            c_AttachmentsPanel.HideInline = !checkBoxShowInline.Checked;
        }

        /// <summary>
        /// Replaces the selected image in the editor with the chosen file, focusing the editor
        /// before and after.
        /// </summary>
        private void replaceImageURIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FormInsertImage dlg = new FormInsertImage();
                dlg.openFileDialog.InitialDirectory = c_EmailEditor.WorkingDirectory;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    c_EmailEditor.Focus();
                    c_EmailEditor.ReplaceImage(dlg.textBoxPath.Text);
                    c_EmailEditor.Focus();
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Disables itself so it fires once; the pending source is cleared in finally even when
        /// rendering throws, so a failing source is not retried.
        /// </summary>
        private void timerHtmlFromSource_Tick(object sender, EventArgs e)
        {
            timerHtmlFromSource.Enabled = false;

            if (_htmlSourceSaved != null)
            {
                try
                {
                    HtmlFromSourceHtml(_htmlSourceSaved);
                }
                finally
                {
                    _htmlSourceSaved = null;
                }
            }
        }

        /// <summary>
        /// A pending source edit is rendered before the main tab changes, so the target tab and any
        /// preview see it.
        /// </summary>
        private void tabControlCampaig_Selecting(object sender, TabControlCancelEventArgs e)
        {
            HtmlFromSourceIfNeeded();
        }

        /// <summary>
        /// The same for the content tabs, so the HTML tab shows the edited source.
        /// </summary>
        private void tabControlContent_Selecting(object sender, TabControlCancelEventArgs e)
        {
            HtmlFromSourceIfNeeded();
        }

        /// <summary>
        /// Opens the help address stored in the resources with the shell.
        /// </summary>
        private void linkLabelHtmlDescription_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(TalsaNix.Properties.Resources.URL_HtmlDescription);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBoxHtmlSource.Cut();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBoxHtmlSource.Copy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBoxHtmlSource.Paste();
        }

        private void searchToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            SearchText();
        }

        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReplaceText();
        }

        /// <summary>
        /// Compresses the source text in Spaces mode, whatever the combo shows.
        /// </summary>
        private void linkLabelCompressHtml_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string textHtml = textBoxHtmlSource.Text;
                textHtml = C_Functions.CompressHtml(textHtml, C_Functions.HtmlCompressionMode.Spaces);
                textBoxHtmlSource.Text = textHtml;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Index 1 selects Spaces, 2 selects Rows, and any other index, including -1, selects None;
        /// the active tab's HTML is recompressed at once, and the plain text is never touched.
        /// </summary>
        private void comboBoxHtmlCompression_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (comboBoxHtmlCompression.SelectedIndex)
                {
                    case 1:
                        _htmlCompression = C_Functions.HtmlCompressionMode.Spaces;
                        break;
                    case 2:
                        _htmlCompression = C_Functions.HtmlCompressionMode.Rows;
                        break;
                    default:
                        _htmlCompression = C_Functions.HtmlCompressionMode.None;
                        break;
                }

                if (tabControlContent.SelectedTab == tabPageHtmlSource)
                {
                    textBoxHtmlSource.Text = C_Functions.CompressHtml(textBoxHtmlSource.Text, _htmlCompression);
                }
                if (tabControlContent.SelectedTab == tabPageHtml)
                {
                    c_EmailEditor.TextHtml = C_Functions.CompressHtml(c_EmailEditor.TextHtml, _htmlCompression);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        /// <summary>
        /// Each time the source box becomes visible its text is recompressed with the current mode,
        /// so it always shows the chosen compression.
        /// </summary>
        private void textBoxHtmlSource_VisibleChanged(object sender, EventArgs e)
        {
            if (textBoxHtmlSource.Visible)
            {
                textBoxHtmlSource.Text = C_Functions.CompressHtml(textBoxHtmlSource.Text, _htmlCompression);
            }
        }

        /// <summary>
        /// Opens the download address stored in the resources with the shell.
        /// </summary>
        private void linkLabelInternetExplorer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(TalsaNix.Properties.Resources.UrlDownloadInternetExplorer);
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }
    }
}
