/*
 * Data grid that pages through large tables (base of I_DataGridView). RowsPerPage is how many rows
 * fit the visible height (the same count I_DBNavigator.CalcRecordOnPage gives). A grid whose owner
 * handles OnGetRecordCount and OnLoadCache fetches its rows itself: setting DataSourceFull binds
 * it, asks the record count, and loads a window of CachePagesCount pages from IndexStart;
 * ShowPage scrolls within the loaded window or loads a new one. Grids without those handlers are
 * filled by their forms page by page. With SettingsName set, the column layout (order, width,
 * visibility) is kept in the user settings: a click on the top-left header cell, which shows
 * SettingsImage, saves it; it is put back on the first binding. Columns named in
 * SettingsException (separated by ';') are left out.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TalsaNix
{
    public class C_DataGridView : DataGridView
    {
        public class TEventCache : EventArgs
        {
            private int _startIndex;
            private int _endIndex;
            private DataTable _dataTable;

            public TEventCache(int startIndex, int endIndex)
            {
                _startIndex = startIndex;
                _endIndex = endIndex;
            }

            /// <summary>Zero-based number of the first record to load.</summary>
            public int StartIndex { get { return _startIndex; } }

            /// <summary>Zero-based number after the last record to load.</summary>
            public int EndIndex { get { return _endIndex; } }

            /// <summary>The rows loaded by the handler.</summary>
            public DataTable DataTable
            {
                get { return _dataTable; }
                set { _dataTable = value; }
            }
        }

        public class TEventRecordCount : EventArgs
        {
            private int _recordCount;

            public int RecordCount
            {
                get { return _recordCount; }
                set { _recordCount = value; }
            }
        }

        public event EventHandler<TEventCache> OnLoadCache;
        public event EventHandler<TEventRecordCount> OnGetRecordCount;
        public event EventHandler OnRowsPerPageChanged;
        public event EventHandler OnRecordCountChanged;

        private object _dataSourceFull;
        private int _indexStart;
        private int _cachePagesCount = 1;
        private int _cacheStart = -1;
        private int _cacheEnd = -1;
        private int _rowsPerPage = 1;
        private int _recordCount;
        private string _settingsName;
        private Image _settingsImage;
        private string _settingsException;
        private bool _settingsApplied;

        public C_DataGridView()
        {
        }

        #region Paging and cache

        public int CachePagesCount
        {
            get { return _cachePagesCount; }
            set { _cachePagesCount = Math.Max(1, value); }
        }

        /// <summary>Zero-based number of the first record shown.</summary>
        public int IndexStart
        {
            get { return _indexStart; }
            set { _indexStart = Math.Max(0, value); }
        }

        [Browsable(false)]
        public int RowsPerPage
        {
            get { return _rowsPerPage; }
        }

        [Browsable(false)]
        public int RecordCount
        {
            get { return _recordCount; }
        }

        /// <summary>
        /// The source the grid binds to. Setting it forgets the loaded window; a new source is bound,
        /// counted and its first window loaded. Null detaches the source it replaces.
        /// </summary>
        [DefaultValue(null)]
        public object DataSourceFull
        {
            get { return _dataSourceFull; }
            set
            {
                object old = _dataSourceFull;
                _dataSourceFull = value;
                Init();
                if (value == null)
                {
                    if (old != null && DataSource == old)
                    {
                        DataSource = null;
                    }
                    return;
                }
                DataSource = value;
                RefreshRecordCount();
                if (OnLoadCache != null)
                {
                    ShowPage(IndexStart);
                }
            }
        }

        /// <summary>
        /// Forgets the loaded window and starts again at the first record.
        /// </summary>
        public void Init()
        {
            _cacheStart = -1;
            _cacheEnd = -1;
            _indexStart = 0;
        }

        /// <summary>
        /// Shows the records from the zero-based number recordNo: a window of CachePagesCount pages is
        /// loaded through OnLoadCache when the page is not inside the loaded one.
        /// </summary>
        public void ShowPage(int recordNo)
        {
            recordNo = Math.Max(0, recordNo);
            if (OnLoadCache != null && (_cacheStart < 0 || recordNo < _cacheStart || recordNo + _rowsPerPage > _cacheEnd))
            {
                TEventCache e = new TEventCache(recordNo, recordNo + _rowsPerPage * _cachePagesCount);
                OnLoadCache(this, e);
                _cacheStart = e.StartIndex;
                _cacheEnd = e.EndIndex;
                if (_dataSourceFull == null && e.DataTable != null)
                {
                    DataSource = e.DataTable;
                }
            }
            IndexStart = recordNo;
            int row = recordNo - Math.Max(0, _cacheStart);
            try
            {
                if (row >= 0 && row < RowCount)
                {
                    FirstDisplayedScrollingRowIndex = row;
                    DataGridViewCell cell = CurrentCell;
                    int column = (cell != null) ? cell.ColumnIndex : FirstVisibleColumnIndex();
                    if (column >= 0)
                    {
                        CurrentCell = Rows[row].Cells[column];
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // The row cannot take the focus now (e.g. while the grid is being laid out).
            }
        }

        private int FirstVisibleColumnIndex()
        {
            DataGridViewColumn column = Columns.GetFirstColumn(DataGridViewElementStates.Visible);
            return (column == null) ? -1 : column.Index;
        }

        private void RefreshRecordCount()
        {
            if (OnGetRecordCount == null)
            {
                return;
            }
            TEventRecordCount e = new TEventRecordCount();
            OnGetRecordCount(this, e);
            _recordCount = e.RecordCount;
            // Raised after every count, so a pager also follows a reload with an equal count.
            if (OnRecordCountChanged != null)
            {
                OnRecordCountChanged(this, EventArgs.Empty);
            }
        }

        private void CalcRowsPerPage()
        {
            int rows = 1;
            if (RowTemplate.Height > 0)
            {
                rows = Math.Max(1, (Height - ColumnHeadersHeight) / RowTemplate.Height - 1);
            }
            if (rows != _rowsPerPage)
            {
                _rowsPerPage = rows;
                if (OnRowsPerPageChanged != null)
                {
                    OnRowsPerPageChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            CalcRowsPerPage();
        }

        protected override void OnColumnHeadersHeightChanged(EventArgs e)
        {
            base.OnColumnHeadersHeightChanged(e);
            CalcRowsPerPage();
        }

        #endregion

        #region Column settings

        [DefaultValue(null)]
        public string SettingsName
        {
            get { return _settingsName; }
            set { _settingsName = value; }
        }

        [DefaultValue(null)]
        public Image SettingsImage
        {
            get { return _settingsImage; }
            set { _settingsImage = value; }
        }

        [DefaultValue(null)]
        public string SettingsException
        {
            get { return _settingsException; }
            set { _settingsException = value; }
        }

        private bool IsSettingsException(DataGridViewColumn column)
        {
            if (string.IsNullOrEmpty(_settingsException))
            {
                return false;
            }
            foreach (string name in _settingsException.Split(';'))
            {
                if (name.Trim() == column.Name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores "name,displayIndex,width,visible" of each column, separated by ';'.
        /// </summary>
        private void SaveSettings()
        {
            if (string.IsNullOrEmpty(_settingsName))
            {
                return;
            }
            StringBuilder value = new StringBuilder();
            foreach (DataGridViewColumn column in Columns)
            {
                if (IsSettingsException(column))
                {
                    continue;
                }
                value.AppendFormat("{0},{1},{2},{3};", column.Name, column.DisplayIndex, column.Width, column.Visible ? 1 : 0);
            }
            C_Functions.SetUserValue(_settingsName, value.ToString());
        }

        private void ApplySettings()
        {
            string value = C_Functions.GetUserValueString(_settingsName, null);
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            foreach (string item in value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split(',');
                int displayIndex, width;
                if (parts.Length != 4 || !Columns.Contains(parts[0])
                    || !int.TryParse(parts[1], out displayIndex) || !int.TryParse(parts[2], out width))
                {
                    continue;
                }
                DataGridViewColumn column = Columns[parts[0]];
                if (IsSettingsException(column))
                {
                    continue;
                }
                if (displayIndex >= 0 && displayIndex < Columns.Count)
                {
                    column.DisplayIndex = displayIndex;
                }
                if (column.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill && width > 0)
                {
                    column.Width = width;
                }
                column.Visible = parts[3] == "1";
            }
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            if (!_settingsApplied && !string.IsNullOrEmpty(_settingsName) && Columns.Count > 0)
            {
                _settingsApplied = true;
                try
                {
                    ApplySettings();
                }
                catch (Exception ex)
                {
                    C_Exception.ExceptionSave(ex);
                }
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (!e.Handled && e.RowIndex == -1 && e.ColumnIndex == -1 && _settingsImage != null && !string.IsNullOrEmpty(_settingsName))
            {
                e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                int size = Math.Min(16, Math.Min(e.CellBounds.Width, e.CellBounds.Height));
                e.Graphics.DrawImage(_settingsImage,
                    e.CellBounds.Left + (e.CellBounds.Width - size) / 2,
                    e.CellBounds.Top + (e.CellBounds.Height - size) / 2, size, size);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Mono's grid moves its current row before it removes a bound row, so the source stays on the
        /// next row's old index while the grid shows the row after it as current; the source is set
        /// back to the row shown (.NET keeps the two together).
        /// </summary>
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            base.OnRowsRemoved(e);
            CurrencyManager manager = (DataSource != null && CurrentCell != null) ? BindingContext[DataSource, DataMember] as CurrencyManager : null;
            if (manager != null && CurrentCell.RowIndex < manager.Count && manager.Position != CurrentCell.RowIndex)
            {
                manager.Position = CurrentCell.RowIndex;
            }
        }

        /// <summary>
        /// A closed screen's grid lets go of its source, as .NET's grid does when disposed. Mono's
        /// keeps listening to the main window's binding source: a later change then fails in it
        /// and never reaches the grid of the screen open now.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DataSource = null;
            }
            base.Dispose(disposing);
        }

        protected override void OnCellMouseClick(DataGridViewCellMouseEventArgs e)
        {
            base.OnCellMouseClick(e);
            if (e.RowIndex == -1 && e.ColumnIndex == -1 && e.Button == MouseButtons.Left)
            {
                try
                {
                    SaveSettings();
                }
                catch (Exception ex)
                {
                    C_Exception.ShowException(ex);
                }
            }
        }

        #endregion
    }
}
