/*
 * A borderless form that closes itself as soon as it loses activation, because Deactivate is wired
 * to the handler that calls Close. This lets it act as a pop-up; InitForm sets the border style
 * again after the designer setup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZalnoLin
{
    public partial class C_FlyPanel : Form
    {

        #region Constructors

        public C_FlyPanel()
        {
            InitializeComponent();
            InitForm();
        }

        public C_FlyPanel(IContainer container)
        {
        
            container.Add(this);
        
            InitializeComponent();
        
            InitForm();

        }
        #endregion
        
        void InitForm()
        {
            try
            {
                FormBorderStyle = FormBorderStyle.None;
            }
            catch { }

        }

        private void C_FlyPanel_Leave(object sender, EventArgs e)
        {
            Close();
        }

    }
    
}
