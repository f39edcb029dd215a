/*
 * Shows whether raw email source in the text box is a returned message, and its return address. It
 * parses again on every text change and on each button click.
 */
using System;
using System.Windows.Forms;
using EasyEmailClassLibrary;

namespace TalsaNix
{
    public partial class FormEmailAnalyser : I_Form
    {
        public FormEmailAnalyser()
        {
            InitializeComponent();
        }

        private void textBoxEmailSource_TextChanged(object sender, EventArgs e)
        {
            Analyse();
        }

        private void Analyse()
        {
            
            // The whole box is encoded as UTF-8 bytes, so each keystroke builds a new C_Mime from
            // all the text.
            C_Mime mime = new C_Mime(System.Text.Encoding.UTF8.GetBytes(textBoxEmailSource.Text), System.Text.Encoding.UTF8);
            

            bool b = false;
            labelIsReturnBack.Text = "IsReturnedMessage=" + mime.IsReturnedMessage(ref b).ToString();
            labelReturnBackEmail.Text = "Return back email=" + mime.ReturnBackEmail;
        }

        private void buttonAnalyse_Click(object sender, EventArgs e)
        {
            Analyse();
        }
    }
}
