/*
 * Base window for the program's dialogs. It holds a link to a parent form, a form type and an open
 * state, plus four events that other code raises through matching public Call methods. When a form
 * closes, it raises ReturnFromChildForm on its parent and passes itself, so a parent can react to
 * a child's results once ParentI_Form has been set. The designer setup gives every derived form
 * the same colors and key preview.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using FenmeDor;
using FenmeDor.XmlData;
using TalsaNix;

namespace TalsaNix
{
	//I_Form
	  /// <summary>
    /// Nemění si FormOpenState v Show
    /// Zaměřen pro Modalní formy
    /// </summary>
    public class I_Form : Form
    {
        private System.ComponentModel.IContainer components;

        // Udává, na jaké naší formě končí aktivita, slouží k předávání informací
        private I_Form _parentI_Form = null;

        /// <summary>
        /// Must be set before the form closes for the parent to be notified; when it is null,
        /// closing notifies nobody.
        /// </summary>
        public I_Form ParentI_Form
        {
            get { return _parentI_Form; }
            set { _parentI_Form = value; }
        }

        private formTypeIndex _thisFormTypeName;

        public formTypeIndex ThisFormTypeName
        {
            get { return _thisFormTypeName; }
            set { _thisFormTypeName = value; }
        }

        private formOpenState _FormOpenState;

        public formOpenState FormOpenState
        {
            get { return _FormOpenState; }
            set { _FormOpenState = value; }
        }

        public delegate void ReturnFromChildFormHandler(I_Form form);
        public event ReturnFromChildFormHandler ReturnFromChildForm;
        /// <summary>
        /// Raises the event on this instance and does nothing when no handler is attached; the
        /// other Call methods follow the same pattern.
        /// </summary>
        public void ReturnFromChildFormCall(I_Form form)
        {
            if (ReturnFromChildForm != null)
            {
                ReturnFromChildForm(form);
            }
        }

        public delegate void ShowFormFirstFormHandler(I_Form form);
        public event ShowFormFirstFormHandler ShowFormFirst_IForm;
        /// <summary>
        /// Lets other code raise ShowFormFirst_IForm on this form, passing the form of its choice.
        /// </summary>
        public void ShowFormFirstCall(I_Form form)
        {
            if (ShowFormFirst_IForm != null)
            {
                ShowFormFirst_IForm(form);
            }
        }

        public delegate void ShowFormFormHandler(I_Form form);
        public event ShowFormFormHandler ShowForm_IForm;
        public void ShowFormCall(I_Form form)
        {
            if (ShowForm_IForm != null)
            {
                ShowForm_IForm(form);
            }
        }

        public delegate void ResizeEnd_IFormHandler(I_Form form);
        public event ResizeEnd_IFormHandler ResizeEnd_IForm;
        public void ResizeEnd_IFormCall(I_Form form)
        {
            if (ResizeEnd_IForm != null)
            {
                ResizeEnd_IForm(form);
            }
        }





        public I_Form()
        {
            InitializeComponent();
        }

        public I_Form(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        /// <summary>
        /// Hands this closing form to the parent's ReturnFromChildForm handlers.
        /// </summary>
        private void I_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.ParentI_Form != null)
            {
                this.ParentI_Form.ReturnFromChildFormCall(this);
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the shared look and wires the FormClosed handler, so every derived form notifies
        /// its parent. KeyPreview lets the form see key presses before its controls do.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(I_Form));
            this.SuspendLayout();
            // 
            // I_Form
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.Color.Black;
            this.KeyPreview = true;
            this.Name = "I_Form";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.I_Form_FormClosed);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
