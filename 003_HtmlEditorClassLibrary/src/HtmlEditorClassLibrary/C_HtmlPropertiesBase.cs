/*
 * Reads the common attributes of an MSHTML element into editable properties and writes them back.
 * The constructor takes a snapshot of the element's tag name, width, height, align, id and inline
 * style. Callers change the properties and then call Save. Save sets each attribute that has a
 * value and removes each one that is empty or None. The static converters turn raw attribute
 * values into int, string or Color for derived classes such as C_HtmlTableProperties. Exceptions
 * are swallowed throughout, so a value that fails to read keeps its default.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Drawing;

using mshtml;

namespace HtmlEditorClassLibrary
{
   /// <summary>
   /// Базовые свойства html-объекта 
   /// </summary> 
   public class C_HtmlPropertiesBase
   {
      /// <summary>
      /// Допустимые значения атрибута align
      /// </summary>
      public enum TypeAlign
      {
         Left = 0,
         Right,
         Center,
         None,
      }

      IHTMLElement _element;
      HTMLImg _img;
      HTMLTable _table;
      HTMLTableCol _col;
      HTMLTableRow _row;
      HTMLTableCell _cell;
      HTMLParaElement _p;
      HTMLDivElement _div;
      HTMLAnchorElement _a;

      public string Style
      {
         get { return _style; }
         set { _style = value; }
      }

      string _style;
      object _objectData;
      /// <summary>
      /// Присвоенный объект
      /// </summary>
      [Browsable(false)]
      public object ObjectData
      {
         get { return _objectData; }
      }

      string _width;
      string _height;
      string _id;
      string _tagName;

      /// <summary>
      /// Возвращает или задает допустимые значения таблицы - выравнивания к границу окна браузера (TypeAlign)
      /// </summary>
      [DefaultValue(TypeAlign.None)]
      public TypeAlign Align
      {
         get { return _align; }
         set { _align = value; }
      }

      /// <summary>
      /// None is the starting value, so an element whose align cannot be read ends up with no
      /// align, and Save removes the attribute.
      /// </summary>
      TypeAlign _align = TypeAlign.None;
      /// <summary>
      /// Возвращает или задает значение атрибута id html-элемента
      /// </summary>
      public string Id
      {
         get { return _id; }
         set { _id = value; }
      }

      public string TagName
      {
         get
         {
            return _tagName;
         }
      }

      /// <summary>
      /// Возвращает или задает значение атрибута width html-элемента 
      /// </summary>
      public string Width
      {
         get { return _width; }
         set { _width = value; }
      }

      /// <summary>
      /// Возвращает или задает значение атрибута height html-эдемента
      /// </summary>
      public string Height
      {
         get { return _height; }
         set { _height = value; }
      }
 
      /// <summary>
      /// Создает объект 
      /// </summary>
      /// <param name="value"></param>
      public C_HtmlPropertiesBase(object value)
      {
         try
         {

            // Each cast yields null when the value is not of that type. Only _element decides
            // whether any attribute is read, so an object that is not an IHTMLElement gives an
            // instance whose properties are all empty.
            _element = value as IHTMLElement;
            _img = value as HTMLImg;
            _table = value as HTMLTable;
            _col = value as HTMLTableCol;
            _row = value as HTMLTableRow;
            _cell = value as HTMLTableCell;
            _p = value as HTMLParaElement;
            _div = value as HTMLDivElement;
            _a = value as HTMLAnchorElement;

            _objectData = value;

            if (_element != null)
            {
               // A failure here skips the remaining reads, so for example Id and Style stay null
               // if reading height throws.
               try
               {
                  _tagName = _element.tagName;
                  Width = ToString(_element.getAttribute("width", 0));
                  Height = ToString(_element.getAttribute("height", 0));
                  Align = TypeAlign.None;
                  // Align has its own try so that a bad align value does not stop Id and Style
                  // from being read. A missing attribute throws on ToString and leaves None.
                  // Enum.Parse ignores case, so "center" gives Center, and it also accepts
                  // numbers, so "1" gives Right.
                  try
                  {
                     Align = (TypeAlign)Enum.Parse(typeof(TypeAlign), _element.getAttribute("align", 0).ToString(), true);
                  }
                  catch { }
                  Id = _element.id;
                  Style = _element.style.cssText;
               }
               catch { }
            }

         }
         catch { } 
      }

      /// <summary>
      /// Сохранить заданные свойства в объекте 
      /// </summary>
      public virtual void Save()
      {
         // One try covers every write, so the first failing step skips the attributes after it.
         try
         {

            if (_element != null)
            {

               // id
               if (!string.IsNullOrEmpty(Id))
               {
                  _element.id = Id;
               }
               else
               {
                  _element.removeAttribute("id", 1);
               }

               if (Align != TypeAlign.None)
               {
                  // The enum name is written as it stands, so Center is stored as "Center" and not
                  // in lower case.
                  _element.setAttribute("align", Align.ToString(), 1);
               }
               else
               {
                  _element.removeAttribute("align", 1);
               }

               if (!string.IsNullOrEmpty(Width))
               {
                  // Width and height are written as text, so a value such as "50%" is kept as it is.
                  _element.setAttribute("width", Width, 1);
               }
               else
               {
                  _element.removeAttribute("width", 1);
               }

               if (!string.IsNullOrEmpty(Height))
               {
                  _element.setAttribute("height", Height, 1);
               }
               else
               {
                  _element.removeAttribute("height", 1);
               }

               // An empty Style removes the whole style attribute and does not just set empty
               // cssText.
               if (!string.IsNullOrEmpty(Style))
               {
                  _element.style.cssText = Style;
               }
               else
               {
                  _element.removeAttribute("style", 1);
               }

            }

         }
         catch { } 
      }

      static public int ToInt(object o)
      {
         // Convert.ToInt32 gives 0 for null and throws for text that is not a number. Nothing is
         // caught here.
         return Convert.ToInt32(o); 
      }

      static public string ToString(object o)
      {
         // Without this check Convert.ToString would turn null into an empty string. Keeping null
         // lets callers tell an attribute that is missing from one that is empty.
         if (o != null)
         {
            return Convert.ToString(o);
         }
         return null;
      }

      static public Color ToColor(object colorString)
      {
         Color bgColor = Color.Empty;
         try
         {

            // A null argument throws here, and the catch then returns Color.Empty.
            string scolor = colorString.ToString();
            if (scolor.Contains("#"))
            {
               scolor = scolor.Replace("#", "");
            }

            // Three-digit shorthand is expanded by doubling each character: "abc" becomes
            // "aabbcc".
            if (scolor.Length == 3)
            {
               scolor = string.Concat(scolor.Select(c => new string(c, 2)));
            }

            // The "0xff" prefix adds full alpha. For "#aabbcc" the text "0xffaabbcc" parses in
            // base 16 to a negative int, which FromArgb reads as A=255, R=0xAA, G=0xBB, B=0xCC.
            // Color names such as "red" fail to parse and give Color.Empty.
            bgColor = Color.FromArgb(Convert.ToInt32("0xff" + scolor, 16));

         }
         catch { }
         return bgColor;
      }

   }

}
