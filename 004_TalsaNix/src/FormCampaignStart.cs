/*
 * Start dialog of a campaign run (FormMain.RunCampaign). It shows the campaign of the binding
 * source passed in and where a test goes. Send returns OK (real run; a block size of 0 sends to
 * all), Test returns Yes (test run to the test address with at most the test maximum of messages),
 * Cancel stops. checkBoxCheckAddresses asks to read incoming mail (bounces, unsubscriptions) first.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormCampaignStart : I_Form
    {
        public FormCampaignStart(BindingSource bindingSourceCampaign)
        {
            InitializeComponent();
            this.Text = Application.ProductName;
            DataRowView campaign = (bindingSourceCampaign == null) ? null : bindingSourceCampaign.Current as DataRowView;
            if (campaign != null)
            {
                labelCampaignName.Text = campaign["Camp_Name"].ToString();
                labelSubject.Text = campaign["Camp_Subject"].ToString();
                // The same choice as the test run makes: the campaign's test address, else the
                // one of the options.
                string testEmail = (Program.Options == null) ? null : Program.Options.TestEmailAddress;
                if (campaign["Camp_TestEmail"] != DBNull.Value)
                {
                    testEmail = campaign["Camp_TestEmail"].ToString();
                }
                labelTestEmail.Text = testEmail;
                // A test needs an address to go to.
                buttonTest.Enabled = !string.IsNullOrEmpty(testEmail);
            }
        }
    }
}
