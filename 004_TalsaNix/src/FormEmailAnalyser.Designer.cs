namespace TalsaNix
{
    partial class FormEmailAnalyser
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmailAnalyser));
            this.textBoxEmailSource = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAnalyse = new System.Windows.Forms.Button();
            this.labelIsReturnBack = new System.Windows.Forms.Label();
            this.labelReturnBackEmail = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxEmailSource
            // 
            resources.ApplyResources(this.textBoxEmailSource, "textBoxEmailSource");
            this.textBoxEmailSource.Name = "textBoxEmailSource";
            this.textBoxEmailSource.TextChanged += new System.EventHandler(this.textBoxEmailSource_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonAnalyse
            // 
            resources.ApplyResources(this.buttonAnalyse, "buttonAnalyse");
            this.buttonAnalyse.Name = "buttonAnalyse";
            this.buttonAnalyse.UseVisualStyleBackColor = true;
            this.buttonAnalyse.Click += new System.EventHandler(this.buttonAnalyse_Click);
            // 
            // labelIsReturnBack
            // 
            resources.ApplyResources(this.labelIsReturnBack, "labelIsReturnBack");
            this.labelIsReturnBack.Name = "labelIsReturnBack";
            // 
            // labelReturnBackEmail
            // 
            resources.ApplyResources(this.labelReturnBackEmail, "labelReturnBackEmail");
            this.labelReturnBackEmail.Name = "labelReturnBackEmail";
            // 
            // FormEmailAnalyser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelReturnBackEmail);
            this.Controls.Add(this.labelIsReturnBack);
            this.Controls.Add(this.buttonAnalyse);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxEmailSource);
            this.Name = "FormEmailAnalyser";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxEmailSource;
        private System.Windows.Forms.Button buttonAnalyse;
        private System.Windows.Forms.Label labelIsReturnBack;
        private System.Windows.Forms.Label labelReturnBackEmail;
    }
}
