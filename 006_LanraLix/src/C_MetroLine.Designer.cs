namespace LanraLix
{

    /// <summary>
    ///   This class is used to create a 'Panel Button' look like Metro Hyper Link Button
    /// </summary>

    public partial class C_MetroLine
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.linkLabelDescription = new System.Windows.Forms.LinkLabel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.labelLeft = new System.Windows.Forms.Label();
            this.labelTag = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panelBorder.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.linkLabelDescription);
            this.panelMain.Controls.Add(this.labelTitle);
            this.panelMain.Controls.Add(this.labelLeft);
            this.panelMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(2, 2);
            this.panelMain.Name = "panelMain";
            this.panelMain.Padding = new System.Windows.Forms.Padding(8);
            this.panelMain.Size = new System.Drawing.Size(356, 70);
            this.panelMain.TabIndex = 1;
            this.panelMain.Click += new System.EventHandler(this.panelMain_Click);
            // 
            // linkLabelDescription
            // 
            this.linkLabelDescription.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelDescription.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
            this.linkLabelDescription.Location = new System.Drawing.Point(66, 30);
            this.linkLabelDescription.Name = "linkLabelDescription";
            this.linkLabelDescription.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.linkLabelDescription.Size = new System.Drawing.Size(282, 32);
            this.linkLabelDescription.TabIndex = 1;
            this.linkLabelDescription.Text = "Description";
            this.linkLabelDescription.Click += new System.EventHandler(this.panelMain_Click);
            this.linkLabelDescription.MouseEnter += new System.EventHandler(this.pictureBoxLeft_MouseEnter);
            this.linkLabelDescription.MouseLeave += new System.EventHandler(this.pictureBoxLeft_MouseLeave);
            // 
            // labelTitle
            // 
            this.labelTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTitle.Location = new System.Drawing.Point(66, 8);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelTitle.Size = new System.Drawing.Size(282, 22);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Title";
            this.labelTitle.Click += new System.EventHandler(this.panelMain_Click);
            this.labelTitle.MouseEnter += new System.EventHandler(this.pictureBoxLeft_MouseEnter);
            this.labelTitle.MouseLeave += new System.EventHandler(this.pictureBoxLeft_MouseLeave);
            // 
            // panelBorder
            // 
            this.panelBorder.Controls.Add(this.panelMain);
            this.panelBorder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelBorder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBorder.Location = new System.Drawing.Point(27, 0);
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Padding = new System.Windows.Forms.Padding(2);
            this.panelBorder.Size = new System.Drawing.Size(360, 74);
            this.panelBorder.TabIndex = 2;
            this.panelBorder.Click += new System.EventHandler(this.panelMain_Click);
            // 
            // labelLeft
            // 
            this.labelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelLeft.Image = global::LanraLix.Properties.Resources.Home;
            this.labelLeft.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelLeft.Location = new System.Drawing.Point(8, 8);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(58, 54);
            this.labelLeft.TabIndex = 2;
            this.labelLeft.Text = " ";
            this.labelLeft.Visible = false;
            this.labelLeft.Click += new System.EventHandler(this.panelMain_Click);
            this.labelLeft.MouseEnter += new System.EventHandler(this.pictureBoxLeft_MouseEnter);
            this.labelLeft.MouseLeave += new System.EventHandler(this.pictureBoxLeft_MouseLeave);
            // 
            // labelTag
            // 
            this.labelTag.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelTag.Location = new System.Drawing.Point(0, 0);
            this.labelTag.Name = "labelTag";
            this.labelTag.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.labelTag.Size = new System.Drawing.Size(27, 74);
            this.labelTag.TabIndex = 3;
            this.labelTag.Text = "1.";
            this.labelTag.Visible = false;
            this.labelTag.Click += new System.EventHandler(this.panelMain_Click);
            this.labelTag.MouseEnter += new System.EventHandler(this.pictureBoxLeft_MouseEnter);
            this.labelTag.MouseLeave += new System.EventHandler(this.pictureBoxLeft_MouseLeave);
            // 
            // C_MetroLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelBorder);
            this.Controls.Add(this.labelTag);
            this.MaximumSize = new System.Drawing.Size(2000, 74);
            this.MinimumSize = new System.Drawing.Size(50, 74);
            this.Name = "C_MetroLine";
            this.Size = new System.Drawing.Size(387, 74);
            this.panelMain.ResumeLayout(false);
            this.panelBorder.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.LinkLabel linkLabelDescription;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelBorder;
        private System.Windows.Forms.Label labelLeft;
        private System.Windows.Forms.Label labelTag;

    }



}
