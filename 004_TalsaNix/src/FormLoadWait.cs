/*
 * Overlay that I_FormUtils.ShowWaitForm lays over the whole main window while a screen is being
 * opened; I_FormUtils.CloseWaitForm closes it again.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormLoadWait : I_Form
    {
        public FormLoadWait()
        {
            InitializeComponent();
        }
    }
}
