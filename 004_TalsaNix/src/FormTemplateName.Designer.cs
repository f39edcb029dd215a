namespace TalsaNix
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FormTemplateName : I_Form
    {
        private IContainer components = null;
        private Button buttonOK;
        private Button buttonCancel;
        private Label label1;
        public TextBox textBoxTemplateName;

        public FormTemplateName()
        {
            this.InitializeComponent();
            I_FormUtils.SetColorLineOnControl(this, null);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
        }

        private void FormTemplateName_Load(object sender, EventArgs e)
        {
        }

        private void FormTemplateName_Shown(object sender, EventArgs e)
        {
            this.textBoxTemplateName.Focus();
        }

        private void textBoxTemplateName_TextChanged(object sender, EventArgs e)
        {
            this.buttonOK.Enabled = this.textBoxTemplateName.Text.Length > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTemplateName));
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.label1 = new Label();
            this.textBoxTemplateName = new TextBox();
            this.SuspendLayout();
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.BackColor = Color.DarkGray;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.ForeColor = Color.Black;
            this.buttonOK.Image = (TalsaNix.Properties.Resources.OKW20);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = Color.DarkGray;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.ForeColor = Color.Black;
            this.buttonCancel.Image = (TalsaNix.Properties.Resources.CancelW20);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.Black;
            this.label1.Name = "label1";
            resources.ApplyResources(this.textBoxTemplateName, "textBoxTemplateName");
            this.textBoxTemplateName.Name = "textBoxTemplateName";
            this.textBoxTemplateName.TextChanged += new EventHandler(this.textBoxTemplateName_TextChanged);
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.textBoxTemplateName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTemplateName";
            this.TopMost = true;
            this.Load += new EventHandler(this.FormTemplateName_Load);
            this.Shown += new EventHandler(this.FormTemplateName_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
