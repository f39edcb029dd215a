/*
 * Holds an editable copy of an image element's src, border, vspace and hspace, read when the
 * object is constructed. Save writes them back after the base attributes.
 */
using mshtml;

namespace HtmlEditorClassLibrary
{
   /// <summary>
   /// Свойства изображения
   /// </summary>
   public class C_HtmlImgProperties : C_HtmlPropertiesBase
   {
      string _src;
      string _border;
      int _vSpace;
      int _hSpace;

      /// <summary>
      /// The image element itself; null when the base object is not an HTMLImg.
      /// </summary>
      private HTMLImg ObjectData
      {
         get { return base.ObjectData as HTMLImg; }
      }

      public string Src
      {
         get { return _src; }
         set { _src = value; }
      }

      public string Border
      {
         get { return _border; }
         set { _border = value; }
      }

      public int VSpace
      {
         get { return _vSpace; }
         set { _vSpace = value; }
      }

      public int HSpace
      {
         get { return _hSpace; }
         set { _hSpace = value; }
      }

      public C_HtmlImgProperties(HTMLImg value) : base(value)
      {
         Src = value.src;
         Border = ToString(value.border);
         VSpace = value.vspace;
         HSpace = value.hspace;
      }

      public override void Save()
      {
         // The base attributes first; each image attribute has its own catch, like the table.
         base.Save();
         // An empty Src leaves the image's current address. Failures are swallowed per block, so
         // one bad value does not stop the next.
         try
         {
            if (!string.IsNullOrEmpty(Src))
            {
               ObjectData.src = Src;
            }
         }
         catch { }
         try
         {
            if (!string.IsNullOrEmpty(Border))
            {
               ObjectData.border = Border;
            }
            else
            {
               // An empty Border removes the attribute instead of writing an empty one.
               ObjectData.removeAttribute("border", 1);
            }
         }
         catch { }
         // vspace and hspace share one try, so if vspace fails, hspace is not written.
         try
         {
            ObjectData.vspace = VSpace;
            ObjectData.hspace = HSpace;
         }
         catch { }
      }
   }
}
