namespace TalsaNix
{
    partial class FormAddressReturned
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
            this.panelCenter = new System.Windows.Forms.Panel();
            this.labelList = new System.Windows.Forms.Label();
            this.labelListValue = new System.Windows.Forms.Label();
            this.labelStartCount = new System.Windows.Forms.Label();
            this.numericUpDownStartCount = new TalsaNix.C_NumericUpDown();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelCountValue = new System.Windows.Forms.Label();
            this.labelNewValue = new System.Windows.Forms.Label();
            this.numericUpDownNewValue = new TalsaNix.C_NumericUpDown();
            this.buttonSetValue = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNewValue)).BeginInit();
            this.panelCenter.SuspendLayout();
            this.SuspendLayout();
            this.panelCenter.Controls.AddRange(new System.Windows.Forms.Control[] { this.labelList, this.labelListValue, this.labelStartCount, this.numericUpDownStartCount,
                this.labelCount, this.labelCountValue, this.labelNewValue, this.numericUpDownNewValue, this.buttonSetValue, this.buttonDelete, this.buttonClose });
            this.panelCenter.Location = new System.Drawing.Point(20, 20);
            this.panelCenter.Size = new System.Drawing.Size(460, 200);
            this.labelList.Location = new System.Drawing.Point(10, 15);
            this.labelList.Size = new System.Drawing.Size(180, 20);
            this.labelList.Text = "Address list:";
            this.labelListValue.Location = new System.Drawing.Point(195, 15);
            this.labelListValue.Size = new System.Drawing.Size(255, 20);
            this.labelStartCount.Location = new System.Drawing.Point(10, 45);
            this.labelStartCount.Size = new System.Drawing.Size(180, 20);
            this.labelStartCount.Text = "Returned more than:";
            this.numericUpDownStartCount.Location = new System.Drawing.Point(195, 43);
            this.numericUpDownStartCount.Maximum = 100000;
            this.numericUpDownStartCount.Size = new System.Drawing.Size(80, 20);
            this.numericUpDownStartCount.ValueChanged += new System.EventHandler(this.numericUpDownStartCount_ValueChanged);
            this.labelCount.Location = new System.Drawing.Point(10, 75);
            this.labelCount.Size = new System.Drawing.Size(180, 20);
            this.labelCount.Text = "Subscribers:";
            this.labelCountValue.Location = new System.Drawing.Point(195, 75);
            this.labelCountValue.Size = new System.Drawing.Size(100, 20);
            this.labelNewValue.Location = new System.Drawing.Point(10, 105);
            this.labelNewValue.Size = new System.Drawing.Size(180, 20);
            this.labelNewValue.Text = "New return count:";
            this.numericUpDownNewValue.Location = new System.Drawing.Point(195, 103);
            this.numericUpDownNewValue.Maximum = 100000;
            this.numericUpDownNewValue.Size = new System.Drawing.Size(80, 20);
            this.buttonSetValue.Location = new System.Drawing.Point(10, 150);
            this.buttonSetValue.Size = new System.Drawing.Size(140, 30);
            this.buttonSetValue.Text = "Set return count";
            this.buttonSetValue.Click += new System.EventHandler(this.buttonSetValue_Click);
            this.buttonDelete.Location = new System.Drawing.Point(156, 150);
            this.buttonDelete.Size = new System.Drawing.Size(160, 30);
            this.buttonDelete.Text = "Remove from the list";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonClose.Location = new System.Drawing.Point(360, 150);
            this.buttonClose.Size = new System.Drawing.Size(90, 30);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.ClientSize = new System.Drawing.Size(500, 240);
            this.Controls.Add(this.panelCenter);
            this.Name = "FormAddressReturned";
            this.Text = "Returned messages";
            this.Resize += new System.EventHandler(this.FormAddressReturned_Resize);
            this.ShowFormFirst_IForm += new TalsaNix.I_Form.ShowFormFirstFormHandler(this.FormAddressReturned_ShowFormFirst);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStartCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNewValue)).EndInit();
            this.panelCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label labelList;
        private System.Windows.Forms.Label labelListValue;
        private System.Windows.Forms.Label labelStartCount;
        private System.Windows.Forms.NumericUpDown numericUpDownStartCount;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label labelCountValue;
        private System.Windows.Forms.Label labelNewValue;
        private System.Windows.Forms.NumericUpDown numericUpDownNewValue;
        private System.Windows.Forms.Button buttonSetValue;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonClose;
    }
}
