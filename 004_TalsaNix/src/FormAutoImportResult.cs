/*
 * Shows the counters of an automatic import run in a C_AutoImportPanel; its error-log link closes
 * the dialog and opens the program log.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormAutoImportResult : I_Form
    {
        public FormAutoImportResult()
        {
            InitializeComponent();
        }

        private void c_AutoImportPanel_OnShowLog(object sender, EventArgs e)
        {
            Close();
            I_FormUtils.ShowForm(formTypeIndex.Log, formOpenState.Browse, null);
        }
    }
}
