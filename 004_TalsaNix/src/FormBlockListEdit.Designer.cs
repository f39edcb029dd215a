namespace TalsaNix
{
    partial class FormBlockListEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBlockListEdit));
            this.buttonSaveAndAdd = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.labelAddress = new System.Windows.Forms.Label();
            this.labelSaveInfo = new System.Windows.Forms.Label();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSaveAndAdd
            // 
            resources.ApplyResources(this.buttonSaveAndAdd, "buttonSaveAndAdd");
            this.buttonSaveAndAdd.BackColor = System.Drawing.Color.DarkGray;
            this.buttonSaveAndAdd.ForeColor = System.Drawing.Color.White;
            this.buttonSaveAndAdd.Name = "buttonSaveAndAdd";
            this.buttonSaveAndAdd.UseVisualStyleBackColor = false;
            this.buttonSaveAndAdd.Click += new System.EventHandler(this.buttonSaveAndAdd_Click);
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.BackColor = System.Drawing.Color.DarkGray;
            this.buttonSave.ForeColor = System.Drawing.Color.White;
            this.buttonSave.Image = global::TalsaNix.Properties.Resources.OKW20;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.Color.DarkGray;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Image = global::TalsaNix.Properties.Resources.CancelW20;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxAddress
            // 
            resources.ApplyResources(this.textBoxAddress, "textBoxAddress");
            this.textBoxAddress.Name = "textBoxAddress";
            // 
            // labelAddress
            // 
            resources.ApplyResources(this.labelAddress, "labelAddress");
            this.labelAddress.ForeColor = System.Drawing.Color.Black;
            this.labelAddress.Name = "labelAddress";
            // 
            // labelSaveInfo
            // 
            resources.ApplyResources(this.labelSaveInfo, "labelSaveInfo");
            this.labelSaveInfo.ForeColor = System.Drawing.Color.Black;
            this.labelSaveInfo.Name = "labelSaveInfo";
            // 
            // panelCenter
            // 
            resources.ApplyResources(this.panelCenter, "panelCenter");
            this.panelCenter.Controls.Add(this.labelSaveInfo);
            this.panelCenter.Controls.Add(this.buttonCancel);
            this.panelCenter.Controls.Add(this.labelAddress);
            this.panelCenter.Controls.Add(this.buttonSave);
            this.panelCenter.Controls.Add(this.textBoxAddress);
            this.panelCenter.Controls.Add(this.buttonSaveAndAdd);
            this.panelCenter.Name = "panelCenter";
            // 
            // FormBlockListEdit
            // 
            this.AcceptButton = this.buttonSaveAndAdd;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.panelCenter);
            this.Name = "FormBlockListEdit";
            this.ShowFormFirst_IForm += new I_Form.ShowFormFirstFormHandler(this.FormBlockListEdit_ShowFormFirst);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBlockListEdit_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBlockListEdit_KeyDown);
            this.Resize += new System.EventHandler(this.FormBlockListEdit_Resize);
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonSaveAndAdd;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Label labelAddress;
        private System.Windows.Forms.Label labelSaveInfo;
        private System.Windows.Forms.Panel panelCenter;
    }
}
