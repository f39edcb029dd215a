/*
 * Pages a record grid: it turns a total record count and a page size into a page count, and keeps
 * the current page and its first row number in step. It also drives the first, previous, next and
 * last buttons and the page text box. Setting RecordTotalCount or RecordViewOnPage recalculates
 * the page count and pulls the current page back inside it. Changing PageCurrent moves
 * StartRowNoOnCurrentPage to that page's first row and raises OnPageChange; after that the linked
 * grid gets focus and its sort column back. The navigator loads no data itself: subscribers read
 * StartRowNoOnCurrentPage or MaxRowNoOnCurrentPage and refill the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaNix
{
    public partial class I_DBNavigator : UserControl
    {
        /// <summary>
        /// Grid that gets focus, last-row positioning and sort restoring after every page change;
        /// it may stay null, and then those steps are skipped.
        /// </summary>
        private I_DataGridView _DataGridView;
        public I_DataGridView DataGridView
        {
            get { return _DataGridView; }
            set { _DataGridView = value; }
        }
        /// <summary>
        /// Setting this colours all four navigation buttons; the getter reads only the first
        /// button.
        /// </summary>
        public Color BackColorButtons
        {
            get { return this.buttonFirst.BackColor; }
            set
            {
                this.buttonFirst.BackColor = value;
                this.buttonNext.BackColor = value;
                this.buttonPrevious.BackColor = value;
                this.buttonLast.BackColor = value;
            }
        }

        /// <summary>
        /// CalcPageCount never leaves this below 1, so an empty data set still shows page 1 of 1.
        /// </summary>
        private int _TotalPageCount = 1;
        private int TotalPageCount
        {
            get { return _TotalPageCount; }
            set
            {
                // Buttons are re-evaluated only when the count actually changes.
                if (_TotalPageCount != value)
                {
                    _TotalPageCount = value;
                    EnableButtons();
                }
            }
        }
        /// <summary>
        /// With a single page both PageIsFirst and PageIsLast are true, which disables all four
        /// buttons.
        /// </summary>
        public bool PageIsFirst
        {
            get { return (this.PageCurrent == 1); }
        }
        public bool PageIsLast
        {
            get { return (this.PageCurrent == TotalPageCount); }
        }
        public event OnPageChangeHandler OnPageChange;

        /// <summary>
        /// Set by PageLast so that PageChange moves the grid to its last row; cleared at the end of
        /// every PageChange.
        /// </summary>
        private bool lastPositionOnGrid;
        /// <summary>
        /// Lets PageFirst and PageLast move without raising OnPageChange; the PageCurrent setter
        /// resets it to true after each assignment, so the suppression covers one move only.
        /// </summary>
        private bool PageChangeRunEvent = true;

        public delegate void OnPageChangeHandler();
        /// <summary>
        /// Runs subscribers under a wait cursor and discards any exception they throw; the previous
        /// cursor comes back even then. The grid steps run whether or not anyone subscribed.
        /// </summary>
        protected void PageChange()
        {
            if (OnPageChange != null)
            {
                Cursor tmpCursor = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    OnPageChange();
                }
                catch {}
                finally
                {
                    this.Cursor = tmpCursor;
                }
             }
            if (_DataGridView != null)
            {
                _DataGridView.Focus();
                if (lastPositionOnGrid)
                {
                    _DataGridView.PositionLastRow();
                }
                _DataGridView.RestoreSortedColumn();
            }
            lastPositionOnGrid = false;
        }

        private int _RecordTotalCount = 0;
        public int RecordTotalCount
        {
            get { return _RecordTotalCount; }
            // Each assignment recalculates the page count, refreshes the page box and buttons, and
            // repaints at once through Update.
            set
            {
                _RecordTotalCount = value;
                CalcPageCount();
                SetCurrentPageControls();
                this.Update();
            }
        }

        private int _RecordViewOnPage = 20; 
        public int RecordViewOnPage
        {
            get { return _RecordViewOnPage; }
            set
            {
                int lastRecordViewOnPage = _RecordViewOnPage;
                int lastPageCurrent = this.PageCurrent;
                _RecordViewOnPage = value;
                CalcPageCount();
                try
                {
                    // A previous size of 0 skips the rescale, which would otherwise divide from
                    // zero.
                    if (lastRecordViewOnPage > 0)
                    {
                        // Keeps roughly the same records in view when the page size changes: the
                        // page number is scaled by old size over new size and rounded with +0.44.
                        // Example: page 3 at 20 rows switched to 10 rows gives 2 * 3 + 0.44 =
                        // 6.44, so page 6.
                        float koeficientPager = (float)lastRecordViewOnPage / (float)_RecordViewOnPage;
                        this.PageCurrent = (int)(koeficientPager * lastPageCurrent + 0.44f);
                    }
                    this.Update();
                }
                catch { }
            }
        }

        /// <summary>
        /// Fits the page size to the grid's visible height: the body height is divided by the
        /// template row height and one row is taken off. Example: height 500, header 40, row 22
        /// gives 460 / 22 = 20, minus 1 = 19. Integer division by a zero row height throws and
        /// falls back to 20.
        /// </summary>
        public void CalcRecordOnPage(DataGridView currentDataGridView)
        {
            int recordOnPage;
            int dataGridViewRowHeight = currentDataGridView.Height - currentDataGridView.ColumnHeadersHeight;
            DataGridViewRow rowTemplateFromDataGridView = currentDataGridView.RowTemplate;
            try
            {
                recordOnPage = (int)(dataGridViewRowHeight / rowTemplateFromDataGridView.Height) - 1;
            }
            catch
            {
                recordOnPage = 20;
            }
            // A grid not laid out yet (height 0 under Mono when the screen is first shown) gives a
            // size below 1, which would turn the page number negative; one row is the least.
            this.RecordViewOnPage = Math.Max(1, recordOnPage);
        }

        private int _PageCurrent = 1;
        public int PageCurrent
        {
            get { return _PageCurrent; }
            // Values above TotalPageCount are cut to the last page. When the page really changes,
            // the first row becomes (page - 1) * size + 1, and OnPageChange fires unless events
            // are suppressed; for example page 3 at 20 rows gives row 41.
            set
            {
                int lastPageCurrent = _PageCurrent;
                _PageCurrent = value;
                if (_PageCurrent > this.TotalPageCount)
                    _PageCurrent = TotalPageCount;
                SetCurrentPageControls();
                if (lastPageCurrent != _PageCurrent)
                {
                    int newStartRowNoOnCurrentPage = (_PageCurrent - 1) * this.RecordViewOnPage + 1;
                    // _PageCurrent is already updated here, so the nested StartRowNoOnCurrentPage
                    // setter finds the page matching and does not come back into this setter.
                    if (this.StartRowNoOnCurrentPage != newStartRowNoOnCurrentPage)
                        this.StartRowNoOnCurrentPage = newStartRowNoOnCurrentPage;
                    if (PageChangeRunEvent)
                        PageChange();
                }
                // Reset even when the page did not change, so a suppressed PageFirst or PageLast
                // on the current page still restores events for the next move.
                PageChangeRunEvent = true;
            }
        }
        private int _StartRowNoOnCurrentPage = 1;
        public int StartRowNoOnCurrentPage
        {
            get { return _StartRowNoOnCurrentPage; }
            // Zero is treated as row 1. The page holding the row is recomputed and, if it differs,
            // assigned to PageCurrent, which snaps the start row to that page's first row: with 20
            // rows per page, 45 gives page 3 and then start row 41.
            set
            {
                if (value == 0) value = 1;
                _StartRowNoOnCurrentPage = value;
                int currentPageCalc = RecordOnPage(_StartRowNoOnCurrentPage);
                if (this.PageCurrent != currentPageCalc) this.PageCurrent = currentPageCalc;
            }
        }
        /// <summary>
        /// Last row number the current page can show; it is not capped by RecordTotalCount, so on a
        /// partly filled last page it runs past the data.
        /// </summary>
        public int MaxRowNoOnCurrentPage
        {
            get { return _StartRowNoOnCurrentPage + this.RecordViewOnPage - 1; }
        }

        /// <summary>
        /// Zero-based form of StartRowNoOnCurrentPage: row 41 reads as 40, and assigning 40 sets
        /// row 41.
        /// </summary>
        public int RecordCurrentNo
        {
            get { return this.StartRowNoOnCurrentPage - 1; }
            set { this.StartRowNoOnCurrentPage = value + 1; }
        }

        /// <summary>
        /// Ceiling of _StartRowNoOnCurrentPage divided by the page size, at least 1. Example: start
        /// row 41 at 20 per page gives 41 / 20 = 2 with remainder 1, so page 3.
        /// </summary>
        private int RecordOnPage(int recordNo)
        {
            int records = _StartRowNoOnCurrentPage / this.RecordViewOnPage;
            if (_StartRowNoOnCurrentPage % this.RecordViewOnPage > 0)
                records += 1;
            if (records == 0)
                records = 1;
            return records;
        }

        private string _TotalPageDescription = "of {0}";

        public I_DBNavigator()
        {
            InitializeComponent();
        }
        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            PagePrevious();
        }
        /// <summary>
        /// Centres the button strip horizontally in the control and keeps its vertical position.
        /// </summary>
        private void SetFlowPanelPosition()
        {
            int x = this.Width / 2 - flowLayoutPanelMain.Width / 2;
            int y = flowLayoutPanelMain.Location.Y;
            flowLayoutPanelMain.Location = new Point(x,y);
        }
        /// <summary>
        /// Ceiling of total divided by size, with a minimum of 1: 45 records at 20 per page gives 2
        /// remainder 5, so 3 pages, and 0 records gives 1. The page box is sized to the width of
        /// the page count plus two digits, measured by putting that text into labelTestSize. The
        /// current page is pulled back if it now lies past the end.
        /// </summary>
        private void CalcPageCount()
        {
            TotalPageCount = RecordTotalCount / RecordViewOnPage;
            if (RecordTotalCount % RecordViewOnPage > 0)
                TotalPageCount += 1;
            if (TotalPageCount == 0)
                TotalPageCount = 1;
            labelTotalPage.Text = string.Format(Properties.Resources.dbNavigatorPageOf, this.TotalPageCount);
            labelTestSize.Text = TotalPageCount.ToString() + "99";
            textBoxCurrentPage.Width = labelTestSize.Width;
            if (PageCurrent > this.TotalPageCount) PageCurrent = this.TotalPageCount;
            SetFlowPanelPosition();
        }
        /// <summary>
        /// Shows the page number fully selected so typing replaces it, then refreshes the buttons
        /// and the centring.
        /// </summary>
        private void SetCurrentPageControls()
        {
            textBoxCurrentPage.Text = PageCurrent.ToString();
            textBoxCurrentPage.Select(0, textBoxCurrentPage.Text.Length);
            EnableButtons();
            SetFlowPanelPosition();
        }
        /// <summary>
        /// Sets lastPositionOnGrid before changing the page so that PageChange puts the grid on its
        /// final row.
        /// </summary>
        public void PageLast(Boolean RunPageChangeEvent = true)
        {
            PageChangeRunEvent = RunPageChangeEvent;
            lastPositionOnGrid = true;
            PageCurrent = TotalPageCount;
        }
        public void PageFirst(Boolean RunPageChangeEvent = true)
        {
            PageChangeRunEvent = RunPageChangeEvent;
            PageCurrent = 1;
        }
        /// <summary>
        /// Next and previous stay inside 1..TotalPageCount, so pressing them at an end does
        /// nothing.
        /// </summary>
        public void PageNext()
        {
            if (PageCurrent < TotalPageCount)
                PageCurrent += 1;
        }
        public void PagePrevious()
        {
            if (PageCurrent > 1)
                PageCurrent -= 1;
        }
        /// <summary>
        /// All buttons are enabled first, then the ones at the reached ends are switched off.
        /// </summary>
        private void EnableButtons()
        {
            buttonFirst.Enabled = true;
            buttonPrevious.Enabled = true;
            buttonLast.Enabled = true;
            buttonNext.Enabled = true;
            if (PageIsFirst)
            {
                buttonFirst.Enabled = false;
                buttonPrevious.Enabled = false;
            }
            if (PageIsLast)
            {
                buttonLast.Enabled = false;
                buttonNext.Enabled = false;
            }
        }
        /// <summary>
        /// Non-numeric text makes Int32.Parse throw; the box then reverts to the current page and
        /// keeps focus with the text selected. The PageCurrent setter clamps numbers above the page
        /// count.
        /// </summary>
        private void ParseCurrentPage()
        {
            try
            {
                int currentPage;
                currentPage = Int32.Parse(textBoxCurrentPage.Text);
                // A typed page below 1 goes to the first page.
                PageCurrent = Math.Max(1, currentPage);
            }
            catch
            {
                textBoxCurrentPage.Text = this.PageCurrent.ToString();
                textBoxCurrentPage.Focus();
                textBoxCurrentPage.Select(0, textBoxCurrentPage.Text.Length);
            }
        }

        public string TotalPageDescription
        {
            get { return _TotalPageDescription; }
            set { _TotalPageDescription = value; }
        }
        private void buttonNext_Click(object sender, EventArgs e)
        {
            PageNext();
        }
        private void buttonLast_Click(object sender, EventArgs e)
        {
            PageLast();
        }
        private void buttonFirst_Click(object sender, EventArgs e)
        {
            PageFirst();
        }

        private void textBoxCurrentPage_Leave(object sender, EventArgs e)
        {
            ParseCurrentPage();
        }

        /// <summary>
        /// Enter commits the typed page; Handled is set even if parsing throws.
        /// </summary>
        private void textBoxCurrentPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    ParseCurrentPage();
                }
                finally
                {
                    e.Handled = true;
                }
            }
        }

        private void textBoxCurrentPage_MouseEnter(object sender, EventArgs e)
        {
            textBoxCurrentPage.Select(0, textBoxCurrentPage.Text.Length);
        }

        private void textBoxCurrentPage_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Marks the carriage-return character as handled, so the text box does not process the
        /// Enter key after KeyDown has already committed the page.
        /// </summary>
        private void textBoxCurrentPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(13))
                e.Handled = true;
        }

    }
}
