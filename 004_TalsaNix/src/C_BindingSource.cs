/*
 * Binding source of the main window's tables whose AddingNew handler adds the new row to the
 * DataView itself and hands it back as NewObject. BindingSource.AddNew of .NET keeps an item the
 * handler has already put in the list; Mono's adds it a second time, which a DataView refuses
 * ("Cannot add external objects to this list"). AddNew here keeps it, as .NET does.
 * Mono's DataView also announces that row as added a second time when it is committed, and a bound
 * grid then shows it twice (.NET announces it once); the repeat goes on as a reset, after which
 * bound grids and related sources read the list again.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TalsaNix
{
    public class C_BindingSource : BindingSource
    {
        private object _addedNew;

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
            _addedNew = e.NewObject;
            return e.NewObject;
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded && _addedNew != null && e.NewIndex >= 0 && e.NewIndex < List.Count && List[e.NewIndex] == _addedNew)
            {
                _addedNew = null;
                e = new ListChangedEventArgs(ListChangedType.Reset, -1);
            }
            base.OnListChanged(e);
        }
    }
}
