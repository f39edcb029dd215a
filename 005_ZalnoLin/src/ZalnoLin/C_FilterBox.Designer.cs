namespace ZalnoLin {
    partial class C_FilterBox {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.labelTitle = new System.Windows.Forms.Label();
            this.c_FilterPanel = new C_FilterPanel();
            this.SuspendLayout();

            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Location = new System.Drawing.Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labelTitle.Size = new System.Drawing.Size(534, 19);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Filter definition";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // c_FilterPanel
            // 
            this.c_FilterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c_FilterPanel.Location = new System.Drawing.Point(0, 19);
            this.c_FilterPanel.MinimumSize = new System.Drawing.Size(520, 0);
            this.c_FilterPanel.Name = "c_FilterPanel";
            this.c_FilterPanel.Size = new System.Drawing.Size(534, 153);
            this.c_FilterPanel.TabIndex = 2;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 172);
            this.Controls.Add(this.c_FilterPanel);
            this.Controls.Add(this.labelTitle);
            this.MinimumSize = new System.Drawing.Size(534, 0);
            this.Name = "C_FilterBox";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Label labelTitle;
        public C_FilterPanel c_FilterPanel;
    }
}
