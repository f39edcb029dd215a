/*
 * Binding source of the main window's tables whose AddingNew handler adds the new row to the
 * DataView itself and hands it back as NewObject. BindingSource.AddNew of .NET keeps an item the
 * handler has already put in the list; Mono's adds it a second time, which a DataView refuses
 * ("Cannot add external objects to this list"). AddNew here keeps it, as .NET does.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TalsaNix
{
    public class C_BindingSource : BindingSource
    {
        public C_BindingSource(IContainer container) : base(container)
        {
        }

        public override object AddNew()
        {
            int count = List.Count;
            AddingNewEventArgs e = new AddingNewEventArgs();
            OnAddingNew(e);
            if (e.NewObject == null || List.Count == count)
            {
                return base.AddNew();
            }
            Position = List.IndexOf(e.NewObject);
            return e.NewObject;
        }
    }
}
