/*
 * Sending statistics: for every campaign that has sent messages, the messages delivered, failed
 * and sent as tests (Table_SentMessage), with the last run. The screen is kept open between
 * visits (I_FormUtils), so it reads the figures again each time it is shown.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormStatistics : I_Form
    {
        private const string _sqlStatistics =
            "SELECT C.Camp_Name AS Campaign, C.Camp_DateLastRun AS LastRun, " +
            "SUM(CASE WHEN S.SentM_SentType = 'F' AND (S.SentM_ErrorMessage IS NULL OR S.SentM_ErrorMessage = '') THEN 1 ELSE 0 END) AS Sent, " +
            "SUM(CASE WHEN S.SentM_SentType = 'F' AND S.SentM_ErrorMessage <> '' THEN 1 ELSE 0 END) AS Failed, " +
            "SUM(CASE WHEN S.SentM_SentType = 'T' THEN 1 ELSE 0 END) AS Test " +
            "FROM Table_Campaign C JOIN Table_SentMessage S ON S.SentM_CampaignGUID = C.Camp_GUID " +
            "GROUP BY C.Camp_GUID, C.Camp_Name, C.Camp_DateLastRun ORDER BY C.Camp_DateLastRun DESC";

        public FormStatistics()
        {
            InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, panelButtons);
        }

        private void LoadData()
        {
            try
            {
                DataTable table = new DataTable("Statistics");
                Program.DataModul.Fill(table, _sqlStatistics);
                dataGridViewStatistics.DataSource = table;
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        private void FormStatistics_ShowForm(I_Form form)
        {
            LoadData();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            I_FormUtils.CloseForm(this);
        }
    }
}
