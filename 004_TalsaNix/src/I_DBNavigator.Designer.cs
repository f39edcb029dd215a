namespace TalsaNix
{
    partial class I_DBNavigator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(I_DBNavigator));
            this.flowLayoutPanelMain = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonFirst = new System.Windows.Forms.Button();
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.textBoxCurrentPage = new System.Windows.Forms.TextBox();
            this.panelTotalPage = new System.Windows.Forms.Panel();
            this.labelTotalPage = new System.Windows.Forms.Label();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonLast = new System.Windows.Forms.Button();
            this.labelTestSize = new System.Windows.Forms.Label();
            this.flowLayoutPanelMain.SuspendLayout();
            this.panelTotalPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanelMain
            // 
            resources.ApplyResources(this.flowLayoutPanelMain, "flowLayoutPanelMain");
            this.flowLayoutPanelMain.Controls.Add(this.buttonFirst);
            this.flowLayoutPanelMain.Controls.Add(this.buttonPrevious);
            this.flowLayoutPanelMain.Controls.Add(this.textBoxCurrentPage);
            this.flowLayoutPanelMain.Controls.Add(this.panelTotalPage);
            this.flowLayoutPanelMain.Controls.Add(this.buttonNext);
            this.flowLayoutPanelMain.Controls.Add(this.buttonLast);
            this.flowLayoutPanelMain.Name = "flowLayoutPanelMain";
            // 
            // buttonFirst
            // 
            resources.ApplyResources(this.buttonFirst, "buttonFirst");
            this.buttonFirst.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonFirst.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonFirst.ForeColor = System.Drawing.Color.Black;
            this.buttonFirst.Image = global::TalsaNix.Properties.Resources.DBFirstB26;
            this.buttonFirst.Name = "buttonFirst";
            this.buttonFirst.UseVisualStyleBackColor = false;
            this.buttonFirst.Click += new System.EventHandler(this.buttonFirst_Click);
            // 
            // buttonPrevious
            // 
            resources.ApplyResources(this.buttonPrevious, "buttonPrevious");
            this.buttonPrevious.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonPrevious.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonPrevious.ForeColor = System.Drawing.Color.Black;
            this.buttonPrevious.Image = global::TalsaNix.Properties.Resources.DBPriorB26;
            this.buttonPrevious.Name = "buttonPrevious";
            this.buttonPrevious.UseVisualStyleBackColor = false;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // textBoxCurrentPage
            // 
            resources.ApplyResources(this.textBoxCurrentPage, "textBoxCurrentPage");
            this.textBoxCurrentPage.Name = "textBoxCurrentPage";
            this.textBoxCurrentPage.TextChanged += new System.EventHandler(this.textBoxCurrentPage_TextChanged);
            this.textBoxCurrentPage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCurrentPage_KeyDown);
            this.textBoxCurrentPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCurrentPage_KeyPress);
            this.textBoxCurrentPage.Leave += new System.EventHandler(this.textBoxCurrentPage_Leave);
            this.textBoxCurrentPage.MouseEnter += new System.EventHandler(this.textBoxCurrentPage_MouseEnter);
            // 
            // panelTotalPage
            // 
            resources.ApplyResources(this.panelTotalPage, "panelTotalPage");
            this.panelTotalPage.Controls.Add(this.labelTotalPage);
            this.panelTotalPage.Name = "panelTotalPage";
            // 
            // labelTotalPage
            // 
            resources.ApplyResources(this.labelTotalPage, "labelTotalPage");
            this.labelTotalPage.ForeColor = System.Drawing.Color.Black;
            this.labelTotalPage.Name = "labelTotalPage";
            // 
            // buttonNext
            // 
            resources.ApplyResources(this.buttonNext, "buttonNext");
            this.buttonNext.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonNext.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNext.ForeColor = System.Drawing.Color.Black;
            this.buttonNext.Image = global::TalsaNix.Properties.Resources.DBNextB26;
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonLast
            // 
            resources.ApplyResources(this.buttonLast, "buttonLast");
            this.buttonLast.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonLast.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonLast.ForeColor = System.Drawing.Color.Black;
            this.buttonLast.Image = global::TalsaNix.Properties.Resources.DBLastB26;
            this.buttonLast.Name = "buttonLast";
            this.buttonLast.UseVisualStyleBackColor = false;
            this.buttonLast.Click += new System.EventHandler(this.buttonLast_Click);
            // 
            // labelTestSize
            // 
            resources.ApplyResources(this.labelTestSize, "labelTestSize");
            this.labelTestSize.ForeColor = System.Drawing.Color.Black;
            this.labelTestSize.Name = "labelTestSize";
            // 
            // I_DBNavigator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.labelTestSize);
            this.Controls.Add(this.flowLayoutPanelMain);
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "I_DBNavigator";
            this.flowLayoutPanelMain.ResumeLayout(false);
            this.flowLayoutPanelMain.PerformLayout();
            this.panelTotalPage.ResumeLayout(false);
            this.panelTotalPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMain;
        private System.Windows.Forms.TextBox textBoxCurrentPage;
        private System.Windows.Forms.Button buttonPrevious;
        private System.Windows.Forms.Button buttonFirst;
        private System.Windows.Forms.Panel panelTotalPage;
        private System.Windows.Forms.Label labelTotalPage;
        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.Button buttonLast;
        private System.Windows.Forms.Label labelTestSize;
    }
}
