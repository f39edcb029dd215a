/*
 * A pop-up form showing a "Filter definition" title above a filter panel, closing like any fly
 * panel when it loses focus.
 */
using System.Windows.Forms;

namespace ZalnoLin {
    public partial class C_FilterBox : C_FlyPanel {

        public C_FilterBox() {
            InitializeComponent();
        }

    }

}
