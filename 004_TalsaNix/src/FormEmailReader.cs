/*
 * Asks before incoming mail is read: the date from which messages are read and whether the
 * automatic import runs first. The date chosen is kept for the next read.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormEmailReader : I_Form
    {
        public FormEmailReader()
        {
            InitializeComponent();
            DateTime startDate;
            if (!DateTime.TryParse(C_Functions.GetUserValueString("EmailReaderStartDate", ""), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out startDate))
            {
                startDate = DateTime.Today.AddMonths(-1);
            }
            dateTimePickerStart.Value = startDate;
        }

        /// <summary>
        /// Messages received on or after this day are read.
        /// </summary>
        public DateTime StartDate
        {
            get { return dateTimePickerStart.Value.Date; }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            C_Functions.SetUserValue("EmailReaderStartDate", StartDate.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
