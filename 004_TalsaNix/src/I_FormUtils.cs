/*
 * Manages navigation between the application's screens inside one main window. CreateForm maps a
 * form type to a new instance, and ShowForm and ShowCreatedForm embed that instance as a
 * borderless, docked child of topForm.panelMain. Each shown form is pushed onto openFormsOrder and
 * gets its first-show and per-show hooks; CloseForm later pops the top entry and hands focus back
 * to the form below it. The statistics and browser forms are kept in static fields and are only
 * hidden on close, so reopening them reuses the instance and skips the first-show hook. Modal
 * forms are shown separately and never enter the stack, and topForm must be assigned before any of
 * these members run.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaNix
{
    /// <summary>
    /// Static helper with no instance state: every member works on the shared main window and the
    /// shared stack of open forms.
    /// </summary>
    class I_FormUtils
    {
        /// <summary>
        /// The main window that hosts all embedded forms, the wait overlay, the progress info and
        /// the top buttons; nearly every member dereferences it without a null check.
        /// </summary>
        public static FormMain topForm = null;

        #region CreateAndShowForm

        /// <summary>
        /// Vytvoří instanci formuláře na základě zvoleného typu formuláře
        /// </summary>
        /// <param name="formAgendaName">typ formuláře</param>
        /// <returns>vrací formulář typu I_Form</returns>
        public static I_Form CreateForm(formTypeIndex formAgendaName)
        {
            // A plain type-to-class switch. Each call builds a fresh instance, and the cached
            // statistics and browser forms are handled by the callers, not here.
            I_Form currentForm = null;
            switch (formAgendaName)
            {
                case formTypeIndex.Campaign:
                    currentForm = new FormCampaign();
                    break;
                case formTypeIndex.CampaignEdit:
                    currentForm = new FormCampaignEdit();
                    break;
                case formTypeIndex.CampaignGroup:
                    currentForm = new FormCampaignGroup();
                    break;
                case formTypeIndex.CampaignGroupEdit:
                    currentForm = new FormCampaignGroupEdit();
                    break;
                case formTypeIndex.CampaignAdrPrev:
                    currentForm = new FormCampaignAddressPrev();
                    break;
                case formTypeIndex.CampaignRunning:
                    currentForm = new FormCampaignRunning();
                    break;
                case formTypeIndex.CampaignStart:
                    // This is the only case that passes a constructor argument; it gives null.
                    currentForm = new FormCampaignStart(null);
                    break;
                case formTypeIndex.AddressList:
                    currentForm = new FormAddressList();
                    break;
                case formTypeIndex.AddressListEdit:
                    currentForm = new FormAddressListEdit();
                    break;
                case formTypeIndex.Address:
                    currentForm = new FormAddress();
                    break;
                case formTypeIndex.AddressEdit:
                    currentForm = new FormAddressEdit();
                    break;
                case formTypeIndex.Setting:
                    currentForm = new FormSetting();
                    break;
                case formTypeIndex.ScriptSetting:
                    currentForm = new FormScriptSetting();
                    break;
                case formTypeIndex.Statistics:
                    currentForm = new FormStatistics();
                    break;
                case formTypeIndex.User:
                    currentForm = new FormUser();
                    break;
                case formTypeIndex.UserEdit:
                    currentForm = new FormUserEdit();
                    break;
                case formTypeIndex.PasswordChange:
                    currentForm = new FormPassword();
                    break;
                case formTypeIndex.Import:
                    currentForm = new FormImport();
                    break;
                case formTypeIndex.BlockList:
                    currentForm = new FormBlockList();
                    break;
                case formTypeIndex.BlockListEdit:
                    currentForm = new FormBlockListEdit();
                    break;
                case formTypeIndex.BackUp:
                    currentForm = new FormBackup();
                    break;
                case formTypeIndex.SettingsAutoImport:
                    currentForm = new FormAutoImport();
                    break;
                case formTypeIndex.SettingPOP3IMAP:
                    currentForm = new FormSettingPop3Imap();
                    break;
                case formTypeIndex.Export:
                    currentForm = new FormExport();
                    break;
                case formTypeIndex.EmailReader:
                    currentForm = new FormEmailReader();
                    break;
                case formTypeIndex.EmailReaderInfo:
                    currentForm = new FormEmailReaderInfo();
                    break;
                case formTypeIndex.Log:
                    currentForm = new FormLog();
                    break;
                case formTypeIndex.SendingReport:
                    currentForm = new FormSendingReport();
                    break;
                case formTypeIndex.WebPageGener:
                    currentForm = new FormWebPageGenerator();
                    break;
                case formTypeIndex.DBConnection:
                    currentForm = new FormDBConnectionFirebird();
                    break;
                case formTypeIndex.GoogleAnalytics:
                    currentForm = new FormGoogleAnalytics();
                    break;
                case formTypeIndex.Scheduler:
                    currentForm = new FormScheduler();
                    break;
                case formTypeIndex.BlockListExport:
                    currentForm = new FormBlockListExport();
                    break;
                case formTypeIndex.IEBrowser:
                    currentForm = new FormIEBrowser();
                    break;
                case formTypeIndex.AddressReturned:
                    currentForm = new FormAddressReturned();
                    break;
                case formTypeIndex.SpamSetting:
                    currentForm = new FormSpamSetting();
                    break;
                case formTypeIndex.CommandWordEdit:
                    currentForm = new FormCommandWordsEdit();
                    break;
                case formTypeIndex.CampaignMoveGroup:
                    currentForm = new FormCampaignMoveGroup();
                    break;
                case formTypeIndex.AddressMassChange:
                    currentForm = new FormAddressMassChange();
                    break;
                case formTypeIndex.FormUnsubscribed:
                    currentForm = new FormUnsubscribed();
                    break;
                case formTypeIndex.FormUnsubscribeAdd:
                    currentForm = new FormUnsubscribeAdd();
                    break;
            }

            // Stays null for any type without a case, for example formTypeIndex.None. Callers then
            // fail on the first member access, which ShowModalForm catches and reports through
            // C_Exception.
            return currentForm;
        }
        #endregion

        #region Show/Close modal Form

        /// <summary>
        /// Shorthand for a sizable, parent-centred dialog.
        /// </summary>
        public static DialogResult ShowModalForm(formTypeIndex formTypeName)
        {
            return ShowModalForm(formTypeName, FormBorderStyle.Sizable);
        }

        public static DialogResult ShowModalForm(formTypeIndex formTypeName, FormBorderStyle borderStyle)
        {
            return ShowModalForm(formTypeName, borderStyle, FormStartPosition.CenterParent, null);
        }

        /// <summary>
        /// Shows a form as a real modal dialog owned by topForm and returns its DialogResult, or
        /// None if anything throws. The form is not pushed onto openFormsOrder, which is why
        /// CloseForm closes modal forms directly and leaves the stack alone.
        /// </summary>
        public static DialogResult ShowModalForm(formTypeIndex formTypeName, FormBorderStyle borderStyle, FormStartPosition startPosition, I_Form existingForm = null)
        {
            DialogResult respond = DialogResult.None;
            try
            {
                // A caller-supplied form is used as it is: the border style, start position and
                // disabled minimize box below are applied only to forms created here.
                I_Form modalForm = existingForm;
                if (modalForm == null)
                {
                    modalForm = CreateForm(formTypeName);
                    modalForm.MinimizeBox = false;
                    modalForm.FormBorderStyle = borderStyle;
                    modalForm.StartPosition = startPosition;
                }
                // Both hooks run before ShowDialog because ShowDialog blocks until the dialog
                // closes. Unlike the embedded path, the first-show hook runs on every call, even
                // for a reused existingForm.
                modalForm.ShowFormFirstCall(modalForm);
                modalForm.ShowFormCall(modalForm);
                respond = modalForm.ShowDialog(topForm);
            }
            catch (Exception Ex)
            {
                // The error is shown to the user and not rethrown, so callers see
                // DialogResult.None.
                C_Exception.ShowException(Ex);
            }
            return respond;

        }
        #endregion

        #region Show/Close Form

        /// <summary>
        /// Opens the settings screen on top of formParent with a preselected group. Without the
        /// settings-edit right it shows the restriction dialog and returns null instead.
        /// </summary>
        public static Form ShowSettingForm(I_Form formParent, settingGroup settingGroupChoice = settingGroup.BasicSetting)
        {
            if (!Program.Options.UserRights.SettingsEditEnabled)
            {
                FormUserRestriction.ShowFormDialog((string)null);
                return null;
            }
            return ShowForm(formTypeIndex.Setting, formOpenState.Browse, formParent, settingGroupChoice);
        }

        /// <summary>
        /// Top-level navigation: the form currently on top of the stack is closed first without
        /// showing the metro panel, and the new form is opened with no parent. The new form
        /// therefore replaces the top entry instead of stacking on it.
        /// </summary>
        public static Form ShowForm(formTypeIndex formTypeName)
        {
            CloseFormBeforeOpenNewForm();
            return ShowForm(formTypeName, formOpenState.Browse, null);
        }

        public static Form ShowForm(formTypeIndex formTypeName, formOpenState formOState, I_Form formParent)
        {
            // NullSetting is passed because the group matters only for the Setting form type.
            return ShowForm(formTypeName, formOState, formParent, settingGroup.NullSetting);
        }

        /// <summary>
        /// Embeds a form of the given type in the main panel, records it on the navigation stack
        /// and returns it. It returns null if a database upgrade is running, and it also returns
        /// null after a failure if no form was created. The wait cursor is reset in finally on
        /// every path, including both early returns.
        /// </summary>
        public static Form ShowForm(formTypeIndex formTypeName, formOpenState formOState, I_Form formParent, settingGroup settingGroupChoice)
        {
            I_Form currentForm = null;
            bool firstCalled = true;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // While an upgrade runs no form may open. The user is told and nothing is pushed
                // or shown.
                if (topForm.UpgradeInProgress)
                {
                    I_MessageBox.Show(Properties.Resources.UpgradeDBIsRunning, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return null;
                }
                
                try
                {
                    // When the requested type is already on top, the existing instance is returned
                    // as it is. No hooks run again and no second entry is pushed, so repeated
                    // clicks on the same menu item do nothing. Any error in this check is ignored
                    // and normal opening continues.
                    if ((openFormsOrder != null) && (openFormsOrder.Count > 0))
                    {
                        if (((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 1]).OpenFormAgendaType == formTypeName)
                        {
                            currentForm = ((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 1]).OpenForm;
                            return currentForm;
                        }
                    }
                }
                catch 
                { }

                #region Nastavení viditelnosti objektů
                // The overlay covers the main window while the form is built. The top buttons are
                // chosen from the stack before the push: an empty stack shows this agenda's
                // buttons, otherwise the neutral set is shown.
                ShowWaitForm();
                if (openFormsOrder.Count > 0)
                    topForm.ShowPanelTopButtons(formTypeIndex.None);
                else
                    topForm.ShowPanelTopButtons(formTypeName);
                topForm.MetroPanelVisible = false;
                #endregion

                #region Create Nebo využít stavající formulář a vytvořit nebo nactivat
                // Pokud chci otevřít otevřený formulář statistiky, pak použiji otevřený
                if ((formTypeName == formTypeIndex.Statistics) && (wbFormStatistic != null))
                {
                    // The cached statistics form is reused, and firstCalled is cleared so its
                    // one-time initialisation is not repeated.
                    currentForm = wbFormStatistic;
                    firstCalled = false;
                }
                // Pokud chci otevřít otevřený formulář prohlížeče, pak použiji otevřený
                if ((formTypeName == formTypeIndex.IEBrowser) && (wbFormImport != null))
                {
                    // The cached browser is reused but still gets PrepareAgendForm with the new
                    // open state, because each opening may need a different mode.
                    currentForm = wbFormImport;
                    ((FormIEBrowser)currentForm).PrepareAgendForm(formOState);
                    firstCalled = false;
                }

                // Pokud nebyl použit existující formulář, pak vytvořím nový
                if (currentForm == null)
                {
                    // A newly created statistics or browser form is stored in its cache field
                    // here. CloseForm will then only hide it, and later calls reuse it.
                    currentForm = CreateForm(formTypeName);
                    // Pokud byl vytvořen formulář statistika, pak jej uložím do proměné podporující existenci
                    if (formTypeName == formTypeIndex.Statistics) wbFormStatistic = currentForm;
                    if (formTypeName == formTypeIndex.IEBrowser)
                    {
                        wbFormImport = currentForm;
                        ((FormIEBrowser)currentForm).PrepareAgendForm(formOState);
                    }
                }
                #endregion

                #region Vytvoření přechozího formuláře a uložení pořadí formulářů
                // TopLevel must be false before the form can be added to panelMain's Controls,
                // because WinForms rejects top-level forms as child controls. It stays invisible
                // until it is positioned.
                currentForm.ParentI_Form = formParent;
                currentForm.TopLevel = false;
                currentForm.Visible = false;
                currentForm.FormBorderStyle = FormBorderStyle.None;
                currentForm.Dock = DockStyle.Fill;
                #endregion

                // Set before the hooks run, so the form can tell from its state whether to load
                // edited data.
                currentForm.FormOpenState = formOState; //Stav otevření formuláře dělá nutnost informace, zda načítat editovaná data

                #region Zafixování formulářů pro back a rozhodnout zda dělat ještě Wait form
                // The stack entry keeps the parent's focused control at opening time. CloseForm
                // uses it to restore focus in the parent when this form closes.
                OpenFormStruct oneOpenForm = new OpenFormStruct();
                oneOpenForm.OpenForm = currentForm;
                oneOpenForm.OpenFormState = formOState;
                oneOpenForm.OpenFormAgendaType = formTypeName;

                if (formParent == null)
                {
                    oneOpenForm.ParentForm = null;
                    oneOpenForm.ParentActiveControl = null;
                }
                else
                {
                    oneOpenForm.ParentForm = formParent;
                    oneOpenForm.ParentActiveControl = formParent.ActiveControl;
                }

                // The push happens before the form is shown. Anything that reads the stack during
                // the hooks below, such as ThisFormOpenState or ThisFormParentForm, already finds
                // this entry.
                openFormsOrder.Add(oneOpenForm);
                #endregion


                currentForm.FormBorderStyle = FormBorderStyle.None;
                currentForm.Dock = DockStyle.Fill;
                // The explicit size matches the panel immediately, before docking takes effect on
                // the next layout pass.
                currentForm.Size = topForm.panelMain.Size;
                // Pokud se bude vytvářet seznam s nastávením, pak se ihned otevře požadované nastávení
                if (formTypeName == formTypeIndex.Setting)
                    ((FormSetting)currentForm).SelectedSettingGroup = settingGroupChoice;

                // Order matters: the form is added, made visible and brought to the front before
                // the hooks run. The first-show hook runs only for new instances, while the
                // per-show hook runs on every opening, including a reused cached form.
                topForm.panelMain.Controls.Add(currentForm);
                currentForm.Visible = true;
                currentForm.BringToFront();
                currentForm.Focus();
                if (firstCalled)
                    currentForm.ShowFormFirstCall(currentForm);
                currentForm.ShowFormCall(currentForm);

                // The breadcrumb text is rebuilt after the push so it includes the new form's
                // title.
                MainFormSetOpenFormsText();
                CloseWaitForm();
            }
            catch (Exception Ex)
            {
                // If any step fails, the overlay is removed. A created form is passed to
                // CloseForm, which pops the top entry and refreshes the panels. Without a form,
                // only the panels are refreshed, so the metro panel comes back on an empty stack.
                CloseWaitForm();
                if (currentForm != null)
                    CloseForm(currentForm);
                else
                    MetroAndTopPanelRefresh(true);

                C_Exception.ShowException(Ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // Returns the shown form, the already-open one, or a form that failure handling has
            // closed.
            return currentForm;
        }

        /// <summary>
        /// Same flow as ShowForm, but for a form the caller has already constructed, so the caller
        /// can configure it first. It returns nothing and does not skip reopening a form type that
        /// is already on top.
        /// </summary>
        public static void ShowCreatedForm(I_Form createdForm, formOpenState formOState, I_Form formParent, settingGroup settingGroupChoice = settingGroup.NullSetting)
        {
            I_Form currentForm = createdForm;
            bool firstCalled = true;
            // Read before the try block, so a null createdForm throws to the caller instead of
            // being reported.
            formTypeIndex formTypeName = createdForm.ThisFormTypeName;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (topForm.UpgradeInProgress)
                {
                    I_MessageBox.Show(Properties.Resources.UpgradeDBIsRunning, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                #region Nastavení viditelnosti objektů
                ShowWaitForm();
                if (openFormsOrder.Count > 0)
                    topForm.ShowPanelTopButtons(formTypeIndex.None);
                else
                    topForm.ShowPanelTopButtons(formTypeName);
                topForm.MetroPanelVisible = false;
                #endregion

                #region Create Nebo využít stavající formulář a vytvořit nebo nactivat
                // Pokud chci otevřít otevřený formulář statistiky, pak použiji otevřený
                if ((formTypeName == formTypeIndex.Statistics)&&(wbFormStatistic != null))
                {
                    // A cached statistics or browser form takes precedence over the passed-in
                    // instance, which is then not shown.
                    currentForm = wbFormStatistic;
                    firstCalled = false;
                }
                // Pokud chci otevřít otevřený formulář prohlížeče, pak použiji otevřený
                if ((formTypeName == formTypeIndex.IEBrowser) && (wbFormImport != null))
                {
                    currentForm = wbFormImport;
                    ((FormIEBrowser)currentForm).PrepareAgendForm(formOState);
                    firstCalled = false;
                }

                // Pokud nebyl použit existující formulář, pak vytvořím nový
                if (currentForm == null)
                {
                    currentForm = CreateForm(formTypeName);
                    // Pokud byl vytvořen formulář statistika, pak jej uložím do proměné podporující existenci
                    if (formTypeName == formTypeIndex.Statistics) wbFormStatistic = currentForm;
                    if (formTypeName == formTypeIndex.IEBrowser)
                    {
                        wbFormImport = currentForm;
                        ((FormIEBrowser)currentForm).PrepareAgendForm(formOState);
                    }
                }
                else if (firstCalled)
                {
                    // Without a cached instance, the caller's own statistics or browser form
                    // becomes the cache for later reuse.
                    if (formTypeName == formTypeIndex.Statistics) wbFormStatistic = currentForm;
                    if (formTypeName == formTypeIndex.IEBrowser) wbFormImport = currentForm;
                }
                #endregion

                #region Vytvoření přechozího formuláře a uložení pořadí formulářů
                currentForm.ParentI_Form = formParent;
                currentForm.TopLevel = false;
                currentForm.Visible = false;
                currentForm.FormBorderStyle = FormBorderStyle.None;
                currentForm.Dock = DockStyle.Fill;
                #endregion

                currentForm.FormOpenState = formOState; //Stav otevření formuláře dělá nutnost informace, zda načítat editovaná data

                #region Zafixování formulářů pro back a rozhodnout zda dělat ještě Wait form
                OpenFormStruct oneOpenForm = new OpenFormStruct();
                oneOpenForm.OpenForm = currentForm;
                oneOpenForm.OpenFormState = formOState;
                oneOpenForm.OpenFormAgendaType = formTypeName;

                if (formParent == null)
                {
                    oneOpenForm.ParentForm = null;
                    oneOpenForm.ParentActiveControl = null;
                }
                else
                {
                    oneOpenForm.ParentForm = formParent;
                    oneOpenForm.ParentActiveControl = formParent.ActiveControl;
                }

                // Pushed before the hooks, as in ShowForm, so stack lookups made from inside the
                // hooks find this form.
                openFormsOrder.Add(oneOpenForm);
                #endregion


                currentForm.FormBorderStyle = FormBorderStyle.None;
                currentForm.Dock = DockStyle.Fill;
                currentForm.Size = topForm.panelMain.Size;
                // Pokud se bude vytvářet seznam s nastávením, pak se ihned otevře požadované nastávení
                if (formTypeName == formTypeIndex.Setting)
                    ((FormSetting)currentForm).SelectedSettingGroup = settingGroupChoice;

                topForm.panelMain.Controls.Add(currentForm);
                currentForm.Visible = true;
                currentForm.BringToFront();
                currentForm.Focus();
                if (firstCalled)
                    currentForm.ShowFormFirstCall(currentForm);
                currentForm.ShowFormCall(currentForm);

                // Rebuilds the breadcrumb so it includes the newly shown form.
                MainFormSetOpenFormsText();
                CloseWaitForm();
            }
            catch (Exception Ex)
            {
                CloseWaitForm();
                if (currentForm != null)
                    CloseForm(currentForm);
                else
                    MetroAndTopPanelRefresh(true);

                C_Exception.ShowException(Ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The current loading overlay; it is replaced by each ShowWaitForm call.
        /// </summary>
        static I_Form waitForm = null;
        /// <summary>
        /// Cached browser form; CloseForm hides it instead of disposing it.
        /// </summary>
        static I_Form wbFormImport = null;
        /// <summary>
        /// Cached statistics form; it is kept the same way as the browser form.
        /// </summary>
        static I_Form wbFormStatistic = null;
        public static Guid lastViewAddressListGuid = Guid.Empty;
        public static C_DataModulSubscriber.SubscribersViewType lastStateAddressListType = C_DataModulSubscriber.SubscribersViewType.SubscribedAddresses;
        /// <summary>
        /// Navigation stack of OpenFormStruct entries. The last element is the visible form, and
        /// each entry below it is the form to return to when the entry above closes.
        /// </summary>
        public static ArrayList openFormsOrder = new ArrayList();
        /// <summary>
        /// One stack entry. Because it is a struct stored in an ArrayList, every cast read gives a
        /// copy, so changing a read value does not update the stack.
        /// </summary>
        private struct OpenFormStruct
        {
            public I_Form OpenForm;
            public formOpenState OpenFormState;
            public formTypeIndex OpenFormAgendaType;
            public I_Form ParentForm;
            /// <summary>
            /// The control that had focus in the parent when this form was opened; it gets focus
            /// back when this form closes.
            /// </summary>
            public Control ParentActiveControl;
        }

        /// <summary>
        /// Puts a new loading form over the whole main window as a child control, not as a separate
        /// window. AutoScroll is turned off while the overlay is shown. Update forces an immediate
        /// repaint, so the overlay appears before the synchronous work that follows.
        /// </summary>
        public static void ShowWaitForm()
        {
            waitForm = new FormLoadWait();
            waitForm.TopLevel = false;
            waitForm.Visible = false;
            topForm.Controls.Add(waitForm);
            waitForm.FormBorderStyle = FormBorderStyle.None;

            waitForm.Location = new System.Drawing.Point(0, 0);
            waitForm.BringToFront();
            waitForm.Size = topForm.Size;
            topForm.AutoScroll = false;
            waitForm.Visible = true;
            waitForm.Focus();
            topForm.Update();
        }

        /// <summary>
        /// Removes the overlay and turns AutoScroll back on. All exceptions are swallowed; for
        /// example, if no overlay was ever shown, waitForm is null, the call fails silently and
        /// AutoScroll stays unchanged.
        /// </summary>
        public static void CloseWaitForm()
        {
            try
            {
                waitForm.Close();
                waitForm.Dispose();
                topForm.AutoScroll = true;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Closes a form and shows the metro panel if this leaves the stack empty.
        /// </summary>
        public static void CloseForm(I_Form formForClose)
        {
            CloseForm(formForClose, true);
        }
        /// <summary>
        /// Closes or hides a form and unwinds one level of the navigation stack. It always removes
        /// the last entry, so the form passed in should be the one on top.
        /// </summary>
        public static void CloseForm(I_Form formForClose, bool ShomMetroPanel)
        {
            try
            {
                I_Form parentForm = null;
                formTypeIndex formTypeName = formForClose.ThisFormTypeName;

                #region modal
                // Modal forms never entered the stack, so closing them must leave the stack and
                // panels untouched.
                if (formForClose.Modal)
                {
                    formForClose.Close();
                    return;
                }
                #endregion

                // Pokud je formulář statistiky nebo prohlížeče, pak se nezavře, pouze se skryje
                if ((formForClose is FormStatistics) || (formForClose is FormIEBrowser))
                    formForClose.Visible = false;
                else
                    formForClose.Close();
                // If the form is still visible after the close request, its closing was not
                // carried through. The stack and the panels are then left unchanged.
                if (formForClose.Visible) return;
                #region Pokud další formulář existuje např. háslo a login, pak otevřít předchozí
                // Example: with the stack [List, Edit], closing Edit activates List and gives
                // focus back to the control that List had focused when Edit opened. The browser
                // form also notifies its parent through ReturnFromChildFormCall. Errors while
                // restoring focus are ignored.
                if (openFormsOrder.Count > 1)
                {
                    parentForm = ((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 2]).OpenForm;
                    parentForm.Activate();
                    try
                    {
                        if (parentForm.Visible)
                            parentForm.ActiveControl = ((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 1]).ParentActiveControl;
                        if (formForClose is FormIEBrowser)
                            parentForm.ReturnFromChildFormCall(formForClose);
                    }
                    catch{ }
                }
                #endregion

                // Pops the top entry; with the example above, the stack becomes [List].
                try
                {
                    if (openFormsOrder.Count > 0)
                        openFormsOrder.RemoveAt(openFormsOrder.Count - 1);
                }
                catch (Exception)
                {

                }

                // The panels are refreshed after the pop, so the top buttons match the form that
                // is now on top.
                MetroAndTopPanelRefresh(ShomMetroPanel);
                // Disposal comes last, after the stack no longer refers to the form. The cached
                // statistics and browser forms are never disposed so that they can be shown again.
                try
                {
                    // Pokud se zavíral formulář staistiky, nebo prohlížeče, pak se nezavře, pouze se skryje
                    if ((!(formForClose is FormStatistics)) && (!(formForClose is FormIEBrowser)))
                        formForClose.Dispose();
                }
                catch
                {
                }
            }
            catch (Exception Ex)
            {
                C_Exception.ShowException(Ex);
            }
        }

        /// <summary>
        /// Brings the chrome in line with the stack. An empty stack shows the metro panel and the
        /// neutral buttons, unless the caller suppressed this. A non-empty stack shows the top
        /// form's agenda buttons. The breadcrumb is updated in every case.
        /// </summary>
        private static void MetroAndTopPanelRefresh(bool ShomMetroPanel)
        {
            // Pokud se neotvírá žádný formulář pak zobrazit TopMenu, v opačném případě vyvolat TopMenu pro danou agendu
            if ((openFormsOrder.Count == 0) && (ShomMetroPanel != false))
            {
                topForm.MetroPanelVisible = true;
                topForm.ShowPanelTopButtons(formTypeIndex.None);
            }
            else if (openFormsOrder.Count > 0)
            {
                topForm.ShowPanelTopButtons(((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 1]).OpenFormAgendaType);
            }

            MainFormSetOpenFormsText();
        }

        /// <summary>
        /// Closes the top form with the metro panel suppressed, so the panel does not flash while
        /// ShowForm immediately opens a replacement.
        /// </summary>
        public static void CloseFormBeforeOpenNewForm()
        {
            if (openFormsOrder.Count > 0)
                CloseForm(((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 1]).OpenForm, false);
        }

        /// <summary>
        /// Closes whatever form is on top. By default it first resets the form's DialogResult to
        /// None. All errors are swallowed, and an empty stack does nothing.
        /// </summary>
        public static void CloseActualForm(bool setDialogResulNone = true)
        {
            try
            {
                if (openFormsOrder.Count > 0)
                {
                    Form actualForm = ((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 1]).OpenForm;
                    if (actualForm != null)
                    {
                        if (setDialogResulNone)
                            actualForm.DialogResult = DialogResult.None;
                        CloseForm(((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 1]).OpenForm);
                    }
                        
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Forwards the main window's resize-end event to the visible form only; forms lower in the
        /// stack are not notified.
        /// </summary>
        public static void ResizeEndActualForm()
        {
            if (openFormsOrder.Count > 0)
            {
                I_Form formForClose = ((OpenFormStruct)openFormsOrder[openFormsOrder.Count - 1]).OpenForm;
                formForClose.ResizeEnd_IFormCall(formForClose);
            }
        }

        /// <summary>
        /// Builds the breadcrumb from all stacked form titles, bottom to top, joined by " / ". For
        /// example, titles A, B and C give "A / B / C", one form gives just its title, and an empty
        /// stack gives an empty string.
        /// </summary>
        public static void MainFormSetOpenFormsText()
        {
            string forLast = "", result = "";
            I_Form openForm = null;

            for (int i = 0; i < openFormsOrder.Count; i++)
            {
                openForm = ((OpenFormStruct)openFormsOrder[i]).OpenForm;
                if (i == (openFormsOrder.Count - 1))
                    forLast = openForm.Text;
                else
                    if (result == "")
                        result = openForm.Text;
                    else
                        result += " / " + openForm.Text;
            }

            if (result != "")
                forLast = result + " / " + forLast;

            topForm.OpenFormsText = forLast;
        }

        /// <summary>
        /// Finds the open state recorded when thisForm was pushed, comparing by reference. If the
        /// form appears more than once, the last match wins; if it does not appear, None is
        /// returned.
        /// </summary>
        public static formOpenState ThisFormOpenState(I_Form thisForm)
        {
            formOpenState result = formOpenState.None;

            for (int i = 0; i < openFormsOrder.Count; i++)
            {
                if (((OpenFormStruct)openFormsOrder[i]).OpenForm == thisForm)
                {
                    result = ((OpenFormStruct)openFormsOrder[i]).OpenFormState;
                }
            }

            return result;
        }

        /// <summary>
        /// Two passes: the first finds thisForm's recorded parent, and the second looks up that
        /// parent's agenda type in the stack. None is returned if the form has no parent or the
        /// parent is no longer stacked.
        /// </summary>
        public static formTypeIndex ThisFormParentAgenda(I_Form thisForm)
        {
            formTypeIndex result = formTypeIndex.None;
            I_Form parentForm = null;
            for (int i = 0; i < openFormsOrder.Count; i++)
            {
                if (((OpenFormStruct)openFormsOrder[i]).OpenForm == thisForm)
                    parentForm = ((OpenFormStruct)openFormsOrder[i]).ParentForm;
            }

            if (parentForm != null)
            {
                for (int i = 0; i < openFormsOrder.Count; i++)
                {
                    if (((OpenFormStruct)openFormsOrder[i]).OpenForm == parentForm)
                        result = ((OpenFormStruct)openFormsOrder[i]).OpenFormAgendaType;
                }
            } 

            return result;
        }

        /// <summary>
        /// Returns the parent recorded for thisForm, comparing by reference; the last matching
        /// entry wins. It is null for a form opened without a parent or not on the stack.
        /// </summary>
        public static I_Form ThisFormParentForm(Form thisForm)
        {
            I_Form result = null;
            for (int i = 0; i < openFormsOrder.Count; i++)
            {
                if (((OpenFormStruct)openFormsOrder[i]).OpenForm == thisForm)
                    result = ((OpenFormStruct)openFormsOrder[i]).ParentForm;
            }
           
            return result;
        }

        #endregion

        

        #region ProgressBar

        /// <summary>
        /// Hides the shared progress panel but leaves its bar settings as they are.
        /// </summary>
        public static void ProgressInfoStop()
        {
            topForm.ProgressInfo.Visible = false;
        }

        /// <summary>
        /// Shows the shared progress panel in front of other controls. With ProgressNeverEnd it
        /// shows a marquee and ignores the value arguments.
        /// </summary>
        public static void ProgressInfoPosition(string text, bool ProgressNeverEnd = true, int progressValue = 0, int maximum = 100)
        {
            topForm.ProgressInfo.Visible = true;
            topForm.ProgressInfo.BringToFront();
            if (ProgressNeverEnd)
                topForm.ProgressInfo.ProgressBar.Style = ProgressBarStyle.Marquee;
            else
            {
                // Maximum is set before Value because ProgressBar throws when Value lies outside
                // Minimum..Maximum. For example, progressValue 30 with maximum 200 fills 15% of
                // the bar.
                topForm.ProgressInfo.ProgressBar.Style = ProgressBarStyle.Continuous;
                topForm.ProgressInfo.ProgressBar.Minimum = 0;
                topForm.ProgressInfo.ProgressBar.Maximum = maximum;
                topForm.ProgressInfo.ProgressBar.Value = progressValue;
            }
        }

        public static void ProgressInfoShowDetailForm()
        {
        }
        #endregion

        #region Set Custom Controls

        /// <summary>
        /// Despite the name, this sets Top, so the panel is centred vertically and then raised by
        /// 40 pixels. For example, a form height of 600 and a panel height of 200 give 300 - 100 -
        /// 40 = 160.
        /// </summary>
        public static void PanelHorizontalCenter(Form currentForm, Panel panelCenter)
        {
            panelCenter.Top = ((currentForm.Height / 2) - (panelCenter.Height / 2) - 40);
        }

        /// <summary>
        /// The same vertical placement as PanelHorizontalCenter, for any control.
        /// </summary>
        public static void ControlHorizontalCenter(Form currentForm, Control controlToCenter)
        {
            controlToCenter.Top = ((currentForm.Height / 2) - (controlToCenter.Height / 2) - 40);
        }

        /// <summary>
        /// Gives a button the theme colour from topForm, with white text and a 1-pixel border.
        /// </summary>
        public static void SetColorLineToButton(Button currentButton, bool buttonIsAcceptable = false)
        {
            try
            {
                if (topForm != null)
                    currentButton.BackColor = topForm.ColorLine;
                currentButton.ForeColor = Color.White;
                currentButton.FlatAppearance.BorderSize = 1;
                // A WhiteSmoke line colour or the form's accept button gets a black border;
                // otherwise the border matches the fill. If topForm is null, this line throws and
                // the exception is swallowed after the text colour and border size are already
                // set.
                if ((topForm.ColorLine == Color.WhiteSmoke) || (buttonIsAcceptable))
                    currentButton.FlatAppearance.BorderColor = Color.Black;
                else
                    currentButton.FlatAppearance.BorderColor = topForm.ColorLine;
            }
            catch
            {

            }
        }

        /// <summary>
        /// The theme colour is applied only to selected rows; column headers always get Gainsboro.
        /// </summary>
        public static void SetColorLineToDataGridView(DataGridView currentGrid)
        {
            currentGrid.RowsDefaultCellStyle.SelectionBackColor = topForm.ColorLine;
            currentGrid.ColumnHeadersDefaultCellStyle.BackColor = Color.Gainsboro;
        }

        #endregion

        /// <summary>
        /// Checks the startup state. It warns and returns false for a failed database connection or
        /// a failed database upgrade, and returns true for every other state.
        /// </summary>
        public static bool CheckAvailability()
        {
            switch (Program.AfterStartStateActual)
            {
                case Program.AfterStartState.BadConnection:
                    I_MessageBox.Show(Properties.Resources.DatabaseConnectNotWork, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                case Program.AfterStartState.BadUpgradeDatabase:
                    I_MessageBox.Show(Properties.Resources.UpgradeDBFailure, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Applies theme colours to buttons and grids among currentParent's direct children, which
        /// default to the form's own children. It also goes one level into each GroupBox but no
        /// deeper, so controls inside other containers are reached only if the caller passes that
        /// container in.
        /// </summary>
        public static void SetColorLineOnControl(Form CurrentForm, Control currentParent = null)
        {
            try
            {
                if (currentParent == null)
                    currentParent = CurrentForm;
                // The form's AcceptButton is matched by reference, so only that button gets the
                // black accent border.
                foreach (Control childControll in currentParent.Controls)
                {
                    if (childControll is Button)
                    {
                        if (CurrentForm.AcceptButton == childControll)
                            SetColorLineToButton((Button)childControll, true);
                        else
                            SetColorLineToButton((Button)childControll, false);
                    }
                    if (childControll is DataGridView)
                        SetColorLineToDataGridView((DataGridView)childControll);

                    // GroupBox contents are handled one level deep, with the same button and grid
                    // rules. Any exception ends the whole walk silently.
                    if (childControll is GroupBox)
                        foreach (Control gb_item in childControll.Controls)
                        {
                            if (gb_item is Button)
                            {
                                if (CurrentForm.AcceptButton == gb_item)
                                    SetColorLineToButton((Button)gb_item, true);
                                else
                                    SetColorLineToButton((Button)gb_item, false);
                            }
                            if (gb_item is DataGridView)
                                SetColorLineToDataGridView((DataGridView)gb_item);
                        }
                }
            }
            catch
            { }
        }
    }
}
