namespace HtmlEditorClassLibrary
{
   /// <summary>
   /// Обертка свойств html-объекта
   /// </summary>
   public class C_HtmlProperties
   {

      object _objectProperties;

      /// <summary>
      /// Присвоенный объект 
      /// </summary>
      public object ObjectProperties
      {
         get { return _objectProperties; }
         set { _objectProperties = value; }
      }

      object _objectData;
      /// <summary>
      /// Присвоенный объект в объект
      /// </summary>
      public object ObjectData
      {
         get { return _objectData; }
      }

      /// <summary>
      /// Таблица из объекта
      /// </summary>
      public mshtml.HTMLTable Table
      {
         get { return ObjectData as mshtml.HTMLTable; }
      }

      /// <summary>
      /// Создает объект со свойствами
      /// </summary>
      /// <param name="value"></param>
      public C_HtmlProperties(object value)
      {
         Load(value);
      }

      /// <summary>
      /// Обновляет свойства из объектов
      /// </summary>
      public void Load()
      {
         Load(ObjectData);
      }

      /// <summary>
      /// Загружает 
      /// </summary>
      /// <param name="value">C_HtmlPropertiesBase, mshtml.HTMLTable, mshtml.HTMLTableCell, mshtml.HTMLImg, другой html-элемент, null</param>
      public void Load(object value)
      {
         // Any failure is swallowed, leaving the fields as they were set before the failing step.
         try
         {
            // A wrapper passed in is reused as is, so both wrappers share the same properties
            // object and its element.
            if (value is C_HtmlPropertiesBase)
            {
               // копируем
               this._objectProperties = value;
               this._objectData = ((C_HtmlPropertiesBase)this._objectProperties).ObjectData;
            }
            else
            {
               // The base wrapper is built first so that ObjectData is set even when value is null
               // or not an HTML element; a more specific wrapper then replaces it.
               C_HtmlPropertiesBase objectProperties = new C_HtmlPropertiesBase(value);
               this._objectProperties = objectProperties;
               this._objectData = objectProperties.ObjectData;
               if (objectProperties.ObjectData is mshtml.HTMLTable)
               {
                  // The type checks are independent ifs; an element matching more than one type
                  // ends up with the last matching wrapper.
                  this._objectProperties = new C_HtmlTableProperties(value as mshtml.HTMLTable);
               }
               if (objectProperties.ObjectData is mshtml.HTMLTableCell)
               {
                  this._objectProperties = new C_HtmlTableCellProperties(value as mshtml.HTMLTableCell);
               }
               if (objectProperties.ObjectData is mshtml.HTMLImg)
               {
                  this._objectProperties = new C_HtmlImgProperties(value as mshtml.HTMLImg);
               }
            }
         }
         catch { }
      }

      /// <summary>
      /// Сохраняет свойства в объекте 
      /// </summary>
      public void Save()
      {

         // The order of the checks matters: the table and image wrappers derive from the base
         // wrapper, so testing the base type first would skip their own Save.
         C_HtmlTableProperties tbl = _objectProperties as C_HtmlTableProperties;
         if (tbl != null)
         {
            tbl.Save();
            return;
         }

         C_HtmlImgProperties img = _objectProperties as C_HtmlImgProperties;
         if (img != null)
         {
            img.Save();
            return;
         }

         C_HtmlPropertiesBase hpb = _objectProperties as C_HtmlPropertiesBase;
         if (hpb != null)
         {
            hpb.Save();
            return;
         }
      }

      /// <summary>
      /// Вставить строку таблице 
      /// </summary>
      /// <param name="index">индекс вставляемой строки</param>
      public void InsertRow(int index = -1)
      {
         try
         {
            mshtml.HTMLTable table = ObjectData as mshtml.HTMLTable;
            if (table != null)
            {

               // узнаем количество ячеек - которые вставим в строку
               int numCells = 0;
               try
               {
                  // item(0) returns the first row; the new row gets
                  // as many cells as that row, or none for an empty table.
                  mshtml.HTMLTableRow row = table.rows.item(0) as mshtml.HTMLTableRow;
                  if (row != null)
                  {
                     numCells = row.cells.length;
                  }
               }
               catch { }

               // добавляем строку
               var r = ((mshtml.DispHTMLTable)table).insertRow(index);

               // заполняем строку ячейками
               var r1 = r as mshtml.HTMLTableRow;
               if (r1 != null)
               {
                  for (int c = 0; c < numCells; c++)
                  {
                     ((mshtml.DispHTMLTableRow)r1).insertCell();
                  }
               }

            }
         }
         catch { }
      }

      /// <summary>
      /// Удалить строку в таблице
      /// </summary>
      /// <param name="index">индекс удаляемой строки</param>
      public void DeleteRow(int index = -1)
      {
         try
         {
            mshtml.HTMLTable table = ObjectData as mshtml.HTMLTable;
            if (table != null)
            {
               ((mshtml.DispHTMLTable)table).deleteRow(index);
            }
         }
         catch { }
      }

      /// <summary>
      /// Вставить столбец в таблицу
      /// </summary>
      /// <param name="index">индекс вставляемого столбца</param>
      public void InsertColumn(int index = -1)
      {
         try
         {
            mshtml.HTMLTable table = ObjectData as mshtml.HTMLTable;
            if (table != null)
            {
               // Every row gets one cell at the same index; with -1 the cell is added at the end
               // of each row, so rows with different lengths stay uneven. Rows shorter than the
               // index make insertCell throw; such rows are skipped.
               foreach (mshtml.DispHTMLTableRow row in table.rows)
               {
                  try
                  {
                     row.insertCell(index);
                  }
                  catch { }
               }
            }
         }
         catch { }
      }

      /// <summary>
      /// Удалить столбца в таблице
      /// </summary>
      /// <param name="index">индекс удаляемого столбца</param>
      public void DeleteColumn(int index = -1)
      {
         try
         {
            mshtml.HTMLTable table = ObjectData as mshtml.HTMLTable;
            if (table != null)
            {
               // Rows shorter than the index make deleteCell throw; such rows are skipped and
               // the loop goes on with the later rows.
               foreach (mshtml.DispHTMLTableRow row in table.rows)
               {
                  try
                  {
                     row.deleteCell(index);
                  }
                  catch { }
               }
            }
         }
         catch { }
      }

      /// <summary>
      /// Returns null when no base wrapper is loaded.
      /// </summary>
      public string TagName
      {
         get
         {
            string tag = null;
            try
            {
               var p = _objectProperties as C_HtmlPropertiesBase;
               if (p != null)
               {
                  tag = p.TagName;
               }
            }
            catch { }
            return tag;
         }
      }
   }
}
