/*
 * Progress strip in the main window's top bar: a text (LabelInfo) and a progress bar (ProgressBar)
 * that the running work sets (sending, reading mail, database upgrade). ColorLine is the colour of
 * the bar it lies on, which the strip takes as its background.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class I_ProgressInfo : UserControl
    {
        private Color _colorLine = Color.WhiteSmoke;

        public I_ProgressInfo()
        {
            InitializeComponent();
        }

        public Label LabelInfo
        {
            get { return labelInfo; }
        }

        public ProgressBar ProgressBar
        {
            get { return progressBar; }
        }

        public Color ColorLine
        {
            get { return _colorLine; }
            set
            {
                _colorLine = value;
                labelInfo.BackColor = value;
                panelProgress.BackColor = value;
            }
        }
    }
}
