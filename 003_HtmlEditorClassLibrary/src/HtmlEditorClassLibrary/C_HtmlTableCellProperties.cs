/*
 * Holds an editable copy of a table cell's rowSpan, colSpan, bgColor and noWrap, read when the
 * object is constructed. Save writes them back after the base attributes.
 */
using System.Drawing;
using mshtml;

namespace HtmlEditorClassLibrary
{
   /// <summary>
   /// Свойства ячейки таблицы
   /// </summary>
   public class C_HtmlTableCellProperties : C_HtmlPropertiesBase
   {
      int _rowSpan;
      int _colSpan;
      /// <summary>
      /// Color.Empty stands for "no bgColor", and Save then removes the attribute.
      /// </summary>
      Color _bgColor = Color.Empty;
      bool _noWrap;

      /// <summary>
      /// The cell element itself; null when the base object is not an HTMLTableCell.
      /// </summary>
      private HTMLTableCell ObjectData
      {
         get { return base.ObjectData as HTMLTableCell; }
      }

      public int RowSpan
      {
         get { return _rowSpan; }
         set { _rowSpan = value; }
      }

      public int ColSpan
      {
         get { return _colSpan; }
         set { _colSpan = value; }
      }

      public Color BgColor
      {
         get { return _bgColor; }
         set { _bgColor = value; }
      }

      public bool NoWrap
      {
         get { return _noWrap; }
         set { _noWrap = value; }
      }

      public C_HtmlTableCellProperties(HTMLTableCell value) : base(value)
      {
         RowSpan = value.rowSpan;
         ColSpan = value.colSpan;
         BgColor = ToColor(value.bgColor);
         NoWrap = value.noWrap;
      }

      public override void Save()
      {
         // The base attributes first; each cell attribute has its own catch, like the table.
         base.Save();
         // rowSpan and colSpan share one try, so if rowSpan fails, colSpan is not written.
         try
         {
            ObjectData.rowSpan = RowSpan;
            ObjectData.colSpan = ColSpan;
         }
         catch { }
         try
         {
            ObjectData.noWrap = NoWrap;
         }
         catch { }
         try
         {
            if (!BgColor.IsEmpty)
            {
               // Written as #RRGGBB from the red, green and blue parts, with alpha dropped.
               // Example: R=255, G=128, B=0 gives "#FF8000".
               ObjectData.bgColor = string.Format("#{0:X2}{1:X2}{2:X2}", BgColor.R, BgColor.G, BgColor.B);
            }
            else
            {
               ObjectData.removeAttribute("bgColor", 1);
            }
         }
         catch { }
      }
   }
}
