/*
 * A DataGridView subclass that turns key presses, double-clicks and header clicks into Insert,
 * Edit and Delete events, page moves through an attached I_DBNavigator, and programmatic column
 * sorting. The constructor wires the handlers. DataBindingComplete switches automatic columns to
 * programmatic sorting, so header clicks go through SetOrderColumn, which sets the glyph, sorts
 * and raises OnSortChange. Sort state is read and written as a "DataPropertyName[ DESC]" string
 * through I_SortColumnAndOrder. The last applied value is kept in oldSortColumnAndOrder for
 * RestoreSortedColumn. Each key press records the horizontal scroll column first, so paging can
 * restore it afterwards.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

namespace TalsaNix
{
	/// <summary>
	/// Datagridview с расширенной функциональностью прокрутки и заполнения
	/// </summary>
	public class I_DataGridView : C_DataGridView
	{
		
		public I_DataGridView()
		{
			try
			{
				this.KeyDown += new KeyEventHandler(I_DataGridView_KeyDown);
				ColumnHeaderMouseClick +=new DataGridViewCellMouseEventHandler(I_DataGridView_ColumnHeaderMouseClick);
				DataBindingComplete +=new DataGridViewBindingCompleteEventHandler(I_DataGridView_DataBindingComplete);
				SettingsImage = Properties.Resources.GridSaveB16;
				DoubleClick += new EventHandler(I_DataGridView_DoubleClick);
				ColumnHeadersHeightChanged +=new EventHandler(I_ColumnHeadersHeightChanged);
				ColumnWidthChanged +=new DataGridViewColumnEventHandler(I_ColumnWidthChanged);
			}
			catch (Exception exept)
			{
				C_Exception.ShowException(exept);
			}
		}

		public int I_ColumnHeadersHeightMinimal
		{
			set
			{
				_ColumnHeadersHeightMinimal = value;
			}
			get 
			{
				return _ColumnHeadersHeightMinimal;
			}
		}

		/// <summary>
		/// Defaults to 30 pixels. I_ColumnHeadersHeightChanged enforces it as the lowest header
		/// height.
		/// </summary>
		private int _ColumnHeadersHeightMinimal = 30;

		public bool I_AutoGenerateColumns
		{
			set
			{
				AutoGenerateColumns = value;
			}
			get
			{
				return AutoGenerateColumns;
			}
		}

		/// <summary>
		/// Setting ColumnHeadersHeight here raises this event again, but the height then equals the
		/// minimum, so the condition is false and the recursion stops after one step.
		/// </summary>
		void I_ColumnHeadersHeightChanged(object sender, EventArgs e)
		{
			try
			{
				if (ColumnHeadersHeight < this.I_ColumnHeadersHeightMinimal)
				{
					ColumnHeadersHeight = this.I_ColumnHeadersHeightMinimal;
					ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
				}
			}
			catch (Exception exept)
			{
				C_Exception.ShowException(exept);
			}
		}

		void I_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{
			try
			{
				// Only width changes of non-Fill columns switch header sizing back to AutoSize. A
				// header pinned at the minimum therefore stays pinned while Fill columns resize.
				if (e.Column != null && e.Column.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
				{
					ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				}
			}
			catch
			{ }
		}

		/// <summary>
		/// The first displayed scrolling column, captured at the start of every key press. After a
		/// page change the rows are replaced, so this value is used to scroll back to the same
		/// horizontal position.
		/// </summary>
		int _columnIndex;
		void I_DataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			_columnIndex = FirstDisplayedScrollingColumnIndex;
			try
			{
				if (e.KeyCode == Keys.Insert)
				{
					Insert();
					e.Handled = true;
				}
				//Редактирование
				if (e.KeyCode == Keys.F2)
				{
					Edit();
					e.Handled = true;
				}

				//Удаление
				if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Delete && (e.Control || e.Shift))
				{
					Delete();
					e.Handled = true;
				}

				#region //Постраничная навигация
				// Insert, F2 and Delete work without a navigator. The paging keys below need one,
				// and returning here also skips the final column restore.
				if (this.DBNavigator == null)
				{
					return;
				}
				if (e.KeyCode == Keys.Next)
				{
					this.DBNavigator.PageNext();
					RefreshColumnIndex();
					e.Handled = true;
				}
				// Down or Enter pages forward only from the last row. Elsewhere Handled stays
				// false and the grid moves the cursor normally. For example, with RowCount 20 and
				// current index 19, 19 + 1 == 20, so the next page is loaded. A null CurrentRow
				// throws and is swallowed by the inner catch.
				if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
				{
					try
					{
						if (this.CurrentRow.Index + 1 == this.RowCount)
						{
							this.DBNavigator.PageNext();
							RefreshColumnIndex();
							e.Handled = true;
						}
					}
					catch { }
				}
				if (e.KeyCode == Keys.Prior)
				{
					// The page number is read before PagePrevious. If it was above 1, an earlier
					// page existed, so the cursor goes to that page's last row and the upward
					// movement continues naturally. On page 1 the row is left as it is.
					int OldPageCurrent = this.DBNavigator.PageCurrent;
					this.DBNavigator.PagePrevious();
					if (OldPageCurrent > 1)
					{
						PositionLastRow();
					}
					RefreshColumnIndex();
					e.Handled = true;
				}
				if (e.KeyCode == Keys.Up)
				{
					try
					{
						// Up pages back only from row 0. Unlike PageUp, Handled is set only when
						// an earlier page existed, so on page 1 the key falls through to the grid.
						if (this.CurrentRow.Index == 0)
						{
							int OldPageCurrent = this.DBNavigator.PageCurrent;
							this.DBNavigator.PagePrevious();
							if (OldPageCurrent > 1)
							{
								try
								{
									PositionLastRow();
									RefreshColumnIndex();
									e.Handled = true;
								}
								catch { }
							}
						}
					}
					catch { }
				}
				// Ctrl+Home loads the first page and selects row 0 in the remembered column. An
				// out-of-range column index is swallowed by the inner catch.
				if (e.KeyCode == Keys.Home && e.Control)
				{
					this.DBNavigator.PageFirst(true);
					try
					{
						if (this.RowCount > 0)
							this.CurrentCell = this.Rows[0].Cells[_columnIndex];
					}
					catch { }
					RefreshColumnIndex();
					e.Handled = true;
				}
				if (e.KeyCode == Keys.End && e.Control)
				{
					this.DBNavigator.PageLast(true);
					try
					{
						if (this.RowCount > 0)
							this.CurrentCell = this.Rows[this.RowCount - 1].Cells[_columnIndex];
					}
					catch { }
					RefreshColumnIndex();
					e.Handled = true;
				}
				// For every key handled above, including Insert, F2 and Delete, the current row's
				// cell in the remembered column is reselected and the scroll position restored.
				// This runs only when a navigator is attached, because of the early return.
				if (e.Handled)
				{
					if (this.CurrentRow != null)
					{
						this.CurrentCell = this.CurrentRow.Cells[_columnIndex];
						FirstDisplayedScrollingColumnIndex = _columnIndex;
					}
				}
				#endregion
			}
			catch (Exception exept)
			{
				C_Exception.ShowException(exept);
			}
		}

		void RefreshColumnIndex()
		{
			this.FirstDisplayedScrollingColumnIndex = _columnIndex;
		}

		void I_DataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			// ManualSet is false, so a click toggles or resets the direction and raises
			// OnSortChange.
			SetOrderColumn(Columns[e.ColumnIndex], false);
		}

		void I_DataGridView_DoubleClick(object sender, EventArgs e)
		{
			Edit();
		}


		#region Сортировка
		/// <summary>
		/// The I_SortColumnAndOrder value after the last successful SetOrderColumn. It stays empty
		/// until the first sort.
		/// </summary>
		public string oldSortColumnAndOrder = "";



		/// <summary>
		/// Восстановление предыдущей сортироки
		/// </summary>
		public void RestoreSortedColumn()
		{
			// An empty string means nothing was sorted yet. Reapplying goes through the setter,
			// which sorts in manual mode, so OnSortChange is not raised.
			if (oldSortColumnAndOrder != "")
			{
				this.I_SortColumnAndOrder = oldSortColumnAndOrder;
			}
		}

		/// <summary>
		/// Делает непосредственно сортировку колонки и меняет вид SortGlyph и ее положения
		/// </summary>
		/// <param name="newColumn"></param>
		/// <param name="ManualSet"></param>
		private void SetOrderColumn(DataGridViewColumn newColumn, bool ManualSet, ListSortDirection ManualSortOrder = ListSortDirection.Ascending)
		{
			try
			{
				#region Отсеим исключения
				if (newColumn == null)
					return;
				if (newColumn.SortMode == DataGridViewColumnSortMode.NotSortable)
					return;
				if (string.IsNullOrEmpty(newColumn.DataPropertyName))
					return;
				if (!newColumn.IsDataBound)
					return;
				// A DataSet source with no tables has nothing to sort. Other source types pass
				// this check.
				DataSet ds = DataSource as DataSet;
				if (ds != null && ds.Tables.Count <= 0)
					return;
				#endregion

				DataGridViewColumn oldColumn = SortedColumn;

				ListSortDirection direction;
				// For a click, the same column sorted ascending flips to descending; anything else
				// becomes ascending. Clicking column A three times gives Ascending, Descending,
				// Ascending, because Descending does not match the Ascending test. Switching
				// columns clears the old column's glyph.
				if (!ManualSet)
				{
					// Determine the appropriate sort direction by examining the old column.
					if (oldColumn != null)
					{
						// Sort the same column again, reversing the SortOrder.
						if ((oldColumn == newColumn) && (SortOrder == SortOrder.Ascending))
						{
							direction = ListSortDirection.Descending;
						}
						else
						{
							// Sort a new column and remove the old SortGlyph.
							direction = ListSortDirection.Ascending;
							oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
						}
					}
					else
					{
						direction = ListSortDirection.Ascending;
					}
				}
				else
				{
					if (oldColumn != null)
					{
						oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
					}

					direction = ManualSortOrder;
				}

				newColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
				Sort(newColumn, direction);

				// After a click, handlers run once the first sort is done. The column is then
				// looked up again by Name and sorted and re-glyphed, so the order is reapplied if
				// a handler rebinds the grid.
				if (!ManualSet)
				{
					SortChange();
					DataGridViewColumn c = Columns[newColumn.Name.ToString()];
					Sort(c, direction);
					c.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
				}
				// This is recorded after the sort, so it reflects what the grid actually reports
				// as sorted.
				oldSortColumnAndOrder = I_SortColumnAndOrder;
			}
			catch (Exception exept)
			{
				C_Exception.ShowException(exept);
			}
		}

        private void I_DataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                foreach (DataGridViewColumn c in Columns)
                {
                    // Programmatic mode stops the grid from sorting by itself, while header clicks
                    // still reach SetOrderColumn. Without this, a column would be sorted twice.
                    if (c.SortMode == DataGridViewColumnSortMode.Automatic)
                    {
                        c.SortMode = DataGridViewColumnSortMode.Programmatic;
                    }
                }
            }
            catch (Exception exept)
            {
                C_Exception.ShowException(exept);
            }
        }

		/// <summary>
		/// Возвращает колонку и вид сортировки
		/// </summary>
		public string I_SortColumnAndOrder
		{
			get 
			{
				// Yields for example "Name" or "Name DESC". It is empty when no column is sorted
				// or the sorted column is NotSortable.
				string orderColumn = "";
				try
				{
					if (SortedColumn != null)
					{
						if(SortedColumn.SortMode != DataGridViewColumnSortMode.NotSortable)
						{
							orderColumn = SortedColumn.DataPropertyName;
						}
						if (orderColumn != "" && SortOrder == SortOrder.Descending)
						{
							orderColumn += " DESC";
						}
					}
				}
				catch (Exception exept)
				{
					C_Exception.ShowException(exept);
				}
				return orderColumn;
			}
			set
			{
				try
				{
					DataGridViewColumn newColumn = null;
					ListSortDirection orderColumn = ListSortDirection.Ascending;
					string namecol = value;
					// The check is case-insensitive and requires text before " DESC". The last
					// five characters are then cut off, so "Price desc" becomes "Price" in
					// descending order. A name matching no column's DataPropertyName is ignored.
					if (namecol.ToUpper().IndexOf(" DESC") > 0)
					{
						orderColumn = ListSortDirection.Descending;
						namecol = value.Substring(0, value.Length - 5);
					}
					foreach (DataGridViewColumn c in Columns)
					{
						if (c.DataPropertyName == namecol)
						{
							newColumn = c;
							break;
						}
					}
					if (newColumn != null)
					{
						// Manual mode uses the given direction as is and does not raise
						// OnSortChange.
						SetOrderColumn(newColumn, true, orderColumn);
					}
				}
				catch (Exception exept)
				{
					C_Exception.ShowException(exept);
				}
			}
		}

		public delegate void OnSortChangeHandler();
		private event OnSortChangeHandler OnSortChangeEvent;
		/// <summary>
		/// Explicit add and remove over the private delegate, which SortChange invokes.
		/// </summary>
		public event OnSortChangeHandler OnSortChange
		{
			add
			{
				OnSortChangeEvent = (OnSortChangeHandler)System.Delegate.Combine(OnSortChangeEvent, value);
			}
			remove
			{
				OnSortChangeEvent = (OnSortChangeHandler)System.Delegate.Remove(OnSortChangeEvent, value);
			}
		}
		/// <summary>
		/// Raised only from header-click sorts, never from the I_SortColumnAndOrder setter.
		/// </summary>
		protected void SortChange()
		{
			try
			{
				if (OnSortChangeEvent != null)
				{
					OnSortChangeEvent();
				}
			}
			catch (Exception exept)
			{
				C_Exception.ShowException(exept);
			}
		}
		#endregion

		#region Расширенная навигация 
		/// <summary>
		/// Устанавливает текущую строку на последнюю в разных ситуациях доступных и видимых колонок
		/// </summary>
		public void PositionLastRow()
		{
			try
			{
				// Column 0 is preferred, with column 1 as the fallback. If neither is visible, the
				// current cell is unchanged. A grid with only a hidden column 0 throws on
				// Cells[1], and the exception goes to ShowException.
				if (this.RowCount > 0)
				{
					if (Rows[RowCount - 1].Cells[0].Visible)
					{
						CurrentCell = Rows[RowCount - 1].Cells[0];
					}
					else if (Rows[RowCount - 1].Cells[1].Visible)
					{
						CurrentCell = Rows[RowCount - 1].Cells[1];
					}
				}
			}
			catch (Exception exept)
			{
				C_Exception.ShowException(exept);
			}
		}

		public void PositionFirstRow()
		{
		}

		/// <summary>
		/// Устанавливает текущую строку в разных ситуациях доступных и видимых колонок
		/// </summary>
		private void SetRowPositionAfterDelete(int oldRowPosition, int oldPageRowCount)
		{
			// Index of the first visible column, or 0 if none is visible.
			byte cIndex = 0;
			for (byte i = 0; i < Columns.Count; i++)
			{
				if (Columns[i].Visible)
				{
					cIndex = i;
					break;
				}
			}
			try
			{
				if (RowCount == 0)
				{
					return;
				}
				// When the only row of the page was deleted (position 0, count 1), the last row of
				// whatever is now shown is selected. A position past the new end clamps to the
				// last row: deleting row 9 of 10 leaves 9 rows, so row 8 is selected. Otherwise
				// the same index is kept, which now holds the row that followed.
				if (oldRowPosition == 0 && oldPageRowCount == 1)
				{
					CurrentCell = Rows[RowCount - 1].Cells[cIndex];
				}
				else if (oldRowPosition > RowCount - 1)
				{
					CurrentCell = Rows[RowCount - 1].Cells[cIndex];
				}
				else
				{
					CurrentCell = Rows[oldRowPosition].Cells[cIndex];
				}
			}
			catch (Exception exept)
			{
				C_Exception.ShowException(exept);
			}
		}
		#endregion

		#region Изменения в таблице кеширующие данные (Insert, Edit, Delete)
		/// <summary>
		/// When null, the paging keys in I_DataGridView_KeyDown are ignored.
		/// </summary>
		private I_DBNavigator _DBNavigator = null;
		public I_DBNavigator DBNavigator
		{
			get { return _DBNavigator; }
			set { _DBNavigator = value; }
		}

		public delegate void InsertHandler();
		private event InsertHandler OnInsertEvent;
		public event InsertHandler OnInsert
		{
			add
			{
				OnInsertEvent = (InsertHandler) System.Delegate.Combine(OnInsertEvent, value);
			}
			remove
			{
				OnInsertEvent = (InsertHandler) System.Delegate.Remove(OnInsertEvent, value);
			}
		}
		/// <summary>
		/// Only raises OnInsert. With no subscriber, Insert does nothing.
		/// </summary>
		protected void Insert()
		{
			if (OnInsertEvent != null)
			{
				OnInsertEvent();
			}
		}

		public delegate void EditHandler();
		private event EditHandler OnEditEvent;
		public event EditHandler OnEdit
		{
			add
			{
				OnEditEvent = (EditHandler)System.Delegate.Combine(OnEditEvent, value);
			}
			remove
			{
				OnEditEvent = (EditHandler)System.Delegate.Remove(OnEditEvent, value);
			}
		}
		protected void Edit()
		{
			if (OnEditEvent != null)
			{
				OnEditEvent();
			}
		}

		public delegate void DeleteHandler();
		private event DeleteHandler OnDeleteEvent;
		public event DeleteHandler OnDelete
		{
			add
			{
				OnDeleteEvent = (DeleteHandler)System.Delegate.Combine(OnDeleteEvent, value);
			}
			remove
			{
				OnDeleteEvent = (DeleteHandler)System.Delegate.Remove(OnDeleteEvent, value);
			}
		}
		protected void Delete()
		{
			try
			{
				// Position and row count are taken before the handler runs, since the handler may
				// change the rows. A missing current row counts as position 0.
				int oldRowPosition = 0;
				try
				{
					oldRowPosition = this.CurrentRow.Index;
				}
				catch
				{}
				int oldPageRowCount = RowCount;
				if (OnDeleteEvent != null)
				{
					OnDeleteEvent();
				}
				this.SetRowPositionAfterDelete(oldRowPosition, oldPageRowCount);
			}
			catch (Exception exept)
			{
				C_Exception.ShowException(exept);
			}
		}

		public void DeleteCurentRow()
		{
			// Public route into the same delete-and-reposition path as the Delete key.
			Delete();
		}
		#endregion
	}
}
