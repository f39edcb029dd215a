/*
 * Number box of the program's forms. Setting the shown text ends the box's own text change, so the
 * next text the user types is taken as the user's edit (its Value and ValueChanged follow it). Mono's
 * UpDownBase ends it only when the text really changes, so a box whose text already showed its value
 * (0 on creation) took the first typed number as its own change and kept the old Value.
 */
using System.Windows.Forms;

namespace TalsaNix
{
    public class C_NumericUpDown : NumericUpDown
    {
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }
}
