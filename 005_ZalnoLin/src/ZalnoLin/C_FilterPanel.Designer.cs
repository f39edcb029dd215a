namespace ZalnoLin
{
    partial class C_FilterPanel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_FilterPanel));
            this.c_FilterBoxRowFirst = new ZalnoLin.C_FilterBoxRow(this.components);
            this.SuspendLayout();
            // 
            // c_FilterBoxRowFirst
            // 
            this.c_FilterBoxRowFirst.DataGridView = null;
            resources.ApplyResources(this.c_FilterBoxRowFirst, "c_FilterBoxRowFirst");
            this.c_FilterBoxRowFirst.FieldItems = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("c_FilterBoxRowFirst.FieldItems")));
            this.c_FilterBoxRowFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.c_FilterBoxRowFirst.MaximumSize = new System.Drawing.Size(2000, 0);
            this.c_FilterBoxRowFirst.MinimumSize = new System.Drawing.Size(558, 23);
            this.c_FilterBoxRowFirst.Name = "c_FilterBoxRowFirst";
            this.c_FilterBoxRowFirst.UseOperator = false;
            // 
            // C_FilterPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c_FilterBoxRowFirst);
            this.MinimumSize = new System.Drawing.Size(558, 21);
            this.Name = "C_FilterPanel";
            this.ResumeLayout(false);
        }

        private C_FilterBoxRow c_FilterBoxRowFirst;
    }
}
