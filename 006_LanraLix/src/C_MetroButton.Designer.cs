namespace LanraLix
{
    partial class C_MetroButton
    {
        private System.Windows.Forms.PictureBox _pictureBoxBig;
        private System.Windows.Forms.Panel _panelBottom;
        private System.Windows.Forms.Label _labelBottom;
        private System.Windows.Forms.PictureBox _pictureBoxBottom;
        private System.Windows.Forms.Panel _panelMain;
        private System.Windows.Forms.Panel _panelText;
        private System.Windows.Forms.Label _labelTitle;
        private System.Windows.Forms.Label _labelDescription;

        private void InitializeComponent()
        {
            this._pictureBoxBig = new System.Windows.Forms.PictureBox();
            this._panelBottom = new System.Windows.Forms.Panel();
            this._labelBottom = new System.Windows.Forms.Label();
            this._pictureBoxBottom = new System.Windows.Forms.PictureBox();
            this._panelMain = new System.Windows.Forms.Panel();
            this._panelText = new System.Windows.Forms.Panel();
            this._labelDescription = new System.Windows.Forms.Label();
            this._labelTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxBig)).BeginInit();
            this._panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxBottom)).BeginInit();
            this._panelMain.SuspendLayout();
            this._panelText.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pictureBoxBig
            // 
            this._pictureBoxBig.Dock = System.Windows.Forms.DockStyle.Left;
            this._pictureBoxBig.Image = global::LanraLix.Properties.Resources.Home;
            this._pictureBoxBig.Location = new System.Drawing.Point(0, 0);
            this._pictureBoxBig.Name = "_pictureBoxBig";
            this._pictureBoxBig.Padding = new System.Windows.Forms.Padding(10);
            this._pictureBoxBig.Size = new System.Drawing.Size(68, 114);
            this._pictureBoxBig.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this._pictureBoxBig.TabIndex = 0;
            this._pictureBoxBig.TabStop = false;
            this._pictureBoxBig.WaitOnLoad = true;
            this._pictureBoxBig.Click += new System.EventHandler(this.C_MetroButton_Click);
            this._pictureBoxBig.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this._pictureBoxBig.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this._pictureBoxBig.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this._pictureBoxBig.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this._pictureBoxBig.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this._pictureBoxBig.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            // 
            // _panelBottom
            // 
            this._panelBottom.Controls.Add(this._labelBottom);
            this._panelBottom.Controls.Add(this._pictureBoxBottom);
            this._panelBottom.Location = new System.Drawing.Point(3, 87);
            this._panelBottom.MinimumSize = new System.Drawing.Size(10, 10);
            this._panelBottom.Name = "_panelBottom";
            this._panelBottom.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this._panelBottom.Size = new System.Drawing.Size(242, 30);
            this._panelBottom.TabIndex = 0;
            this._panelBottom.Click += new System.EventHandler(this.C_MetroButton_Click);
            this._panelBottom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this._panelBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this._panelBottom.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this._panelBottom.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this._panelBottom.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this._panelBottom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            // 
            // _labelBottom
            // 
            this._labelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelBottom.Location = new System.Drawing.Point(38, 0);
            this._labelBottom.Name = "_labelBottom";
            this._labelBottom.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._labelBottom.Size = new System.Drawing.Size(196, 30);
            this._labelBottom.TabIndex = 0;
            this._labelBottom.Text = "Bottom text";
            this._labelBottom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._labelBottom.Click += new System.EventHandler(this.C_MetroButton_Click);
            this._labelBottom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this._labelBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this._labelBottom.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this._labelBottom.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this._labelBottom.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this._labelBottom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            // 
            // _pictureBoxBottom
            // 
            this._pictureBoxBottom.Dock = System.Windows.Forms.DockStyle.Left;
            this._pictureBoxBottom.Image = global::LanraLix.Properties.Resources.Home;
            this._pictureBoxBottom.Location = new System.Drawing.Point(8, 0);
            this._pictureBoxBottom.Name = "_pictureBoxBottom";
            this._pictureBoxBottom.Size = new System.Drawing.Size(30, 30);
            this._pictureBoxBottom.TabIndex = 0;
            this._pictureBoxBottom.TabStop = false;
            this._pictureBoxBottom.WaitOnLoad = true;
            this._pictureBoxBottom.Click += new System.EventHandler(this.C_MetroButton_Click);
            this._pictureBoxBottom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this._pictureBoxBottom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this._pictureBoxBottom.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this._pictureBoxBottom.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this._pictureBoxBottom.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this._pictureBoxBottom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            // 
            // _panelMain
            // 
            this._panelMain.Controls.Add(this._panelText);
            this._panelMain.Controls.Add(this._pictureBoxBig);
            this._panelMain.Location = new System.Drawing.Point(3, 3);
            this._panelMain.MinimumSize = new System.Drawing.Size(10, 10);
            this._panelMain.Name = "_panelMain";
            this._panelMain.Size = new System.Drawing.Size(242, 114);
            this._panelMain.TabIndex = 0;
            this._panelMain.Click += new System.EventHandler(this.C_MetroButton_Click);
            this._panelMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this._panelMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this._panelMain.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this._panelMain.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this._panelMain.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this._panelMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            // 
            // _panelText
            // 
            this._panelText.Controls.Add(this._labelDescription);
            this._panelText.Controls.Add(this._labelTitle);
            this._panelText.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelText.Location = new System.Drawing.Point(68, 0);
            this._panelText.Name = "_panelText";
            this._panelText.Padding = new System.Windows.Forms.Padding(10);
            this._panelText.Size = new System.Drawing.Size(174, 114);
            this._panelText.TabIndex = 0;
            this._panelText.Click += new System.EventHandler(this.C_MetroButton_Click);
            this._panelText.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this._panelText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this._panelText.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this._panelText.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this._panelText.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this._panelText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            // 
            // _labelDescription
            // 
            this._labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelDescription.Location = new System.Drawing.Point(10, 36);
            this._labelDescription.Name = "_labelDescription";
            this._labelDescription.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this._labelDescription.Size = new System.Drawing.Size(154, 68);
            this._labelDescription.TabIndex = 0;
            this._labelDescription.Text = "Dlhy text skakj skajkjksajskjakjs akjskajs kajskaj ksjaksjkajskajskajskajkjs";
            this._labelDescription.Click += new System.EventHandler(this.C_MetroButton_Click);
            this._labelDescription.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this._labelDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this._labelDescription.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this._labelDescription.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this._labelDescription.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this._labelDescription.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            // 
            // _labelTitle
            // 
            this._labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this._labelTitle.Location = new System.Drawing.Point(10, 10);
            this._labelTitle.MinimumSize = new System.Drawing.Size(0, 26);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(154, 26);
            this._labelTitle.TabIndex = 0;
            this._labelTitle.Text = "Title text";
            this._labelTitle.Click += new System.EventHandler(this.C_MetroButton_Click);
            this._labelTitle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this._labelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this._labelTitle.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this._labelTitle.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this._labelTitle.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this._labelTitle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            // 
            // C_MetroButton
            // 
            this.BackColor = System.Drawing.Color.FromArgb(42, 128, 238);
            this.Controls.Add(this._panelBottom);
            this.Controls.Add(this._panelMain);
            this.FlatAppearance.BorderSize = 2;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.MinimumSize = new System.Drawing.Size(336, 154);
            this.Size = new System.Drawing.Size(336, 154);
            this.UseVisualStyleBackColor = false;
            this.SizeChanged += new System.EventHandler(this.C_MetroButton_SizeChanged);
            this.VisibleChanged += new System.EventHandler(this.C_MetroButton_VisibleChanged);
            this.Click += new System.EventHandler(this.C_MetroButton_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.C_MetroButton_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseDown);
            this.MouseEnter += new System.EventHandler(this.C_MetroButton_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.C_MetroButton_MouseLeave);
            this.MouseHover += new System.EventHandler(this.C_MetroButton_MouseHover);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.C_MetroButton_MouseUp);
            this.ParentChanged += new System.EventHandler(this.C_MetroButton_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxBig)).EndInit();
            this._panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBoxBottom)).EndInit();
            this._panelMain.ResumeLayout(false);
            this._panelMain.PerformLayout();
            this._panelText.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
