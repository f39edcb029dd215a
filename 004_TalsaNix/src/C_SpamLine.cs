/*
 * A single row of a spam-check result: a score label, a link holding the test name, and a
 * description, docked left to right. The constructor parses the score, shows it with two decimals
 * in green when negative and red otherwise. Clicking the test name opens the address formed by
 * appending it to the UrlSpamAssassinRules resource. Errors are shown through
 * C_Exception.ShowException.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaNix
{
    public class C_SpamLine : UserControl
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label labelScore;
        public LinkLabel linkLabelTest;
        public System.Windows.Forms.Label labelDescription;

        public C_SpamLine(string scoreStr, string test, string description)
        {
            try
            {
                InitializeComponent();

                decimal score = 0;
                // Parses with the invariant culture. Text that does not parse leaves 0, which shows
                // as "0.00" in red, the same as any non-negative score.
                decimal.TryParse(scoreStr, NumberStyles.Number, CultureInfo.InvariantCulture, out score);

                labelScore.Text = score.ToString("0.00");

                if (score < 0)
                {
                    labelScore.ForeColor = Color.LimeGreen;
                }
                else
                {
                    labelScore.ForeColor = Color.Red;
                }

                labelDescription.Text = description;

                linkLabelTest.Text = test;

                // The link area spans the whole text, so clicking anywhere on the test name
                // follows the link.
                linkLabelTest.LinkArea = new LinkArea(0, linkLabelTest.Text.Length);
                linkLabelTest.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelTest_LinkClicked);

            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        void linkLabelTest_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                LinkLabel linkLabelTest = sender as LinkLabel;
                if (linkLabelTest != null)
                {
                    // The test name is appended to the resource text as it stands, and
                    // Process.Start hands the result to the shell.
                    Process.Start(Properties.Resources.UrlSpamAssassinRules + linkLabelTest.Text);
                }
            }
            catch (Exception ex)
            {
                C_Exception.ShowException(ex);
            }
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


        #region Code Pro Windows Form Designer
        /// <summary>
        /// Metoda vyžadovaná pro podporu Návrháøe - neupravujte
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelScore = new System.Windows.Forms.Label();
            this.linkLabelTest = new System.Windows.Forms.LinkLabel();
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelScore
            // 
            this.labelScore.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelScore.Location = new System.Drawing.Point(0, 0);
            this.labelScore.Name = "labelScore";
            this.labelScore.Size = new System.Drawing.Size(53, 15);
            this.labelScore.TabIndex = 0;
            this.labelScore.Text = "10.34";
            this.labelScore.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // linkLabelTest
            // 
            this.linkLabelTest.AutoSize = true;
            this.linkLabelTest.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabelTest.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelTest.Location = new System.Drawing.Point(53, 0);
            this.linkLabelTest.Name = "linkLabelTest";
            this.linkLabelTest.Size = new System.Drawing.Size(55, 13);
            this.linkLabelTest.TabIndex = 1;
            this.linkLabelTest.TabStop = true;
            this.linkLabelTest.Text = "linkLabel1";
            // 
            // labelDescription
            // 
            this.labelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelDescription.Location = new System.Drawing.Point(108, 0);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(457, 15);
            this.labelDescription.TabIndex = 2;
            this.labelDescription.Text = "Description";
            // 
            // C_SpamLine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.linkLabelTest);
            this.Controls.Add(this.labelScore);
            this.Name = "C_SpamLine";
            this.Size = new System.Drawing.Size(565, 15);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }



}
