namespace ZalnoLin {
    partial class C_FilterBoxRow {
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_FilterBoxRow));
            this.panelMain = new System.Windows.Forms.Panel();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.comboBoxNot = new System.Windows.Forms.ComboBox();
            this.textBoxValue = new System.Windows.Forms.TextBox();
            this.comboBoxCondition = new System.Windows.Forms.ComboBox();
            this.comboBoxFields = new System.Windows.Forms.ComboBox();
            this.comboBoxOperator = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // buttonDelete
            // 
            this.buttonDelete.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Image = ZalnoLin.Properties.Resources._112_Minus_Orange_16x16_72;
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.buttonAdd, "buttonAdd");
            this.buttonAdd.Image = ZalnoLin.Properties.Resources._112_Plus_Green_16x16_72;
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // comboBoxNot
            // 
            this.comboBoxNot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxNot, "comboBoxNot");
            this.comboBoxNot.FormattingEnabled = true;
            this.comboBoxNot.Items.AddRange(new object[] {
            resources.GetString("comboBoxNot.Items"),
            resources.GetString("comboBoxNot.Items1")});
            this.comboBoxNot.Name = "comboBoxNot";
            // 
            // textBoxValue
            // 
            resources.ApplyResources(this.textBoxValue, "textBoxValue");
            this.textBoxValue.Name = "textBoxValue";
            // 
            // comboBoxCondition
            // 
            this.comboBoxCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxCondition, "comboBoxCondition");
            this.comboBoxCondition.FormattingEnabled = true;
            this.comboBoxCondition.Items.AddRange(new object[] {
            resources.GetString("comboBoxCondition.Items"),
            resources.GetString("comboBoxCondition.Items1"),
            resources.GetString("comboBoxCondition.Items2"),
            resources.GetString("comboBoxCondition.Items3"),
            resources.GetString("comboBoxCondition.Items4")});
            this.comboBoxCondition.Name = "comboBoxCondition";
            // 
            // comboBoxFields
            // 
            this.comboBoxFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFields.DropDownWidth = 300;
            resources.ApplyResources(this.comboBoxFields, "comboBoxFields");
            this.comboBoxFields.FormattingEnabled = true;
            this.comboBoxFields.Name = "comboBoxFields";
            this.comboBoxFields.Sorted = true;
            // 
            // comboBoxOperator
            // 
            this.comboBoxOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxOperator, "comboBoxOperator");
            this.comboBoxOperator.FormattingEnabled = true;
            this.comboBoxOperator.Items.AddRange(new object[] {
            resources.GetString("comboBoxOperator.Items"),
            resources.GetString("comboBoxOperator.Items1")});
            this.comboBoxOperator.Name = "comboBoxOperator";
            // 
            // C_FilterBoxRow
            // 
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.comboBoxNot);
            this.Controls.Add(this.textBoxValue);
            this.Controls.Add(this.comboBoxCondition);
            this.Controls.Add(this.comboBoxFields);
            this.Controls.Add(this.comboBoxOperator);
            this.MaximumSize = new System.Drawing.Size(2000, 50);
            this.MinimumSize = new System.Drawing.Size(0, 23);
            this.Name = "C_FilterBoxRow";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        public System.Windows.Forms.Button buttonDelete;
        public System.Windows.Forms.Button buttonAdd;
        public System.Windows.Forms.ComboBox comboBoxNot;
        public System.Windows.Forms.TextBox textBoxValue;
        public System.Windows.Forms.ComboBox comboBoxCondition;
        public System.Windows.Forms.ComboBox comboBoxFields;
        public System.Windows.Forms.ComboBox comboBoxOperator;
    }
}
