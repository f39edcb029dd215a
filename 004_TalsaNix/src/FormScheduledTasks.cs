/*
 * Window of the scheduling mode (C_EmaScheduler.ShowScheduledTasks): the campaigns waiting to be
 * sent with their scheduled server time and whether they are running. The scheduler hands in its
 * list through ScheduleItems; the window also reads it again every few seconds while visible.
 * Closing the window only turns the list off (the tray menu turns it on again).
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormScheduledTasks : I_Form
    {
        private C_EmaScheduler _emaScheduler;

        public FormScheduledTasks(C_EmaScheduler emaScheduler)
        {
            InitializeComponent();
            _emaScheduler = emaScheduler;
            this.Text = Application.ProductName;
        }

        public SortedList<Guid, C_EmaScheduler.C_ScheduledItem> ScheduleItems
        {
            set
            {
                listViewTasks.BeginUpdate();
                listViewTasks.Items.Clear();
                if (value != null)
                {
                    foreach (C_EmaScheduler.C_ScheduledItem item in value.Values)
                    {
                        ListViewItem row = new ListViewItem(item.CampaignName);
                        row.SubItems.Add(item.ScheduledServerTime.ToString());
                        row.SubItems.Add(item.IsRunning ? "Running" : (item.Enabled ? "Waiting" : "Disabled"));
                        listViewTasks.Items.Add(row);
                    }
                }
                listViewTasks.EndUpdate();
            }
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            if (this.Visible && _emaScheduler != null)
            {
                ScheduleItems = _emaScheduler.ScheduledItems;
            }
        }

        private void FormScheduledTasks_VisibleChanged(object sender, EventArgs e)
        {
            timerRefresh.Enabled = this.Visible;
        }

        private void FormScheduledTasks_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && _emaScheduler != null)
            {
                // The scheduler closes and disposes this window itself, after this event.
                e.Cancel = true;
                this.Visible = false;
                this.BeginInvoke((MethodInvoker)delegate { _emaScheduler.ShowScheduledTasks = false; });
            }
        }
    }
}
