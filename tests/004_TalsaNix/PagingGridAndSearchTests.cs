/*
 * Tests the paging grid's windowed loading, the navigator's typed page number and the
 * search-and-replace window. Each test builds its own Form in isolation, without the shared
 * program fixture.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace TalsaNix.Tests
{
    public class PagingGridAndSearchTests
    {
        [Fact]
        public void GridLoadsAWindowAndReloadsOnlyOutsideIt()
        {
            using (var form = new Form { Size = new System.Drawing.Size(600, 400) })
            {
                // With two cached pages, each load fetches a window of two pages.
                var grid = new I_DataGridView { Dock = DockStyle.Fill, CachePagesCount = 2 };
                form.Controls.Add(grid);
                var source = new BindingSource();
                var empty = new DataTable();
                empty.Columns.Add("N", typeof(int));
                source.DataSource = empty;
                int loads = 0, lastStart = -1;
                // The grid is told there are 500 records in all.
                grid.OnGetRecordCount += (s, e) => e.RecordCount = 500;
                // Each load makes rows StartIndex through EndIndex − 1 whose value is their index,
                // so the first row shows where the window starts.
                grid.OnLoadCache += (s, e) =>
                {
                    loads++;
                    lastStart = e.StartIndex;
                    var t = empty.Clone();
                    for (int i = e.StartIndex; i < e.EndIndex; i++) t.Rows.Add(i);
                    e.DataTable = t;
                    source.DataSource = t;
                };
                form.Show();
                Application.DoEvents();

                // Setting the full data source asks for the count and loads the first window,
                // starting at 0.
                grid.DataSourceFull = source;
                Assert.Equal(500, grid.RecordCount);
                Assert.Equal(1, loads);
                Assert.Equal(0, lastStart);

                // If RowsPerPage were 20, the window holds rows 0–39, so page two (row 20) needs
                // no load. Page five (row 80) lies outside and loads a window starting at 80.
                grid.ShowPage(grid.RowsPerPage);          // second page: inside the window
                Assert.Equal(1, loads);
                grid.ShowPage(grid.RowsPerPage * 4);      // fifth page: a new window from there
                Assert.Equal(2, loads);
                Assert.Equal(grid.RowsPerPage * 4, lastStart);
                Assert.Equal(grid.RowsPerPage * 4, grid.Rows[0].Cells[0].Value);
            }
        }

        // A page below 1 typed into the navigator and committed with Enter shows the first page, once.
        [Fact]
        public void APageBelowOneTypedIntoTheNavigatorShowsTheFirstPage()
        {
            using (var form = new Form())
            {
                var navigator = new I_DBNavigator();
                form.Controls.Add(navigator);
                form.Show();
                // 100 records at 10 a page make 10 pages, with page 3 current.
                navigator.RecordViewOnPage = 10;
                navigator.RecordTotalCount = 100;
                navigator.PageCurrent = 3;
                int changes = 0;
                navigator.OnPageChange += () => changes++;
                var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
                var box = (TextBox)typeof(I_DBNavigator).GetField("textBoxCurrentPage", flags).GetValue(navigator);
                box.Text = "0";
                // The private KeyDown handler is called with Enter, as when a user commits the
                // typed "0".
                typeof(I_DBNavigator).GetMethod("textBoxCurrentPage_KeyDown", flags).Invoke(navigator, new object[] { box, new KeyEventArgs(Keys.Enter) });
                Assert.Equal(1, navigator.PageCurrent);
                Assert.Equal(1, navigator.StartRowNoOnCurrentPage);
                Assert.Equal(1, changes);

                // A move with its event suppressed still moves the start row to the new page.
                navigator.PageLast(false);
                // The last page is 10, so its first row is (10 − 1) × 10 + 1 = 91, and no
                // page-change event is raised.
                Assert.Equal(91, navigator.StartRowNoOnCurrentPage);
                Assert.Equal(1, changes);
            }
        }

        [Fact]
        public void SearchWrapsAndReplaceAllCountsCaseInsensitive()
        {
            using (var form = new Form())
            using (var search = new FormSearchReplace())
            {
                var text = new TextBox { Text = "abc ABC abc" };
                form.Controls.Add(text);
                form.Show();
                search.SearchedTextBox = text;
                search.ShowReplace(form);
                search.Controls["textBoxFind"].Text = "abc";
                search.Controls["textBoxReplace"].Text = "x";
                // In "abc ABC abc" the last "abc" starts at index 8. The caret at 9 lies inside
                // it, so searching forward finds nothing and wraps to index 0.
                text.Select(9, 0);

                ((Button)search.Controls["buttonFindNext"]).PerformClick();
                Assert.Equal(0, text.SelectionStart);      // wrapped to the start
                ((Button)search.Controls["buttonReplace"]).PerformClick();
                Assert.Equal("x ABC abc", text.Text);
                ((Button)search.Controls["buttonReplaceAll"]).PerformClick();
                // Replace All also replaces "ABC", so the match ignores case.
                Assert.Equal("x x x", text.Text);
            }
        }
    }
}
