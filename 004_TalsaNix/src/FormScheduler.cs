/*
 * Chooses when a campaign is sent by the scheduler (FormCampaignEdit, Camp_DateSchedule): a day
 * and a time, joined in DateTime. "No schedule" sets both pickers to their MinDate, which the
 * caller takes as removing the schedule.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormScheduler : I_Form
    {
        public FormScheduler()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The day of the date picker at the time of day of the time picker.
        /// </summary>
        public DateTime DateTime
        {
            get { return dateTimePickerDate.Value.Date + dateTimePickerTime.Value.TimeOfDay; }
        }

        private void buttonNoSchedule_Click(object sender, EventArgs e)
        {
            dateTimePickerDate.Value = dateTimePickerDate.MinDate;
            dateTimePickerTime.Value = dateTimePickerTime.MinDate;
            DialogResult = DialogResult.OK;
        }
    }
}
