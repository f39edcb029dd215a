/*
 * Edits one subscriber (the current row of the main form's subscriber binding source; on insert a
 * new row is added there) and the address lists it belongs to. Saving writes the subscriber and
 * its list bindings through C_DataModulSubscriber.UpdateSubscriber and asks the address screen to
 * reload (RealoadSubscribers). The captions of the fields come from this form's resources, which
 * the campaign editor also reads for its field list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormAddressEdit : I_Form
    {
        /// <summary>
        /// The subscriber columns edited here, in the order shown.
        /// </summary>
        private static readonly string[] _fields = new string[] { "Email", "Salutation", "Title", "FirstName", "MiddleName", "LastName", "Company",
            "Occupation", "PhoneNumber", "FaxNumber", "MobileNumber", "Street", "City", "PostalCode", "State", "Country", "CountryCode", "Gender",
            "Text1", "Text2", "Text3", "Code", "BarCode" };

        /// <summary>
        /// Starts false. Save sets it only after UpdateSubscriber reports no exceptions, and
        /// nothing resets it, so callers can read it once the form has closed.
        /// </summary>
        private bool _realoadSubscribers = false;
        /// <summary>
        /// Holds the address lists for this subscriber, one row per check-list item, with
        /// SubsL_Select, SubsL_GUID, SubsL_Name and SubsB_DateSubscribe. Save writes the check
        /// states into these rows and passes the whole table to UpdateSubscriber.
        /// </summary>
        private DataTable _tableSubscriberList;

        public FormAddressEdit()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelBottom);
        }

        /// <summary>
        /// True once a save has changed the subscribers, so the address screen reloads them.
        /// </summary>
        public bool RealoadSubscribers
        {
            get { return _realoadSubscribers; }
        }

        /// <summary>
        /// This is read again on every access. After AddNew in insert mode it returns the new row,
        /// so every later use refers to the row being edited. It is null if Current is not a
        /// DataRowView.
        /// </summary>
        private DataRowView CurrentRow
        {
            get { return Program.FormMain.bindingSourceSubscriber.Current as DataRowView; }
        }

        private void FormAddressEdit_ShowFormFirst(I_Form form)
        {
            try
            {
                // The new row must become current before the bindings below and the Subs_GUID
                // lookup, so both refer to it and not to the row that was current before.
                if (FormOpenState == formOpenState.Insert)
                {
                    Program.FormMain.bindingSourceSubscriber.AddNew();
                }
                foreach (string field in _fields)
                {
                    TextBox textBox = (TextBox)panelFields.Controls["textBox" + field];
                    // Each text box binds Text to column Subs_{field}, for example textBoxCity to
                    // Subs_City. Changes go to the row on every Text change, and a DBNull value
                    // shows as an empty string.
                    textBox.DataBindings.Add("Text", Program.FormMain.bindingSourceSubscriber, "Subs_" + field, true, DataSourceUpdateMode.OnPropertyChanged, "");
                }

                Guid subscriberGuid = Global_FunLib.GuidFromObject(CurrentRow["Subs_GUID"]);
                Guid currentList = Guid.Empty;
                // When opened from the address screen, its selected list is used. Otherwise
                // currentList stays Guid.Empty.
                FormAddress formAddress = ParentI_Form as FormAddress;
                if (formAddress != null)
                {
                    currentList = formAddress.selectedSubscriberListGuid;
                }
                Program.FormMain.DataModulSubscriber.FillSubscriberList("*", subscriberGuid, currentList, new C_DataSetSubscriberList(), out _tableSubscriberList);
                checkedListBoxSubscriberList.Items.Clear();
                foreach (DataRowView listRow in _tableSubscriberList.DefaultView)
                {
                    // A list is checked only when the field's string form equals bool.TrueString
                    // ("True"). Any other value leaves it unchecked.
                    bool selected = Global_FunLib.GetFieldValueString(listRow.Row, "SubsL_Select") == bool.TrueString;
                    // A new subscriber (inserted, or a copy not stored yet) goes into the list the
                    // address screen shows.
                    bool isNew = FormOpenState == formOpenState.Insert || CurrentRow.IsNew || CurrentRow.Row.RowState == DataRowState.Added;
                    // For an existing, stored subscriber isNew is false, so the checks follow only
                    // the stored SubsL_Select values.
                    if (isNew && Global_FunLib.GuidFromObject(listRow["SubsL_GUID"]) == currentList)
                    {
                        selected = true;
                    }
                    // Each item keeps the DataRow itself, so Save can write the check state
                    // straight back into _tableSubscriberList by item index.
                    checkedListBoxSubscriberList.Items.Add(new ListItem(listRow.Row), selected);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
            // This runs even when loading failed, after the error has been shown.
            textBoxEmail.Focus();
        }

        /// <summary>
        /// Returns false and keeps the form open when the address is invalid, when another
        /// subscriber already uses it, or when the update reports an exception. Only the full path
        /// sets _realoadSubscribers.
        /// </summary>
        private bool Save()
        {
            string email = textBoxEmail.Text.Trim();
            if (!I_Functions.isEmailAddress(email))
            {
                I_MessageBox.Show(string.Format(Properties.Resources.WrongEmailAddress, email), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxEmail.Focus();
                return false;
            }
            // A non-null, non-DBNull result is compared as a GUID with the edited row's Subs_GUID.
            // Saving a subscriber under its own unchanged address therefore passes, while another
            // subscriber's address is rejected.
            object existing = Program.FormMain.DataModulSubscriber.SubscriberExists(email, Program.DataModul.DbConnection);
            if (existing != null && existing != DBNull.Value && Global_FunLib.GuidFromObject(existing) != Global_FunLib.GuidFromObject(CurrentRow["Subs_GUID"]))
            {
                I_MessageBox.Show(Properties.Resources.EmailEditedExists, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                textBoxEmail.Focus();
                return false;
            }

            for (int i = 0; i < checkedListBoxSubscriberList.Items.Count; i++)
            {
                DataRow listRow = ((ListItem)checkedListBoxSubscriberList.Items[i]).Row;
                bool selected = checkedListBoxSubscriberList.GetItemChecked(i);
                listRow["SubsL_Select"] = selected;
                // The subscribe date is set only the first time a list is checked. Unchecking does
                // not clear an existing date, and rechecking keeps it.
                if (selected && listRow["SubsB_DateSubscribe"] == DBNull.Value)
                {
                    listRow["SubsB_DateSubscribe"] = DateTime.Now;
                }
            }

            CurrentRow["Subs_Email"] = email;
            Program.FormMain.bindingSourceSubscriber.EndEdit();
            List<Exception> exceptions = new List<Exception>();
            // Errors come back in the list instead of being thrown, and only the first one is
            // shown.
            Program.FormMain.DataModulSubscriber.UpdateSubscriber(Program.DataModul.DbConnection, _tableSubscriberList, CurrentRow, ref exceptions);
            if (exceptions.Count > 0)
            {
                C_Exception.ShowException(exceptions[0]);
                return false;
            }
            _realoadSubscribers = true;
            return true;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (Save())
                {
                    // Save shows its own messages, so a false result simply leaves the form open.
                    I_FormUtils.CloseForm(this);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Discards the pending edit of the current subscriber row before closing.
            Program.FormMain.bindingSourceSubscriber.CancelEdit();
            I_FormUtils.CloseForm(this);
        }

        private void FormAddressEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape takes the same path as the Cancel button.
                buttonCancel_Click(sender, e);
            }
        }

        /// <summary>
        /// An address list in the check list, shown by its name.
        /// </summary>
        private class ListItem
        {
            public readonly DataRow Row;

            public ListItem(DataRow row)
            {
                Row = row;
            }

            /// <summary>
            /// The check list displays this text for the item.
            /// </summary>
            public override string ToString()
            {
                return Global_FunLib.GetFieldValueString(Row, "SubsL_Name");
            }
        }
    }
}
