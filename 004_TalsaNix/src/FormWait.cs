/*
 * Small wait window shown while the program connects to the database, upgrades it or makes the
 * automatic backup. Callers set the text of labelText and show progressBarWait when the work runs
 * long; the window itself only shows them.
 */
using System;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class FormWait : I_Form
    {
        public FormWait()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }
    }
}
