/*
 * Extends the WinForms TabControl into a step-by-step page view: the tab strip can be hidden, the
 * border trimmed, and header clicks blocked, so that pages change only through Back and Next.
 * Every page ever added is remembered in an insertion-ordered dictionary with the position it got
 * when first added, so a page removed with HideTabPage can be put back there by ShowTabPage.
 * Layout changes are made by intercepting the native adjust-rectangle message in WndProc.
 */
#region Using Directives

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace DraleZo
{
    public class C_TabControl : TabControl
    {
        const int TCM_FIRST = 0x1300;
        /// <summary>
        /// The message the native tab control uses to convert between the window rectangle and the
        /// page display rectangle; WndProc alters its rectangle or its reply.
        /// </summary>
        private const int TCM_ADJUSTRECT = 0x1328;

        private IContainer components = null;

        /// <summary>
        /// Field layout matches the Win32 RECT, so GetLParam and StructureToPtr can copy it to and
        /// from the message's pointer.
        /// </summary>
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        protected override void WndProc(ref Message m)
        {
            if (!_showBoder)
            {
                try
                {
                    if (m.Msg == TCM_ADJUSTRECT)
                    {
                        // With the border hidden the rectangle grows by _borderSize on each side
                        // before the base handler sees it, e.g. Left 10 becomes 6 with size 4;
                        // StructureToPtr writes it back into the message.
                        RECT rect = (RECT)m.GetLParam(typeof(RECT));

                        rect.Left = rect.Left - _borderSize;
                        rect.Right = rect.Right + _borderSize;
                        rect.Top = rect.Top - _borderSize;
                        rect.Bottom = rect.Bottom + _borderSize;
                        Marshal.StructureToPtr(rect, m.LParam, true);
                    }
                }
                catch
                {
                }
            }
            // With captions hidden the message is answered with 1 and the base handler is skipped,
            // so no room is taken for the tab strip; in the designer the strip stays so pages can
            // still be chosen.
            if (!_showTabCaptions && m.Msg == TCM_ADJUSTRECT && !DesignMode)
            {
                m.Result = (IntPtr)1;
            }
            else
                base.WndProc(ref m);
        }

        int _borderSize = 4;
        bool _showBoder = true;

        [DefaultValue(4)]
        [Browsable(true)]
        public int BorderSize
        {
            get { return _borderSize; }
            set
            {
                _borderSize = value;
                // Update repaints only already invalid areas; the new size takes effect at the
                // next adjust-rectangle message.
                Update();
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public bool ShowBoder
        {
            get { return _showBoder; }
            set
            {
                _showBoder = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Keyed by page control; entries are never removed, only marked invisible, so positions
        /// stay in first-insertion order.
        /// </summary>
        OrderedDictionary _pageControls = new OrderedDictionary();

        bool _showTabCaptions = false;
        bool _enableTabCaptions = false;

        /// <summary>
        /// Counts every add, re-adds included, so it only grows; a page added third for the first
        /// time gets 2.
        /// </summary>
        int orderIndex = 0;

        [DefaultValue(false)]
        [Browsable(true)]
        public bool ShowTabCaptions
        {
            get { return _showTabCaptions; }
            set
            {
                _showTabCaptions = value;
            }
        }

        [DefaultValue(false)]
        [Browsable(true)]
        public bool EnableTabCaptions
        {
            get { return _enableTabCaptions; }
            set
            {
                _enableTabCaptions = value;
            }
        }


        [Browsable(true)]
        public int OrderIndexOfSelectedPage
        {
            get
            {
                // The integer indexer of OrderedDictionary works by insertion position, which
                // matches SelectedIndex only while every page is shown in insertion order; the
                // no selection (-1) returns -1.
                if (SelectedIndex >= 0 && _pageControls.Count > SelectedIndex)
                {
                    return ((C_TabPage)_pageControls[SelectedIndex]).OrderIndex;
                }
                else return -1;
            }
            set
            {
                if (SelectedIndex >= 0 && _pageControls.Count > SelectedIndex)
                {
                    ((C_TabPage)_pageControls[SelectedIndex]).OrderIndex = value;
                }
            }
        }


        /// <summary>
        /// Removing the page raises OnControlRemoved, which marks its entry invisible while the
        /// entry stays for ShowTabPage.
        /// </summary>
        public void HideTabPage(TabPage tabPage)
        {
            if (TabPages.Contains(tabPage))
            {
                TabPages.Remove(tabPage);
            }
        }

        /// <summary>
        /// Works only for pages added at some point; the page is inserted after the shown pages with
        /// a lower stored OrderIndex,
        /// e.g. pages A, B, C at 0, 1, 2 with B hidden puts B back at 1, and the insert raises
        /// OnControlAdded, which marks the entry visible again.
        /// </summary>
        public void ShowTabPage(TabPage tabPage)
        {
            if (_pageControls.Contains(tabPage))
            {
                int order = ((C_TabPage)_pageControls[tabPage]).OrderIndex;
                int position = 0;
                foreach (C_TabPage page in _pageControls.Values)
                {
                    if (page.Visible && page.OrderIndex < order)
                        position++;
                }
                TabPages.Insert(position, tabPage);
            }
        }


        public C_TabControl()
        {
            InitializeComponent();
        }

        public C_TabControl(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            // A control that is not a TabPage is recorded with a null TabPage because of the as
            // cast.
            if (!_pageControls.Contains(e.Control))
                _pageControls.Add(e.Control, new C_TabPage(orderIndex, e.Control as TabPage));
            else
                ((C_TabPage)_pageControls[e.Control]).Visible = true;

            orderIndex++;
        }
        protected override void OnControlRemoved(ControlEventArgs e)
        {
            ((C_TabPage)_pageControls[e.Control]).Visible = false;

            base.OnControlRemoved(e);
        }



        protected override void OnTabIndexChanged(EventArgs e)
        {
            base.OnTabIndexChanged(e);
        }

        /// <summary>
        /// Header clicks are cancelled unless EnableTabCaptions is set or Back or Next raised the
        /// flag; the flag is cleared on every Selecting event, so one step lets exactly one change
        /// through.
        /// </summary>
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (!_enableStep)
            {
                if (!_enableTabCaptions)
                {
                    e.Cancel = true;
                }
            }
            _enableStep = false;
            base.OnSelecting(e);
        }

        bool _enableStep = false;



        /// <summary>
        /// Returns false on the first page or with no selection; the flag must be set before
        /// SelectedIndex changes because that change raises Selecting.
        /// </summary>
        public bool Back()
        {
            if (SelectedIndex > 0)
            {
                _enableStep = true;

                SelectedIndex = SelectedIndex - 1;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false on the last page, e.g. SelectedIndex 2 with TabCount 3; otherwise steps
        /// forward the same way Back steps back.
        /// </summary>
        public bool Next()
        {
            if (SelectedIndex < TabCount - 1)
            {
                _enableStep = true;

                SelectedIndex = SelectedIndex + 1;

                return true;
            }
            return false;
        }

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
            components = new System.ComponentModel.Container();
        }

    }

    /// <summary>
    /// Record of one page: the position it got when first added, the page itself, and whether it is
    /// currently in TabPages.
    /// </summary>
    public class C_TabPage
    {
        int _orderIndex;
        TabPage _tabPage;
        bool _visible = true;


        public C_TabPage(int orderIndex, TabPage tabPage)
        {
            _orderIndex = orderIndex;
            _tabPage = tabPage;
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        public int OrderIndex
        {
            get { return _orderIndex; }
            set { _orderIndex = value; }
        }

        public TabPage TabPage
        {
            get { return _tabPage; }
            set { _tabPage = value; }
        }

    }
}
