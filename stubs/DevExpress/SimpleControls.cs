// Stand-ins for DevExpress.XtraEditors CheckEdit, SimpleButton, PanelControl and
// PopupContainerControl (DevExpress WinForms, a commercial library that cannot be had here), each
// the plain WinForms control it resembles. Stand-ins, not the real DevExpress code.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : CheckBox
    {
    }

    public class SimpleButton : Button
    {
    }

    public class PanelControl : Panel
    {
    }

    public class PopupContainerControl : Panel
    {
    }
}
