using System.Windows.Forms;

namespace BriraVex
{
    /// <summary>
    /// Prepares the entry controls of a container for keyboard entry: Enter moves to the next
    /// control, as Tab does.
    /// </summary>
    public class ControllerSet
    {
        public void DoSetController(Control pContainer)
        {
            foreach (Control lCtrl in pContainer.Controls)
            {
                if (IsEntryControl(lCtrl))
                    lCtrl.KeyDown += EntryControl_KeyDown;
                else if (!(lCtrl is DataGridView))
                    DoSetController(lCtrl);
            }
        }

        /// <summary>Single-line text boxes, combos and lookups, date pickers and check boxes; not
        /// memo boxes, buttons or grids.</summary>
        private static bool IsEntryControl(Control pCtrl)
        {
            if (pCtrl is TextBoxBase)
                return !((TextBoxBase)pCtrl).Multiline;
            return pCtrl is ComboBox || pCtrl is DateTimePicker || pCtrl is CheckBox;
        }

        private static void EntryControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter || e.Modifiers != Keys.None || e.Handled)
                return;

            Control lCtrl = (Control)sender;
            e.SuppressKeyPress = true;
            lCtrl.FindForm().SelectNextControl(lCtrl, true, true, true, true);
        }
    }
}
