/*
 * Extends the base element properties with the table attributes cellPadding, cellSpacing, bgColor
 * and border. It also takes a snapshot of the row and column counts. The constructor lets the base
 * read the common attributes first, then reads the table-specific ones. Save writes the base
 * attributes first, then the table attributes. Rows and Columns are only read and never written
 * back.
 */
using System.Drawing;
using mshtml;
using System.ComponentModel;

namespace HtmlEditorClassLibrary
{
   /// <summary>
   /// Свойства таблицы
   /// </summary>
   public class C_HtmlTableProperties:C_HtmlPropertiesBase
   {
      string _cellPadding;
      string _cellSpacing;
      Color _bgColor = Color.Empty;
      int _rows;
      int _columns; 
      string _border;

      /// <summary>
      /// This hides the base ObjectData so the table writes in Save can use HTMLTable members
      /// directly.
      /// </summary>
      private HTMLTable ObjectData
      {
         get { return base.ObjectData as HTMLTable; }
      }

      /// <summary>
      /// A border of "1" is the default; Save writes it like any other border.
      /// </summary>
      [DefaultValue("1")]
      public string Border
      {
         get { return _border; }
         set { _border = value; }
      }

      /// <summary>
      /// Количество столбцов таблицы
      /// </summary>
      public int Columns
      {
         get { return _columns; }
      }

      /// <summary>
      /// Количество строк таблицы 
      /// </summary>
      public int Rows
      {
         get { return _rows; }
      }

      public Color BgColor
      {
         get { return _bgColor; }
         set { _bgColor = value; }
      }

      public string CellSpacing
      {
         get { return _cellSpacing; }
         set { _cellSpacing = value; }
      }

      public string CellPadding
      {
         get { return _cellPadding; }
         set { _cellPadding = value; }
      }

      /// <summary>
      /// Создает объект 
      /// </summary>
      /// <param name="value"></param>
      public C_HtmlTableProperties(HTMLTable value):base(value)
      {
         CellPadding = ToString(value.cellPadding); 
         CellSpacing = ToString(value.cellSpacing);
         BgColor = ToColor(value.bgColor);
         Border = ToString(value.border);

         // Columns counts only the first row. A table of three rows whose first row has four cells
         // gives Rows 3 and Columns 4, whatever the other rows hold. An empty table leaves Columns
         // at 0.
         _rows = value.rows.length;
         try
         {
            _columns = 0;
            HTMLTableRow firstRow = value.rows.item(0) as HTMLTableRow;
            if (firstRow != null)
            {
               _columns = firstRow.cells.length;
            }
         }
         catch { }
      }

      public override void  Save()
      {
 	      base.Save();
         // Each attribute has its own try, so a failure on cellPadding still lets cellSpacing and
         // border be written.
         try
         {
            if (!string.IsNullOrEmpty(CellPadding))
            {
               ObjectData.cellPadding = CellPadding;
            }
            else
            {
               ObjectData.removeAttribute("cellPadding",1);
            }
         }
         catch { }
         try
         {
            if (!string.IsNullOrEmpty(CellSpacing))
            {
               ObjectData.cellSpacing = CellSpacing;
            }
            else
            {
               ObjectData.removeAttribute("cellSpacing", 1);
            }
         }
         catch { }

         try
         {
            // Every border is written, "1" too; a null Border, as read from a table without one,
            // leaves it as it is.
            if (Border != null)
            {
               ObjectData.border = Border;
            }
         }
         catch { }

         // Color.Empty means no colour was read or set, and the attribute is then removed.
         if (!BgColor.IsEmpty)
         {
            // Only RGB is written and alpha is dropped, so a colour of (255, 128, 0) becomes
            // "#FF8000".
            ObjectData.bgColor = string.Format("#{0:X2}{1:X2}{2:X2}", BgColor.R, BgColor.G, BgColor.B);
         }
         else
         {
            try
            {
               ObjectData.removeAttribute("bgColor", 1);
            }
            catch { }
         }
      }
   }
}
