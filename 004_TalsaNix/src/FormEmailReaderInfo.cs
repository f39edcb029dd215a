/*
 * Shows the result of reading incoming mail: the counters of the reader and the errors it met.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormEmailReaderInfo : I_Form
    {
        /// <summary>
        /// Holds the last counter given to the setter, including null, so the getter returns
        /// exactly what was set.
        /// </summary>
        private C_EmailReader.C_EmailReaderCounter _emailReaderCounter;

        public FormEmailReaderInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the counter fills the dialog.
        /// </summary>
        public C_EmailReader.C_EmailReaderCounter EmailReaderCounter
        {
            get { return _emailReaderCounter; }
            set
            {
                _emailReaderCounter = value;
                // Clearing comes before the null check, so each set rebuilds the rows and setting
                // null leaves an empty list.
                listViewInfo.Items.Clear();
                if (value == null)
                {
                    return;
                }
                AddLine("Start", value.StartTime.ToString());
                AddLine("End", value.EndTime.ToString());
                // The duration is the difference of the two times as a TimeSpan: a start of
                // 10:00:00 and an end of 10:02:30 show 00:02:30.
                AddLine("Time", (value.EndTime - value.StartTime).ToString());
                AddLine("Messages read", value.EmailReadCount.ToString());
                AddLine("Messages stored", value.EmailStoredCount.ToString());
                AddLine("Messages processed", value.ProcessedEmailFromDB.ToString());
                AddLine("Returned messages", value.ReturnBackCount.ToString());
                AddLine("Commands", value.EmailCommandCount.ToString());
                AddLine("Subscribed", value.SubscribedCount.ToString());
                AddLine("Unsubscribed", value.UnsubscribedCount.ToString());
                AddLine("Deleted on the server", value.EmailDeletedCount.ToString());
                AddLine("Errors", value.ExceptionsCount.ToString());
                // Each exception message follows the Errors count on its own row, with the name
                // column left blank.
                foreach (Exception ex in value.Exceptions)
                {
                    AddLine("", ex.Message);
                }
            }
        }

        private void AddLine(string name, string value)
        {
            // The first string fills the name column and the second becomes the sub-item shown in
            // the value column.
            listViewInfo.Items.Add(new ListViewItem(new string[] { name, value }));
        }
    }
}
